#!/usr/bin/env bash
# Builds the module and runs every test against a test database (cap_test) made anew from src/Database.
source "$(dirname "$0")/scripts/setup.sh"
make_db cap_test
dotnet test tests/CAP.Tests/CAP.Tests.csproj -nologo
