#!/usr/bin/env bash
# Runs the built launcher with mono from the repository's root, as a user does, and checks each job.
cd "$(dirname "$0")/.." || exit 1
exe=src/bin/Debug/net48/Pelbefen.exe
pass=0 fail=0
empty=$(mktemp -d) broken=$(mktemp -d)
trap 'rm -rf "$empty" "$broken"' EXIT
cp -r stubs/Microsoft "$broken" && chmod -x "$broken/Microsoft/Edge/Application/msedge.exe"

check() {
  if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: expected '$2', got '$3'"; fi
}
# Prints the exit code, then what the stand-in printed.
run() {
  local out
  out=$(XDG_DATA_HOME="$1" mono "$exe" "${@:2}")
  echo "$?${out:+ $out}"
}
# Starts the launcher with no arguments, presses OK on its message and prints the exit code.
answer() {
  XDG_DATA_HOME="$1" mono "$exe" & local pid=$!
  timeout 30 xdotool search --sync --onlyvisible --name '^OK$' >/dev/null && xdotool key Return || kill $pid
  wait $pid
  echo $?
}

check "open the app" "0 msedge --app=https://app.storefront.example/app" "$(run stubs)"
check "Edge missing" 3 "$(answer "$empty")"
check "Edge cannot start" 4 "$(answer "$broken")"
check "self-test, Edge found" 0 "$(run stubs --self-test)"
check "self-test, Edge missing" 3 "$(run "$empty" --self-test)"
check "wrong argument" 2 "$(run stubs --open)"
check "extra argument" 2 "$(run stubs --self-test --open)"

echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
