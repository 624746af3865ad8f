#!/usr/bin/env bash
# Installs what the build, tests and example need, starts PostgreSQL and makes the databases.
set -euo pipefail
cd "$(dirname "$0")/.."
need=()
command -v mono >/dev/null || need+=(mono-devel)
[ -e /usr/lib/mono/4.5/System.Windows.Forms.dll ] || need+=(libmono-system-windows-forms4.0-cil)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
command -v pg_ctlcluster >/dev/null || need+=(postgresql)
[ -e /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ] || need+=(fonts-dejavu-core)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1" "$2}')
pg_ctlcluster $cluster start 2>/dev/null || true
for i in $(seq 1 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
psql_su() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }
[ "$(psql_su "-c \"select 1 from pg_roles where rolname='paraph'\"")" = 1 ] \
    || psql_su "-c \"create role paraph login password 'paraph'\""
for db in doctorsoffice doctorsoffice_test; do
    [ "$(psql_su "-c \"select 1 from pg_database where datname='$db'\"")" = 1 ] \
        || psql_su "-c \"create database $db owner paraph\""
    PGPASSWORD=paraph psql -h 127.0.0.1 -U paraph -d $db -v ON_ERROR_STOP=1 -q \
        -f src/BRAVIREN/DoctorsOffice/Data/schema.sql
done
# Mono's open and save dialogs start in ~/Desktop and refuse every path when it is missing.
mkdir -p "$HOME/Desktop"
