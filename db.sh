#!/usr/bin/env bash
# Installs MariaDB from Debian's packages when it is missing, starts it, loads a fresh open_hack
# database and makes its login. It can run again and again.
set -e
cd "$(dirname "$0")"
if ! dpkg -s mariadb-server >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb < Open.Data.LMYSQL/sql/open_hack.sql
mariadb -e "CREATE USER IF NOT EXISTS 'open_hack'@'localhost' IDENTIFIED BY 'open_hack';
GRANT ALL PRIVILEGES ON open_hack.* TO 'open_hack'@'localhost';"
