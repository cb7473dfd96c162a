#!/usr/bin/env bash
# Builds the solution, then runs every test under Mono (and Xvfb, for the forms) with stubs/ first
# on PATH, and a new empty home folder and Mono registry. Ends with a line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
if ! dotnet build WiScan.sln -c Release -nologo -v q; then echo "0 passed, 1 failed"; exit 1; fi
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
PATH="$PWD/stubs:$PATH" HOME="$(mktemp -d)" MONO_REGISTRY_PATH="$(mktemp -d)" xvfb-run -a mono "$runner" \
	tests/WiScan.Tests/bin/Release/net48/WiScan.Tests.dll -noappdomain -parallel none 2>&1 | tee "$out"
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -n 1)
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
num() { echo "$summary" | sed -E "s/.*$1: ([0-9]+).*/\1/"; }
failed=$(( $(num Failed) + $(num Errors) ))
echo "$(( $(num Total) - $(num Failed) - $(num Skipped) )) passed, $failed failed"
[ "$failed" -eq 0 ]
