#!/bin/bash
# Starts the SQL Server stand-in (stubs/SqlServer, used for this project's runs and tests) in the
# background: builds it when needed, waits until its TCP port accepts connections, prints its pid.
# PostgreSQL must be running first (pg_ctlcluster 15 main start).
# Usage: stubs/SqlServer/start.sh [settings.json] [-v]     log: $SQLSERVER_STANDIN_LOG (default /tmp/sqlserver-standin.log)
set -e
dir=$(cd "$(dirname "$0")" && pwd)
settings=$(realpath "${1:-$dir/settings.json}")
shift || true
dll=$dir/bin/Release/net10.0/SqlServerStandIn.dll
log=${SQLSERVER_STANDIN_LOG:-/tmp/sqlserver-standin.log}
port=$(sed -n 's/^[[:space:]]*"port"[[:space:]]*:[[:space:]]*\([0-9]*\).*/\1/p' "$settings" | head -1)
if (exec 3<>"/dev/tcp/127.0.0.1/${port:-14330}") 2>/dev/null; then
	echo "port ${port:-14330} is in use already (is a stand-in running?)" >&2
	exit 1
fi
if [ ! -f "$dll" ] || [ -n "$(find "$dir" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
	out=$(dotnet build "$dir/SqlServerStandIn.csproj" -c Release -nologo 2>&1) || { echo "$out" >&2; exit 1; }
fi
cd "$(dirname "$settings")"
nohup dotnet "$dll" "$settings" "$@" >"$log" 2>&1 &
pid=$!
for _ in $(seq 1 1200); do
	if grep -q "listening on" "$log" && (exec 3<>"/dev/tcp/127.0.0.1/${port:-14330}") 2>/dev/null; then echo "$pid"; exit 0; fi
	if ! kill -0 "$pid" 2>/dev/null; then echo "SQL Server stand-in did not start; see $log:" >&2; tail -20 "$log" >&2; exit 1; fi
	sleep 0.1
done
echo "SQL Server stand-in did not open port ${port:-14330} within 120 s; see $log" >&2
exit 1
