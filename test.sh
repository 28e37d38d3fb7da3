#!/usr/bin/env bash
# Builds the whole solution, runs every test project under Mono (screens under Xvfb) and
# prints as its last line "N passed, N failed, N skipped"; exits non-zero on any failure.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Suite.sln -nologo -v q -clp:"ErrorsOnly;NoSummary" || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp -d)
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  # Xvfb now and then refuses the first connection ("Could not open display"): run that project again.
  # A project that has not finished in 30 minutes (Comun.Tests takes about 4) is ended, Xvfb and all, and leaves no
  # result file, so it counts as failed.
  for try in 1 2; do
    LANG=es_ES.ISO-8859-1 timeout -k 60 1800 xvfb-run -a mono "$runner" "$dll" -noappdomain -parallel none -xml "$out/$name.xml" 2>&1 | tee "$out/$name.log"
    case ${PIPESTATUS[0]} in 124 | 137) echo "$name did not finish within 30 minutes" ;; esac
    grep -q "Could not open display" "$out/$name.log" || break
  done
done
python3 - "$out" <<'PY'
import glob, sys, xml.etree.ElementTree as ET
p = f = s = 0
for x in glob.glob(sys.argv[1] + "/*.xml"):
    for a in ET.parse(x).getroot().iter("assembly"):
        p += int(a.get("passed", 0)); f += int(a.get("failed", 0)) + int(a.get("errors", 0)); s += int(a.get("skipped", 0))
expected = len(glob.glob("tests/*/bin/Debug/net48/*.Tests.dll"))
f += expected - len(glob.glob(sys.argv[1] + "/*.xml"))
print(f"{p} passed, {f} failed, {s} skipped")
sys.exit(1 if f else 0)
PY
