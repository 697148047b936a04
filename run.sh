#!/usr/bin/env bash
# Installs what is missing, loads the database, builds and serves the site on http://localhost:8080 until stopped.
set -e
cd "$(dirname "$0")"
strPkgs="mono-fastcgi-server4 nginx-light mariadb-server"
dpkg -s $strPkgs >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $strPkgs; }
service mariadb start
mysql <db/schema.sql
dotnet build src
nginx -p "$PWD/" -c "$PWD/nginx.conf" -g "daemon off;" &
trap "kill $!" EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000
