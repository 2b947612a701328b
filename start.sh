#!/usr/bin/env bash
# Starts the site: the SQL Server stand-in (its database made from the schema when missing),
# fastcgi-mono-server4 with the site root LoveWeb, and nginx on 127.0.0.1:$LOVE_PORT.
#   ./start.sh        build when needed, start everything in the background, print the address
#   ./start.sh stop   stop what it started
# LOVE_PORT (default 8080) is the site's port; LOVE_RUN (default ./run) holds the database, logs
# and pid files. The stand-in's port, 14330, is the one in Web.config's strCon.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
port=${LOVE_PORT:-8080}
run=$(mkdir -p "${LOVE_RUN:-$top/run}" && cd "${LOVE_RUN:-$top/run}" && pwd)
site=$top/LoveWeb
sqlport=14330
fcgiport=$((port + 1000))

stop() {
  for name in nginx fastcgi sqlserver; do
    if [ -f "$run/$name.pid" ]; then kill "$(cat "$run/$name.pid")" 2>/dev/null || true; rm -f "$run/$name.pid"; fi
  done
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi
stop

sqlserver=$top/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll
if [ ! -f "$site/bin/LoveWeb.dll" ] || [ ! -f "$sqlserver" ]; then dotnet build "$top/LoveSite.slnx"; fi

# Waits until the process whose pid file is $2 listens on port $1.
wait_port() {
  for _ in $(seq 1 120); do
    kill -0 "$(cat "$run/$2.pid")" 2>/dev/null || break
    if (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; then return 0; fi
    sleep 0.5
  done
  echo "start.sh: $2 does not listen on port $1; see $run/$2.log" >&2; stop; exit 1
}

dotnet "$sqlserver" $sqlport "$run/LoveDB.db" "$site/App_Data/LoveDB.sql" > "$run/sqlserver.log" 2>&1 &
echo $! > "$run/sqlserver.pid"
wait_port $sqlport sqlserver

fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgiport > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
wait_port $fcgiport fastcgi

mkdir -p "$run/nginx"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
daemon off;
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events { worker_connections 256; }
http {
  access_log off;
  client_max_body_size 20m;
  client_body_temp_path $run/nginx/body;
  fastcgi_temp_path $run/nginx/fastcgi;
  proxy_temp_path $run/nginx/proxy;
  uwsgi_temp_path $run/nginx/uwsgi;
  scgi_temp_path $run/nginx/scgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location = / { rewrite ^ /index1.aspx last; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$fcgiport;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" > "$run/nginx.log" 2>&1 &
echo $! > "$run/nginx.pid"
wait_port "$port" nginx
echo "The site is at http://127.0.0.1:$port/"
