#!/usr/bin/env bash
# Builds the module and runs every test against a test database (cap_test) made anew from src/Database.
source "$(dirname "$0")/scripts/setup.sh"
make_db cap_test tests/CAP.Tests/testdata.sql
rm -f run/test-sms-outbox.txt* /tmp/cap-test-gsm-outbox.txt
start_gateway 8091 "$ROOT/run/test-sms-outbox.txt"
trap 'pkill -f "gateway.py 8091 " || true' EXIT
dotnet test tests/CAP.Tests/CAP.Tests.csproj -nologo
