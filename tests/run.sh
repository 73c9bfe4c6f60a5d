#!/bin/bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono, on a virtual
# display where there is none, and ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build tests/NemesisIIGUI.Tests.csproj -nologo -v q || exit 1
mkdir -p bin && gcc -shared -fPIC -O2 -o bin/libptyioctl.so stubs/ptyioctl.c -ldl || exit 1
cd tests/bin/Debug/net48
rm -f config.xml results.xml
run=""
[ -n "${DISPLAY:-}" ] || run="xvfb-run -a"
LD_PRELOAD=$PWD/../../../../bin/libptyioctl.so MONO_IOMAP=all timeout 1200 $run mono xunit.console.exe NemesisIIGUI.Tests.dll -noappdomain -parallel none -xml results.xml
status=$?
total=$(grep -o 'total="[0-9]*"' results.xml | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' results.xml | head -1 | tr -dc 0-9)
errors=$(grep -o 'errors="[0-9]*"' results.xml | head -1 | tr -dc 0-9)
echo "$((${total:-0} - ${failed:-0})) passed, $((${failed:-0} + ${errors:-0})) failed"
exit $status
