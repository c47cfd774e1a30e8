#!/usr/bin/env bash
# Starts the site on a fresh database, then runs the tests against it.
set -euo pipefail
cd "$(dirname "$0")"
./start.sh --fresh
dotnet test tests/PRIVOVIO.Web.Tests -nologo
