// Stand-in for the outside Modbus TCP master library (namespace ModbusTCP, class Master), which
// no package registry serves: a small Modbus TCP client on TcpClient with the MBAP header of the
// Modbus TCP specification, holding only the members MainForm and NemesisIIBoard call.
using System;
using System.IO;
using System.Net.Sockets;

namespace ModbusTCP
{
    public class Master
    {
        private const int replyTimeout = 1000;
        private TcpClient client;
        private NetworkStream stream;
        private ushort transactionID = 0;

        public bool connected
        {
            get { return client != null && client.Connected; }
        }

        public void connect(string ip, int port)
        {
            disconnect();
            client = new TcpClient();
            client.ReceiveTimeout = replyTimeout;
            client.SendTimeout = replyTimeout;
            client.Connect(ip, port);
            stream = client.GetStream();
        }

        public void disconnect()
        {
            if (client != null)
                client.Close();
            client = null;
            stream = null;
        }

        /// <summary>
        /// Function 0x03; values gets the reply's data bytes, big-endian pairs.
        /// </summary>
        public void ReadHoldingRegister(byte id, ushort startAddress, byte count, ref byte[] values)
        {
            values = readRegisters(0x03, id, startAddress, count);
        }

        /// <summary>
        /// Function 0x04; values gets the reply's data bytes, big-endian pairs.
        /// </summary>
        public void ReadInputRegister(byte id, ushort startAddress, byte count, ref byte[] values)
        {
            values = readRegisters(0x04, id, startAddress, count);
        }

        /// <summary>
        /// Function 0x10: count registers from startAddress, values holding them big-endian.
        /// </summary>
        public void WriteMultipleRegister(int id, ushort startAddress, int count, byte[] values)
        {
            byte[] pdu = new byte[6 + values.Length];
            pdu[0] = 0x10;
            pdu[1] = (byte)(startAddress >> 8);
            pdu[2] = (byte)startAddress;
            pdu[3] = (byte)(count >> 8);
            pdu[4] = (byte)count;
            pdu[5] = (byte)values.Length;
            Array.Copy(values, 0, pdu, 6, values.Length);
            exchange((byte)id, pdu);
        }

        private byte[] readRegisters(byte function, byte id, ushort startAddress, byte count)
        {
            byte[] pdu = { function, (byte)(startAddress >> 8), (byte)startAddress, 0, count };
            byte[] reply = exchange(id, pdu);
            byte[] data = new byte[reply[1]];
            Array.Copy(reply, 2, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Sends one request and returns the reply's PDU (function code first); throws on an
        /// exception reply, a closed connection or no reply within the timeout.
        /// </summary>
        private byte[] exchange(byte id, byte[] pdu)
        {
            if (!connected)
                throw new IOException("Modbus TCP is not connected");
            transactionID++;
            byte[] request = new byte[7 + pdu.Length];
            request[0] = (byte)(transactionID >> 8);
            request[1] = (byte)transactionID;
            request[4] = (byte)((pdu.Length + 1) >> 8);
            request[5] = (byte)(pdu.Length + 1);
            request[6] = id;
            Array.Copy(pdu, 0, request, 7, pdu.Length);
            byte[] reply;
            try
            {
                stream.Write(request, 0, request.Length);
                byte[] header = readExactly(7);
                reply = readExactly(((header[4] << 8) | header[5]) - 1);
            }
            catch (IOException)
            {
                // A broken or silent connection is dropped, so the next call connects anew.
                disconnect();
                throw;
            }
            if ((reply[0] & 0x80) != 0)
                throw new IOException("Modbus exception " + reply[1] + " to function " + pdu[0]);
            return reply;
        }

        private byte[] readExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    throw new IOException("Modbus TCP connection closed");
                read += n;
            }
            return buffer;
        }
    }
}
