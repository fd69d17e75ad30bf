#!/usr/bin/env bash
# Builds everything, then by its first word: test (runs the tests), start (the program),
# example DB TEXT (the library's example). Installs what is missing first.
set -euo pipefail
cd "$(dirname "$0")"
dpkg -s mono-complete xvfb xauth libsqlite3-0 >/dev/null 2>&1 ||
  { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth libsqlite3-0; }
dotnet build -v q -nologo tests/KeywordCombi.Tests.csproj
dotnet build -v q -nologo Comm/Example/Example.csproj
export MONO_IOMAP=all

# The stand-in server (stubs/server.py) answers for the vendor's server and the keyword service.
stub_server() {
  python3 stubs/server.py "${STUB_PORT:-18080}" &
  trap "kill $! 2>/dev/null" EXIT
  until (exec 3<>/dev/tcp/127.0.0.1/"${STUB_PORT:-18080}") 2>/dev/null; do sleep 0.1; done
  export http_proxy=http://127.0.0.1:${STUB_PORT:-18080}
}
gui() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi; }

case "${1:-test}" in
  test)
    stub_server 2>/dev/null
    runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
    status=0
    gui mono "$runner" tests/bin/Debug/net48/KeywordCombi.Tests.dll -noshadow | tee tests/bin/results.txt || status=$?
    read -r total errors failed skipped <<< "$(grep -o 'Total: .*Skipped: [0-9]*' tests/bin/results.txt | tr -dc '0-9 ')"
    echo "Tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
    exit $status ;;
  start)
    stub_server
    gui mono KeywordCombi/bin/Debug/net48/KeywordCombi.exe ;;
  example)
    mono Comm/Example/bin/Debug/net48/Example.exe "${@:2}" ;;
esac
