#!/usr/bin/env bash
# Starts the program with its stand-ins on this machine (127.0.0.1): the REST API stand-in on port 5080
# with the demo data of examples/seed.json, an FTP server (pyftpdlib) on port 2121, the stand-in ERP database,
# then DraneRen.exe (under Xvfb when there is no display). Arguments are passed to DraneRen.exe, e.g. `bash start.sh /cancelinvoices /shutdown`.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
[ -f DraneRen/bin/Release/net48/DraneRen.exe ] || dotnet build DraneRen.sln -c Release -nologo -v q
out=DraneRen/bin/Release/net48
run=$PWD/run
data=/tmp/DraneRen   # DataPath in DraneRen.exe.config
mkdir -p "$run/ftp/in/Medlemsfil" "$run/ftp/in/Fakturafil" "$run/ftp/out" "$data"

# The stand-in ERP database, made from its schema when missing.
[ -f "$out/vbs.db" ] || python3 -c "import sqlite3,sys; sqlite3.connect(sys.argv[1]).executescript(open(sys.argv[2]).read())" "$out/vbs.db" stubs/vbs-schema.sql
# The settings file points the program at the stand-ins below.
[ -f "$data/DraneRen.config" ] || cp DraneRen/DraneRen.config.sample "$data/DraneRen.config"

(exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null || { (cd stubs/RestApiStub/bin/Release/net48 && exec mono RestApiStub.exe 5080 "$run/../examples/seed.json") > "$run/restapi.log" 2>&1 & }
(exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null || { /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d "$run/ftp" -u drane -P drane > "$run/ftp.log" 2>&1 & }
sleep 2

cd "$out"
if [ -n "${DISPLAY:-}" ]; then exec mono DraneRen.exe "$@"; fi
exec xvfb-run -a -s "-screen 0 1280x1024x24" mono DraneRen.exe "$@"
