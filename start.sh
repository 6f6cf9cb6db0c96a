#!/usr/bin/env bash
# Builds the site's DLLs, creates the database from its schema if it is missing, and serves the
# site on http://127.0.0.1:PORT/Default.aspx until stopped. Usage: ./start.sh [SITE_DIR] [PORT]
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
site=$(cd "${1:-$root/src}" && pwd)
port=${2:-8080}
fcgi=$((port + 1000))
dotnet build "$root" -nologo -v q
[ -f "$site/App_Data/DS.db" ] || sqlite3 "$site/App_Data/DS.db" < "$site/App_Data/DS.sql"
run=$(mktemp -d)
sed -e "s|SITE_DIR|$site|" -e "s|HTTP_PORT|$port|" -e "s|FCGI_PORT|$fcgi|" "$root/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:$fcgi &
trap 'kill $! 2>/dev/null; rm -rf "$run"' EXIT
echo "Serving http://127.0.0.1:$port/Default.aspx (Ctrl+C stops)"
nginx -p "$run" -e error.log -c nginx.conf -g 'daemon off;'
