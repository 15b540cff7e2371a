#!/usr/bin/env bash
# ./start.sh builds, creates and fills the database when empty and serves both sites;
# ./start.sh stop stops them.
cd "$(dirname "$0")"
. host/host.sh
if [ "${1:-}" = stop ]; then stop_all; exit 0; fi
build || exit 1
start_all || exit 1
echo "Public site: http://127.0.0.1:8080/  Back office: http://127.0.0.1:8081/login.aspx"
