#!/bin/bash
# Builds MyTV when needed and starts it under Mono, reading TheTVDB's sample data from the
# stand-in in stubs/tvdb (unless TVDB_MIRROR names another folder).
set -e
cd "$(dirname "$0")"
dotnet build src/MyTV.csproj -nologo -v q -clp:NoSummary
export TVDB_MIRROR="${TVDB_MIRROR:-$PWD/stubs/tvdb}"
export MONO_IOMAP=all
cd src/bin/Debug/net48
# frmMain looks for .NET 3.5 under C:\Windows\Microsoft.NET\Framework; under MONO_IOMAP=all this
# folder in the working directory stands in for it.
mkdir -p 'C:\Windows\Microsoft.NET\Framework/v3.5'
if [ -n "$DISPLAY" ]; then
    exec mono MyTV.exe
else
    exec xvfb-run -a mono MyTV.exe
fi
