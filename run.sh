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
        DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $pkgs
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
    xvfb-run -a dotnet test tests/RennoFen.Tests --no-build -nologo ;;
*)
    echo "usage: bash run.sh test | start [job]" >&2; exit 2 ;;
esac
