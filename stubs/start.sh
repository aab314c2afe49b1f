#!/bin/sh
# Builds the program and starts it with its stand-ins: the tracking-service stand-in in the
# background on 127.0.0.1:8642, reached through http_proxy, and the browser stand-in on PATH.
set -e
cd "$(dirname "$0")/.."
dotnet build src/Mitetia.csproj
dotnet build stubs/TrackingService/TrackingService.csproj
mono stubs/TrackingService/bin/Debug/net48/TrackingService.exe 8642 stubs/TrackingService &
trap 'kill $!' EXIT
sleep 1
http_proxy=http://127.0.0.1:8642 PATH="$PWD/stubs/browser:$PATH" mono src/bin/Debug/net48/Mitetia.exe
