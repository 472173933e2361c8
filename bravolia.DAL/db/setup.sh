#!/bin/sh
# Installs (if missing) and starts MariaDB, then loads schema.sql (database bravolia, user bravolia)
# for bravolia.DAL. Run as root: sh bravolia.DAL/db/setup.sh
set -e
here=$(cd "$(dirname "$0")" && pwd)
if ! command -v mariadbd >/dev/null 2>&1; then
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
# Table names compare without case, as on SQL Server (layuidropdownlist lower-cases its SQL).
mkdir -p /etc/mysql/mariadb.conf.d
printf '[mysqld]\nlower_case_table_names=1\n' > /etc/mysql/mariadb.conf.d/60-bravolia.cnf
service mariadb restart >/dev/null 2>&1 || service mariadb start
i=0
until mariadb -e 'select 1' >/dev/null 2>&1; do
    i=$((i+1)); [ $i -gt 60 ] && { echo "mariadb did not start" >&2; exit 1; }
    sleep 1
done
mariadb < "$here/schema.sql"
echo "bravolia database loaded"
