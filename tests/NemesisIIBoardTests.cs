using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Modbus;
using Xunit;

namespace NemesisIIGUI.Tests
{
    [Collection("board")]
    public class NemesisIIBoardTests : IDisposable
    {
        private readonly Board board;
        private readonly ModbusTCP.Master tcp = new ModbusTCP.Master();
        private readonly NemesisIIBoard nemesis;

        public NemesisIIBoardTests(Board board)
        {
            this.board = board;
            nemesis = new NemesisIIBoard(new ModbusRTU(), tcp);
            nemesis.ipAddress = "127.0.0.1";
            nemesis.usingTCP = true;
        }

        public void Dispose()
        {
            tcp.disconnect();
        }

        [Fact]
        public void QNumberReadsScaleAndSignAsAsked()
        {
            // 0xFFF6 is 65526. Read as signed it is -10, and divided by 10 it gives -1.0; read as
            // unsigned it gives 6552.6.
            board.Write(39, 0xFFF6);
            Assert.Equal(-1.0, nemesis.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, 10, true));
            Assert.Equal(6552.6, nemesis.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, 10), 6);
            Assert.Equal(-1.0, nemesis.toQNumber(0xFFF6, 10, true));
        }

        [Fact]
        public void AScaledWriteBeyondSixteenBitsIsRefused()
        {
            board.Write(39, 5);
            // 6553.6 scaled by 10 is 65536, one past 16 bits, so the write is refused and 5 stays.
            // 6553.5 gives 65535, which is 0xFFFF.
            Assert.Throws<SystemException>(() => nemesis.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, 6553.6, 10));
            Assert.Equal(5, board.Read(39, 1)[0]);
            nemesis.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, 6553.5, 10);
            Assert.Equal(0xFFFF, board.Read(39, 1)[0]);
        }

        /// <summary>
        /// A Modbus TCP peer at 127.0.0.2 that drops the first `drops` requests unanswered and
        /// answers the rest with the register value 0x1234.
        /// </summary>
        private Task peer(TcpListener listener, int connections, int drops)
        {
            return Task.Run(() =>
            {
                for (int n = 0; n < connections; n++)
                {
                    // Each attempt arrives as a new connection. Leaving the using block without a
                    // reply closes that connection.
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        // A Modbus TCP read request is 12 bytes: the 7-byte header, then the
                        // function, address and count.
                        byte[] request = new byte[12];
                        for (int read = 0; read < 12; )
                            read += stream.Read(request, read, 12 - read);
                        if (n < drops)
                            continue;
                        // The reply echoes the transaction id, and its length of 5 counts the
                        // unit, function, byte count and two data bytes.
                        byte[] reply = { request[0], request[1], 0, 0, 0, 5, 1, 3, 2, 0x12, 0x34 };
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            });
        }

        [Fact]
        public void TcpReadsAreTriedThreeTimesBeforeTheLinkIsDropped()
        {
            TcpListener listener = new TcpListener(IPAddress.Parse("127.0.0.2"), 502);
            listener.Start();
            try
            {
                nemesis.ipAddress = "127.0.0.2";
                // Two dropped connections and a third answered one show three attempts. Three
                // dropped ones end in an IOException and leave the master disconnected.
                Task answered = peer(listener, 3, 2);
                Assert.Equal(0x1234, nemesis.readRegister(NemesisIIBoard.INPUTS.SetVariable));
                answered.Wait();
                tcp.disconnect();
                Task dropped = peer(listener, 3, 3);
                Assert.ThrowsAny<IOException>(() => nemesis.readRegister(NemesisIIBoard.INPUTS.SetVariable));
                dropped.Wait();
                Assert.False(tcp.connected);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ABlockTheBootloaderRefusesOrLeavesUnansweredIsSentAgain()
        {
            string file = Path.Combine(Board.Dir, "nak.bin");
            // The image is 4224 bytes, 4096 followed by two 64-byte blocks, with contents that
            // differ from block to block.
            byte[] image = Enumerable.Range(0, 4096 + 128).Select(i => (byte)(i * 3)).ToArray();
            File.WriteAllBytes(file, image);
            ConcurrentQueue<string> statuses = new ConcurrentQueue<string>();
            SerialPort boot = new SerialPort(Board.FakeSlave, 19200);
            boot.ReadTimeout = 100;
            boot.Open();
            try
            {
                // The call returns while the upgrade goes on, and progress arrives through the
                // status callback, so the test waits for the power-cycle prompt.
                nemesis.upgrade(file, p => { }, s => statuses.Enqueue(s), Board.Fake);
                while (!statuses.Contains("Please power cycle the Nemesis II Board"))
                    Thread.Sleep(10);
                int received = 0;
                // The 100 ms timeout lets the test keep sending "?" until 'U' comes back. "OK"
                // then ends the handshake, and a longer timeout is set for the block reads.
                while (received != 'U')
                {
                    boot.Write("?");
                    try { received = boot.ReadByte(); } catch (TimeoutException) { }
                }
                boot.Write("OK");
                boot.ReadTimeout = 5000;
                // 0 stands for no answer at all.
                byte[][] blocks = new byte[4][];
                // 0x15 (NAK) refuses the first block, the second goes unanswered, and 0x06 (ACK)
                // accepts the next two. Each block is 64 data bytes followed by a checksum byte.
                foreach (byte answer in new byte[] { 0x15, 0, 0x06, 0x06 })
                {
                    byte[] block = new byte[65];
                    for (int read = 0; read < 65; )
                        read += boot.Read(block, read, 65 - read);
                    // Puts each block into the first empty slot, in arrival order.
                    blocks[Array.IndexOf(blocks, null)] = block;
                    if (answer != 0)
                        boot.Write(new[] { answer }, 0, 1);
                }
                // An empty status marks the end of the upgrade.
                Assert.True(SpinWait.SpinUntil(() => statuses.Contains(""), 5000));
                Assert.Contains("Upgrade Complete", statuses);
                // The refused block is sent twice more unchanged. Its data is the image from
                // offset 4096, and its checksum is the low byte of the sum of those 64 bytes. The
                // accepted last block continues at 4160.
                Assert.Equal(blocks[0], blocks[1]);
                Assert.Equal(blocks[0], blocks[2]);
                Assert.Equal(image.Skip(4096).Take(64).Concat(new[] { (byte)image.Skip(4096).Take(64).Sum(b => b) }), blocks[2]);
                Assert.Equal(image.Skip(4160), blocks[3].Take(64));
            }
            finally
            {
                boot.Close();
            }
        }
    }
}
