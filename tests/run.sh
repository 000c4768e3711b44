#!/usr/bin/env bash
# Builds everything and runs all the tests: starts the servers (db/servers.sh), builds the
# solution, runs the xunit console runner under Xvfb and prints "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
bash db/servers.sh
dotnet build FENLETEC.slnx -v quiet -nologo
OUT=tests/FENLETEC.Tests/bin/Debug/net48
rm -f $OUT/results.xml
set +e
(cd $OUT && MONO_IOMAP=all xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe FENLETEC.Tests.dll -xml results.xml)
set -e
if [ ! -f $OUT/results.xml ]; then echo "no test results (the runner crashed)"; exit 1; fi
python3 - $OUT/results.xml <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
passed, failed = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors", "0"))
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or not passed else 0)
PY
