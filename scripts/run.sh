#!/usr/bin/env bash
# scripts/run.sh test  : installs what is missing, starts MariaDB and the REST stand-in, builds and runs the tests
# scripts/run.sh start : the same services, then the program (on $DISPLAY, or under Xvfb :99 when none is set)
set -euo pipefail
cd "$(dirname "$0")/.."
need=""
for p in mono-complete xvfb mariadb-server fonts-dejavu-core gcc curl openssl xdg-utils; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
xvfb() {
    export DISPLAY=:99 ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:$PWD/scripts/asound.conf
    pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1920x1080x24 >/dev/null 2>&1 & sleep 2; }
}
case "${1:-test}" in
    test)
        bash scripts/services.sh --reset
        xvfb
        dotnet build src/adminduk.csproj -nologo -v q
        dotnet test tests/adminduk.Tests -nologo
        ;;
    start)
        bash scripts/services.sh
        [ -n "${DISPLAY:-}" ] || xvfb
        dotnet build src/adminduk.csproj -nologo -v q
        cd src/bin/Debug/net48 && exec mono adminduk.exe
        ;;
esac
