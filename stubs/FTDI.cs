// Stand-in for FTDI's D2XX driver and its USB serial adapter, which are hardware and a native
// library this machine lacks. FTDI_Port.cs calls it as FTDI.FT_... from namespace FTDIUSBSerial,
// so it is the class FTDIUSBSerial.FTDI, and the namespaces ftd2xx and FTDI exist for its using
// directives. It lists one device when NEMESIS_FTDI_DESCRIPTION names the device's description
// and NEMESIS_FTDI_PORT the serial line that carries its bytes (that line's name is also its
// serial number), and none when they are unset. Reads, writes, queue counts and timeouts go
// through System.IO.Ports.SerialPort on that line. Only the members FTDI_Port.cs uses are here.
using System;
using System.IO.Ports;
using System.Text;

namespace ftd2xx
{
}

namespace FTDI
{
}

namespace FTDIUSBSerial
{
    unsafe class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE = 1,
            FT_DEVICE_NOT_FOUND = 2,
            FT_DEVICE_NOT_OPENED = 3,
            FT_IO_ERROR = 4,
            FT_INVALID_PARAMETER = 6,
            FT_OTHER_ERROR = 18,
        }

        public const uint FT_LIST_NUMBER_ONLY = 0x80000000;
        public const uint FT_LIST_BY_INDEX = 0x40000000;
        public const uint FT_OPEN_BY_SERIAL_NUMBER = 1;
        public const uint FT_OPEN_BY_DESCRIPTION = 2;
        public const byte FT_DATA_BITS_8 = 8;
        public const byte FT_STOP_BITS_2 = 2;
        public const byte FT_PARITY_NONE = 0;
        public const uint FT_PURGE_RX = 1;
        public const uint FT_PURGE_TX = 2;

        private const uint deviceHandle = 1;
        private static SerialPort port;

        private static string description
        {
            get { return Environment.GetEnvironmentVariable("NEMESIS_FTDI_DESCRIPTION"); }
        }

        private static string serialLine
        {
            get { return Environment.GetEnvironmentVariable("NEMESIS_FTDI_PORT"); }
        }

        private static uint deviceCount
        {
            get { return (string.IsNullOrEmpty(description) || string.IsNullOrEmpty(serialLine)) ? 0u : 1u; }
        }

        private static SerialPort openPort(uint handle)
        {
            return (handle == deviceHandle && port != null && port.IsOpen) ? port : null;
        }

        private static FT_STATUS open(ref uint handle)
        {
            if (openPort(deviceHandle) != null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                port = new SerialPort(serialLine);
                port.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            handle = deviceHandle;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// With FT_LIST_NUMBER_ONLY, the device count is written to where numDevices points.
        /// </summary>
        public static FT_STATUS FT_ListDevices(void* numDevices, void* unused, uint flags)
        {
            if ((flags & FT_LIST_NUMBER_ONLY) == 0)
                return FT_STATUS.FT_INVALID_PARAMETER;
            *(uint*)numDevices = deviceCount;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// With FT_LIST_BY_INDEX, the device's description or serial number is written to buffer
        /// as a NUL-terminated string of at most 64 bytes.
        /// </summary>
        public static FT_STATUS FT_ListDevices(uint index, byte* buffer, uint flags)
        {
            if ((flags & FT_LIST_BY_INDEX) == 0)
                return FT_STATUS.FT_INVALID_PARAMETER;
            if (index >= deviceCount)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            byte[] text = Encoding.ASCII.GetBytes((flags & FT_OPEN_BY_DESCRIPTION) != 0 ? description : serialLine);
            int length = Math.Min(text.Length, 63);
            for (int i = 0; i < length; i++)
                buffer[i] = text[i];
            buffer[length] = 0;
            return FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_Open(uint index, ref uint handle)
        {
            if (index >= deviceCount)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            return open(ref handle);
        }

        /// <summary>
        /// Opens the device whose serial number or description equals the C string at arg.
        /// </summary>
        public static FT_STATUS FT_OpenEx(byte* arg, uint flags, ref uint handle)
        {
            StringBuilder name = new StringBuilder();
            for (byte* c = arg; *c != 0; c++)
                name.Append((char)*c);
            string wanted = (flags & FT_OPEN_BY_DESCRIPTION) != 0 ? description : serialLine;
            if (deviceCount == 0 || name.ToString() != wanted)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            return open(ref handle);
        }

        public static FT_STATUS FT_Close(uint handle)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            sp.Close();
            port = null;
            return FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_SetBaudRate(uint handle, uint baudRate)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            sp.BaudRate = (int)baudRate;
            return FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_SetDataCharacteristics(uint handle, byte wordLength, byte stopBits, byte parity)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            sp.DataBits = wordLength;
            sp.StopBits = (stopBits == FT_STOP_BITS_2) ? StopBits.Two : StopBits.One;
            sp.Parity = (Parity)parity;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// A timeout of 0 waits without limit, as the driver does.
        /// </summary>
        public static FT_STATUS FT_SetTimeouts(uint handle, uint readTimeout, uint writeTimeout)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            sp.ReadTimeout = (readTimeout == 0) ? SerialPort.InfiniteTimeout : (int)readTimeout;
            sp.WriteTimeout = (writeTimeout == 0) ? SerialPort.InfiniteTimeout : (int)writeTimeout;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// USB transfer sizes and the latency timer belong to the USB link, which a serial line
        /// does not have; only the handle is checked.
        /// </summary>
        public static FT_STATUS FT_SetUSBParameters(uint handle, uint inTransferSize, uint outTransferSize)
        {
            return (openPort(handle) == null) ? FT_STATUS.FT_INVALID_HANDLE : FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_SetLatencyTimer(uint handle, byte latency)
        {
            return (openPort(handle) == null) ? FT_STATUS.FT_INVALID_HANDLE : FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_Purge(uint handle, uint mask)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            if ((mask & FT_PURGE_RX) != 0)
                sp.DiscardInBuffer();
            if ((mask & FT_PURGE_TX) != 0)
                sp.DiscardOutBuffer();
            return FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_SetDtr(uint handle)
        {
            return setDtr(handle, true);
        }

        public static FT_STATUS FT_ClrDtr(uint handle)
        {
            return setDtr(handle, false);
        }

        private static FT_STATUS setDtr(uint handle, bool state)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            sp.DtrEnable = state;
            return FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_Write(uint handle, byte* buffer, uint count, ref uint bytesWritten)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            byte[] data = new byte[count];
            for (int i = 0; i < count; i++)
                data[i] = buffer[i];
            sp.Write(data, 0, data.Length);
            bytesWritten = count;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Waits up to the read timeout for count bytes; bytesRead tells how many came.
        /// </summary>
        public static FT_STATUS FT_Read(uint handle, byte* buffer, uint count, ref uint bytesRead)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            byte[] data = new byte[count];
            int read = 0;
            try
            {
                while (read < count)
                    read += sp.Read(data, read, (int)count - read);
            }
            catch (TimeoutException)
            {
            }
            for (int i = 0; i < read; i++)
                buffer[i] = data[i];
            bytesRead = (uint)read;
            return FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_GetQueueStatus(uint handle, ref uint rxBytes)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            rxBytes = (uint)sp.BytesToRead;
            return FT_STATUS.FT_OK;
        }

        public static FT_STATUS FT_GetStatus(uint handle, ref uint rxBytes, ref uint txBytes, ref uint eventStatus)
        {
            SerialPort sp = openPort(handle);
            if (sp == null)
                return FT_STATUS.FT_INVALID_HANDLE;
            rxBytes = (uint)sp.BytesToRead;
            txBytes = (uint)sp.BytesToWrite;
            eventStatus = 0;
            return FT_STATUS.FT_OK;
        }
    }
}
