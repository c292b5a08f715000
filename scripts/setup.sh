#!/usr/bin/env bash
# Sourced by start.sh and test.sh: installs what is missing (Mono, its FastCGI server, nginx, jQuery),
# builds the module, starts PostgreSQL and its role, and gives make_db to create a database from src/Database.
set -e
cd "$(dirname "${BASH_SOURCE[0]}")/.."
ROOT=$PWD
export MONO_IOMAP=all

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
command -v nginx >/dev/null || need+=(nginx)
command -v pg_ctlcluster >/dev/null || need+=(postgresql)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi
[ -f src/node_modules/jquery/dist/jquery.min.js ] || (cd src && npm install --no-audit --no-fund)
mkdir -p src/TempPhotos run /tmp/cap-mail /tmp/cap-test-mail
[ -e src/tempPhotos ] || ln -s TempPhotos src/tempPhotos

service postgresql start >/dev/null
for i in $(seq 30); do su postgres -c "pg_isready -q -h 127.0.0.1" && break; sleep 1; done
su postgres -c "psql -qtAc \"select 1 from pg_roles where rolname = 'cap'\"" | grep -q 1 \
    || su postgres -c "psql -qc \"create role cap login createdb password 'cap'\""

dotnet build src/CAP.csproj -nologo -v q

# make_db NAME [FILE…]: a new database NAME (an old one of that name is dropped) with the schema and the files given.
make_db() {
    local name=$1; shift
    su postgres -c "psql -qc 'drop database if exists $name' -c 'create database $name owner cap'"
    for f in src/Database/schema.sql "$@"; do
        PGPASSWORD=cap psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U cap -d "$name" -f "$f"
    done
}

# start_gateway PORT OUTBOX: the SMS gateway stand-in (user cap, password capsms, 1000 credits), anew on that port.
start_gateway() {
    pkill -f "gateway.py $1 " || true
    nohup python3 stubs/SmsGateway/gateway.py "$1" "$2" cap capsms 1000 > "$2.log" 2>&1 &
    for i in $(seq 20); do curl -s -o /dev/null "http://127.0.0.1:$1/" && break; sleep 0.2; done
}
