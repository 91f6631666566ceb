#!/usr/bin/env bash
# Starts the config server stand-in (stubs/ConfServer) on a free loopback port, points the game at it
# (GAME_SERVER), keeps the save in GAME_DATA_PATH (default ~/.tanksave), runs the example, then stops
# the server. Typed input comes from the terminal or a file: bash example/run.sh < input.txt
set -euo pipefail
cd "$(dirname "$0")/.."
export GAME_DATA_PATH="${GAME_DATA_PATH:-$HOME/.tanksave}"
mkdir -p "$GAME_DATA_PATH"
for p in stubs/ConfServer example; do
	out=$(dotnet build -v q -nologo "$p" 2>&1) || { echo "$out"; exit 1; }
done
# The server stops when its stdin (the coprocess pipe) closes.
coproc SERVER { exec dotnet stubs/ConfServer/bin/Debug/net10.0/ConfServer.dll 0 stubs/ConfServer/giftcodes.txt 2>"$GAME_DATA_PATH/confserver.log"; }
SERVER_IN=${SERVER[1]}
trap 'exec {SERVER_IN}>&-; wait "$SERVER_PID" 2>/dev/null || true' EXIT
read -r GAME_SERVER <&"${SERVER[0]}" || { echo "ConfServer did not start: see $GAME_DATA_PATH/confserver.log"; exit 1; }
export GAME_SERVER
echo "config server $GAME_SERVER (log $GAME_DATA_PATH/confserver.log), save in $GAME_DATA_PATH"
dotnet run --no-build --project example
