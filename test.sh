#!/usr/bin/env bash
# Builds, starts MariaDB and both sites on this machine, runs the tests, stops what it started.
cd "$(dirname "$0")"
. host/host.sh
build || exit 1
if ! start_all; then stop_all; exit 1; fi
MONO_IOMAP=all dotnet test Tests/Tests.csproj --no-build
rc=$?
stop_all
exit $rc
