#!/usr/bin/env bash
# Makes the stand-in update server's update.zip from the program's build output, with the file
# update-only.txt that only the update holds.
here="$(cd "$(dirname "$0")" && pwd)"
build="${PROGRAM_DIR:-$here/../SerienjunkiesLinkGrabber/bin/Debug/net48}"
server="$here/www/www.toolsite.example/update/Serienjunkies Linkgrabber"
files=$(mktemp -d)
cp -r "$build"/. "$files" && rm -rf "$files/UpdateTemp"
echo "Installed by the update to version $(head -n 1 "$server/version.txt")" > "$files/update-only.txt"
rm -f "$server/update.zip"
(cd "$files" && python3 -c 'import os, sys, zipfile
with zipfile.ZipFile(sys.argv[1], "w", zipfile.ZIP_DEFLATED) as z:
    for root, _, names in os.walk("."):
        for name in names:
            z.write(os.path.join(root, name), os.path.relpath(os.path.join(root, name)))' "$server/update.zip")
rm -rf "$files"
echo "made $server/update.zip"
