#!/bin/sh
cd "$(dirname "$0")"
[ -f src/App_Data/wa.db ] || sqlite3 src/App_Data/wa.db < src/App_Data/schema.sql
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
exec nginx -p "$PWD" -c nginx.conf -e stderr -g 'daemon off;'
