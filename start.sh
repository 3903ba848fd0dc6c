#!/usr/bin/env bash
# Builds BigSchool, makes its database when missing, and serves it on http://127.0.0.1:$PORT/
# (default 8080): nginx in front, fastcgi-mono-server4 behind it. Runs in the foreground; Ctrl-C ends both.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
fport=$((port + 1000))
dotnet build "$here/src/BigSchool.csproj" -nologo -v q
db="$here/src/App_Data/BigSchool.db"
[ -f "$db" ] || sqlite3 "$db" < "$here/src/App_Data/BigSchool.sql"
mkdir -p /tmp/bigschool-mail
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $run;
  server {
    listen 127.0.0.1:$port;
    root $here/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fport;
    }
  }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap exit INT TERM
fastcgi-mono-server4 --applications=/:"$here/src" --socket=tcp:127.0.0.1:$fport &
nginx -c "$run/nginx.conf" -p "$run" &
echo "BigSchool: http://127.0.0.1:$port/loginadmin.aspx"
wait -n
