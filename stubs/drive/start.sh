#!/usr/bin/env bash
# Starts the stand-in drive: socat makes a pty pair, the program's end linked where
# SerialPort.GetPortNames lists it (default /dev/ttyUSB9; creating it needs root), the drive runs on
# the other end. Commands for the drive (alarm 16, clear, poweroff, poweron, limit pot, set 0x1100 16,
# quit; see Drive.Execute) go on this script's standard input or into the control file it prints.
# Usage: stubs/drive/start.sh [--link /dev/ttyUSB9] [drive options: --model NAME --fw VER --stations N --log ...]
# Then: LD_PRELOAD=<output>/libptyshim.so mono <output>/Servo.exe and connect on that port.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
link=/dev/ttyUSB9
if [ "${1:-}" = "--link" ]; then link=$2; shift 2; fi
run=$(mktemp -d "${TMPDIR:-/tmp}/servo-drive.XXXXXX")
[ -f "$here/bin/Debug/Drive.exe" ] || dotnet build "$here/Drive.csproj" -nologo -v q
socat pty,raw,echo=0,link="$link" pty,raw,echo=0,link="$run/tty" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null; rm -rf "$run"' EXIT
for _ in $(seq 50); do [ -e "$link" ] && [ -e "$run/tty" ] && break; sleep 0.1; done
echo "program port: $link   control file: $run/control"
mono "$here/bin/Debug/Drive.exe" --port "$run/tty" --control "$run/control" "$@"
