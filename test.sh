#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, runs every test under Xvfb and prints the
# closing line "N passed, N failed". Exits non-zero when a test fails.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build DataLoggerConfig.slnx -nologo -v q
mkdir -p stubs/bin
[ -f stubs/ioctl_pty.c ] && gcc -shared -fPIC -o stubs/bin/libioctlpty.so stubs/ioctl_pty.c -ldl
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
preload=""; [ -f stubs/bin/libioctlpty.so ] && preload="$PWD/stubs/bin/libioctlpty.so"
# A fresh X server; it writes its display number to fd 3 once it listens.
displayfile="$(mktemp)"
xvfb=""
trap '[ -n "$xvfb" ] && kill $xvfb 2>/dev/null && wait $xvfb 2>/dev/null; rm -f "$displayfile"' EXIT
for _ in 1 2 3; do
    Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$displayfile" 2>/dev/null &
    xvfb=$!
    for _ in $(seq 300); do { [ -s "$displayfile" ] || ! kill -0 $xvfb 2>/dev/null; } && break; sleep 0.1; done
    [ -s "$displayfile" ] && break
done
export DISPLAY=":$(head -1 "$displayfile")"
# On a busy machine a client can still fail to open the display just after that; wait until one can.
for _ in $(seq 100); do xdpyinfo >/dev/null 2>&1 && break; sleep 0.2; done
set +e
LD_PRELOAD="$preload" mono "$runner" \
    tests/DataLoggerConfig.Tests/bin/Debug/net48/DataLoggerConfig.Tests.dll -parallel none -noshadow "$@" | tee /tmp/dlc-test.log
status=${PIPESTATUS[0]}
set -e
total=$(grep -oP 'Total: \K[0-9]+' /tmp/dlc-test.log | tail -1 || true)
failed=$(grep -oP 'Failed: \K[0-9]+' /tmp/dlc-test.log | tail -1 || true)
errors=$(grep -oP 'Errors: \K[0-9]+' /tmp/dlc-test.log | tail -1 || true)
skipped=$(grep -oP 'Skipped: \K[0-9]+' /tmp/dlc-test.log | tail -1 || true)
total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}; skipped=${skipped:-0}
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ] && [ "$total" -gt 0 ]
