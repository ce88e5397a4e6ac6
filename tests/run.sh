#!/usr/bin/env bash
# Builds the solution and runs every test under mono (WinForms tests under Xvfb when there is no display).
# Each test class (a public class whose name ends in "Tests") runs in a mono process of its own: Mono's
# WinForms keeps windows and message loops per process, so classes don't disturb each other.
# Its WinForms can also hang or crash a process now and then: such a class gets a second run.
# Prints the runner's totals as a last line "N passed, M failed". Extra arguments go to xunit.console.
set -u
cd "$(dirname "$0")/.."
dotnet build GatewayServer.sln -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=tests/out
rm -rf "$out"; mkdir -p "$out"
export MONO_IOMAP=all
x=()
[ -z "${DISPLAY:-}" ] && x=(xvfb-run -a -s "-screen 0 1280x1024x24")
rc=0
for c in $(grep -ho "^\s*public\( sealed\)\? class [A-Za-z_]*Tests\b" tests/*.cs | awk '{print $NF}' | sort -u); do
    # A class whose mono process hangs (killed after 300 s) or crashes runs once more; a failed test does not.
    for try in 1 2; do
        "${x[@]}" timeout -k 10 300 mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -class "Tests.$c" -xml "$out/$c.xml" "$@" \
            2>&1 | grep -v "^ALSA lib" | tee -a "$out/log.txt"
        r=${PIPESTATUS[0]}
        [ "$r" -ge 124 ] && [ "$try" = 1 ] && { echo "== $c: the runner ended with $r, once more"; continue; }
        break
    done
    [ "$r" = 0 ] || rc=1
    [ -s "$out/$c.xml" ] || echo "no result" > "$out/$c.xml"   # counted as a failure below
done
python3 - "$out" <<'PY'
import sys, glob, xml.etree.ElementTree as ET
p = f = s = 0
for x in glob.glob(sys.argv[1] + "/*.xml"):
    try:
        r = ET.parse(x).getroot()
    except Exception:
        f += 1; continue
    for a in r.iter("assembly"):
        p += int(a.get("passed", 0)); f += int(a.get("failed", 0)) + int(a.get("errors", 0) or 0); s += int(a.get("skipped", 0))
print(f"{p} passed, {f} failed" + (f", {s} skipped" if s else ""))
PY
exit $rc
