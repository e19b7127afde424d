#!/bin/bash
# Starts the vendor update server stand-in (stubs/UpdateServer, used for this project's runs) in the
# background on 127.0.0.1: builds it and the NDC installer stand-in when needed, puts the installer
# into www/files/, waits until the port accepts connections, prints its pid. The program reaches it
# through http_proxy=http://127.0.0.1:<port>.
# Usage: stubs/UpdateServer/start.sh [port]     (default 18080)
#        log (one line per request): $UPDATE_SERVER_LOG (default /tmp/update-server-standin.log)
set -e
dir=$(cd "$(dirname "$0")" && pwd)
port=${1:-18080}
exe=$dir/bin/Debug/net48/UpdateServer.exe
log=${UPDATE_SERVER_LOG:-/tmp/update-server-standin.log}
if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
	echo "port $port is in use already (is a stand-in running?)" >&2
	exit 1
fi
if [ ! -f "$exe" ] || [ -n "$(find "$dir" "$dir/../NDDFInstall" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$exe")" ]; then
	out=$(dotnet build "$dir/UpdateServer.csproj" -nologo 2>&1) || { echo "$out" >&2; exit 1; }
fi
mkdir -p "$dir/www/files"
cp "$dir/bin/Debug/net48/NDDFInstallV2.exe" "$dir/www/files/NDDFInstallV2.exe"
nohup mono "$exe" "$dir/www" "$port" >"$log" 2>&1 &
pid=$!
for _ in $(seq 1 300); do
	if grep -q "listening on" "$log" && (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then echo "$pid"; exit 0; fi
	if ! kill -0 "$pid" 2>/dev/null; then echo "update server stand-in did not start; see $log:" >&2; tail -20 "$log" >&2; exit 1; fi
	sleep 0.1
done
echo "update server stand-in did not open port $port within 30 s; see $log" >&2
exit 1
