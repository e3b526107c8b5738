#!/usr/bin/env bash
# Starts DataLoggerConfig against the stand-in logger, for trying the program by hand.
# Stands in for the PC with a logger on a serial cable: a socat pty pair is the cable, its end
# "COM9" in the program's folder is the PC's port, stubs/LoggerStub answers on the other end.
# Needs a display: `xvfb-run -a ./start.sh` on a machine without one, `./start.sh` on a desktop.
# Arguments go to the stand-in logger, e.g. `./start.sh --model XYZ --format-seconds 5`.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
cd "$root"

dotnet build DataLoggerConfig.slnx -v q
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/libioctlpty.so stubs/ioctl_pty.c -ldl

appdir="$root/src/bin/Debug/net48"
printf '[SerialPort]\nName=COM9\n' > "$appdir/Set.ini"

tmp="$(mktemp -d)"
socat_pid=""; stub_pid=""; app_pid=""
cleanup() {
    trap - EXIT INT TERM
    for pid in $app_pid $stub_pid $socat_pid; do
        kill "$pid" 2>/dev/null || true
    done
    for pid in $app_pid $stub_pid $socat_pid; do
        wait "$pid" 2>/dev/null || true
    done
    rm -f "$appdir/COM9"
    rm -rf "$tmp"
}
trap cleanup EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

rm -f "$appdir/COM9"
socat pty,raw,echo=0,link="$appdir/COM9" pty,raw,echo=0,link="$tmp/logger" &
socat_pid=$!
for _ in $(seq 50); do
    [ -e "$appdir/COM9" ] && [ -e "$tmp/logger" ] && break
    sleep 0.1
done
[ -e "$tmp/logger" ] || { echo "socat did not make the pty pair" >&2; exit 1; }

mono stubs/LoggerStub/bin/Debug/net48/LoggerStub.exe "$@" "$tmp/logger" &
stub_pid=$!

(cd "$appdir" && LD_PRELOAD="$root/stubs/bin/libioctlpty.so" \
    exec mono "$root/stubs/Launcher/bin/Debug/net48/Launcher.exe" "$appdir/DataLoggerConfig.exe") &
app_pid=$!
set +e
wait "$app_pid"
rc=$?
app_pid=""
exit "$rc"
