# Source this to run IxteLor on this machine (on Windows none of it is needed): it serves
# stubs/server on 127.0.0.1:8765 (stand-in of the installer's web server), puts stubs/browser
# on PATH as the two pages Form1 opens, maps backslash paths and points the built exe at the stand-in.
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
(cd "$stubs/preset" && python3 -m zipfile -c ../server/MelvotixReshade.zip *)
python3 -m http.server -b 127.0.0.1 -d "$stubs/server" 8765 >/dev/null 2>&1 &
pages=$(mktemp -d)
for page in support.example/discord www.installer.example/roblox/rtx-shader-installer; do
    mkdir -p "$pages/https:/${page%/*}" && ln -s "$stubs/browser" "$pages/https:/$page"
done
export PATH="$pages:$PATH" MONO_IOMAP=all BROWSER_LOG="$pages/opened.log"
sed -i 's|https://installer.example/|http://127.0.0.1:8765/|' "$stubs"/../src/IxteLor/bin/*/net48/IxteLor.exe.config 2>/dev/null || true
