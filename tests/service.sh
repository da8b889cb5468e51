#!/bin/sh
# The service run under mono-service, stopped by its lock file's pid.
dir=$(mktemp -d)
mono-service --no-daemon -l:"$dir/lock" "$(dirname "$0")/../src/bin/Debug/net48/Program.exe" > "$dir/out" 2>&1 &
for i in $(seq 60); do grep -qs "MainService started" "$dir/out" && break; sleep 1; done
kill "$(cat "$dir/lock")" && wait
cat "$dir/out"
grep -q "MainService stopped" "$dir/out"
