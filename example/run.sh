#!/bin/bash
# Builds the library and the example into example/bin, starts a private PostgreSQL cluster (port from the
# connection string in Web.config, data in a new temporary folder) loaded with schema.sql, then
# fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default 8080). Stays in the foreground; Ctrl-C stops all.
set -e
cd "$(dirname "$0")"
APP=$(pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9090}
PG_PORT=$(grep -o 'Port=[0-9]*' Web.config | cut -d= -f2)
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | tail -1)
WORK=$(mktemp -d /tmp/tallavel-example.XXXXXX)
mkdir "$WORK/pg" && chmod 755 "$WORK"
RUN=""
if [ "$(id -u)" = 0 ]; then chown postgres "$WORK/pg"; RUN="runuser -u postgres --"; fi

dotnet build Example.csproj -nologo -v q
mkdir -p Temp
$RUN "$PGBIN/initdb" -D "$WORK/pg" -A trust -U postgres >/dev/null
$RUN "$PGBIN/pg_ctl" -D "$WORK/pg" -l "$WORK/pg/log" -w -o "-p $PG_PORT -k $WORK/pg -c listen_addresses=127.0.0.1" start >/dev/null
stop() {
    [ -n "$NGINX" ] && kill "$NGINX" 2>/dev/null
    [ -n "$FCGI" ] && kill "$FCGI" 2>/dev/null
    $RUN "$PGBIN/pg_ctl" -D "$WORK/pg" -m fast stop >/dev/null
    rm -rf "$WORK"
}
trap stop EXIT
trap 'exit 0' INT TERM
psql -q -X -h 127.0.0.1 -p "$PG_PORT" -U postgres -c "create database tallavel"
psql -q -X -h 127.0.0.1 -p "$PG_PORT" -U postgres -d tallavel -v ON_ERROR_STOP=1 -f schema.sql

cat > "$WORK/nginx.conf" <<CONF
daemon off;
pid $WORK/nginx.pid;
error_log $WORK/nginx.log;
events {}
http {
    access_log off;
    client_body_temp_path $WORK/body;
    fastcgi_temp_path $WORK/fastcgi;
    proxy_temp_path $WORK/proxy;
    uwsgi_temp_path $WORK/uwsgi;
    scgi_temp_path $WORK/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $APP;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$APP" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false > "$WORK/fastcgi.log" 2>&1 &
FCGI=$!
nginx -c "$WORK/nginx.conf" &
NGINX=$!
for i in $(seq 1 60); do (exec 3<>/dev/tcp/127.0.0.1/$FCGI_PORT) 2>/dev/null && break; sleep 1; done
echo "TallaVel example: http://127.0.0.1:$PORT/pages/Rekening.aspx  (Ctrl-C stops it)"
wait $FCGI
