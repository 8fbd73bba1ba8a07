#!/usr/bin/env bash
# Builds the solution and runs every test. Run from anywhere: bash scripts/test.sh
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build Enterprise.sln
# MariaDB for the database tests; exports ENTERPRISE_TEST_OLEDB.
source scripts/mariadb.sh
lOutput=$(mktemp)
lStatus=0
dotnet test Enterprise.sln --no-build 2>&1 | tee "$lOutput" || lStatus=$?
# One closing line with the totals of every test assembly.
awk '/(Passed|Failed)!/ { for (i = 1; i <= NF; i++) { if ($i == "Failed:") f += $(i+1); if ($i == "Passed:") p += $(i+1) } }
     END { printf "%d passed, %d failed\n", p, f }' "$lOutput"
rm -f "$lOutput"
exit $lStatus
