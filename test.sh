#!/usr/bin/env bash
# Builds the whole solution and runs the tests (tests/PelneLor.Tests, xunit on net48 under Mono).
# When ./start.sh exists it is run first (SQL Server stand-in and site), and ./stop.sh at exit.
set -euo pipefail
cd "$(dirname "$0")"

dotnet build PelneLor.sln

if [ -x ./start.sh ]; then
    trap '[ -x ./stop.sh ] && ./stop.sh' EXIT
    ./start.sh
fi

dotnet test tests/PelneLor.Tests --no-build
