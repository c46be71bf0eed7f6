#!/bin/bash
# Starts the local PostgreSQL cluster and creates the ClinicOffice database from schema.sql and seed.sql
# where it is missing. Settings (same names the program reads): CO_DB_NAME, CO_DB_USER, CO_DB_PASSWORD, CO_DB_PORT.
set -e
SQL_DIR=$(cd "$(dirname "$0")" && pwd)
DB=${CO_DB_NAME:-clinicoffice}
DB_USER=${CO_DB_USER:-clinicoffice}
DB_PASSWORD=${CO_DB_PASSWORD:-clinicoffice}
PORT=${CO_DB_PORT:-5432}
VER=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$VER main" || pg_createcluster -p "$PORT" "$VER" main
pg_lsclusters -h | grep -q "^$VER main .* online" || pg_ctlcluster "$VER" main start
for i in $(seq 60); do pg_isready -q -p "$PORT" && break; sleep 0.5; done
as_pg() { runuser -u postgres -- "$@"; }
if [ -z "$(as_pg psql -p "$PORT" -tAc "SELECT 1 FROM pg_roles WHERE rolname='$DB_USER'")" ]; then
    as_pg psql -p "$PORT" -qc "CREATE ROLE \"$DB_USER\" LOGIN CREATEDB PASSWORD '$DB_PASSWORD'"
fi
if [ -z "$(as_pg psql -p "$PORT" -tAc "SELECT 1 FROM pg_database WHERE datname='$DB'")" ]; then
    as_pg createdb -p "$PORT" -O "$DB_USER" "$DB"
    PGPASSWORD="$DB_PASSWORD" psql -h localhost -p "$PORT" -U "$DB_USER" -d "$DB" -q -v ON_ERROR_STOP=1 -f "$SQL_DIR/schema.sql" -f "$SQL_DIR/seed.sql"
fi
