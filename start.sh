#!/usr/bin/env bash
# Starts the replacement server on 127.0.0.1:5080 and the app on the host, with the settings pointing at
# the server. The host reads its commands on standard input (see README.md).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/Host/Host.csproj -v q -nologo >&2
dotnet build stubs/Server/Server.csproj -v q -nologo >&2
port=${DRABERENXC_PORT:-5080}
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$port" >&2 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until curl -s -o /dev/null "http://127.0.0.1:$port/api/type/GetWaxTypes"; do sleep 0.2; done
export DRABERENXC_API_URL="http://127.0.0.1:$port/"
export DRABERENXC_WEATHER_URL="http://127.0.0.1:$port"
export DRABERENXC_NEWS_URL="http://127.0.0.1:$port/feed/"
export DRABERENXC_YOUTUBE_URL="http://127.0.0.1:$port/youtube/v3/"
dotnet stubs/Host/bin/Debug/net10.0/Host.dll
