#!/usr/bin/env bash
# Setup, build, then the example under Mono: scripts/start.sh file ID [NAME] | visit ID [IMAGE]
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/scripts/setup.sh"
dotnet build "$root/examples/ParaphExample/ParaphExample.csproj" -nologo -v q
exe=$root/examples/ParaphExample/bin/Debug/net48/ParaphExample.exe
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono "$exe" "$@"; else xvfb-run -a mono "$exe" "$@"; fi
