/*
 * Wraps register access to a controller board over either Modbus RTU or Modbus TCP, and drives a
 * serial firmware upload. Register groups are enums whose values are register addresses. Every
 * typed read or write overload casts the enum to an address and picks the transport from
 * isUsingTCP, with single-register and Q-number scaled variants layered on the block calls. TCP
 * traffic runs under a lock on the modbusTCP object and restarts tcpActivityTimer; a background
 * thread started in the constructor drops the link after about a second without traffic, so the
 * next request reconnects. The upgrade path reads a whole file into memory, opens its own serial
 * port and hands off to a worker thread that handshakes with the board and streams 64-byte blocks
 * with checksums, reporting through two callbacks and sharing the running flag with the idle-watch
 * thread.
 */
using System;
using System.Linq;
using Modbus;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace NemesisIIGUI
{
    public class NemesisIIBoard
    {
        /// <summary>
        /// Values are Modbus holding-register addresses passed straight to the transport. FAULTS,
        /// ALARMS, OUTPUTS and INPUTS repeat subsets of these same addresses so callers can use a
        /// narrower type, and addresses 35 to 46 appear again in UNIVERSAL_SETTINGS.
        /// </summary>
        public enum MODBUS_REGS
        {
            //Read registers
            WatchdogFault = 2,
            FlowFault = 3,
            PhaseReversalFault = 4,
            PumpOverloadFault = 5,
            RefrigerationHighFault = 6,
            RefrigerationLowFault = 7,
            TemperatureAlarm = 11,
            LevelAlarm = 12,
            DripTrayLevelAlarm = 13,
            ErrorSystemHigh = 14,
            ErrorSystemLow = 15,
            CON1Output = 17,
            SSROutput = 18,
            RetransmissionSetPoint = 19,
            PCBTemperature = 22,
            RTDtemperature = 23,
            PressureInput = 24,
            Thermocouple = 25,
            ManualInputForLocalAndRemote = 26,
            ChillerRunCommandFromMembraneON_OFFPushButton = 27,
            SetVariable = 28,
            ProcessVariable = 29,
            SpareInput = 30,
            RemoteSetPoint = 31,
            RunCommandFinal = 32,
            // Write Registers
            AlarmTempHigh = 35,
            AlarmTempLow = 36,
            StartStopMode = 37,
            SetpointMode = 38,
            ProportionalBand = 39,
            IntegralTime = 40,
            DerivativeTimeInSeconds = 41,
            AntiresetWindup = 42,
            FahrenheitOrCelcius = 43,
            DILower = 44,
            DIUpper = 45,
            PressureUnits = 46,
        }

        /// <summary>
        /// Same addresses 35 to 46 as the write part of MODBUS_REGS, plus 47 and 48. Only this enum
        /// and FACTORY_SETTINGS have the signed Q-number read overloads.
        /// </summary>
        public enum UNIVERSAL_SETTINGS
        {
            AlarmTempHigh = 35,
            AlarmTempLow = 36,
            StartStopMode = 37,
            SetpointMode = 38,
            ProportionalBand = 39,
            IntegralTime = 40,
            DerivativeTimeInSeconds = 41,
            AntiresetWindup = 42,
            FahrenheitOrCelcius = 43,
            DILower = 44,
            DIUpper = 45,
            PressureUnits = 46,
            AutoRestartState = 47,
            AutoRestartDelay = 48,
        }


        /// <summary>
        /// Each member is a single bit, from bit 0 up to bit 30, so several can be combined with |
        /// and tested with &amp;. For example, FLOW_FAULT | LEVEL_ALARM is 0x102. Bit 31 has no
        /// member, which keeps every value positive in the int underlying type.
        /// </summary>
        public enum PROCESS_ERRORS
        {
            WATCHDOG_FAULT = 1,
            FLOW_FAULT = (1 << 1),
            PHASE_FAULT = (1 << 2),
            PUMP_OVERLOAD_FAULT = (1 << 3),
            HIGH_PRESS_FAULT = (1 << 4),
            LOW_PRESS_FAULT = (1 << 5),
            LOW_TEMP_ALARM = (1 << 6),
            HIGH_TEMP_ALARM = (1 << 7),
            LEVEL_ALARM = (1 << 8),
            DRIP_TRAY_ALARM = (1 << 9),
            RESERVED_E10 = (1 << 10),
            RESERVED_E11 = (1 << 11),
            HTR_SSR_OCD_FAULT = (1 << 12),
            PRESS_PWR_OCD_FAULT = (1 << 13),
            RTD_FAULT_HIGH = (1 << 14),
            RTD_FAULT_LOW = (1 << 15),
            EEPROM_ID = (1 << 16),
            PARAM_LOAD_USER = (1<<17),
            PARAM_LOAD_FACTORY = (1<<18),
            PARAM_LOAD_CAL = (1<<19),
            PARAM_LOAD_TCPIP = (1<<20),
            PARAM_LOAD = (1<<21),
            PARAM_STORE = (1<<22),
            RESERVED_E23 = (1<<23),
            BOARD_TEMPERATURE = (1 << 24),
            Twenty4V_SENSE = (1 << 25),
            FiveV_SENSE = (1 << 26),
            TwoV5_SENSE = (1 << 27),
            PRESSURE = (1 << 28),
            RTD_FAULT = (1 << 29),
            RESERVED_E30 = (1 << 30),
        };

        /// <summary>
        /// Read through Modbus input-register requests rather than holding-register requests, and
        /// no write overload takes this type.
        /// </summary>
        public enum INPUT_REGS
        {
            FIRMWARE_APP_VERSION = 1,
            FIRMWARE_APP_BUILD = 2,
            HARDWARE_VERSION = 3,
        }


        public enum FAULTS
        {
            WatchdogFault = 2,
            FlowFault = 3,
            PhaseReversalFault = 4,
            PumpOverloadFault = 5,
            RefrigerationHighFault = 6,
            RefrigerationLowFault = 7,
        }

        public enum ALARMS
        {
            TemperatureAlarm = 11,
            LevelAlarm = 12,
            DripTrayLevelAlarm = 13,
        }

        public enum OUTPUTS
        {
            CON1Output = 17,
            SSROutput = 18,
            RetransmissionSetPoint = 19,
        }

        public enum INPUTS
        {
            RTDtemperature = 23,
            PressureInput = 24,
            Thermocouple = 25,
            ManualInputForLocalAndRemote = 26,
            ChillerRunCommandFromMembraneON_OFFPushButton = 27,
            SetVariable = 28,
            ProcessVariable = 29,
            SpareInput = 30,
            RemoteSetPoint = 31,
            RunCommandFinal = 32,
        }

        /// <summary>
        /// Holding-register addresses 201 to 210, read and written through the same overloads as
        /// the other groups.
        /// </summary>
        public enum IP_CONFIG
        {
            IPADDR_UPPER = 201,
            IPADDR_LOWER = 202,
            GATEWAY_UPPER = 203,
            GATEWAY_LOWER = 204,
            NETMASK_UPPER = 205,
            NETMASK_LOWER = 206,
            MACADDR_UPPER = 207,
            MACADDR_MIDDLE = 208,
            MACADDR_LOWER = 209,
            IPADDR_CONFIG = 210,
        }

        /// <summary>
        /// The Q-number noted beside a member is the divisor for readRegister(reg, qNumber): raw
        /// 1234 with 10 reads as 123.4. No write overload takes this group.
        /// </summary>
        public enum PID_INFO
        {                               //Q-number
            PROCESS_TARGET_H = 301,     //10
            PROCESS_TARGET_L = 302,     //10
            PROCESS_INPUT_H = 303,      //10
            PROCESS_INPUT_L = 304,      //10
            PROCESS_OUTPUT_H = 305,
            PROCESS_OUTPUT_L = 306,
            PROCESS_LAST_OUTPUT_H = 307,
            PROCESS_LAST_OUTPUT_L = 308,
            PROCESS_EP_H = 309,
            PROCESS_EP_L = 310,
            PROCESS_EI_H = 311,
            PROCESS_EI_L = 312,
            PROCESS_ED_H = 313,
            PROCESS_ED_L = 314,
            PROCESS_ERROR_H = 315,      //10
            PROCESS_ERROR_L = 316,      //10
            PROCESS_LAST_ERROR_H = 317, //10
            PROCESS_LAST_ERROR_L = 318, //10
            PROCESS_DELTA_ERROR_H = 319,//10
            PROCESS_DELTA_ERROR_L = 320,//10
            PROCESS_SIGMA_ERROR_H = 321,//10
            PROCESS_SIGMA_ERROR_L = 322,//10
        }

        /// <summary>
        /// ErrorLogStart and ErrorCode1_LSW share the value 702, which C# allows. Either name
        /// reaches the same register, and converting 702 back to a name may give either one.
        /// </summary>
        public enum ERROR_LOG_REGS
        {
            ErrorLogIndex = 701,
            ErrorLogStart = 702,
            ErrorCode1_LSW = 702,
            ErrorCode1_MSW = 703,
            RunTime1_LSW = 704,
            RunTime1_MSW = 705,
            ErrorLogEnd = 830,
        }

        /// <summary>
        /// The notes beside the members give ranges and widths, but the code treats every member as
        /// one 16-bit holding register read or written on its own.
        /// </summary>
        public enum FACTORY_SETTINGS
        {
            AllowChangeOfParameters = 501,  //YES, NO                   LONG
            SpecifyingConrolAction = 502,   //Pump Down, Pump Up        LONG
            CycleTimeForOutput = 503,       //2-32,000                  LONG
            InputRangeUpperLimit = 504,     //Q-1                       SHORT
            InputRangeLowerLimit = 505,     //Q-1                       SHORT
            PressureSensorEnable = 506,     //Disabled, Enabled         LONG
            PIDDebugEnable = 507,           //Disabled, Enabled         LONG
            SVDecimal = 508,                //Q-1                       SHORT
            PVDecimal = 509,                //Q-1                       SHORT
            RunTime1_L = 510,
            RunTime1_H = 511,
            RunTime2_L = 512,
            RunTime2_H = 513,
            HeaterEnable = 514,
            HeaterTempHigh = 515,
            HeaterTempLow = 516,
            HeaterResetTemp = 517,
            HeaterDuty = 518,
            HeaterDelta = 519,
            AlarmConfig = 520,
        }

        /// <summary>
        /// Addresses 401 to 411, reached only through the plain and block overloads; no Q-number
        /// overload takes this group.
        /// </summary>
        public enum CALIBRATION_REGS
        {
            CAL_RTD_REF_LOW = 401,
            CAL_RTD_REF_HIGH = 402,
            CAL_REMOTE_SETPOINT_LOW = 403,
            CAL_REMOTE_SETPOINT_HIGH = 404,
            CAL_REMOTE_SETPOINT_MODE = 405,
            CAL_RETRANSMISSION_LOW = 406,
            CAL_RETRANSMISSION_HIGH = 407,
            CAL_RETRANSMISSION_MODE = 408,
            CAL_SPARE_LOW = 409,
            CAL_SPARE_HIGH = 410,
            CAL_SPARE_MODE = 411,
        }

        /// <summary>
        /// Serial transport, used whenever isUsingTCP is false.
        /// </summary>
        private Modbus.ModbusRTU modbus;
        /// <summary>
        /// TCP transport. The object itself is also the lock that keeps reads, writes and the idle
        /// disconnect from overlapping.
        /// </summary>
        private ModbusTCP.Master modbusTCP;

        /// <summary>
        /// Whole upgrade file, filled by upgrade and read by the upgrade worker thread.
        /// </summary>
        private byte[] upgradeFileBuffer;

        private bool isUsingTCP = false;
        private string mIPAddress="";
        /// <summary>
        /// 502 is the standard Modbus TCP port, and no member in this class changes it.
        /// </summary>
        private ushort mPort = 502;
        /// <summary>
        /// Modbus unit identifier. Reads send it as a byte, and writes pass it as an int.
        /// </summary>
        private int unitID = 1;

        /// <summary>
        /// Shared stop flag. tcpConnectionTask and every upgradeTask loop run only while it is
        /// true; upgrade and the finalizer clear it.
        /// </summary>
        private bool running=true;
        /// <summary>
        /// Restarted at the start of each TCP read or write; tcpConnectionTask disconnects once it
        /// passes 1000 ms.
        /// </summary>
        Stopwatch tcpActivityTimer = new Stopwatch();

        /// <summary>
        /// Length of upgradeFileBuffer. The block loop stops at this offset and pads bytes past it
        /// with 0xFF.
        /// </summary>
        private int upgradeFileSize = 0;
        /// <summary>
        /// Port used only for the firmware upload, separate from the RTU transport. upgrade
        /// configures and opens it, and upgradeTask closes it.
        /// </summary>
        SerialPort upgradeSP = new SerialPort();

        /// <summary>
        /// Callbacks stored by upgrade and invoked from the upgrade worker thread, one with
        /// progress in percent and one with status text.
        /// </summary>
        AddInt upgradeProgressChangeEvent;
        AddString upgradeStatusChangeEvent;

        /// <summary>
        /// Starts the idle-watch thread at once, even when RTU is in use; tcpConnectionTask handles
        /// a null modbusTCP by only keeping its timer reset.
        /// </summary>
        public NemesisIIBoard(Modbus.ModbusRTU modbus, ModbusTCP.Master modbusTCP)
        {
            this.modbus = modbus;
            this.modbusTCP = modbusTCP;

            // A background thread, so it does not keep the process alive once the program closes.
            Thread t = new Thread(new ThreadStart(tcpConnectionTask));
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Clears the shared flag so the idle-watch loop stops at its next test.
        /// </summary>
        ~NemesisIIBoard()
        {
            running = false;
        }


        #region Functions to read blocks of registers
        /// <summary>
        /// Input registers go out as a Modbus input-register read, unlike every other group below,
        /// which uses holding-register reads. On TCP the count is narrowed to a byte.
        /// </summary>
        public ushort[] readRegisters(NemesisIIBoard.INPUT_REGS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPInputReg((ushort)reg, count);
            return modbus.readInputRegisters((ushort)reg, count);
        }
        /// <summary>
        /// Each of these overloads works the same way: it casts the enum member to its address and
        /// picks TCP or RTU from isUsingTCP at call time, so flipping usingTCP redirects the very
        /// next call.
        /// </summary>
        public ushort[] readRegisters(NemesisIIBoard.MODBUS_REGS reg, ushort count)
        {
            if(isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }
        public ushort[] readRegisters(NemesisIIBoard.FAULTS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);

        }
        public ushort[] readRegisters(NemesisIIBoard.ALARMS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }
        public ushort[] readRegisters(NemesisIIBoard.OUTPUTS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }
        public ushort[] readRegisters(NemesisIIBoard.INPUTS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }
        public ushort[] readRegisters(NemesisIIBoard.UNIVERSAL_SETTINGS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }
        public ushort[] readRegisters(NemesisIIBoard.IP_CONFIG reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }

        public ushort[] readRegisters(NemesisIIBoard.PID_INFO reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }

        public ushort[] readRegisters(NemesisIIBoard.FACTORY_SETTINGS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }

        public ushort[] readRegisters(NemesisIIBoard.ERROR_LOG_REGS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }

        public ushort[] readRegisters(NemesisIIBoard.CALIBRATION_REGS reg, ushort count)
        {
            if (isUsingTCP)
                return readTCPHoldingReg((ushort)reg, count);
            return modbus.readHoldingRegisters((ushort)reg, count);
        }
        #endregion
        
        #region Functions to read in 16-bit Integer, and convert to float
        /// <summary>
        /// The single-register reads ask for one register and return the first element of the
        /// reply.
        /// </summary>
        public ushort readRegister(INPUT_REGS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(ERROR_LOG_REGS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(MODBUS_REGS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(FAULTS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(ALARMS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(OUTPUTS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(INPUTS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(UNIVERSAL_SETTINGS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(IP_CONFIG reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        public ushort readRegister(PID_INFO reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }

        public ushort readRegister(FACTORY_SETTINGS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }

        public ushort readRegister(CALIBRATION_REGS reg)
        {
            ushort[] values = readRegisters(reg, 1);
            return values[0];
        }
        #endregion

        #region Functions to read in 16-bit Integer, and convert to float using Q number
        /// <summary>
        /// qNumber is a divisor, not a bit count: raw 255 with qNumber 10 gives 25.5. The raw value
        /// is taken as unsigned, so 0xFFFF with qNumber 10 gives 6553.5. Because the division is
        /// done in double, qNumber 0 gives infinity, or NaN for raw 0, instead of an exception.
        /// </summary>
        public double readRegister(MODBUS_REGS reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }
        public double readRegister(FAULTS reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }
        public double readRegister(ALARMS reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }
        public double readRegister(OUTPUTS reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }
        public double readRegister(INPUTS reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }
        public double readRegister(UNIVERSAL_SETTINGS reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }

        public double readRegister(PID_INFO reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }

        public double readRegister(FACTORY_SETTINGS reg, int qNumber)
        {
            double value = (double)readRegister(reg) / qNumber;
            return value;
        }

        /// <summary>
        /// With signed true, the raw word is first reinterpreted as a 16-bit two's-complement
        /// value: 0xFFFF with qNumber 10 gives -0.1 instead of 6553.5.
        /// </summary>
        public double readRegister(UNIVERSAL_SETTINGS reg, int qNumber, bool signed)
        {
            double value = 0;
            if (signed)
                value = (double)(short)readRegister(reg) / qNumber;
            else
                value = (double)readRegister(reg) / qNumber;
            return value;
        }
        public double readRegister(FACTORY_SETTINGS reg, int qNumber, bool signed)
        {
            double value = 0;
            if (signed)
                value = (double)(short)readRegister(reg) / qNumber;
            else
                value = (double)readRegister(reg) / qNumber;
            return value;
        }

        #endregion

        #region Functions to convert from 16-bit Integer to Float using Q number
        /// <summary>
        /// Converts a word already read without touching the board; this overload treats it as
        /// unsigned.
        /// </summary>
        public double toQNumber(ushort value, int qNumber)
        {
            return toQNumber(value, qNumber, false);
        }
        /// <summary>
        /// Uses the same arithmetic as the signed register reads: 0x8000 with qNumber 100 gives
        /// -327.68 when signed and 327.68 when not.
        /// </summary>
        public double toQNumber(ushort value, int qNumber, bool signed)
        {
            double answer = 0;
            if (signed)
                answer = (double)(short)value / qNumber;
            else
                answer = (double)value / qNumber;
            return answer;
        }
        #endregion



        /// <summary>
        /// Holds the lock for the whole retry sequence, so the idle watcher and other requests wait
        /// until it ends. It makes up to three attempts; each one reconnects if the link is down
        /// and restarts the activity timer so the watcher does not drop the link mid-request.
        /// </summary>
        private ushort[] readTCPHoldingReg(ushort address, ushort length)
        {
            byte id = (byte)unitID;
            byte[] resultData = new byte[1];
            ushort[] retVal = new ushort[1];
            int tries=3;
            lock (modbusTCP)
            {
                try
                {
                    while (tries-- > 0)
                    {
                        try
                        {
                            if (!modbusTCP.connected)
                                modbusTCP.connect(mIPAddress, mPort);
                            tcpActivityTimer.Reset();
                            tcpActivityTimer.Start();

                            // length is cast to byte, so a count above 255 wraps: 256 asks for 0
                            // registers. The reply bytes come back through resultData, replacing
                            // the one-byte placeholder.
                            modbusTCP.ReadHoldingRegister(id, address, (byte)length, ref resultData);
                            if (resultData.Length > 0)
                            {
                                // Each pair of reply bytes becomes one word, high byte first, and
                                // an odd trailing byte is dropped. The four bytes 0x00, 0x19,
                                // 0x01, 0x00 give 25 and 256.
                                retVal = new ushort[resultData.Length / 2];
                                for (int x = 0; x < resultData.Length / 2; x++)
                                {
                                    retVal[x] = byteArrayToUShort(resultData, x * 2, true);
                                }
                                break;
                            }
                            else
                            {
                                // An empty reply counts as a failed attempt and is handled by the
                                // catch below like any other error.
                                throw new SystemException("TCP Did not reply");
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("readTCPHoldingReg error: " + ex.Message);
                            // tries is already decremented by the loop test, so it reaches 0 only
                            // after the third failure: 3 becomes 2, then 1, then 0. Earlier
                            // failures are logged and retried.
                            if (tries <= 0)
                                throw;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    // Dropping the connection after the final failure makes the next request start
                    // with a fresh connect.
                    modbusTCP.disconnect();
                    throw;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same retry, lock and decode sequence as readTCPHoldingReg, but sends an
        /// input-register read.
        /// </summary>
        private ushort[] readTCPInputReg(ushort address, ushort length)
        {
            byte id = (byte)unitID;
            byte[] resultData = new byte[1];
            ushort[] retVal = new ushort[1];
            int tries = 3;
            lock (modbusTCP)
            {
                try
                {
                    while (tries-- > 0)
                    {
                        try
                        {
                            if (!modbusTCP.connected)
                                modbusTCP.connect(mIPAddress, mPort);
                            tcpActivityTimer.Reset();
                            tcpActivityTimer.Start();

                            modbusTCP.ReadInputRegister(id, address, (byte)length, ref resultData);
                            if (resultData.Length > 0)
                            {
                                retVal = new ushort[resultData.Length / 2];
                                for (int x = 0; x < resultData.Length / 2; x++)
                                {
                                    retVal[x] = byteArrayToUShort(resultData, x * 2, true);
                                }
                                break;
                            }
                            else
                            {
                                throw new SystemException("TCP Did not reply");
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("readTCPInputReg error: " + ex.Message);
                            if (tries <= 0)
                                throw;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    modbusTCP.disconnect();
                    throw;
                }
            }
            return retVal;
        }

        /// <summary>
        /// With lsbFirst true, the two bytes are swapped before BitConverter, which follows the
        /// host byte order, so on a little-endian host the bytes 0x12, 0x34 give 0x1234. With
        /// false, the bytes are read in host order directly. startIndex + 1 must lie inside the
        /// array.
        /// </summary>
        ushort byteArrayToUShort(byte[] array, int startIndex, bool lsbFirst)
        {
            ushort retVal=0;
            if (lsbFirst)
            {
                byte[] val = new byte[2];
                int index = 0;
                val[index++] = array[startIndex + 1];
                val[index++] = array[startIndex + 0];
                retVal = BitConverter.ToUInt16(val, 0);
            }
            else
                retVal = BitConverter.ToUInt16(array, startIndex);

            return retVal;
        }

        #region Write Functions
        /// <summary>
        /// Writes follow the same transport choice as reads. TCP goes through
        /// writeTCPHoldingRegister, and RTU returns whatever writeMultipleRegisters reports. Every
        /// write, even of one register, is sent as a multiple-register write.
        /// </summary>
        public bool writeRegisters(MODBUS_REGS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(FAULTS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(ALARMS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(OUTPUTS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(INPUTS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(UNIVERSAL_SETTINGS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(IP_CONFIG reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(FACTORY_SETTINGS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(ERROR_LOG_REGS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        public bool writeRegisters(CALIBRATION_REGS reg, ushort[] values)
        {
            if (isUsingTCP)
                return writeTCPHoldingRegister((ushort)reg, values);
            return modbus.writeMultipleRegisters((ushort)reg, values);
        }
        #endregion

        #region Functions to write in 16-bit Integer
        /// <summary>
        /// Wraps a single word in a one-element array and uses the block write, so it has the same
        /// transport choice and result.
        /// </summary>
        public bool writeRegister(MODBUS_REGS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(FAULTS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(ALARMS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(OUTPUTS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(INPUTS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(UNIVERSAL_SETTINGS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(IP_CONFIG reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(FACTORY_SETTINGS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(ERROR_LOG_REGS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(CALIBRATION_REGS reg, ushort value)
        {
            ushort[] finaldata = new ushort[1];
            finaldata[0] = value;
            return writeRegisters(reg, finaldata);
        }
        #endregion

        #region Functions to write in Floating Point Numbers
        public bool writeRegister(MODBUS_REGS reg, double value, int qNumber)
        {
            ushort addr = (ushort)reg;
            double val = value * qNumber;
            // Range check on value times qNumber. For example, 25.5 with qNumber 10 gives 255.
            // Negative values down to -32768 are allowed and are written as their two's-complement
            // pattern, so -1 becomes 0xFFFF. Fractions are truncated, so 25.57 becomes 255.
            if (val > 0xFFFF || val < -32768.0)
                throw new SystemException("Attempted to write qNumber to reg #" + addr.ToString() + ", value = " + value.ToString() + ", qNumber = " + qNumber.ToString());
            ushort[] finaldata = new ushort[1];
            finaldata[0] = (ushort)(int)val;
            return writeRegisters(reg, finaldata);
        }
        /// <summary>
        /// Same range check and conversion as the MODBUS_REGS version: 6553.5 with qNumber 10 gives
        /// 65535 and passes, while 6553.6 gives 65536 and throws.
        /// </summary>
        public bool writeRegister(OUTPUTS reg, double value, int qNumber)
        {
            ushort addr = (ushort)reg;
            double val = value * qNumber;
            if (val > 0xFFFF || val < -32768.0)
                throw new SystemException("Attempted to write qNumber to reg #" + addr.ToString() + ", value = " + value.ToString() + ", qNumber = " + qNumber.ToString());
            ushort[] finaldata = new ushort[1];
            finaldata[0] = (ushort)(int)val;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(INPUTS reg, double value, int qNumber)
        {
            ushort addr = (ushort)reg;
            double val = value * qNumber;
            if (val > 0xFFFF || val < -32768.0)
                throw new SystemException("Attempted to write qNumber to reg #" + addr.ToString() + ", value = " + value.ToString() + ", qNumber = " + qNumber.ToString());
            ushort[] finaldata = new ushort[1];
            finaldata[0] = (ushort)(int)val;
            return writeRegisters(reg, finaldata);
        }
        public bool writeRegister(UNIVERSAL_SETTINGS reg, double value, int qNumber)
        {
            ushort addr = (ushort)reg;
            double val = value * qNumber;
            if (val > 0xFFFF || val < -32768.0)
                throw new SystemException("Attempted to write qNumber to reg #" + addr.ToString() + ", value = " + value.ToString() + ", qNumber = " + qNumber.ToString());

            ushort[] finaldata = new ushort[1];
            finaldata[0] = (ushort)(int)val;
            return writeRegisters(reg, finaldata);
        }
        /// <summary>
        /// -3276.8 with qNumber 10 gives -32768, the lowest value accepted, and is written as
        /// 0x8000.
        /// </summary>
        public bool writeRegister(FACTORY_SETTINGS reg, double value, int qNumber)
        {
            ushort addr = (ushort)reg;
            double val = value * qNumber;
            if (val > 0xFFFF || val < -32768.0)
                throw new SystemException("Attempted to write qNumber to reg #" + addr.ToString() + ", value = " + value.ToString() + ", qNumber = " + qNumber.ToString());

            ushort[] finaldata = new ushort[1];
            finaldata[0] = (ushort)(int)val;
            return writeRegisters(reg, finaldata);
        }
        #endregion

        /// <summary>
        /// Packs values big-endian: 0x1234 becomes 0x12, 0x34. Like the reads, it holds the lock on
        /// modbusTCP, but there is no retry and no disconnect on error. The return is always true
        /// once the call returns without an exception.
        /// </summary>
        public bool writeTCPHoldingRegister(ushort addr, ushort[] values)
        {
            // Two bytes per register, so the data length and the register count passed below
            // always match.
            byte[] data = new byte[values.Length * 2];
            lock (modbusTCP)
            {
                if (!modbusTCP.connected)
                    modbusTCP.connect(mIPAddress, mPort);
                // Restarting the timer here, as the reads do, keeps the watcher from dropping the
                // link as soon as this write releases the lock.
                tcpActivityTimer.Reset();
                tcpActivityTimer.Start();
                for (int x = 0; x < values.Length; x++)
                {
                    data[x * 2] = (byte)((values[x] >> 8) & 0xFF);
                    data[x * 2 + 1] = (byte)((values[x] >> 0) & 0xFF);
                }
                // Any exception from connect or the write leaves the lock and reaches the caller,
                // skipping the return below.
                modbusTCP.WriteMultipleRegister(unitID, addr, values.Length, data);
            }
            return true;
        }

        /// <summary>
        /// Polls every 100 ms. While connected, a link idle for more than 1000 ms since the last
        /// request began is closed, so it drops after roughly 1.0 to 1.1 s of idleness. While
        /// disconnected or without a TCP object, the timer is kept reset, so a new connection
        /// starts with a full second.
        /// </summary>
        private void tcpConnectionTask()
        {
            tcpActivityTimer.Start();
            while (running)
            {
                if (modbusTCP == null)
                {
                    tcpActivityTimer.Reset();
                    tcpActivityTimer.Start();
                }
                else if (modbusTCP.connected)
                {
                    if (tcpActivityTimer.ElapsedMilliseconds > 1000)
                    {
                        // Taking the lock means a request already in progress finishes before the
                        // disconnect.
                        lock (modbusTCP)
                        {
                            modbusTCP.disconnect();
                            Console.WriteLine("ModbusTCP disconnected (Due to idle time)");
                        }
                    }
                }
                else
                {
                    tcpActivityTimer.Reset();
                    tcpActivityTimer.Start();
                }
                Thread.Sleep(100);
            }
        }

        #region properties
        /// <summary>
        /// Read at every register call, so switching it takes effect on the next request without
        /// reconnecting anything.
        /// </summary>
        public bool usingTCP { get { return isUsingTCP; } set { isUsingTCP = value; } }
        /// <summary>
        /// Used only when a request finds the link down, so a new address applies after the current
        /// connection is dropped, by idle time or by a failed read.
        /// </summary>
        public string ipAddress { get { return mIPAddress; } set { mIPAddress = value; } }
        #endregion


        /// <summary>
        /// Returns as soon as the worker thread starts, and results come through the two callbacks.
        /// The file is read into memory before the port is touched, so a missing or unreadable file
        /// fails without opening it.
        /// </summary>
        public void upgrade(string filename, AddInt progressChangeEvent, AddString statusChangeEvent, string commPortName)
        {
            if (!File.Exists(filename))
                throw new Exception("The upgrade file could not be found");
            upgradeProgressChangeEvent = progressChangeEvent;
            upgradeStatusChangeEvent = statusChangeEvent;
            try
            {
                FileStream f = new FileStream(filename, System.IO.FileMode.Open);
                // Convert.ToInt32 throws for a file longer than int.MaxValue bytes; that exception
                // is caught and rethrown below.
                int fileSize = System.Convert.ToInt32(f.Length);
                upgradeFileBuffer = new byte[fileSize];
                f.Read(upgradeFileBuffer, 0, fileSize);
                f.Close();
                upgradeFileSize = upgradeFileBuffer.Length;
                // Clearing running is seen by tcpConnectionTask's loop test. It is set back to
                // true before the worker starts, because upgradeTask's loops run only while it is
                // true.
                running = false;
                Thread.Sleep(50);
                upgradeSP.Handshake = Handshake.None;
                upgradeSP.DataBits = 8;
                // Parity and stop bits are left at the SerialPort defaults of no parity and one
                // stop bit.
                upgradeSP.BaudRate = 19200;
                // A reply byte that does not come within a second ends ReadByte with a
                // TimeoutException, which counts as a refused block.
                upgradeSP.ReadTimeout = 1000;
                upgradeSP.PortName = commPortName;
                try
                {
                    upgradeSP.Open();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    throw new SystemException("Could not open the selected serial port");
                }
                // Old bytes are dropped so the wait for the board's first character sees only new
                // input.
                upgradeSP.DiscardInBuffer();
                running = true;
                Thread t = new Thread(new ThreadStart(upgradeTask));
                // The worker is a foreground thread, so the process stays alive until it finishes.
                t.Start();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }


        /// <summary>
        /// Runs in three stages: it waits for '?' and answers 'U', waits for the pair 'O','K', then
        /// sends the file in 64-byte blocks, each followed by a one-byte checksum and answered by a
        /// reply byte. Every path, including the early return, goes through the finally block,
        /// which posts an empty status and closes the port.
        /// </summary>
        private void upgradeTask()
        {
            const int BLOCK_SIZE = 64;
            // Counts 10 ms pauses, so about 60 s of silence is allowed. Bytes that arrive and are
            // not '?' do not use it up.
            int timeout = 6000;
            byte b = 0;
            // Byte offset of the next block, starting at 4096.
            Int32 block = 4096;
            ushort checksum;
            byte[] data = new byte[BLOCK_SIZE];
            int errCount = 0;
            // Never signalled in this method, so WaitOne(1, false) below works as a 1 ms pause.
            AutoResetEvent usbEvent = new AutoResetEvent(false);

            Stopwatch abortTimer = new Stopwatch();

            try
            {
                SerialPort sp = upgradeSP;
                upgradeStatusChangeEvent("Please power cycle the Nemesis II Board");

                while (timeout > 0)
                {
                    if (sp.BytesToRead > 0)
                    {
                        int readVal = sp.ReadByte();
                        if (readVal >= 0)
                        {
                            if (readVal == '?')
                            {
                                sp.DiscardInBuffer();
                                // Discarding first drops anything still buffered, such as repeated
                                // '?' bytes, before the reply goes out.
                                sp.Write(new char[] { 'U' }, 0, 1);
                                break;
                            }
                        }
                    }
                    else
                    {
                        timeout--;
                        Thread.Sleep(10);
                    }
                }
                if (timeout <= 0)
                {
                    upgradeStatusChangeEvent("Upgrade Failed: Did not see boot commands");
                    return;
                }
                upgradeStatusChangeEvent("Starting to upgrade");
                abortTimer.Start();
                // Allows 2500 ms from the timer start to see 'O' followed directly by 'K'.
                int okTimeout = 2500;
                abortTimer.Start();
                b = 0;
                while (running)
                {
                    if (sp.BytesToRead > 0)
                    {
                        // b keeps the previous byte, so 'K' ends the wait only when it follows
                        // 'O'. For the input "OOK", 'O' is read, then 'O' again, which is not 'K'
                        // and stays in b, then 'K' breaks.
                        if (b == (byte)'O')
                        {
                            b = (byte)sp.ReadByte();
                            if (b == (byte)'K')
                                break;

                        }
                        else
                            b = (byte)sp.ReadByte();
                    }
                    else
                        Thread.Sleep(1);
                    // The clock keeps running across all bytes, so a steady stream without the
                    // pair still fails after 2500 ms.
                    if (abortTimer.ElapsedMilliseconds > okTimeout)
                        throw new TimeoutException("Timeout while waiting for 'OK'");
                }
                // block is a byte offset into the file. It starts at 4096, so the first 4096 bytes
                // of the file are never sent. A last block that runs past the end of the file is
                // filled up with 0xFF, the value of erased flash.
                while (block < upgradeFileSize && running)
                {
                    checksum = 0;
                    for (int x = 0; x < BLOCK_SIZE; x++)
                    {
                        data[x] = block + x < upgradeFileSize ? upgradeFileBuffer[block + x] : (byte)0xFF;
                        // The checksum is the byte sum modulo 256: 0x80 plus 0x90 is 0x110, masked
                        // to 0x10.
                        checksum += data[x];
                        checksum &= 0xFF;
                        sp.Write(data, x, 1);
                        // Each byte is written alone, and the loop waits until the driver's output
                        // buffer is empty before sending the next one.
                        while (sp.BytesToWrite > 0)
                            usbEvent.WaitOne(1, false);
                    }
                    // data[0] is overwritten with the checksum only after the block is sent. The
                    // next pass refills every slot, and a resend rebuilds the same bytes from the
                    // file.
                    data[0] = (byte)checksum;
                    sp.Write(data, 0, 1);
                    // After the handshake, each reply gets 1000 ms.
                    okTimeout = 1000;
                    try
                    {
                        abortTimer.Reset();
                        abortTimer.Start();
                        /* Check the ACK */
                        while (running)
                        {
                            // ReadByte blocks for the port's ReadTimeout of 1000 ms at most, and
                            // the okTimeout check below is reached after each non-ACK byte.
                            b = (byte)sp.ReadByte();
                            // 0xA5 ends the upload at once by moving block to the file size, which
                            // also ends the outer loop.
                            if (b == 0xA5)
                            {
                                block = upgradeFileSize;
                                break;
                            }
                            else if (b == 0x06)
                            {
                                // 0x06 advances to the next block. Progress is the byte offset,
                                // at most the file size, over the file size. For example, 8192 of
                                // 16384 gives 50%. Because of the 4096 start offset, progress never
                                // begins at 0%.
                                block += BLOCK_SIZE;
                                double prog = ((double)Math.Min(block, upgradeFileSize) * 100 / (double)upgradeFileSize);
                                prog = Math.Round(prog);
                                upgradeProgressChangeEvent((int)prog);
                                upgradeStatusChangeEvent("Upgrading (" + prog.ToString("0") + "%)");
                                errCount = 0;
                                break;
                            }
                            else if (b == 0x15)
                            {
                                // 0x15, ASCII NAK, leaves block unchanged, so the same block is
                                // built and sent again on the next pass.
                                errCount++;
                                Thread.Sleep(1);
                                break;
                            }
                            else
                            {
                                if (abortTimer.ElapsedMilliseconds > okTimeout)
                                    throw new TimeoutException("Timeout while waiting for response");
                            }
                        }
                    }
                    catch (TimeoutException ex)
                    {
                        // A timeout, from ReadByte or from the check above, also counts as a
                        // failure and resends the same block.
                        errCount++;
                        Console.WriteLine(ex.Message);
                    }
                    // errCount counts failures since the last 0x06, so 41 failures in a row abort.
                    // The message gives the offset in hex, such as 1040 for offset 4160.
                    if (errCount > 40)
                        throw new Exception("Failed programming block at index: " + block.ToString("X"));
                }
                // If running was cleared during the upload, the loops stop without this message.
                if (running)
                    upgradeStatusChangeEvent("Upgrade Complete");
            }
            catch (Exception ex)
            {
                // Errors are reported through the status callback and not rethrown, so the worker
                // thread ends normally.
                upgradeStatusChangeEvent("Received error in Upgrade Thread: " + ex.Message);
            }
            finally
            {
                upgradeStatusChangeEvent("");
                // This close also runs after the early return when no '?' was seen.
                upgradeSP.Close();
            }
        }
    }


}
