#!/bin/bash
# Serves UpdateSPList on http://127.0.0.1:$PORT (default 18080) with fastcgi-mono-server4
# (on PORT+1) behind nginx. Given a command, runs it while the site is up, then stops both;
# without one, serves until interrupted. SPSTUB_STORE (the stand-in's store folder) is handed on.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-18080}
SITE=$PWD/UpdateSPList
RUN=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$RUN"' EXIT
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1)) &
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/error.log;
daemon off;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf" -e "$RUN/error.log" &
for i in $(seq 60); do
  curl -fso /dev/null http://127.0.0.1:$PORT/SPListService.svc && break
  sleep 1
done
if [ $# -gt 0 ]; then "$@"; else wait; fi
