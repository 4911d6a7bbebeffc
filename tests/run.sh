#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb, one process per test class (each
# class starts the program afresh, as a user would). Prints "N passed, N failed" from the xunit XML and
# exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build Servo.slnx -nologo -v q || exit 1
out=tests/bin/Debug
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)
# The program reads its data from Application.StartupPath: run the console runner from the test output.
cp -u "$runner"/* "$out"/
rm -f "$out"/results-*.xml
# One X server for the whole run. -noreset: a test process first connects and leaves at once, and a
# server that resets when its last client leaves may refuse the connection that follows.
display=90
while [ -e /tmp/.X$display-lock ]; do display=$((display + 1)); done
Xvfb :$display -screen 0 1280x1024x24 -nolisten tcp -noreset >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb' EXIT
for _ in $(seq 50); do [ -S /tmp/.X11-unix/X$display ] && break; sleep 0.1; done
export DISPLAY=:$display
passed=0; failed=0
for class in $(grep -ho 'public class [A-Za-z]*Tests\b' tests/*.cs | awk '{print $3}' | sort); do
  (cd "$out" && LD_PRELOAD=$PWD/libptyshim.so timeout 180 mono xunit.console.exe Tests.dll -class "Tests.$class" -parallel none -noshadow -xml "results-$class.xml")
  xml="$out/results-$class.xml"
  if [ ! -f "$xml" ]; then echo "$class: no results"; failed=$((failed + 1)); continue; fi
  read -r p f < <(grep -o '<assembly [^>]*' "$xml" | awk '{ match($0, / passed="[0-9]+"/); p += substr($0, RSTART + 9, RLENGTH - 10); match($0, / failed="[0-9]+"/); f += substr($0, RSTART + 9, RLENGTH - 10) } END { print p + 0, f + 0 }')
  passed=$((passed + p)); failed=$((failed + f))
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] && [ "$passed" -gt 0 ]
