/// <summary>
/// Holds the web app's address as a compile-time constant string.
/// </summary>
internal static class PelbefenConfiguration
{
    internal const string AppUrl = "https://app.storefront.example/app";
}
