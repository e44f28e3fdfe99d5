#!/usr/bin/env bash
# Installs Mono and Xvfb when missing, builds the program and its tests, and runs the tests under
# Xvfb with HOME and XDG_DATA_HOME in a fresh temporary folder, so no real data is touched.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb xauth
fi
dotnet build tests/DentoriKun.Tests -c Release -nologo -v q
home=$(mktemp -d)
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner=$(find "$packages/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)
set +e
HOME=$home XDG_DATA_HOME=$home/.local/share MONO_IOMAP=all xvfb-run -a -s "-screen 0 1400x900x24" \
    mono "$runner" tests/DentoriKun.Tests/bin/Release/net48/DentoriKun.Tests.dll 2>&1 | grep -v '^SendMessage' | tee "$home/out.txt"
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$home/out.txt" | tail -1)
read -r total errors failed skipped <<<"$(echo "$summary" | grep -o '[0-9]\+' | tr '\n' ' ')"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, ${skipped} skipped"
rm -rf "$home"
exit "$status"
