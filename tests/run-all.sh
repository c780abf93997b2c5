#!/bin/bash
# Builds every project of All.sln and runs each test assembly under Mono with the xunit console
# runner; prints "N passed, N failed" and exits non-zero when the build or a test fails.
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build All.sln -c Release -nologo -v q -clp:ErrorsOnly || { echo "build failed"; exit 1; }
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)
results=$(mktemp -d)
status=0
for dll in tests/*/bin/Release/net48/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  timeout 300 xvfb-run -a mono "$runner" "$dll" -xml "$results/$name.xml" -noshadow || status=1
done
python3 - "$results" <<'PY' || status=1
import glob, sys, xml.etree.ElementTree as ET
passed = failed = skipped = 0
for f in glob.glob(sys.argv[1] + "/*.xml"):
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0)); failed += int(a.get("failed", 0)) + int(a.get("errors", 0)); skipped += int(a.get("skipped", 0))
print("%d passed, %d failed, %d skipped" % (passed, failed, skipped))
sys.exit(1 if failed or passed == 0 else 0)
PY
exit $status
