#!/usr/bin/env bash
# Builds everything, starts the site on a fresh database and runs the tests against it.
set -euo pipefail
cd "$(dirname "$0")"
. host/site.sh
dotnet build Billing.slnx -v q -nologo
trap stop_all EXIT
export CHECKCODE=TEST
start_db fresh
start_site
dotnet test tests --no-build -v q "$@"
