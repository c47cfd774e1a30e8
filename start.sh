#!/usr/bin/env bash
# Builds the site and starts it: MariaDB (if not running), fastcgi-mono-server4 and nginx.
# ./start.sh          start (the database is created and loaded from db/schema.sql when missing)
# ./start.sh --fresh  drop the database first (used by test.sh)
# ./start.sh stop     stop what an earlier ./start.sh started
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN="$ROOT/.run"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
mkdir -p "$RUN"

# Only what this script started is stopped, by its pid files; MariaDB only by "stop".
stop_started() {
    for name in "$@"; do
        if [ -f "$RUN/$name.pid" ]; then
            if [ "$name" = mariadb ]; then mysqladmin shutdown 2>/dev/null || true; fi
            kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true
            rm -f "$RUN/$name.pid"
        fi
    done
}

if [ "${1:-}" = "stop" ]; then
    stop_started nginx fastcgi mariadb
    exit 0
fi
stop_started nginx fastcgi

dotnet build src/PRIVOVIO.Web.csproj -nologo -v quiet

if ! mysqladmin ping --silent >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    mysqld_safe --user=mysql > "$RUN/mariadb.log" 2>&1 &
    echo $! > "$RUN/mariadb.pid"
    for _ in $(seq 1 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

if [ "${1:-}" = "--fresh" ]; then
    mysql -e "DROP DATABASE IF EXISTS privovio"
fi
if [ -z "$(mysql -N -e "SHOW DATABASES LIKE 'privovio'")" ]; then
    mysql -e "CREATE DATABASE privovio DEFAULT CHARACTER SET utf8mb4;
        CREATE USER IF NOT EXISTS 'privovio'@'127.0.0.1' IDENTIFIED BY 'privovio';
        CREATE USER IF NOT EXISTS 'privovio'@'localhost' IDENTIFIED BY 'privovio';
        GRANT ALL ON privovio.* TO 'privovio'@'127.0.0.1';
        GRANT ALL ON privovio.* TO 'privovio'@'localhost';"
    mysql privovio < db/schema.sql
fi

fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"

cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi_temp;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/src;
        index Default.aspx;
        location /stubs/ { alias $ROOT/stubs/; }
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_index Default.aspx;
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf"

for _ in $(seq 1 120); do
    if curl -sf -o /dev/null "http://127.0.0.1:$PORT/Login.aspx"; then
        echo "The site runs at http://127.0.0.1:$PORT/ (first sign-in: admin / 119)"
        exit 0
    fi
    sleep 1
done
echo "The site did not answer; see $RUN/fastcgi.log and $RUN/nginx-error.log" >&2
exit 1
