#!/usr/bin/env bash
# Starts the site: Debian's fastcgi-mono-server4 runs src/ as the application at "/", and nginx in
# front of it passes .aspx/.axd and directory requests (default document index.aspx) to it.
# Usage: ./serve.sh            -> http://127.0.0.1:8080/
#        PORT=8081 SITE_ROOT=/tmp/copy-of-src ./serve.sh   (another port, or a copy of the site)
# It builds src/bin/evleren.dll and the database (App_Data/evleren.db from evleren.sql) when missing,
# stays in the foreground, and stopping it stops both servers.
set -euo pipefail
DIR=$(cd "$(dirname "$0")" && pwd)
HOST=${HOST:-127.0.0.1}
PORT=${PORT:-8080}
ROOT=$(cd "${SITE_ROOT:-$DIR/src}" && pwd)

[ -f "$DIR/src/bin/evleren.dll" ] || dotnet build "$DIR/evleren.csproj" -nologo -v q
[ -f "$ROOT/bin/evleren.dll" ] || cp -r "$DIR/src/bin" "$ROOT/"
[ -f "$ROOT/App_Data/evleren.db" ] || sqlite3 "$ROOT/App_Data/evleren.db" < "$ROOT/App_Data/evleren.sql"

RUN=$(mktemp -d /tmp/evleren-serve.XXXXXX)
USER_LINE=""; [ "$(id -u)" = 0 ] && USER_LINE="user root;"
cat > "$RUN/nginx.conf" <<CONF
$USER_LINE
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    client_max_body_size 20m;
    server {
        listen $HOST:$PORT;
        server_name $HOST;
        root $ROOT;
        index index.aspx;
        location ~* ^/(bin|obj|App_Data)/ { return 404; }
        location ~* \.(aspx|axd|asmx|ashx)\$ {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$RUN/fastcgi.sock;
        }
    }
}
CONF

cleanup() {
    trap - EXIT INT TERM
    kill $(jobs -p) 2>/dev/null || true
    wait 2>/dev/null || true
    rm -rf "$RUN"
}
trap cleanup EXIT INT TERM

fastcgi-mono-server4 --applications=/:"$ROOT" --socket=unix:"$RUN/fastcgi.sock" &
nginx -p "$RUN" -c "$RUN/nginx.conf" &
echo "evleren: http://$HOST:$PORT/ (site files: $ROOT)"
wait -n
