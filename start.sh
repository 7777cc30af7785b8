#!/usr/bin/env bash
# Builds Madrasa and serves it with fastcgi-mono-server4 behind nginx at http://127.0.0.1:$PORT/ (8080) until stopped.
# SITE serves another copy of the site, already built.
set -eu
root=$(cd "$(dirname "$0")" && pwd)
site=${SITE:-$root/src}
port=${PORT:-8080}
fcgi=${FCGI_PORT:-$((port + 1))}
[ -n "${SITE:-}" ] || dotnet build "$root/src/Madrasa.csproj" -nologo -v q
[ -f "$site/App_Data/Database1.sqlite" ] || sqlite3 "$site/App_Data/Database1.sqlite" < "$root/src/App_Data/Database1.sql"
mkdir -p "$site/Files/Assignments" "$site/Files/Quizzes" "$site/Files/Lectures"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi" &
mono=$!
nginx -c "$run/nginx.conf" &
web=$!
trap 'kill $mono $web 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "Madrasa at http://127.0.0.1:$port/"
wait
