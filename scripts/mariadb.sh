#!/usr/bin/env bash
# MariaDB for the tests: installs Debian's mariadb-server when missing, starts it on 127.0.0.1,
# creates the database enterprise_test and the user enterprise/enterprise (idempotent), and
# exports ENTERPRISE_TEST_OLEDB. test.sh sources it; it also runs alone: bash scripts/mariadb.sh
set -euo pipefail
lDbPort=3306
if ! command -v mariadbd >/dev/null; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mariadb-admin --protocol=tcp -h 127.0.0.1 -P $lDbPort ping >/dev/null 2>&1; then
	[ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
	install -d -o mysql -g mysql /run/mysqld
	mysqld_safe --user=mysql --datadir=/var/lib/mysql --bind-address=127.0.0.1 --port=$lDbPort --lower-case-table-names=1 </dev/null >/var/log/mariadb-test.log 2>&1 &
	for t in $(seq 60); do
		mariadb-admin --protocol=tcp -h 127.0.0.1 -P $lDbPort ping >/dev/null 2>&1 && break
		[ "$t" = 60 ] && { echo "MariaDB did not start: see /var/log/mariadb-test.log" >&2; exit 1; }
		sleep 1
	done
fi
mariadb -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS enterprise_test;
CREATE USER IF NOT EXISTS 'enterprise'@'localhost' IDENTIFIED BY 'enterprise';
CREATE USER IF NOT EXISTS 'enterprise'@'127.0.0.1' IDENTIFIED BY 'enterprise';
GRANT ALL ON enterprise_test.* TO 'enterprise'@'localhost', 'enterprise'@'127.0.0.1';
SQL
export ENTERPRISE_TEST_OLEDB="Provider=MSDASQL;Data Source=127.0.0.1;Port=$lDbPort;Initial Catalog=enterprise_test;User ID=enterprise;Password=enterprise"
