#!/bin/bash
# Builds everything that builds here and runs all tests. Windows Forms needs an X display, so the
# tests run under Xvfb; the logger stand-in's preload lets Mono open its pseudo-terminal, and
# MONO_IOMAP lets the library's backslash paths through.
set -e
cd "$(dirname "$0")"
dotnet build Diplomka/Pec.csproj
dotnet build DXDSAR/example/Example.csproj
export MONO_IOMAP=all LD_PRELOAD="$PWD/Diplomka/bin/Debug/net48/libptyioctl.so"
for project in tests/*/; do
    dotnet build "$project"
    xvfb-run -a dotnet test "$project" --no-build
done
