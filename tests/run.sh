#!/usr/bin/env bash
# Builds the solution and runs every test under mono (WinForms tests under Xvfb when there is no display).
# Prints the runner's totals as a last line "N passed, M failed". Extra arguments go to xunit.console.
set -u
cd "$(dirname "$0")/.."
dotnet build GatewayServer.sln -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=tests/out
mkdir -p "$out"
export MONO_IOMAP=all
x=""
[ -z "${DISPLAY:-}" ] && x="xvfb-run -a -s -screen\ 0\ 1280x1024x24"
eval $x mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -xml "$out/results.xml" "$@" | tee "$out/log.txt"
rc=${PIPESTATUS[0]}
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    r = ET.parse(sys.argv[1]).getroot()
except Exception:
    print("0 passed, 1 failed"); sys.exit(0)
p = sum(int(a.get("passed", 0)) for a in r.iter("assembly"))
f = sum(int(a.get("failed", 0)) + int(a.get("errors", 0) or 0) for a in r.iter("assembly"))
s = sum(int(a.get("skipped", 0)) for a in r.iter("assembly"))
print(f"{p} passed, {f} failed" + (f", {s} skipped" if s else ""))
PY
exit $rc
