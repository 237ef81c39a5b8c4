#!/usr/bin/env bash
# Stand-in for the receipt printer: a CUPS printer named RACUN whose device is a file, so that each
# print lands as PostScript in /tmp/RACUN.ps (each job replaces the last). It also installs what is
# missing of Mono and the tools the tests use, and starts an Xvfb display :99. Safe to run again.
set -euo pipefail
missing=""
for p in mono-devel xvfb cups ghostscript zbar-tools; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $missing
fi
pgrep -f '^Xvfb :99' >/dev/null || { rm -f /tmp/.X11-unix/X99; Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 & }
for i in $(seq 30); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 1; done
if ! grep -q '^FileDevice Yes' /etc/cups/cups-files.conf; then
    echo 'FileDevice Yes' >> /etc/cups/cups-files.conf
    pkill -x cupsd || true
    while pgrep -x cupsd >/dev/null; do sleep 1; done
fi
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 30); do [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] && break; sleep 1; done
lpstat -p RACUN >/dev/null 2>&1 || lpadmin -p RACUN -E -v file:///tmp/RACUN.ps -m drv:///sample.drv/generic.ppd
