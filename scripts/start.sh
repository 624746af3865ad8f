#!/usr/bin/env bash
# Setup, build, then the example under Mono: scripts/start.sh file ID [NAME] | visit ID [IMAGE]
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build examples/ParaphExample/ParaphExample.csproj -nologo -v q
exe=examples/ParaphExample/bin/Debug/net48/ParaphExample.exe
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono "$exe" "$@"; else xvfb-run -a mono "$exe" "$@"; fi
