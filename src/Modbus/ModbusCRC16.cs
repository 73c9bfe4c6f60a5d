using System;

namespace CRCNamespace
{
	/// <summary>
	/// The Modbus RTU CRC-16: start value 0xFFFF, reflected polynomial 0xA001, sent low byte
	/// first.
	/// </summary>
	public static class ModbusCRC16
	{
		/// <summary>
		/// Runs over the whole array; over a frame that ends in its own CRC the result is 0.
		/// </summary>
		public static ushort CalcCRC(byte[] data)
		{
			ushort crc = 0xFFFF;
			for (int i = 0; i < data.Length; i++)
			{
				crc ^= data[i];
				for (int bit = 0; bit < 8; bit++)
				{
					if ((crc & 0x0001) != 0)
						crc = (ushort)((crc >> 1) ^ 0xA001);
					else
						crc = (ushort)(crc >> 1);
				}
			}
			return crc;
		}

		/// <summary>
		/// Returns a new array holding data followed by its CRC, low byte first.
		/// </summary>
		public static byte[] AppendCRC(byte[] data)
		{
			ushort crc = CalcCRC(data);
			byte[] frame = new byte[data.Length + 2];
			Array.Copy(data, frame, data.Length);
			frame[data.Length] = (byte)(crc & 0xFF);
			frame[data.Length + 1] = (byte)(crc >> 8);
			return frame;
		}
	}
}
