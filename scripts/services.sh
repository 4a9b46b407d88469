#!/usr/bin/env bash
# Starts MariaDB (datadir /tmp/adminduk-db, 127.0.0.1:3306) and the REST stand-in (https://localhost:5080,
# a self-signed certificate that Mono trusts for this user).
# Installs nothing. Idempotent: what already runs is left running.
#   scripts/services.sh          start; loads src/Database/adminduk.sql only when the database is missing
#   scripts/services.sh --reset  start and reload the SQL (clean database, empty files folder)
#   scripts/services.sh stop     stop both
set -euo pipefail
cd "$(dirname "$0")/.."
DATADIR=/tmp/adminduk-db
SOCK=$DATADIR/mysqld.sock
API_DIR=/tmp/adminduk-api
API_PID=$API_DIR/api.pid
API_LOG=/tmp/adminduk-api.log
CERT=$API_DIR/cert.pem
FILES=${ADMINDUK_FILES:-/tmp/adminduk-files}
export ADMINDUK_FILES=$FILES

db() { mariadb --protocol=socket -S "$SOCK" -uroot "$@"; }
api_up() { curl -s -o /dev/null -m 2 --cacert "$CERT" https://localhost:5080/api/info/foto; }

wait_for() { # seconds, command...
    local n=$1; shift
    for _ in $(seq "$n"); do "$@" >/dev/null 2>&1 && return 0; sleep 1; done
    return 1
}

stop() {
    if [ -f "$API_PID" ] && kill -0 "$(cat "$API_PID")" 2>/dev/null; then kill "$(cat "$API_PID")"; fi
    rm -f "$API_PID"
    if [ -f "$DATADIR/mysqld.pid" ]; then
        kill "$(cat "$DATADIR/mysqld.pid")" 2>/dev/null || true
        wait_for 30 bash -c "[ ! -e '$DATADIR/mysqld.pid' ]" || true
    fi
}

if [ "${1:-}" = stop ]; then stop; exit 0; fi

# MariaDB
if ! db -e 'SELECT 1' >/dev/null 2>&1; then
    if [ ! -d "$DATADIR/mysql" ]; then
        mkdir -p "$DATADIR"
        mariadb-install-db --no-defaults --user=root --datadir="$DATADIR" --auth-root-authentication-method=socket >/dev/null
    fi
    (setsid mariadbd --no-defaults --user=root --datadir="$DATADIR" --socket="$SOCK" --pid-file="$DATADIR/mysqld.pid" \
        --bind-address=127.0.0.1 --port=3306 --skip-name-resolve --log-error="$DATADIR/error.log" \
        </dev/null >/dev/null 2>&1 &)
    wait_for 60 db -e 'SELECT 1' || { echo "MariaDB did not start, see $DATADIR/error.log" >&2; exit 1; }
fi
if [ "${1:-}" = --reset ] || [ -z "$(db -N -e "SHOW DATABASES LIKE 'adminduk'")" ]; then
    db < src/Database/adminduk.sql
    rm -rf "$FILES"
fi
mkdir -p "$FILES"

# REST stand-in
if ! api_up; then
    mkdir -p "$API_DIR"
    # a subject of its own each time: cert-sync's BTLS store names a certificate by its subject's hash
    [ -f "$CERT" ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost/O=adminduk $(date +%s)" \
        -addext subjectAltName=DNS:localhost -keyout "$API_DIR/key.pem" -out "$CERT" 2>/dev/null
    cert-sync --user "$CERT" >/dev/null
    dotnet build stubs/api -nologo -v q -o "$API_DIR/bin" >"$API_DIR/build.log" || { cat "$API_DIR/build.log" >&2; exit 1; }
    (cd "$API_DIR" && setsid bash -c 'echo $$ >"$0"; exec dotnet bin/adminduk.Api.dll --urls https://localhost:5080 \
        --Kestrel:Certificates:Default:Path=cert.pem --Kestrel:Certificates:Default:KeyPath=key.pem' \
        "$API_PID" </dev/null >"$API_LOG" 2>&1 &)
    wait_for 60 api_up || { echo "REST stand-in did not start, see $API_LOG" >&2; exit 1; }
fi
echo "services up: MariaDB $SOCK (127.0.0.1:3306), REST https://localhost:5080/api, files $FILES"
