/*
 * Sends Modbus RTU requests to one slave and decodes the replies, over either a System.IO.Ports
 * serial port or an FTDI device. Each public read or write builds a ModbusPacket and passes it to
 * sendAndWait, which queues it and blocks the caller. A background thread, started by connect or
 * connectFTDI, takes each packet from the queue, writes the frame, gathers the incoming bytes and
 * scans them for the matching reply, then marks the packet handled. The caller and that thread
 * share the queue, the running flag and the events. Requests need a prior connect, because only
 * that thread drains the queue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace Modbus
{
	public class ModbusRTU
	{
		/// <summary>
		/// Milliseconds the handler loop waits for a full reply; the caller waits twice as long.
		/// </summary>
		private const int replyTimeout = 500;
		/// <summary>
		/// Chooses which link every read, write and buffer clear in the handler thread uses. It is
		/// set by the last connect call.
		/// </summary>
		private bool usingFTDI = false;
		/// <summary>
		/// Keeps the handler loop alive. disconnect clears it, and the loop then exits after its
		/// current wait or exchange.
		/// </summary>
		private bool running = false;
		private Queue<ModbusPacket> packetQueue = new Queue<ModbusPacket>();
		/// <summary>
		/// Wakes the handler as soon as a packet is queued. Without it, the handler still polls the
		/// queue every 20 ms.
		/// </summary>
		private ManualResetEvent packetAddedEvent = new ManualResetEvent(false);
		private ManualResetEvent replyReceivedEvent = new ManualResetEvent(false);
		/// <summary>
		/// Set only by SP_DataReceived, so it helps only the serial-port path. The FTDI path polls
		/// every 1 ms instead.
		/// </summary>
		private ManualResetEvent dataReceivedEvent = new ManualResetEvent(false);
		private SerialPort SP = new SerialPort();
		private Thread handlerThread;
		/// <summary>
		/// Serializes callers of sendAndWait, so at most one exchange is in flight at a time.
		/// </summary>
		private object exchangeLock = new object();
		private FTDIUSBSerial.FTDI_DLLPort ftdiPort = new FTDIUSBSerial.FTDI_DLLPort();
		private int baudRate = 19200;
		/// <summary>
		/// Stays -1 when no FTDI device name matched.
		/// </summary>
		private int deviceIndex = -1;
		/// <summary>
		/// A value of 0 is treated by the handler as broadcast, with a different reply framing.
		/// </summary>
		private byte mSlaveID = 1;

		public ModbusRTU()
		{
			SP.DataReceived += new SerialDataReceivedEventHandler(SP_DataReceived);
		}

		public ModbusRTU(byte slaveID)
		{
			SP.DataReceived += new SerialDataReceivedEventHandler(SP_DataReceived);
			mSlaveID = slaveID;
		}

		public byte slaveID
		{
			get { return mSlaveID; }
			set { mSlaveID = value; }
		}

		public bool isConnected
		{
			// Reports true while the handler thread runs, even if the port itself has already
			// closed.
			get
			{
				if (usingFTDI)
					return ftdiPort.Opened || running;
				return SP.IsOpen || running;
			}
		}

		public void connect(string commPort)
		{
			// Disconnecting closes whichever link was open and waits for the old handler thread to
			// exit before a new one starts.
			if (SP.IsOpen || running)
			{
				disconnect();
			}
			usingFTDI = false;
			lock (packetQueue)
				packetQueue.Clear();
			SP.BaudRate = baudRate;
			// Uses no parity and 8 data bits, and leaves the stop bits at the SerialPort default.
			SP.Parity = Parity.None;
			SP.Handshake = Handshake.None;
			SP.DataBits = 8;
			SP.PortName = commPort;
			SP.ReadTimeout = 100;
			SP.Open();
			running = true;
			handlerThread = new Thread(new ThreadStart(messageHandler));
			handlerThread.Start();
		}

		public void connectFTDI(string deviceEEPROMName, int rxTimeout, int txTimeout)
		{
			if (ftdiPort.Opened || running)
			{
				disconnect();
			}
			usingFTDI = true;
			ListBox deviceList = new ListBox();
			ftdiPort.ListUnopenDevices(ref deviceList);
			deviceIndex = -1;
			for (int i = 0; i < deviceList.Items.Count; i++)
			{
				// Device names are trimmed of NUL padding and must equal deviceEEPROMName exactly.
				// The first match wins.
				string name = deviceList.Items[i].ToString().Trim('\0');
				if (name == deviceEEPROMName)
				{
					deviceIndex = i;
					break;
				}
			}
			// Throws before running is set, so no handler thread starts for a missing device.
			if (deviceIndex == -1)
				throw new SystemException("Could not find an " + deviceEEPROMName);
			ftdiPort.OpenDevice(deviceIndex, baudRate, rxTimeout, txTimeout);
			running = true;
			handlerThread = new Thread(new ThreadStart(messageHandler));
			handlerThread.Start();
		}

		public void disconnect()
		{
			// Packets still queued are dropped, so their callers time out rather than get an
			// answer. The handler thread has left before the port closes, so it never reads a
			// closed port.
			lock (packetQueue)
				packetQueue.Clear();
			running = false;
			if (handlerThread != null)
				handlerThread.Join();
			if (usingFTDI)
			{
				if (ftdiPort.Opened)
					ftdiPort.CloseDevice();
			}
			else
			{
				SP.Close();
			}
		}

		/// <summary>
		/// Blocks the caller until the handler thread marks the packet handled or the timeout
		/// passes; a timeout or a recorded error becomes an exception. Callers take turns, so a
		/// packet never waits in the queue behind another, and the caller waits twice the
		/// handler's own timeout so that the handler's answer always comes first.
		/// </summary>
		private void sendAndWait(ModbusPacket packet)
		{
			lock (exchangeLock)
			{
				lock (packetQueue)
					packetQueue.Enqueue(packet);
				packetAddedEvent.Set();
				if (!packet.waitForReply(2 * replyTimeout))
					throw new SystemException("Reply Timeout");
			}
			if (packet.error.Length != 0)
				throw new SystemException(packet.error);
		}

		public byte[] readCoils(ushort startAddress, ushort count)
		{
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.READ_COILS, mSlaveID);
			packet.constructReadPacket(startAddress, count);
			sendAndWait(packet);
			return processReadCoils(packet.replyData);
		}

		public bool writeSingleCoil(ushort startAddress, bool state)
		{
			ushort replyAddress, replyValue;
			ushort value = 0;
			// 0xFF00 turns the coil on and 0x0000 turns it off. No other value is sent.
			if (state) value = 0xFF00;
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_SINGLE_COIL, mSlaveID);
			packet.constructWriteSinglePacket(startAddress, value);
			sendAndWait(packet);
			// Returns true only when the reply payload is exactly 5 bytes. The echoed address and
			// value are parsed but not compared with what was sent.
			return processSimpleReply(packet.replyData, out replyAddress, out replyValue);
		}

		public ushort[] readHoldingRegisters(ushort startAddress, ushort count)
		{
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.READ_HOLDING_REGISTERS, mSlaveID);
			packet.constructReadPacket(startAddress, count);
			sendAndWait(packet);
			return processReadMultiple(packet.replyData);
		}

		public ushort[] readNVMemory(ushort startAddress, ushort count)
		{
			Console.WriteLine("Reading " + count.ToString() + " regs from addr: 0x" + startAddress.ToString("X4"));
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.READ_MULTIPLE_NVMEMORY, mSlaveID);
			packet.constructReadPacket(startAddress, count);
			sendAndWait(packet);
			return processReadMultiple(packet.replyData);
		}

		public ushort[] readInputRegisters(ushort startAddress, ushort count)
		{
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.READ_INPUT_REGISTERS, mSlaveID);
			packet.constructReadPacket(startAddress, count);
			sendAndWait(packet);
			return processReadMultiple(packet.replyData);
		}

		public bool writeSingleRegister(ushort startAddress, ushort value)
		{
			ushort replyAddress, replyValue;
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_SINGLE_REGISTER, mSlaveID);
			packet.constructWriteSinglePacket(startAddress, value);
			sendAndWait(packet);
			return processSimpleReply(packet.replyData, out replyAddress, out replyValue);
		}

		public bool writeMultipleCoils(ushort startAddress, byte[] values, ushort coilCount)
		{
			ushort replyAddress, replyValue;
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_MULTIPLE_COILS, mSlaveID);
			packet.constructWriteMultipleCoilsPacket(startAddress, values, coilCount);
			sendAndWait(packet);
			return processSimpleReply(packet.replyData, out replyAddress, out replyValue);
		}

		public bool writeMultipleRegisters(ushort startAddress, ushort[] values)
		{
			ushort replyAddress, replyValue;
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_MULTIPLE_REGISTERS, mSlaveID);
			packet.constructWriteMultiplePacket(startAddress, values);
			sendAndWait(packet);
			return processSimpleReply(packet.replyData, out replyAddress, out replyValue);
		}

		public bool writeNVMemory(ushort startAddress, ushort[] values)
		{
			ushort replyAddress, replyValue;
			Console.WriteLine("Writing " + values.Length.ToString() + " regs to addr: 0x" + startAddress.ToString("X4"));
			ModbusPacket packet = new ModbusPacket(ModbusPacket.FUNCTION.WRITE_MULTIPLE_NVMEMORY, mSlaveID);
			packet.constructWriteMultiplePacket(startAddress, values);
			sendAndWait(packet);
			return processSimpleReply(packet.replyData, out replyAddress, out replyValue);
		}

		/// <summary>
		/// Payload layout: function byte, byte count, then big-endian registers. For example,
		/// {0x03, 0x04, 0x01, 0x02, 0x00, 0x0A} gives byteCount 4 and the registers 258 and 10. An
		/// odd count drops the last byte.
		/// </summary>
		private ushort[] processReadMultiple(byte[] packetData)
		{
			byte byteCount = packetData[1];
			ushort[] registers = new ushort[byteCount / 2];
			int index = 2;
			for (int i = 0; i < registers.Length; i++)
			{
				registers[i] = (ushort)(packetData[index++] << 8);
				registers[i] |= packetData[index++];
			}
			return registers;
		}

		/// <summary>
		/// Returns the packed coil bytes exactly as received, starting after the function and count
		/// bytes.
		/// </summary>
		private byte[] processReadCoils(byte[] packetData)
		{
			byte byteCount = packetData[1];
			byte[] coils = new byte[byteCount];
			if (packetData.Length < byteCount + 1)
				throw new SystemException("packetData count in processReadCoils is not large enough");
			Array.Copy(packetData, 2, coils, 0, coils.Length);
			return coils;
		}

		/// <summary>
		/// Expects the 5-byte write echo: function, then address and value, each high byte first.
		/// For example, {0x06, 0x00, 0x10, 0x00, 0x2A} yields address 16 and value 42.
		/// </summary>
		private bool processSimpleReply(byte[] packetData, out ushort startAddress, out ushort value)
		{
			startAddress = 0;
			value = 0;
			if (packetData.Length != 5)
				return false;
			int index = 1;
			startAddress = (ushort)(packetData[index++] << 8);
			startAddress = (ushort)(startAddress | packetData[index++]);
			value = (ushort)(packetData[index++] << 8);
			value = (ushort)(value | packetData[index++]);
			return true;
		}

		/// <summary>
		/// Replies to these functions carry a byte count and vary in length. Replies to all other
		/// functions are a fixed-length echo.
		/// </summary>
		private static bool isReadFunction(ModbusPacket.FUNCTION function)
		{
			return function == ModbusPacket.FUNCTION.READ_HOLDING_REGISTERS
				|| function == ModbusPacket.FUNCTION.READ_INPUT_REGISTERS
				|| function == ModbusPacket.FUNCTION.READ_COILS
				|| function == ModbusPacket.FUNCTION.READ_DESCRETE_INPUTS
				|| function == ModbusPacket.FUNCTION.READ_MULTIPLE_NVMEMORY;
		}

		/// <summary>
		/// A Modbus exception reply is the function byte with its high bit set, followed by a code.
		/// Codes 1 to 3 get named messages. Marking the packet handled ends the handler's inner
		/// loop.
		/// </summary>
		private static void setExceptionError(ModbusPacket packet, byte functionByte, byte exceptionCode)
		{
			packet.replyData = new byte[2];
			packet.replyData[0] = functionByte;
			packet.replyData[1] = exceptionCode;
			switch (exceptionCode)
			{
				case 1:
					packet.error = "Invalid function (" + packet.function.ToString() + ")";
					break;
				case 2:
					packet.error = "Illegal data address (" + packet.function.ToString() + ")";
					break;
				case 3:
					packet.error = "Illegal data value (" + packet.function.ToString() + ")";
					break;
				default:
					packet.error = "Exception (" + exceptionCode + ") to function (" + packet.function.ToString() + ")";
					break;
			}
			packet.isHandled = true;
		}

		private void messageHandler()
		{
			Stopwatch stopwatch = new Stopwatch();
			List<byte> received = new List<byte>();
			byte byteCount = 0;

			while (running)
			{
				// Waits at most 20 ms, so a cleared running flag is noticed even when nothing is
				// queued.
				packetAddedEvent.WaitOne(20, false);
				packetAddedEvent.Reset();
				ModbusPacket packet;
				lock (packetQueue)
				{
					if (packetQueue.Count <= 0)
						continue;

					stopwatch.Reset();
					packet = packetQueue.Dequeue();
				}
				// Discards stale bytes, such as a late reply to a timed-out request, so the scan
				// cannot match them.
				if (usingFTDI) ftdiPort.ClearRxBuffer();
				else SP.DiscardInBuffer();
				received.Clear();

				byte[] outgoing = packet.toArray();
				// Reset before the write, so only bytes arriving after this request wake the read
				// wait.
				dataReceivedEvent.Reset();
				if (usingFTDI) ftdiPort.Write(outgoing, outgoing.Length);
				else SP.Write(outgoing, 0, outgoing.Length);
				// The reply timeout is counted from the moment the write call returns.
				stopwatch.Start();

				while (running && !packet.isHandled)
				{
					int available;
					if (usingFTDI)
					{
						dataReceivedEvent.WaitOne(1, false);
						available = ftdiPort.RxCount;
					}
					else
					{
						dataReceivedEvent.WaitOne(10, false);
						available = SP.BytesToRead;
					}

					if (available > 0)
					{
						byte[] buffer = new byte[available];
						// GetBytes returns a new array and updates available through ref with the
						// count it actually read.
						if (usingFTDI) buffer = ftdiPort.GetBytes(available, ref available);
						else SP.Read(buffer, 0, available);
						for (int i = 0; i < available; i++)
							received.Add(buffer[i]);

						// Rescans all accumulated bytes from the start on every read. The scan
						// stops at the first byte matching the function, and if the frame is still
						// incomplete it waits for more data.
						for (int t = 0; t < received.Count - 1; t++)
						{
							if (packet.slaveID == 0)
							{
								// Broadcast: replies carry no slave id and no CRC
								if ((byte)packet.function == received[t])
								{
									if (!isReadFunction(packet.function))
									{
										// A broadcast write echo is 5 bytes from the function
										// byte, with no slave id or CRC.
										if (t + 5 <= received.Count)
										{
											packet.replyData = new byte[5];
											Array.Copy(received.ToArray(), t, packet.replyData, 0, packet.replyData.Length);
											packet.isHandled = true;
										}
										break;
									}
									byteCount = received[t + 1];
									// Needs byteCount + 2 bytes starting at t. For example, with
									// byteCount 4 at t = 0, Count must be at least 6.
									if (t + byteCount + 1 < received.Count)
									{
										packet.replyData = new byte[byteCount + 2];
										Array.Copy(received.ToArray(), t, packet.replyData, 0, packet.replyData.Length);
										packet.isHandled = true;
									}
									break;
								}
								// Checked after the exact match, so a normal reply is never read
								// as an exception.
								if ((byte)packet.function == (received[t] & 0x7F))
								{
									setExceptionError(packet, received[t], received[t + 1]);
									break;
								}
							}
							else
							{
								// Fewer than 4 bytes left from t cannot hold a reply, so the scan
								// gives up until more data arrives.
								if (received.Count - t < 4)
									break;
								// Skips bytes that are not this slave's id, which lets the scan
								// resync past noise.
								if (packet.slaveID != received[t])
									continue;

								if ((byte)packet.function == received[t + 1])
								{
									if (!isReadFunction(packet.function))
									{
										// A unicast write echo is 8 bytes: slave id, function,
										// address (2), value (2) and CRC (2). A zero from CalcCRC
										// over the frame including its CRC counts as valid.
										if (t + 8 <= received.Count)
										{
											byte[] all = received.ToArray();
											byte[] frame = new byte[8];
											Array.Copy(all, t, frame, 0, frame.Length);
											if (CRCNamespace.ModbusCRC16.CalcCRC(frame) != 0)
											{
												packet.error = "CRC was incorrect";
												packet.isHandled = true;
												break;
											}
											packet.replyData = new byte[5];
											Array.Copy(all, t + 1, packet.replyData, 0, packet.replyData.Length);
											packet.isHandled = true;
										}
										break;
									}
									byteCount = received[t + 2];
									// Needs byteCount + 5 bytes from t: slave id, function, count,
									// data and a 2-byte CRC. For example, byteCount 4 needs 9
									// bytes.
									if (t + byteCount + 4 < received.Count)
									{
										byte[] all = received.ToArray();
										byte[] frame = new byte[byteCount + 5];
										Array.Copy(all, t, frame, 0, frame.Length);
										if (CRCNamespace.ModbusCRC16.CalcCRC(frame) != 0)
										{
											packet.error = "CRC was incorrect";
											packet.isHandled = true;
											break;
										}
										packet.replyData = new byte[byteCount + 2];
										// Copies from t + 1 and leaves out the CRC, so replyData
										// has the same layout as a broadcast reply and the same
										// decoders serve both.
										Array.Copy(all, t + 1, packet.replyData, 0, packet.replyData.Length);
										packet.isHandled = true;
									}
									break;
								}
								if ((byte)packet.function == (received[t + 1] & 0x7F))
								{
									setExceptionError(packet, received[t + 1], received[t + 2]);
									break;
								}
							}
						}
					}

					if (stopwatch.ElapsedMilliseconds >= replyTimeout)
					{
						packet.error = "Timeout during reply";
						break;
					}
				}

				// Every dequeued packet is marked handled here, including after a timeout or a
				// stop, and then replyReceivedEvent is set.
				packet.isHandled = true;
				replyReceivedEvent.Set();
				stopwatch.Reset();
			}
		}

		/// <summary>
		/// Runs on a SerialPort event thread and only wakes the handler early. The handler does all
		/// the reading.
		/// </summary>
		private void SP_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			dataReceivedEvent.Set();
		}
	}
}
