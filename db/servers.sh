#!/usr/bin/env bash
# Starts the servers FENLETEC uses, as root, and loads db/schema.sql into a new database:
# MariaDB on 3307 (Connector/NET) and 3306 (MySQLDriverCS stand-in), PostgreSQL on 5432.
# Database and user: fenletec, password '<password>'. A server already running is left as it is.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
D=/tmp/fenletec-mariadb
P=/tmp/fenletec-pg
BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)

if ! mariadb-admin --defaults-file=$D/my.cnf -uroot ping >/dev/null 2>&1; then
  if [ ! -d $D/data/mysql ]; then
    rm -rf $D; mkdir -p $D/data $D/run
    cat > $D/my.cnf <<CNF
[mariadbd]
datadir=$D/data
socket=$D/run/mysqld.sock
pid-file=$D/run/mysqld.pid
log-error=$D/mariadbd.err
bind-address=127.0.0.1
port=3307
extra_port=3306
extra_max_connections=100
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_polish_ci
skip-name-resolve
[client]
socket=$D/run/mysqld.sock
default-character-set=utf8mb4
CNF
    mariadb-install-db --defaults-file=$D/my.cnf --user=root --skip-test-db >$D/install.log 2>&1
  fi
  mariadbd --defaults-file=$D/my.cnf --user=root >>$D/out.log 2>&1 &
  for i in $(seq 60); do mariadb-admin --defaults-file=$D/my.cnf -uroot ping >/dev/null 2>&1 && break; sleep 0.5; done
fi
M="mariadb --defaults-file=$D/my.cnf -uroot"
$M -e "CREATE DATABASE IF NOT EXISTS fenletec CHARACTER SET utf8mb4 COLLATE utf8mb4_polish_ci; CREATE USER IF NOT EXISTS 'fenletec'@'127.0.0.1' IDENTIFIED BY '<password>'; CREATE USER IF NOT EXISTS 'fenletec'@'localhost' IDENTIFIED BY '<password>'; GRANT ALL PRIVILEGES ON fenletec.* TO 'fenletec'@'127.0.0.1', 'fenletec'@'localhost';"
if [ -f "$HERE/schema.sql" ] && ! $M fenletec -e "SELECT 1 FROM ostatnie_id" >/dev/null 2>&1; then
  $M fenletec < "$HERE/schema.sql"
fi

if ! runuser -u postgres -- $BIN/pg_ctl -D $P/data status >/dev/null 2>&1; then
  if [ ! -f $P/data/PG_VERSION ]; then
    rm -rf $P; mkdir -p $P/run; chown -R postgres:postgres $P
    runuser -u postgres -- $BIN/initdb -D $P/data -U postgres --auth-local=trust --auth-host=scram-sha-256 -E UTF8 --locale=C.UTF-8 >$P/initdb.log
  fi
  runuser -u postgres -- $BIN/pg_ctl -D $P/data -l $P/postgres.log -w -t 60 -o "-c listen_addresses=127.0.0.1 -c port=5432 -c unix_socket_directories=$P/run" start >/dev/null
fi
PS="runuser -u postgres -- psql -h $P/run -U postgres -v ON_ERROR_STOP=1 -q"
if ! $PS -tAc "SELECT 1 FROM pg_roles WHERE rolname='fenletec'" | grep -q 1; then
  $PS -c "CREATE ROLE fenletec LOGIN PASSWORD '<password>'" -c "CREATE DATABASE fenletec OWNER fenletec ENCODING 'UTF8'"
fi
if [ -f "$HERE/schema.sql" ] && ! $PS -U fenletec -d fenletec -c "SELECT 1 FROM ostatnie_id" >/dev/null 2>&1; then
  $PS -U fenletec -d fenletec -f - < "$HERE/schema.sql"
fi
echo "servers up: MariaDB 3307/3306, PostgreSQL 5432"
