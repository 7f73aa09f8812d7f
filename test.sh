#!/bin/sh
# Builds everything, starts the stand-in and the site, runs all tests, then stops both.
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build stubs/ServiceStandIn && dotnet build tests || exit 1
dotnet stubs/ServiceStandIn/bin/Debug/net10.0/ServiceStandIn.dll stubs/ServiceStandIn/sample.json http://127.0.0.1:5077 & stub=$!
setsid ./site.sh & site=$!
for i in $(seq 60); do curl -s -o /dev/null http://127.0.0.1:5077/ && curl -sf -o /dev/null http://127.0.0.1:8081/Home/About && break; sleep 1; done
dotnet test --no-build tests; rc=$?
kill $stub; kill -- -$site
exit $rc
