/*
 * Wraps the native FTDI D2XX driver calls for one USB serial device, and adds a separate byte ring
 * buffer. FTDI_DLLPort keeps a single native handle in m_hPort. The listing methods work without
 * that handle. One of the two open methods fills it and configures the line, and then Write,
 * GetBytes and the count properties use it until CloseDevice or Dispose releases it and resets it
 * to 0. A zero handle means no device is open, and GetRxCount and GetTxCount report 0 in that
 * case. MyQueue does not depend on the port class; it stores bytes in a fixed array with wrapping
 * head and tail indexes.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using ftd2xx;
using FTDI;
using System.Diagnostics;

namespace FTDIUSBSerial
{
    class FTDI_DLLPort
    {
        /// <summary>
        /// Native device handle, where 0 means not open. Both open methods call the driver's open
        /// function only while it is 0.
        /// </summary>
        private uint m_hPort = 0;
        /// <summary>
        /// Set true once an open has configured the device, and set false at the start of
        /// CloseDevice; exposed as Opened.
        /// </summary>
        protected bool Connected = false;
        /// <summary>
        /// Index passed to OpenDevice, exposed as PortIndex. It is reset to 0 when either open
        /// fails, and OpenDeviceBySerialNumber leaves it unchanged on success.
        /// </summary>
        private int uiCurrentIndex = 0;
        private Stopwatch ReadTimer = new Stopwatch();

        public FTDI_DLLPort()
        {
        }

        public void Dispose()
        {
            CloseDevice();
        }

#region "DLL functions"

        /// <summary>
        /// Asks the driver for the number of attached devices in count-only listing mode, which
        /// writes the count through the pointer to the local. The local lives on the stack, so its
        /// address can be taken without pinning. If the call throws, the exception is written to
        /// the console and the count keeps its starting value of 0.
        /// </summary>
        public unsafe uint GetDeviceCount()
        {
            uint ftdiDeviceCount =0;
            FTDI.FT_STATUS ftStatus;
            // Determine the number of FTDI devices connected to the machine
            byte[] cBufm_WCHAR_ByteArray = new byte[256];
            void* pvWCHAR;
            pvWCHAR = (void*)& ftdiDeviceCount;
            try
            {
                ftStatus = FTDI.FT_ListDevices(pvWCHAR, null, FTDI.FT_LIST_NUMBER_ONLY);
            }
            catch (Exception e1)
            {
                Console.WriteLine(e1);
            }

            return ftdiDeviceCount;
        }

        /// <summary>
        /// Fills the list box with one entry per attached device, taken from the description string
        /// the driver writes into a 128-byte buffer for each index. The list is cleared first. If
        /// the count query fails, the list stays empty. If a query for one index fails, an
        /// exception is thrown after the earlier entries have already been added.
        /// </summary>
        public unsafe void ListUnopenDevices(ref  ListBox DeviceList)
        {
            // FTDI Function FT_ListDevices is used to perform all of the listing commands
            // supported by this function, as shown below.
            // Obtain the number of FTDI devices
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
            uint ftdiDeviceCount;
            byte[] cBufm_WCHAR_ByteArray = new byte[128];
            DeviceList.Items.Clear();

            void* pvWCHAR;
            pvWCHAR = (void*)& ftdiDeviceCount;
            ftStatus = FTDI.FT_ListDevices(pvWCHAR, null, FTDI.FT_LIST_NUMBER_ONLY);
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                for (uint i = 0; i < ftdiDeviceCount; i++)
                {
                    fixed (byte* pBuf = cBufm_WCHAR_ByteArray)
                    {
                        ftStatus = FTDI.FT_ListDevices(i, pBuf, FTDI.FT_LIST_BY_INDEX | FTDI.FT_OPEN_BY_DESCRIPTION);

                        if (ftStatus == FTDI.FT_STATUS.FT_OK)
                        {
                            string str;
                            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                            // All 128 bytes are decoded, so the string also holds the bytes that
                            // follow the description's terminator.
                            str = enc.GetString(cBufm_WCHAR_ByteArray, 0, cBufm_WCHAR_ByteArray.Length);
                            DeviceList.Items.Add(str);
                        }
                        else
                        {
                            throw (new Exception("Error list devices" + Convert.ToString(ftStatus)));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks the devices the same way as ListUnopenDevices, but asks for each device's serial
        /// number. These strings are the form that OpenDeviceBySerialNumber takes.
        /// </summary>
        public unsafe void ListUnopenedSerialNumbers(ref ListBox SerNumList)
        {
            // FTDI Function FT_ListDevices is used to perform all of the listing commands
            // supported by this function, as shown below.
            // Obtain the number of FTDI devices
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
            uint ftdiDeviceCount;
            byte[] cBufm_WCHAR_ByteArray = new byte[128];
            SerNumList.Items.Clear();

            void* pvWCHAR;
            pvWCHAR = (void*)& ftdiDeviceCount;
            ftStatus = FTDI.FT_ListDevices(pvWCHAR, null, FTDI.FT_LIST_NUMBER_ONLY);
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                for (uint i = 0; i < ftdiDeviceCount; i++)
                {
                    fixed (byte* pBuf = cBufm_WCHAR_ByteArray)
                    {
                        ftStatus = FTDI.FT_ListDevices(i, pBuf, FTDI.FT_LIST_BY_INDEX | FTDI.FT_OPEN_BY_SERIAL_NUMBER);

                        if (ftStatus == FTDI.FT_STATUS.FT_OK)
                        {
                            string str;
                            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                            str = enc.GetString(cBufm_WCHAR_ByteArray, 0, cBufm_WCHAR_ByteArray.Length);
                            // Trim removes only NUL characters from both ends. When the bytes
                            // after a serial number such as "A1" are all zero, the entry becomes a
                            // two-character string rather than 128 characters.
                            char[] chars={(char)0};
                            str = str.Trim(chars);
                            SerNumList.Items.Add(str);
                        }
                        else
                        {
                            throw (new Exception("Error list devices" + Convert.ToString(ftStatus)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the device at the given listing index and configures it: baud rate, 8 data bits, 2
        /// stop bits, no parity, read and write timeouts, 64-byte USB transfer sizes and a 1 ms
        /// latency timer. If a handle is already held, no open is attempted, ftStatus keeps its
        /// initial error value and the method throws. Only the result of the open decides success;
        /// the status of each setting call is overwritten by the next one.
        /// </summary>
        public void OpenDevice(int Index, int Baud, int RxTimeoutMs, int TxTimeoutMs)
        {
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
            byte Latency = 2;

            if (m_hPort == 0)
            {
                uiCurrentIndex = Index;
                //this function was confirmed to access the proper device
                ftStatus = FTDI.FT_Open((uint)uiCurrentIndex, ref m_hPort);
            }
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                ftStatus = FTDI.FT_SetBaudRate(m_hPort,(uint) Baud);
                ftStatus = FTDI.FT_SetDataCharacteristics(m_hPort, FTDI.FT_DATA_BITS_8, FTDI.FT_STOP_BITS_2, FTDI.FT_PARITY_NONE );
                // RxTimeoutMs limits how long the read in GetBytes blocks before it returns fewer
                // bytes than requested.
                ftStatus = FTDI.FT_SetTimeouts(m_hPort, (uint)RxTimeoutMs, (uint)TxTimeoutMs);
                ftStatus = FTDI.FT_SetUSBParameters(m_hPort, 64, 64);
                // Waits 100 ms after the USB parameter change, then empties both driver queues, so
                // bytes received before configuration finished are dropped.
                Thread.Sleep(100);
                ftStatus = FTDI.FT_Purge(m_hPort, FTDI.FT_PURGE_RX | FTDI.FT_PURGE_TX);
                Latency = 1;
                ftStatus = FTDI.FT_SetLatencyTimer(m_hPort, Latency);
                Connected = true;
            }
            else
            {

                uiCurrentIndex = 0;
                throw (new Exception("Failed To Open Port " + Convert.ToString(ftStatus)));
            }
        }
        /// <summary>
        /// Opens the device and sets all the settings. 
        /// </summary>
        /// <param name="SerialNumber">Serial number of the device.</param>
        /// <param name="Baud">Buad rate to open the port at</param>
        /// <param name="RxTimeoutMs">Rx timeout in milliseconds</param>
        /// <param name="TxTimeoutMs">Tx Timeout in milliseconds</param>
        /// <param name="LatencyMs">latency timer in milliseconds</param>
        public unsafe void OpenDeviceBySerialNumber(String SerialNumber, int Baud, int RxTimeoutMs, int TxTimeoutMs, byte LatencyMs)
        {
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;

            //converts serial number string to byte array
            byte[] SNBytes = StringToByteArray(SerialNumber);

            byte Latency = LatencyMs;
            if (m_hPort == 0)
            {
                // Pins the zero-terminated byte copy of the serial number so the native open can
                // read it as a C string.
                fixed (byte* pBufS = SNBytes)
                {
                    ftStatus = FTDI.FT_OpenEx(pBufS, FTDI.FT_OPEN_BY_SERIAL_NUMBER, ref m_hPort);

                }
            }

            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                ftStatus = FTDI.FT_SetBaudRate(m_hPort, (uint)Baud);
                ftStatus = FTDI.FT_SetDataCharacteristics(m_hPort, FTDI.FT_DATA_BITS_8, FTDI.FT_STOP_BITS_2, FTDI.FT_PARITY_NONE);
                ftStatus = FTDI.FT_SetTimeouts(m_hPort, (uint)RxTimeoutMs, (uint)TxTimeoutMs);
                ftStatus = FTDI.FT_SetUSBParameters(m_hPort, 64, 64);
                Thread.Sleep(100);
                ftStatus = FTDI.FT_Purge(m_hPort, FTDI.FT_PURGE_RX | FTDI.FT_PURGE_TX);
                // Unlike OpenDevice, the latency timer value comes from the caller.
                ftStatus = FTDI.FT_SetLatencyTimer(m_hPort, Latency);
                Connected = true;
            }
            else
            {
                // This branch is also taken when a handle was already held, because ftStatus then
                // still holds its initial error value.
                uiCurrentIndex = 0;
                throw (new Exception("Failed To Open Port " + Convert.ToString(ftStatus)));
            }
        }

        /// <summary>
        /// Reads and discards as many bytes as the driver reports queued at the moment of the call;
        /// bytes that arrive afterwards stay queued. With nothing queued, the read asks for 0
        /// bytes. Because it goes through GetBytes, it also toggles DTR.
        /// </summary>
        public void ClearRxBuffer()
        {
            int pBytes = RxCount;
            int BytesRead = 0;
            byte[] cTemp= new byte[pBytes];
            cTemp = GetBytes(pBytes, ref BytesRead);
        }

        
        /// <summary>
        /// Dispose also calls this method. Opened becomes false before the close is attempted. The
        /// handle is reset to 0 only if FT_Close returns without throwing; otherwise the message
        /// goes to the console and the old handle stays.
        /// </summary>
        public void CloseDevice()
        {
            Connected = false;
            try
            {
                FTDI.FT_Close(m_hPort);
                m_hPort = 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Sends Count bytes from the start of wBuff. Count must not exceed wBuff.Length, because
        /// the driver reads that many bytes from the pinned array. A non-OK status is reported in a
        /// message box instead of being thrown, and the number of bytes actually written is not
        /// returned.
        /// </summary>
        public unsafe void Write(byte[] wBuff, int Count)
        {
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
            uint BytesWritten = 0;

            fixed(byte* pBuf = wBuff)
            {
                ftStatus = FTDI.FT_Write(m_hPort, pBuf, (uint)Count, ref BytesWritten);

            }            
            if (ftStatus != FTDI.FT_STATUS.FT_OK  )
            {
                MessageBox.Show("Failed To Write " + Convert.ToString(ftStatus));
            }
        }
        private int GetRxCount()
        {
            uint RxBytes = 0;

            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
            if (m_hPort == 0)
                return 0;

            // Number of bytes waiting in the driver's receive queue.
            ftStatus = FTDI.FT_GetQueueStatus(m_hPort, ref RxBytes);
            return (int)RxBytes;
        }

        private int GetTxCount()
        {
            uint RxBytes = 0;
            uint TxBytes = 0;
            uint EventStatus = 0;

            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
            if (m_hPort == 0)
                return 0;
            
            // The same status call also reports received bytes and event flags, but only the
            // transmit queue size is returned.
            ftStatus = FTDI.FT_GetStatus(m_hPort, ref RxBytes, ref TxBytes, ref EventStatus);
            return (int)TxBytes;
        }
       
        private void ReadThread()
        {
        }

        private void WriteThread()
        {
        }
        /// <summary>
        /// Reads up to Count bytes, blocking until they arrive or until the receive timeout set at
        /// open expires. BytesRead receives the number actually read, and array positions past it
        /// stay 0. DTR is set and then cleared before every read, including the reads made through
        /// ClearRxBuffer and GetByte.
        /// </summary>
        unsafe public byte[] GetBytes(int Count, ref int BytesRead)
        {
            byte[] rBuf = new byte[Count];

            BytesRead = 0;
            uint Bytes_Read=0;
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
            ftStatus = FTDI.FT_SetDtr(m_hPort);
            ftStatus = FTDI.FT_ClrDtr(m_hPort);
            fixed (byte* pBuf = rBuf)
            {
                ftStatus = FTDI.FT_Read(m_hPort, pBuf, (uint)Count, ref Bytes_Read);
            }
            BytesRead = (int)Bytes_Read;
            return rBuf;
        }
        /// <summary>
        /// Returns the first byte of a one-byte read. When the timeout passes without data, this is
        /// the array's default 0, and the read count is not passed back.
        /// </summary>
        public byte GetByte()
        {
            int BytesRead = 0;
            byte[] rBuf = GetBytes(1, ref BytesRead);
            return rBuf[0];
        }
        /// <summary>
        /// Reads the same way as GetByte(), and TimeTakenMs is always set to 0.
        /// </summary>
        public byte GetByte(ref int TimeTakenMs)
        {
            int BytesRead = 0;
            byte[] rBuf = GetBytes(1,ref BytesRead);
            TimeTakenMs = 0;
  
           return rBuf[0];
        }
        /// <summary>
        /// Builds a zero-terminated byte string that keeps only the low 8 bits of each char. For
        /// example, an 8-character serial number gives a 9-byte array whose last byte is 0.
        /// </summary>
        private byte[] StringToByteArray(String StringToConvert)
        {
            int Strlen = StringToConvert.Length;
            byte[] bArray = new byte[Strlen+1];
            int index=0;
            char c;
            
            //convert chars to byte array
            char[] chars = StringToConvert.ToCharArray();
            foreach (char c1 in chars)
            {
                c=c1;
                bArray[index++] = (byte)c;
            }
            bArray[index] = 0;
            return bArray;

        }
#endregion

#region "Properties"
        /// <summary>
        /// Each access queries the driver instead of a cached value, and returns 0 when no handle
        /// is open.
        /// </summary>
        public int RxCount
        {
            get
            {
                return GetRxCount();
            }
        }
        public int TxCount
        {
            get
            {
                return GetTxCount();
            }
        }

        public bool Opened
        {
            get
            {
                return Connected;
            }
        }
        public int PortIndex
        {
            get
            {
                return uiCurrentIndex;
            }
        }
#endregion
    }

    /// <summary>
    /// Fixed-capacity circular byte buffer. Writes go in at HeadPointer and reads come out at
    /// TailPointer, and both wrap to 0 when they reach MaxSize.
    /// </summary>
    class MyQueue 
    {
        private int MaxSize;
        private byte[] Buffer;
        private int HeadPointer =0;
        private int TailPointer =0;

        /// <summary>
        /// The count of unread bytes comes from the gap between the pointers. For MaxSize 8, head 2
        /// and tail 6, the head has wrapped, giving 2 - 6 + 8 = 4. Equal pointers give 0, so at
        /// most MaxSize - 1 unread bytes can be counted.
        /// </summary>
        public int Count
        {
            get
            {
                int retVal = 0;
                if (HeadPointer > TailPointer)
                {
                   retVal = HeadPointer - TailPointer; 
                }
                if (HeadPointer < TailPointer)
                {
                    retVal = HeadPointer - TailPointer + MaxSize;
                }

                return retVal;
            }
        }

        public MyQueue(int MaxSize)
        {
            this.MaxSize = MaxSize;
            Buffer = new byte[MaxSize];      
        }
        /// <summary>
        /// Nothing compares the head with the tail, so callers must check Count before adding, or
        /// unread data is overwritten.
        /// </summary>
        public void AddByte(byte Data)
        {
            Buffer[HeadPointer] = Data;
            HeadPointer++;
            if (HeadPointer >= MaxSize)
            {
                HeadPointer = 0;
            }
        }
         public void AddBytes(byte[] Data, int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                Buffer[HeadPointer] = Data[i];
                HeadPointer++;
                if (HeadPointer >= MaxSize)
                {
                    HeadPointer = 0;
                }
            }

        }
        /// <summary>
        /// Throws when Count is 0, leaving the tail where it was.
        /// </summary>
        public byte GetByte()
        {
            byte retVal = Buffer[TailPointer];
            if (Count == 0)
                throw (new Exception("Tried to get a byte when none are available"));
             TailPointer++;
            if (TailPointer >= MaxSize)
             {
                TailPointer = 0;
             }

            return retVal;
        }
        /// <summary>
        /// Checks availability first, so a request for more than Count bytes throws without
        /// consuming any. Otherwise it copies Count bytes in order, wrapping the tail as it goes. A
        /// Count of 0 returns an empty array.
        /// </summary>
        public byte[] GetBytes(int Count)
        {
            byte[] retVal = new byte[Count];
            if (this.Count < Count )
            {
                throw (new Exception("Tried to get " + Count.ToString() +" bytes when only " + this.Count.ToString() + " are available."));
            }
                for (int i = 0; i < Count; i++)
                {
                retVal[i] = Buffer[TailPointer];
                TailPointer++;
                if (TailPointer >= MaxSize)
                {
                    TailPointer = 0;
                }
                }
            return retVal;
        }

    }
}
