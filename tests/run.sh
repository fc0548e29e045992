#!/bin/bash
# Builds everything and runs the tests against a private PostgreSQL cluster on 127.0.0.1:54329, stopped afterwards.
set -e
cd "$(dirname "$0")"
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | tail -1)
PGDATA=$(mktemp -d /tmp/tallavel-pg.XXXXXX)
PGPORT=54329
RUN=""
if [ "$(id -u)" = 0 ]; then chown postgres "$PGDATA"; RUN="runuser -u postgres --"; fi
$RUN "$PGBIN/initdb" -D "$PGDATA" -A trust -U postgres >/dev/null
$RUN "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/log" -w -o "-p $PGPORT -k $PGDATA -c listen_addresses=127.0.0.1" start >/dev/null
trap '$RUN "$PGBIN/pg_ctl" -D "$PGDATA" -m fast stop >/dev/null; rm -rf "$PGDATA"' EXIT
psql -q -X -h 127.0.0.1 -p $PGPORT -U postgres -c "create database tallavel_test"
dotnet test "$@"
