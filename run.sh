#!/usr/bin/env bash
# ./run.sh start | stop | test
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/run
SQL="mariadb --no-defaults -S $RUN/db.sock -uroot"

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -p "$ROOT" -c nginx.conf -s quit 2>/dev/null || true
    pkill -f "fastcgi-mono-server4.*$ROOT" 2>/dev/null || true
    [ -f "$RUN/db.pid" ] && kill "$(cat "$RUN/db.pid")" 2>/dev/null || true
    sleep 2
}

start() {
    stop
    dotnet build Backend.csproj -nologo -v q
    rm -rf "$RUN" && mkdir -p "$RUN"
    mariadb-install-db --no-defaults --datadir="$RUN/db" --user=root --auth-root-authentication-method=socket >"$RUN/db-install.log" 2>&1
    mariadbd --no-defaults --datadir="$RUN/db" --socket="$RUN/db.sock" --pid-file="$RUN/db.pid" --port=3307 \
        --bind-address=127.0.0.1 --user=root >"$RUN/db.log" 2>&1 &
    for i in $(seq 60); do $SQL -e "select 1" >/dev/null 2>&1 && break; sleep 1; done
    $SQL -e "CREATE DATABASE backend CHARACTER SET utf8mb4; CREATE USER 'backend'@'127.0.0.1' IDENTIFIED BY 'backend'; GRANT ALL ON backend.* TO 'backend'@'127.0.0.1';"
    $SQL backend < db/schema.sql
    $SQL backend < db/seed.sql
    nohup fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:9001 >"$RUN/mono.log" 2>&1 &
    nginx -p "$ROOT" -c nginx.conf
    for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/stubs/Login.aspx && break; sleep 1; done
    echo "Back end: http://127.0.0.1:8080/stubs/Login.aspx (test01 / 123456)"
}

case "$1" in
    start) start ;;
    stop) stop ;;
    test)
        start
        trap stop EXIT
        dotnet test tests/Backend.Tests.csproj -nologo
        ;;
    *) echo "usage: $0 start|stop|test"; exit 2 ;;
esac
