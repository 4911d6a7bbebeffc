#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb.
# Prints "N passed, N failed" from the xunit XML and exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build Servo.slnx -nologo -v q || exit 1
out=tests/bin/Debug
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)
# The program reads its data from Application.StartupPath: run the console runner from the test output.
cp -u "$runner"/* "$out"/
rm -f "$out/results.xml"
(cd "$out" && LD_PRELOAD=$PWD/$out/libptyshim.so xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe Tests.dll -parallel none -noshadow -xml results.xml)
rc=$?
[ -f "$out/results.xml" ] || { echo "0 passed, 1 failed"; exit 1; }
read -r passed failed < <(grep -o '<assembly [^>]*' "$out/results.xml" | awk '{ match($0, / passed="[0-9]+"/); p += substr($0, RSTART + 9, RLENGTH - 10); match($0, / failed="[0-9]+"/); f += substr($0, RSTART + 9, RLENGTH - 10) } END { print p + 0, f + 0 }')
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" = 0 ] && [ "${failed:-0}" = 0 ] && [ "${passed:-0}" -gt 0 ]
