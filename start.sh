#!/bin/bash
# Starts the site on this machine: builds it if needed, installs what is missing from Debian's
# packages, writes a small nginx configuration on 127.0.0.1, starts fastcgi-mono-server4 on
# loopback serving 001_Center/src/Center/ and the licence service's stand-in (stubs/LicenceService),
# and prints the URL.
#   bash start.sh          start (PORT, default 8080; FASTCGI_PORT, default 9000; LICENCE_PORT, default
#                          8081, the port of the licence service's endpoint in Web.config)
#   bash start.sh stop     stop what it started
set -u
cd "$(dirname "$0")"
ROOT=$PWD
SITE=$ROOT/001_Center/src/Center
RUN=${CENTER_RUN:-/tmp/center-site}
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
LICENCE_PORT=${LICENCE_PORT:-8081}
LICENCE=$ROOT/stubs/LicenceService/bin/Debug/net48/LicenceService.exe

stop() {
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null
  pkill -f "socket=tcp:127.0.0.1:$FASTCGI_PORT\$"
  pkill -f "LicenceService.exe $LICENCE_PORT\$"
  rm -f "$RUN/nginx.pid"
}

if [ "${1:-}" = stop ]; then stop; exit 0; fi

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
command -v nginx >/dev/null || need+=(nginx)
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq </dev/null && apt-get install -y -qq "${need[@]}" </dev/null >/dev/null || { echo "apt-get install failed"; exit 1; }
fi

if [ ! -f "$SITE/bin/Center.dll" ]; then
  dotnet build Center.sln -nologo -v q </dev/null >/dev/null || { echo "build failed"; exit 1; }
fi
if [ ! -f "$LICENCE" ]; then
  dotnet build stubs/LicenceService/LicenceService.csproj -nologo -v q </dev/null >/dev/null || { echo "build failed"; exit 1; }
fi

stop
# The chart export saves under the site's Exports/ folder.
mkdir -p "$RUN" "$SITE/Exports"
cat > "$RUN/nginx.conf" <<EOF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 128; }
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      index Default.aspx;
      fastcgi_index Default.aspx;
      fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
EOF
(setsid mono "$LICENCE" "$LICENCE_PORT" </dev/null >"$RUN/licence.log" 2>&1 &)
# The engine's SQLite connection of the sample project names its database file relative to the site.
(cd "$SITE" && setsid fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FASTCGI_PORT \
  </dev/null >"$RUN/fastcgi.log" 2>&1 &)
nginx -c "$RUN/nginx.conf" || { echo "nginx did not start"; stop; exit 1; }
for i in $(seq 1 60); do
  # nginx answers 502 till fastcgi-mono-server4 is up: wait for an answer that is not an error.
  curl -sf -o /dev/null "http://127.0.0.1:$PORT/Login.aspx" && break
  sleep 1
done
echo "http://127.0.0.1:$PORT/"
