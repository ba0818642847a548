#!/usr/bin/env bash
# Stand-in part: starts the stand-in radio (RadioStandIn) on a pseudo-terminal linked as PORT, with
# its memory in MEMORY, and prints socat's process id: end the stand-in with `kill <pid>`.
# It builds the pty library (bin/ptyshim.so) that the adjustment program needs in LD_PRELOAD;
# RadioStandIn.exe comes from `dotnet build` of RadioStandIn/ (the test command builds it).
# The stand-in's log of frames goes to MEMORY.log.
# Usage: radio-standin.sh [PORT (default /dev/ttyUSB9)] [MEMORY (default stubs/radio-memory.txt)]
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-/dev/ttyUSB9}
memory=${2:-$here/radio-memory.txt}

mkdir -p "$here/bin"
if [ ! "$here/bin/ptyshim.so" -nt "$here/ptyshim.c" ]; then
    gcc -shared -fPIC -o "$here/bin/ptyshim.so" "$here/ptyshim.c" -ldl
fi

socat pty,raw,echo=0,link="$port" \
    EXEC:"mono $here/RadioStandIn/bin/Debug/net48/RadioStandIn.exe $memory" \
    </dev/null >/dev/null 2>>"$memory.log" &
pid=$!
for _ in $(seq 100); do
    [ -e "$port" ] && break
    sleep 0.05
done
echo "$pid"
