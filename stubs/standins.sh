#!/bin/bash
# Starts or stops the stand-ins the uploader and its tests talk to:
#   Debian's sshd, the SFTP server: 127.0.0.2:22 and 127.0.0.1:2222, user "ftop", key stubs/sshd/authorized_keys;
#   on 127.0.0.4:22 it signs in but refuses every upload (read-only), a print server whose uploads fail
#   stubs/ftopserver.py, the main server (127.0.0.1:8080, DR 127.0.0.1:8081) and print server (127.0.0.2:80)
# Runs as root: it adds the SFTP user and binds ports 22 and 80. Records and uploads go to $RENNOFEN_RUN.
set -e
here=$(cd "$(dirname "$0")" && pwd)
run=${RENNOFEN_RUN:-/tmp/rennofen-stand-ins}
stop() {
    for p in sshd server; do
        if [ -f "$run/$p.pid" ]; then kill "$(cat "$run/$p.pid")" 2>/dev/null || true; rm -f "$run/$p.pid"; fi
    done
}
case "$1" in
start)
    stop
    mkdir -p "$run/sftp/upload" /run/sshd
    id ftop >/dev/null 2>&1 || useradd -M -d "$run/sftp" -s /usr/sbin/nologin ftop
    usermod -d "$run/sftp" ftop >/dev/null 2>&1 || true
    echo "ftop:ftop-password" | chpasswd
    chown ftop "$run/sftp/upload"
    install -m 600 "$here/sshd/ssh_host_rsa_key" "$run/ssh_host_rsa_key"
    install -m 644 "$here/sshd/authorized_keys" "$run/authorized_keys"
    cat > "$run/sshd_config" <<CONF
ListenAddress 127.0.0.2:22
ListenAddress 127.0.0.1:2222
ListenAddress 127.0.0.4:22
HostKey $run/ssh_host_rsa_key
AuthorizedKeysFile $run/authorized_keys
PidFile $run/sshd.pid
StrictModes no
UsePAM no
PasswordAuthentication yes
AllowUsers ftop
Subsystem sftp internal-sftp
ForceCommand internal-sftp
Match LocalAddress 127.0.0.4
    ForceCommand internal-sftp -R
CONF
    /usr/sbin/sshd -f "$run/sshd_config" -E "$run/sshd.log"
    python3 "$here/ftopserver.py" --data "$run" --upload "$run/sftp/upload" $SERVER_ARGS >"$run/server.log" 2>&1 &
    echo $! > "$run/server.pid"
    for i in $(seq 50); do
        grep -q "^listening" "$run/server.log" && (echo > /dev/tcp/127.0.0.2/22) 2>/dev/null && exit 0
        sleep 0.2
    done
    echo "stand-ins did not start; see $run/server.log and $run/sshd.log" >&2; exit 1 ;;
stop)
    stop ;;
*)
    echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
