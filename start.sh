#!/bin/bash
# Starts the site: fastcgi-mono-server4 serves the web root (src/ unless another is given) behind nginx.
# Usage: ./start.sh [port, 8080] [web root, src]
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
fcgi=$((port + 1000))
root=$(cd "${2:-$here/src}" && pwd)
[ -f "$root/App_Data/site.db" ] || sqlite3 "$root/App_Data/site.db" < "$root/App_Data/schema.sql"
run=$(mktemp -d)
chmod 755 "$run"
sed -e "s|@PORT@|$port|; s|@FCGI@|$fcgi|; s|@ROOT@|$root|" "$here/nginx.conf" > "$run/nginx.conf"
trap 'exit' INT TERM
trap 'kill $pids 2>/dev/null; rm -rf "$run"' EXIT
fastcgi-mono-server4 /applications=/:"$root"/ /socket=tcp:127.0.0.1:$fcgi &
pids=$!
nginx -p "$run" -c "$run/nginx.conf" -e stderr -g 'daemon off;' &
pids="$pids $!"
echo "Serving $root at http://127.0.0.1:$port/"
wait
