#!/usr/bin/env bash
# Starts the server stand-in (unless 127.0.0.1:18080 answers already) and the example host.
set -e
cd "$(dirname "$0")/../.."
dotnet build stubs/Server -v q -nologo
dotnet build stubs/WordHost -v q -nologo
curl -s -o /dev/null http://127.0.0.1:18080/ || { dotnet stubs/Server/bin/Debug/net10.0/Server.dll & sleep 2; }
MONO_IOMAP=all mono stubs/WordHost/bin/Debug/net48/WordHost.exe
