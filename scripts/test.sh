#!/usr/bin/env bash
# Setup, build, then the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build Paraph.sln -nologo -v q
MONO_IOMAP=all xvfb-run -a dotnet test tests/Paraph.Tests.csproj --no-build -nologo "$@"
