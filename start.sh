#!/usr/bin/env bash
# Starts the game: points the server's host names at this machine, starts the server's stand-in,
# runs the example from the logo screen with the options given, and stops the server at the end.
#   ./start.sh [--data FILE] [--clicks "SCENE@SECONDS:X,Y ..."] [--time-limit SECONDS] [--prefs FILE]
set -e
cd "$(dirname "$0")"
for lHost in RaceSim.syvobex.example RaceSimTest.syvobex.example; do
	grep -q "[[:space:]]$lHost\([[:space:]]\|$\)" /etc/hosts || echo "127.0.0.1 $lHost" >> /etc/hosts
done
lData=
if [ "$1" = "--data" ]; then lData=$(realpath "$2"); shift 2; fi
dotnet build -nologo -v q example/Example.csproj >/dev/null
dotnet build -nologo -v q stubs/Server/Server.csproj >/dev/null
dotnet stubs/Server/bin/Debug/net10.0/Server.dll $lData > server.log 2>&1 &
lServer=$!
trap 'kill $lServer 2>/dev/null' EXIT
sleep 1
dotnet example/bin/Debug/net10.0/Example.dll "$@"
