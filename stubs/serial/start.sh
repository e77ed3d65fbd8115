#!/usr/bin/env bash
# Stand-in for a serial device: builds the pty shim (ptyshim.so, see ptyshim.c) and starts a socat
# pty pair. /dev/ttyUSB9 is the port the program opens (Mono lists it under 端口号);
# /tmp/ttyUSB9.device is the device end, for a test or a user to read and write. Start the program
# with LD_PRELOAD pointing at ptyshim.so so that Mono's SerialPort opens on the pty.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
gcc -shared -fPIC -O2 -o "$here/ptyshim.so" "$here/ptyshim.c" -ldl
pkill -f "link=/dev/ttyUSB9 " || true
rm -f /dev/ttyUSB9 /tmp/ttyUSB9.device
setsid socat pty,raw,echo=0,link=/dev/ttyUSB9 pty,raw,echo=0,link=/tmp/ttyUSB9.device </dev/null >/dev/null 2>&1 &
for _ in $(seq 50); do
    [ -e /dev/ttyUSB9 ] && [ -e /tmp/ttyUSB9.device ] && exit 0
    sleep 0.1
done
echo "socat did not start" >&2
exit 1
