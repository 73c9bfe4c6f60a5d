/*
 * Builds Modbus request frames and holds the reply state for one request. A packet is created with
 * a function code and an optional slave ID. The construct method that matches that code then fills
 * in the address, count and values, and throws SystemException if the code does not fit. toArray
 * turns those fields into bytes, high byte first. Reply handling stores replyData, returedValues
 * and error, then sets isHandled to true, which signals replyReceivedEvent and releases a caller
 * blocked in waitForReply.
 */
using System;
using CRCNamespace;
using System.Threading;

namespace Modbus
{
	class ModbusPacket
	{
		#region Class Varibles
			/// <summary>
			/// Each value is written as the first byte of the request; toArray treats 0x41 as a
			/// read and 0x42 as a register-style multiple write.
			/// </summary>
			public enum FUNCTION
			{
				READ_COILS							= 0x01,
				READ_DESCRETE_INPUTS				= 0x02,
				READ_HOLDING_REGISTERS				= 0x03,
				READ_INPUT_REGISTERS				= 0x04,
				WRITE_SINGLE_COIL					= 0x05,
				WRITE_SINGLE_REGISTER				= 0x06,
				WRITE_MULTIPLE_COILS				= 0x0F,
				WRITE_MULTIPLE_REGISTERS			= 0x10,
				READ_MULTIPLE_NVMEMORY				= 0x41,
				WRITE_MULTIPLE_NVMEMORY				= 0x42
			}

			/// <summary>
			/// Zero is not a member of FUNCTION; both constructors overwrite it.
			/// </summary>
			private FUNCTION		_function = 0x00;
			private ushort			_startAddress = 0x0000;
			private ushort			_registerCount = 0;
			private ushort[]		_registerValues;
			private byte			_byteCount = 0;
			private byte			_slaveID = 0;
			private byte[]			_coilValues;
			private byte[]			_replyData;
			private ushort[]		_returnedValues;
		
			/// <summary>
			/// Manual-reset, so once isHandled sets it, it stays signaled for every later wait;
			/// nothing in this class resets it.
			/// </summary>
			public	ManualResetEvent	replyReceivedEvent = new ManualResetEvent(false);
			private	bool				_PacketHandled = false;
			private string				_error = "";
		#endregion

		#region Class Initialization
			public ModbusPacket(FUNCTION function)
			{
				_function = function;
			}

			public ModbusPacket(FUNCTION function, byte slaveID)
			{
				_function = function;
				_slaveID = slaveID;
			}

			/// <summary>
			/// Create a modbus 'read' request packet.
			/// </summary>
			public void constructReadPacket(ushort startAddress, ushort registerCount)
			{
				// Accepts codes 0x01 to 0x04 and 0x41; any write code throws.
				if ((_function > FUNCTION.READ_INPUT_REGISTERS) && (_function != FUNCTION.READ_MULTIPLE_NVMEMORY))
					throw (new SystemException("Can not create read packet because Modbus function is (0x" + ((int)_function).ToString("X2") + ")"));

				constructPacket(startAddress, registerCount);
			}
			
			/// <summary>
			/// Create a modbus 'write single' request packet.
			/// </summary>
			public void constructWriteSinglePacket(ushort startAddress, ushort registerValue)
			{
				// function returns _function, so both tests check the same field.
				if ((_function != FUNCTION.WRITE_SINGLE_COIL) && (function != FUNCTION.WRITE_SINGLE_REGISTER))
					throw (new SystemException("Can not create write single packet because Modbus function is (0x" + ((int)_function).ToString("X2") + ")"));

				// The value goes into _registerCount because toArray emits it in the same two
				// bytes that a read uses for its count.
				constructPacket(startAddress, registerValue);
			}

			/// <summary>
			/// Create a holding register write packet based upon the passed information.
			/// </summary>
			public void constructWriteMultiplePacket(ushort startAddress, ushort[] registerValues)
			{
				if ((_function != FUNCTION.WRITE_MULTIPLE_REGISTERS) && (function != FUNCTION.WRITE_MULTIPLE_NVMEMORY))
					throw (new SystemException("Can not create write multiple packet because Modbus function is (0x" + ((int)_function).ToString("X2") + ")"));
				
				_startAddress = startAddress;
				// Two bytes per register: 3 values give a byte count of 6 and a register count of
				// 3.
				_byteCount = (byte)(registerValues.Length * 2);
				_registerCount = (ushort)registerValues.Length;
				_registerValues = new ushort[registerValues.Length];
				
				// The values are copied, so later changes to the caller's array do not alter this
				// packet.
				Array.Copy(registerValues, 0, _registerValues, 0, _registerValues.Length);
			}

			/// <summary>
			/// Create coil write packet 
			/// </summary>
			public void constructWriteMultipleCoilsPacket(ushort startAddress, byte[] registerValues, ushort coilCount)
			{
				if (_function != FUNCTION.WRITE_MULTIPLE_COILS)
					throw (new SystemException("Can not create write multiple coils packet because Modbus function is (0x" + ((int)_function).ToString("X2") + ")"));

				_startAddress = startAddress;
				// coilCount is the number of coils, while _byteCount is the length of the packed
				// array: for example, 10 coils packed into 2 bytes.
				_registerCount = coilCount;
				_byteCount = (byte)registerValues.Length;
				_coilValues = new byte[registerValues.Length];
				Array.Copy(registerValues, 0, _coilValues, 0, _coilValues.Length);
			}
			
			/// <summary>
			/// Create either a 'read' or 'write single' request packet.
			/// </summary>
			private void constructPacket(ushort startAddress, ushort registerCount)
			{
				_startAddress	 = startAddress;
				_registerCount	 = registerCount;
			}
		#endregion

		#region Class Functionality
			/// <summary>
			/// Returns the modbus packet as a byte array.
			/// </summary>
			public byte[] toArray()
			{
				byte[]	returnValue;
				int		n;

				//do a write packet
				if (((int)_function > 0x06) && (_function != FUNCTION.READ_MULTIPLE_NVMEMORY))
				{
					//do a write coil
					if (_function == ModbusPacket.FUNCTION.WRITE_MULTIPLE_COILS)
					{
						// Six header bytes (code, start address high and low, coil count high and
						// low, byte count) followed by the packed coil bytes.
						returnValue = new byte[6 + _byteCount];

						returnValue[0] = (byte)_function;
						returnValue[1] = (byte)(_startAddress >> 8);
						returnValue[2] = (byte)(_startAddress & 0xFF);
						returnValue[3] = (byte)(_registerCount >> 8);
						returnValue[4] = (byte)(_registerCount & 0xFF);
						returnValue[5] = _byteCount;

						n = 6;
						for (int i = 0; i < _coilValues.Length; i++)
						{
							returnValue[n++] = _coilValues[i];
						}					
					
					}
					//do a register write
					else
					{
						// Example: writing {0x1234, 0x0005} at 0x0010 with code 0x10 gives 10 00
						// 10 00 02 04 12 34 00 05.
						returnValue = new byte[6 + _byteCount];

						returnValue[0] = (byte)_function;
						returnValue[1] = (byte)(_startAddress >> 8);
						returnValue[2] = (byte)(_startAddress & 0xFF);
						returnValue[3] = (byte)(_registerCount >> 8);
						returnValue[4] = (byte)(_registerCount & 0xFF);
						returnValue[5] = _byteCount;

						n = 6;
						for (int i = 0; i < _registerValues.Length; i++)
						{
							returnValue[n++] = (byte)(_registerValues[i] >> 8);
							returnValue[n++] = (byte)(_registerValues[i] & 0xFF);
						}
					}
				}
				//do a read packet
				else
				{
					// Example: reading 2 registers from 0x0100 with code 0x03 gives 03 01 00 00
					// 02.
					returnValue = new byte[5];

					returnValue[0] = (byte)_function;
					returnValue[1] = (byte)(_startAddress >> 8);
					returnValue[2] = (byte)(_startAddress & 0xFF);
					returnValue[3] = (byte)(_registerCount >> 8);
					returnValue[4] = (byte)(_registerCount & 0xFF);
				}

				//if they specified a slave ID
				if (_slaveID > 0)
				{
					byte[] tempArray = new byte[returnValue.Length];
					Array.Copy(returnValue, tempArray, tempArray.Length);

					returnValue = new byte[tempArray.Length + 1];
					returnValue[0] = _slaveID;

					Array.Copy(tempArray, 0, returnValue, 1, tempArray.Length);
					
					// The frame with the slave ID in front is passed to ModbusCRC16.AppendCRC, and
					// its result is returned.
					returnValue = ModbusCRC16.AppendCRC(returnValue);
				}

				return returnValue;
			}

			public bool waitForReply(int timeout)
			{
				// The WaitOne result is ignored; the answer comes from isHandled, so a timeout
				// returns false unless the packet was marked handled in the meantime.
				replyReceivedEvent.WaitOne(timeout, false);

				return isHandled;
			}
		#endregion

		#region Class Accessors
			public FUNCTION function
			{
				get { return _function; }
			}

			public ushort startAddress
			{
				get { return _startAddress; }
			}

			public ushort registerCount
			{
				get { return _registerCount; }
			}
	
			public ushort[] registerValues
			{
				get { return _registerValues; }
			}

			public byte byteCount
			{
				get { return _byteCount; }
			}

			public byte slaveID
			{
				get { return _slaveID; }
			}

			public byte[] replyData
			{
				get { return _replyData; }
				set { _replyData = value; }
			}

			public bool isHandled
			{
				get { return _PacketHandled; }
				// Only true signals replyReceivedEvent; setting false leaves the event as it is.
				set
				{
					_PacketHandled = value;
					if (_PacketHandled)
						replyReceivedEvent.Set();
				}
			}

			public string error
			{
				get { return _error; }
				set { _error = value; }
			}

			/// <summary>
			/// Holds values set by reply handling; nothing in this class fills it.
			/// </summary>
			public ushort[] returedValues
			{
				get { return _returnedValues; }
				set { _returnedValues = value; }
			}
		#endregion
	}
}
