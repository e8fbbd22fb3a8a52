#!/usr/bin/env bash
# Builds the library and serves this folder on 127.0.0.1:$PORT (default 8080): fastcgi-mono-server4 behind nginx,
# both from Debian, installed when missing. Stops both servers on exit (Ctrl-C).
set -euo pipefail
cd "$(dirname "$0")"
WEB="$(pwd)"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-$((PORT + 1))}"

if ! command -v nginx >/dev/null 2>&1 || ! command -v fastcgi-mono-server4 >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq nginx-light mono-fastcgi-server4 >/dev/null
fi

dotnet build ../src/Enterprise.csproj -nologo -v:q
mkdir -p bin gd-temp App_Data run/tmp
rm -f run/nginx.pid
cp ../src/bin/Debug/net48/*.dll bin/

cat > run/nginx.conf <<CONF
daemon off;
pid $WEB/run/nginx.pid;
error_log $WEB/run/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_max_body_size 8m;
  client_body_temp_path $WEB/run/tmp; proxy_temp_path $WEB/run/tmp; fastcgi_temp_path $WEB/run/tmp;
  uwsgi_temp_path $WEB/run/tmp; scgi_temp_path $WEB/run/tmp;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF

fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FCGI_PORT > run/fastcgi.log 2>&1 &
FCGI_PID=$!
trap 'kill $FCGI_PID 2>/dev/null || true' EXIT
echo "Serving on http://127.0.0.1:$PORT/"
nginx -c "$WEB/run/nginx.conf" -p "$WEB/run"
