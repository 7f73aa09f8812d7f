#!/bin/sh
# Starts the site at http://127.0.0.1:8081/ : fastcgi-mono-server4 behind nginx. Build it first.
cd "$(dirname "$0")"
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$PWD/AramLeaderboardProject" /socket=tcp:127.0.0.1:9081 &
mkdir -p host/tmp
exec nginx -p "$PWD/host" -c nginx.conf -e stderr
