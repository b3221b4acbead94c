#!/usr/bin/env bash
# Starts the stand-in sites (stubs/sites.py on stubs/www), then the program with them, and stops
# the stand-ins once the program, and a restart after an update, have ended.
# Usage: stubs/start.sh [-UpdateOnly]
here="$(cd "$(dirname "$0")" && pwd)"
program="${PROGRAM_DIR:-$here/../SerienjunkiesLinkGrabber/bin/Debug/net48}/Serienjunkies Linkgrabber.exe"
python3 "$here/sites.py" "$here/www" &
sites=$!
trap 'kill $sites' EXIT
sleep 1
export http_proxy=http://127.0.0.1:3128 no_proxy=localhost,127.0.0.1 PATH="$here/bin:$PATH" LANG=de_DE.UTF-8
mono "$program" "$@"
# With -UpdateOnly, LORLALIN.FileHelper takes over and starts the program again.
while pgrep -f "Serienjunkies Linkgrabber.exe" > /dev/null; do sleep 1; done
