#!/usr/bin/env bash
# Stops what ./start.sh started, by the pids recorded in .data/ (nginx writes its own pid file there).
cd "$(dirname "$0")"
for name in nginx fastcgi sqlserver; do
    if [ -f ".data/$name.pid" ]; then
        pid=$(cat ".data/$name.pid")
        # the pid of a run that died may belong to another process by now: only one started from this folder is stopped
        if grep -qaF "$(pwd)" "/proc/$pid/cmdline" 2>/dev/null && kill "$pid" 2>/dev/null; then
            for _ in $(seq 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
            echo "stopped $name"
        fi
        rm -f ".data/$name.pid"
    fi
done
exit 0
