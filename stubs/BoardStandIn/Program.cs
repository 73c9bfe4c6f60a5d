// Stand-in for the Nemesis II board, a device these machines lack: a plain console program that
// lets the program's jobs run. It holds holding registers, input registers, coils and NV memory
// words, all 0 at start except the input registers given as --input ADDRESS=VALUE. Writes change
// what it holds and reads return it; the one rule is that register 32 (RunCommandFinal) reads as
// register 27 (the run command input). It answers as Modbus RTU slave 1 on each --serial LINE
// (functions 0x01, 0x03, 0x04, 0x05, 0x06, 0x0F, 0x10, and the NV memory functions 0x41 like 0x03
// and 0x42 like 0x10; any other gets exception 1) and as a Modbus TCP server at 127.0.0.1:502.
// A line on its standard input is a power cycle: on the first serial line the bootloader then
// sends '?' every 100 ms for up to 5 s until it reads 'U', answers "OK", empties the --image FILE
// and appends each 64-byte block whose byte-sum checksum matches (answering 0x06, else 0x15),
// and after 2 s with no byte it is back on Modbus. It ends when its standard input closes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CRCNamespace;

namespace BoardStandIn
{
    class Program
    {
        const byte slaveID = 1;
        static ushort[] holding = new ushort[65536];
        static ushort[] input = new ushort[65536];
        static ushort[] nvMemory = new ushort[65536];
        static bool[] coils = new bool[65536];
        static object registerLock = new object();
        static string imagePath = "";
        static volatile bool powerCycle = false;

        static void Main(string[] args)
        {
            List<string> lines = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--serial")
                    lines.Add(args[i + 1]);
                else if (args[i] == "--image")
                    imagePath = args[i + 1];
                else if (args[i] == "--input")
                {
                    string[] pair = args[i + 1].Split('=');
                    input[ushort.Parse(pair[0])] = Convert.ToUInt16(pair[1], pair[1].StartsWith("0x") ? 16 : 10);
                }
            }
            for (int i = 0; i < lines.Count; i++)
            {
                SerialPort sp = new SerialPort(lines[i], 19200);
                sp.ReadTimeout = 50;
                sp.Open();
                bool bootLine = (i == 0);
                new Thread(() => serveSerial(sp, bootLine)) { IsBackground = true }.Start();
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, 502);
            listener.Start();
            new Thread(() => serveTcp(listener)) { IsBackground = true }.Start();
            Console.WriteLine("Board stand-in ready");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("Power cycle: bootloader on " + (lines.Count > 0 ? lines[0] : "no serial line"));
                powerCycle = true;
            }
        }

        /// <summary>
        /// Answers one request PDU (function code first) with the reply PDU.
        /// </summary>
        static byte[] process(byte[] pdu)
        {
            byte function = pdu[0];
            int address = (pdu.Length > 2) ? (pdu[1] << 8) | pdu[2] : 0;
            int count = (pdu.Length > 4) ? (pdu[3] << 8) | pdu[4] : 0;
            bool known = Array.IndexOf(new byte[] { 0x01, 0x03, 0x04, 0x05, 0x06, 0x0F, 0x10, 0x41, 0x42 }, function) >= 0;
            if (!known || pdu.Length < 5)
                return new byte[] { (byte)(function | 0x80), 1 };
            bool single = (function == 0x05 || function == 0x06);
            if (address + (single ? 1 : count) > 65536)
                return new byte[] { (byte)(function | 0x80), 2 };
            lock (registerLock)
            {
                switch (function)
                {
                    case 0x01:
                        byte[] bits = new byte[2 + (count + 7) / 8];
                        bits[0] = function;
                        bits[1] = (byte)(bits.Length - 2);
                        for (int i = 0; i < count; i++)
                            if (coils[address + i])
                                bits[2 + i / 8] |= (byte)(1 << (i % 8));
                        return bits;
                    case 0x03:
                    case 0x04:
                    case 0x41:
                        ushort[] table = (function == 0x04) ? input : (function == 0x41) ? nvMemory : holding;
                        byte[] words = new byte[2 + count * 2];
                        words[0] = function;
                        words[1] = (byte)(count * 2);
                        for (int i = 0; i < count; i++)
                        {
                            int source = address + i;
                            if (function == 0x03 && source == 32)
                                source = 27;
                            words[2 + i * 2] = (byte)(table[source] >> 8);
                            words[3 + i * 2] = (byte)table[source];
                        }
                        return words;
                    case 0x05:
                        coils[address] = (count == 0xFF00);
                        return (byte[])pdu.Clone();
                    case 0x06:
                        holding[address] = (ushort)count;
                        return (byte[])pdu.Clone();
                    case 0x0F:
                        for (int i = 0; i < count; i++)
                            coils[address + i] = (pdu[6 + i / 8] & (1 << (i % 8))) != 0;
                        break;
                    default:
                        ushort[] target = (function == 0x42) ? nvMemory : holding;
                        for (int i = 0; i < count; i++)
                            target[address + i] = (ushort)((pdu[6 + i * 2] << 8) | pdu[7 + i * 2]);
                        break;
                }
            }
            return new byte[] { function, pdu[1], pdu[2], pdu[3], pdu[4] };
        }

        /// <summary>
        /// The length of the RTU request starting at frame[0], or 0 while it cannot yet be told.
        /// </summary>
        static int frameLength(List<byte> frame)
        {
            if (frame.Count < 2)
                return 0;
            switch (frame[1])
            {
                case 0x0F:
                case 0x10:
                case 0x42:
                    return (frame.Count < 7) ? 0 : 9 + frame[6];
                default:
                    return 8;
            }
        }

        static void serveSerial(SerialPort sp, bool bootLine)
        {
            List<byte> received = new List<byte>();
            byte[] buffer = new byte[256];
            while (true)
            {
                if (bootLine && powerCycle)
                {
                    powerCycle = false;
                    bootloader(sp);
                    received.Clear();
                }
                try
                {
                    int n = sp.Read(buffer, 0, buffer.Length);
                    for (int i = 0; i < n; i++)
                        received.Add(buffer[i]);
                }
                catch (TimeoutException)
                {
                    // A silence ends the frame: a request of unknown length is answered if its CRC
                    // holds, and whatever else is left is dropped.
                    if (received.Count >= 4 && received[0] == slaveID && ModbusCRC16.CalcCRC(received.ToArray()) == 0)
                        reply(sp, received.GetRange(1, received.Count - 3).ToArray());
                    received.Clear();
                    continue;
                }
                int length;
                while ((length = frameLength(received)) > 0 && received.Count >= length)
                {
                    byte[] frame = received.GetRange(0, length).ToArray();
                    if (frame[0] != slaveID || ModbusCRC16.CalcCRC(frame) != 0)
                    {
                        received.RemoveAt(0);
                        continue;
                    }
                    received.RemoveRange(0, length);
                    byte[] pdu = new byte[length - 3];
                    Array.Copy(frame, 1, pdu, 0, pdu.Length);
                    reply(sp, pdu);
                }
            }
        }

        static void reply(SerialPort sp, byte[] pdu)
        {
            byte[] answer = process(pdu);
            byte[] frame = new byte[answer.Length + 1];
            frame[0] = slaveID;
            Array.Copy(answer, 0, frame, 1, answer.Length);
            frame = ModbusCRC16.AppendCRC(frame);
            sp.Write(frame, 0, frame.Length);
        }

        static void bootloader(SerialPort sp)
        {
            sp.DiscardInBuffer();
            Stopwatch prompt = Stopwatch.StartNew();
            bool unlocked = false;
            while (!unlocked && prompt.ElapsedMilliseconds < 5000)
            {
                sp.Write("?");
                Stopwatch wait = Stopwatch.StartNew();
                while (!unlocked && wait.ElapsedMilliseconds < 100)
                {
                    try
                    {
                        unlocked = (sp.ReadByte() == 'U');
                    }
                    catch (TimeoutException)
                    {
                    }
                }
            }
            if (!unlocked)
            {
                Console.WriteLine("Bootloader: no 'U', back on Modbus");
                return;
            }
            sp.Write("OK");
            File.WriteAllBytes(imagePath, new byte[0]);
            int blocks = 0;
            byte[] block = new byte[65];
            int filled = 0;
            sp.ReadTimeout = 2000;
            try
            {
                while (true)
                {
                    block[filled++] = (byte)sp.ReadByte();
                    if (filled < block.Length)
                        continue;
                    filled = 0;
                    byte checksum = 0;
                    for (int i = 0; i < 64; i++)
                        checksum += block[i];
                    if (checksum == block[64])
                    {
                        using (FileStream image = new FileStream(imagePath, FileMode.Append))
                            image.Write(block, 0, 64);
                        blocks++;
                        sp.Write(new byte[] { 0x06 }, 0, 1);
                    }
                    else
                        sp.Write(new byte[] { 0x15 }, 0, 1);
                }
            }
            catch (TimeoutException)
            {
            }
            sp.ReadTimeout = 50;
            Console.WriteLine("Bootloader: " + blocks + " blocks written to " + imagePath + ", back on Modbus");
        }

        static void serveTcp(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => serveTcpClient(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Each request is an MBAP header (transaction, protocol, length, unit) and a PDU; the
        /// reply keeps the transaction and unit.
        /// </summary>
        static void serveTcpClient(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        byte[] header = readExactly(stream, 7);
                        byte[] pdu = readExactly(stream, ((header[4] << 8) | header[5]) - 1);
                        byte[] answer = process(pdu);
                        byte[] frame = new byte[7 + answer.Length];
                        Array.Copy(header, frame, 4);
                        frame[4] = (byte)((answer.Length + 1) >> 8);
                        frame[5] = (byte)(answer.Length + 1);
                        frame[6] = header[6];
                        Array.Copy(answer, 0, frame, 7, answer.Length);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static byte[] readExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    throw new IOException("closed");
                read += n;
            }
            return buffer;
        }
    }
}
