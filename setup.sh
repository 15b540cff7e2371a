#!/usr/bin/env bash
# Installs the Debian packages the project needs (run as root); skips what is there.
set -e
need=""
for p in mono-complete mono-fastcgi-server4 nginx mariadb-server curl; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update
  apt-get install -y --no-install-recommends $need
fi
