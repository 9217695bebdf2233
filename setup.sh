#!/usr/bin/env bash
# Installs what is missing (Mono, MariaDB), starts MariaDB on 127.0.0.1 and loads the schema anew.
set -euo pipefail
cd "$(dirname "$0")"
SUDO=""
[ "$(id -u)" -eq 0 ] || SUDO=sudo

if ! dpkg -s mono-complete mariadb-server >/dev/null 2>&1; then
  $SUDO apt-get update
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mono-complete mariadb-server
fi
$SUDO mariadb-admin ping >/dev/null 2>&1 || $SUDO service mariadb start
$SUDO mariadb < sql/Solution.sql
