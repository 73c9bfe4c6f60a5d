#!/bin/bash
# Starts NemesisIIGUI beside the board stand-in (stubs/): builds when needed, links a
# pseudo-terminal pair whose program end is /dev/ttyUSB0, starts the stand-in on the other end,
# then the program, and stops what it started, by process id, when the program exits.
# Run it under a display, for example: xvfb-run -a ./start.sh
set -u
cd "$(dirname "$0")"
dotnet build stubs/BoardStandIn/BoardStandIn.csproj -nologo -v q || exit 1
[ bin/libptyioctl.so -nt stubs/ptyioctl.c ] || gcc -shared -fPIC -O2 -o bin/libptyioctl.so stubs/ptyioctl.c -ldl || exit 1
export LD_PRELOAD=$PWD/bin/libptyioctl.so MONO_IOMAP=all
app=bin/Debug/net48
if [ ! -f $app/config.xml ]; then
	# Points the program at this machine: the stand-in's serial line and its TCP server.
	cat > $app/config.xml <<'XML'
<?xml version="1.0" encoding="utf-8"?>
<Settings>
  <Modbus>
    <SerialPort>/dev/ttyUSB0</SerialPort>
    <IPAddress>127.0.0.1</IPAddress>
  </Modbus>
  <Connection>
    <TCPIP>False</TCPIP>
  </Connection>
</Settings>
XML
fi
board=/tmp/nemesis-board-line power=/tmp/nemesis-power-cycle image=$PWD/bin/upgrade-image.bin
socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link=$board &
socat_pid=$!
for i in $(seq 50); do [ -e $board ] && [ -e /dev/ttyUSB0 ] && break; sleep 0.1; done
rm -f $power && mkfifo $power && exec 3<>$power
mono stubs/BoardStandIn/bin/Debug/net48/BoardStandIn.exe --serial $board --image "$image" \
	--input 1=0x0213 --input 2=0x0042 --input 3=0x0100 <&3 &
board_pid=$!
echo "Board stand-in: serial /dev/ttyUSB0, Modbus TCP 127.0.0.1:502, firmware version words 0x0213 and 0x0042."
echo "To power cycle it for an upgrade: echo > $power"
echo "The upgrade image lands in $image"
sleep 1
mono $app/NemesisIIGUI.exe
kill $board_pid $socat_pid 2>/dev/null
wait 2>/dev/null
rm -f $power
