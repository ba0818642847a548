#!/usr/bin/env bash
# Stand-in part: builds, starts the stand-in radio on PORT (default /dev/ttyUSB9) with its memory in
# MEMORY (default stubs/radio-memory.txt), and runs the adjustment program under Mono against it,
# in Xvfb where there is no DISPLAY. The stand-in ends when the program closes.
# Usage: start-program.sh [PORT] [MEMORY]
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
port=${1:-/dev/ttyUSB9}
memory=${2:-$top/stubs/radio-memory.txt}

dotnet build "$top/stubs/RadioStandIn/RadioStandIn.csproj"
pid=$(bash "$top/stubs/radio-standin.sh" "$port" "$memory")
trap 'kill "$pid"' EXIT

cd "$top/src/bin/Debug/net48"
display=""
if [ -z "${DISPLAY:-}" ]; then
    display="xvfb-run -a"
fi
LD_PRELOAD="$top/stubs/bin/ptyshim.so" $display mono CS_A220_ADJ.exe
