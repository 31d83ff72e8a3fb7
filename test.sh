#!/bin/bash
# Builds MyTV and its tests, runs the tests under Mono in a virtual X display, and prints
# "N passed, N failed"; fails when a test fails.
set -e
cd "$(dirname "$0")"
dotnet build tests/MyTV.Tests/MyTV.Tests.csproj -nologo -v q
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# The settings that the tests save go to a folder of their own, not to the user's.
export XDG_DATA_HOME="$(mktemp -d)"
cd tests/MyTV.Tests/bin/Debug/net48
# frmMain looks for .NET 3.5 under C:\Windows\Microsoft.NET\Framework; under MONO_IOMAP=all this
# folder in the working directory stands in for it.
mkdir -p 'C:\Windows\Microsoft.NET\Framework/v3.5'
set +e
xvfb-run -a mono "$RUNNER" MyTV.Tests.dll -noshadow "$@" | tee "$XDG_DATA_HOME/results.txt"
RC=${PIPESTATUS[0]}
set -e
SUMMARY=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$XDG_DATA_HOME/results.txt" | tail -1)
read -r TOTAL ERRORS FAILED SKIPPED <<< "$(echo "$SUMMARY" | grep -o '[0-9]\+' | tr '\n' ' ')"
echo "$((${TOTAL:-0} - ${FAILED:-0} - ${SKIPPED:-0})) passed, $((${FAILED:-0} + ${ERRORS:-0})) failed"
[ "$RC" -eq 0 ] && [ -n "$SUMMARY" ] && [ "${FAILED:-1}" -eq 0 ] && [ "${ERRORS:-1}" -eq 0 ]
