#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:8080/login.aspx until Ctrl-C.
set -euo pipefail
cd "$(dirname "$0")"
. host/site.sh
dotnet build Billing.slnx -v q -nologo
trap stop_all EXIT
start_db
start_site
echo "营业收费 runs at http://127.0.0.1:$HTTP_PORT/login.aspx (admin/admin); Ctrl-C stops it."
wait
