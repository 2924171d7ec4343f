#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/ until Ctrl+C;
# "./serve.sh test" runs the tests against it instead, then stops it.
set -e
cd "$(dirname "$0")"
dotnet build src
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null; do sleep 1; done
if [ "$1" = test ]; then dotnet test tests; else wait; fi
