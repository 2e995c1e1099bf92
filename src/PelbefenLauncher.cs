/*
 * Opens a fixed HTTPS address in a Microsoft Edge app window. The address is checked first, then
 * msedge.exe is looked for under three install folders. The result then leads to one of four
 * outcomes: a self-test answer, an argument check, a right-to-left notice when Edge is missing, or
 * the launch. The exit codes are 0 for success, 2 for a bad address or arguments, 3 when Edge is
 * missing and 4 when the launch fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class PelbefenLauncher
{
    [STAThread]
    private static int Main(string[] args)
    {
        Uri appUri;
        // Only an absolute https address with no user info is accepted.
        if (!Uri.TryCreate("https://app.storefront.example/app", UriKind.Absolute, out appUri) ||
            appUri.Scheme != Uri.UriSchemeHttps ||
            !string.IsNullOrEmpty(appUri.UserInfo))
        {
            return 2;
        }

        string browserPath = null;
        string[] roots = new[]
        {
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
        };
        // Folders are checked in array order, and the first one that holds Edge wins.
        foreach (string root in roots)
        {
            string candidate = Path.Combine(root, "Microsoft", "Edge", "Application", "msedge.exe");
            if (File.Exists(candidate))
            {
                browserPath = candidate;
                break;
            }
        }

        // This runs before the argument check, so a lone self-test flag reports whether Edge was
        // found without opening anything.
        if (args.Length == 1 && args[0] == "--self-test")
        {
            return browserPath == null ? 3 : 0;
        }

        if (args.Length != 0)
        {
            return 2;
        }

        if (browserPath == null)
        {
            MessageBox.Show(
                "برای باز کردن زرمدار، Microsoft Edge را نصب کنید یا آدرس مجموعه را در مرورگر باز کنید.\n" + appUri.AbsoluteUri,
                "زرمدار",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1,
                MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            return 3;
        }

        try
        {
            // The address is quoted inside the --app switch, and with shell execution off the Edge
            // executable starts directly.
            ProcessStartInfo info = new ProcessStartInfo(browserPath, "--app=\"" + appUri.AbsoluteUri + "\"");
            info.UseShellExecute = false;
            Process.Start(info);
            return 0;
        }
        catch (Exception)
        {
            MessageBox.Show("باز کردن مرورگر ممکن نشد. برنامه را دوباره اجرا کنید.", "زرمدار");
            return 4;
        }
    }
}
