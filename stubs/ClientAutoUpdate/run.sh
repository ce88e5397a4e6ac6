#!/usr/bin/env bash
# Runs ClientAutoUpdate on this sample. The update server stand-in (stubs/UpdateServer/serve.sh) serves the new
# version on 127.0.0.1:$PORT, the updater's setting UpdateUrlHeader points there, and the installed client lives in
# $DEMO/WelreNor (PathHelper.AppDataFolder() under mono with XDG_CONFIG_HOME=$DEMO) with AutoUpdate.ini:
# changelog.txt is older than the new one, config/settings.txt is as new, readme.txt is missing.
# BIN=<folder of a built WelreNor.ClientAutoUpdate.exe> skips the build.
set -eu
cd "$(dirname "$0")/../.."
port=${PORT:-8321}
demo=${DEMO:-/tmp/autoupdate-demo}
sample=stubs/ClientAutoUpdate
bin=${BIN:-WelreNor/src/ClientAutoUpdate/bin/Debug/net48}
[ -n "${BIN:-}" ] || dotnet build WelreNor/src/ClientAutoUpdate/ClientAutoUpdate.csproj -nologo -v q
sed -i "s#<value>http://[^<]*</value>#<value>http://127.0.0.1:$port/Xue321Client/AutoUpdate</value>#" $bin/WelreNor.ClientAutoUpdate.exe.config
rm -rf "$demo"; mkdir -p "$demo/WelreNor"
cp -r $sample/installed/. $sample/AutoUpdate.ini "$demo/WelreNor/"
touch -d "2024-04-01 09:00:00" "$demo/WelreNor/changelog.txt" "$demo/WelreNor/config/settings.txt"
stubs/UpdateServer/serve.sh stubs/UpdateServer/sample "$port" & server=$!
trap 'kill $server' EXIT
sleep 1
export XDG_CONFIG_HOME=$demo MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
    xvfb-run -a -s "-screen 0 1280x1024x24" mono $bin/WelreNor.ClientAutoUpdate.exe
else
    mono $bin/WelreNor.ClientAutoUpdate.exe
fi
sleep 1
ls -lR --time-style="+%F %T" "$demo/WelreNor"
