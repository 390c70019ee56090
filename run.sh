#!/bin/bash
# One command for this project, run as root on Debian:
#   bash run.sh test          install what is missing, build, start the stand-ins, run the tests, stop them
#   bash run.sh start [job]   install and build if needed, start the stand-ins, run the uploader on a job
set -e
top=$(cd "$(dirname "$0")" && pwd)
cd "$top"

install() {
    local pkgs="mono-devel libmono-system-windows-forms4.0-cil libmono-system-web-services4.0-cil xvfb openssh-server gcc xdotool"
    if ! dpkg -s $pkgs >/dev/null 2>&1; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y $pkgs
    fi
}

build() {
    dotnet build RennoFen.slnx -nologo -v q
}

case "$1" in
test)
    install
    build
    trap 'bash stubs/standins.sh stop' EXIT
    bash stubs/standins.sh start
    export PATH="$top/stubs:$PATH"
    xvfb-run -a dotnet test tests/RennoFen.Tests --no-build -nologo ;;
start)
    install
    build
    bash stubs/standins.sh start
    # The program reads C:\Landavik\Bin\LOCA.xml, which Mono takes as a file of that name in the
    # working folder; the sample config is copied there once, so remembered sign-ins stay.
    work=${RENNOFEN_WORK:-/tmp/rennofen-work}
    mkdir -p "$work"
    [ -f "$work/C:\\Landavik\\Bin\\LOCA.xml" ] || cp RennoFen/sample/LOCA.xml "$work/C:\\Landavik\\Bin\\LOCA.xml"
    if [ -n "$2" ]; then
        job=$(realpath "$2")
    else
        cp RennoFen/sample/WDD0001.tmp RennoFen/sample/DSF0001.tmp "$work/"
        job="$work/WDD0001.tmp"
    fi
    exe="$top/RennoFen/bin/Debug/net48/RennoFen.exe"
    cd "$work"
    export PATH="$top/stubs:$PATH"
    if [ -n "$DISPLAY" ]; then mono "$exe" "$job"; else xvfb-run -a mono "$exe" "$job"; fi ;;
*)
    echo "usage: bash run.sh test | start [job]" >&2; exit 2 ;;
esac
