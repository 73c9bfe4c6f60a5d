/*
 * Checks Modbus framing and the RTU master. The packet tests build request frames and compare
 * their bytes with expected hex. The collection tests run ModbusRTU against the Board fixture over
 * its serial port and over its FTDI line. They also use a second line whose other end,
 * Board.FakeSlave, the test answers itself. This lets a test send noise, exception replies, bad
 * CRCs, late replies or no reply, and check how readHoldingRegisters reports each one.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using CRCNamespace;
using Modbus;
using Xunit;

namespace NemesisIIGUI.Tests
{
    public class ModbusPacketTests
    {
        /// <summary>
        /// Turns hex text into bytes, two characters per byte; an odd last character is dropped.
        /// </summary>
        public static byte[] Hex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        [Fact]
        public void CrcIsTheModbusCrcAppendedLowByteFirst()
        {
            // AppendCRC puts the CRC after the frame. Running CalcCRC over a frame that includes
            // its own CRC gives 0, which is the usual Modbus check.
            byte[] frame = ModbusCRC16.AppendCRC(Hex("010300000001"));
            Assert.Equal(Hex("010300000001840A"), frame);
            Assert.Equal(0, ModbusCRC16.CalcCRC(frame));
        }

        [Fact]
        public void PacketsAreFramedWithAddressAndCrcOnlyForANonZeroSlave()
        {
            // A non-zero slave gives a frame a leading address byte and a trailing CRC. The
            // expected frames for the NV write built without a slave and for the slave-0 read are
            // shorter and carry neither.
            ModbusPacket read = new ModbusPacket(ModbusPacket.FUNCTION.READ_HOLDING_REGISTERS, 1);
            read.constructReadPacket(0x0010, 2);
            Assert.Equal(Hex("010300100002C5CE"), read.toArray());
            ModbusPacket single = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_SINGLE_REGISTER, 1);
            single.constructWriteSinglePacket(0x0102, 0x0304);
            Assert.Equal(Hex("01060102030428C5"), single.toArray());
            ModbusPacket multiple = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_MULTIPLE_REGISTERS, 1);
            multiple.constructWriteMultiplePacket(0x0001, new ushort[] { 0x000A, 0x0102 });
            Assert.Equal(Hex("01100001000204000A01029230"), multiple.toArray());
            ModbusPacket coils = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_MULTIPLE_COILS, 1);
            // The coil builder takes the packed bytes and the coil count, here 10 coils in two
            // bytes.
            coils.constructWriteMultipleCoilsPacket(0x0013, new byte[] { 0xCD, 0x01 }, 10);
            Assert.Equal(Hex("010F0013000A02CD0172CB"), coils.toArray());
            ModbusPacket nvRead = new ModbusPacket(ModbusPacket.FUNCTION.READ_MULTIPLE_NVMEMORY, 1);
            nvRead.constructReadPacket(6, 2);
            Assert.Equal(Hex("0141000600025C05"), nvRead.toArray());
            ModbusPacket nvWrite = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_MULTIPLE_NVMEMORY);
            nvWrite.constructWriteMultiplePacket(7, new ushort[] { 9 });
            Assert.Equal(Hex("4200070001020009"), nvWrite.toArray());
            ModbusPacket broadcast = new ModbusPacket(ModbusPacket.FUNCTION.READ_INPUT_REGISTERS, 0);
            broadcast.constructReadPacket(1, 2);
            Assert.Equal(Hex("0400010002"), broadcast.toArray());
        }

        [Fact]
        public void EachBuilderRefusesAFunctionOfAnotherKind()
        {
            // Each builder throws SystemException when the packet's function belongs to another
            // builder.
            Assert.Throws<SystemException>(() => new ModbusPacket(ModbusPacket.FUNCTION.WRITE_SINGLE_REGISTER, 1).constructReadPacket(1, 1));
            Assert.Throws<SystemException>(() => new ModbusPacket(ModbusPacket.FUNCTION.READ_HOLDING_REGISTERS, 1).constructWriteSinglePacket(1, 1));
            Assert.Throws<SystemException>(() => new ModbusPacket(ModbusPacket.FUNCTION.WRITE_SINGLE_REGISTER, 1).constructWriteMultiplePacket(1, new ushort[] { 1 }));
            Assert.Throws<SystemException>(() => new ModbusPacket(ModbusPacket.FUNCTION.WRITE_MULTIPLE_REGISTERS, 1).constructWriteMultipleCoilsPacket(1, new byte[] { 1 }, 1));
        }
    }

    [Collection("board")]
    public class ModbusRTUTests
    {
        private readonly Board board;

        public ModbusRTUTests(Board board)
        {
            this.board = board;
        }

        [Fact]
        public void CoilsSingleRegisterWritesAndTheFtdiAdapterReachTheBoard()
        {
            ModbusRTU modbus = new ModbusRTU();
            modbus.connect(Board.Port);
            try
            {
                // Coils are packed least significant bit first. Coil 5 is set, and 0x05 over three
                // coils from 8 sets 8 and 10. With 6 and 7 clear, reading six coils from 5 gives
                // bits 0, 3 and 5, which is 0x29.
                Assert.True(modbus.writeSingleCoil(5, true));
                Assert.True(modbus.writeMultipleCoils(8, new byte[] { 0x05 }, 3));
                Assert.Equal(new byte[] { 0x29 }, modbus.readCoils(5, 6));
                Assert.True(modbus.writeSingleRegister(300, 1234));
                Assert.Equal(1234, board.Read(300, 1)[0]);
            }
            finally
            {
                modbus.disconnect();
            }

            // Both variables are set before connectFTDI is called with the same description.
            Environment.SetEnvironmentVariable("NEMESIS_FTDI_DESCRIPTION", "Nemesis II");
            Environment.SetEnvironmentVariable("NEMESIS_FTDI_PORT", Board.FtdiLine);
            ModbusRTU ftdi = new ModbusRTU();
            ftdi.connectFTDI("Nemesis II", 100, 100);
            try
            {
                Assert.True(ftdi.writeMultipleRegisters(301, new ushort[] { 7, 8 }));
                Assert.Equal(new ushort[] { 7, 8 }, ftdi.readHoldingRegisters(301, 2));
            }
            finally
            {
                ftdi.disconnect();
            }
        }

        /// <summary>
        /// Answers one read request on the fake line with reply (none when null), delay ms after
        /// the request came.
        /// </summary>
        private ushort[] readAnswered(ModbusRTU modbus, SerialPort slave, string reply, int delay = 0)
        {
            // The task reads exactly the 8 bytes of one read request before it replies, so a reply
            // never comes before its request.
            Task answer = Task.Run(() =>
            {
                byte[] request = new byte[8];
                for (int read = 0; read < 8; )
                    read += slave.Read(request, read, 8 - read);
                System.Threading.Thread.Sleep(delay);
                if (reply != null)
                    slave.Write(ModbusPacketTests.Hex(reply), 0, reply.Length / 2);
            });
            try
            {
                return modbus.readHoldingRegisters(0x10, 1);
            }
            finally
            {
                // Waiting in finally lets the answering task end even when the read throws, so the
                // next exchange starts on a quiet line.
                answer.Wait();
            }
        }

        [Fact]
        public void RepliesAreCheckedForExceptionsCrcAndTimeoutAndFoundAfterNoise()
        {
            // The test opens the far end at 19200 baud with a 2 s read timeout, so an answering
            // task that never gets a request fails instead of hanging.
            SerialPort slave = new SerialPort(Board.FakeSlave, 19200);
            slave.ReadTimeout = 2000;
            slave.Open();
            ModbusRTU modbus = new ModbusRTU();
            modbus.connect(Board.Fake);
            try
            {
                // The first reply has two noise bytes before a valid frame. The CRC case differs
                // from the valid reply only in its last byte. No reply at all also throws.
                Assert.Equal(new ushort[] { 5 }, readAnswered(modbus, slave, "FF0001030200057847"));
                Assert.Equal("Illegal data address (READ_HOLDING_REGISTERS)", Assert.Throws<SystemException>(() => readAnswered(modbus, slave, "018302C0F1")).Message);
                Assert.Equal("CRC was incorrect", Assert.Throws<SystemException>(() => readAnswered(modbus, slave, "01030200057848")).Message);
                Assert.Throws<SystemException>(() => readAnswered(modbus, slave, null));

                // A second caller's request waits for a slow first reply without timing out.
                Task<ushort[]> first = Task.Run(() => readAnswered(modbus, slave, "010302000A3843", 400));
                // The second request is only sent after the first reply, which comes 400 ms late,
                // and its own reply comes 300 ms late after that. The values 10 and 11 show that
                // each caller got its own reply.
                System.Threading.Thread.Sleep(50);
                Assert.Equal(new ushort[] { 11 }, readAnswered(modbus, slave, "010302000BF983", 300));
                Assert.Equal(new ushort[] { 10 }, first.Result);

                // Disconnecting while a reply is awaited ends the exchange without ending the
                // handler with an exception, and a new connection answers again.
                Task<ushort[]> unanswered = Task.Run(() => modbus.readHoldingRegisters(0x10, 1));
                System.Threading.Thread.Sleep(100);
                modbus.disconnect();
                Assert.ThrowsAny<Exception>(() => unanswered.Result);
                // The unanswered request is still buffered at the far end. Discarding it lets the
                // next answering task read the new request.
                slave.DiscardInBuffer();
                modbus.connect(Board.Fake);
                Assert.Equal(new ushort[] { 5 }, readAnswered(modbus, slave, "01030200057847"));
            }
            finally
            {
                modbus.disconnect();
                slave.Close();
            }
        }
    }
}
