/*
 * Lets the operator view and change controller settings held in board registers, and turns a
 * two-register error word into fault and alarm list entries. Each edit handler gets a value
 * through getInput and skips the write when the value is unchanged. It then checks the connection,
 * writes the register through board, and calls readAllParams so the controls are refilled from
 * what the board now holds. readAllParams is the shared refresh path. It reads the temperature
 * unit register first and uses it to turn stored values into Fahrenheit for display, while the
 * temperature edit handlers do the reverse before writing.
 */
using System;
using System.Windows.Forms;
using IPAddressControlLib;

namespace NemesisIIGUI
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Edits the anti-reset windup value shown in its label and writes it with a scale of 10,
        /// the same scale readAllParams reads it back with before showing it to one decimal place.
        /// No temperature is involved, so unlike the temperature handlers it does not read the unit
        /// register first.
        /// </summary>
        private void lblAntiResetWindup_Click(object sender, System.EventArgs e)
        {
            // When the label parses, dVal holds its current value. When it doesn't, dVal stays 0
            // and serves as the starting value handed to getInput.
            double dVal = 0;
            Label l = lblAntiResetWindup;
            // When the label already holds a number, the new entry goes into a copy so it can be
            // compared with the old one. A false return from getInput ends the edit with nothing
            // written.
            if (double.TryParse(l.Text, out dVal))
            {
                double d = dVal;
                if (!getInput(ref d, l))
                    return;
                // An unchanged value needs no write and no refresh. Example: the label shows 2.5,
                // the user confirms 2.5, and the handler returns here.
                if (d == dVal)
                    return;
                dVal = d;
            }
            else
            {
                // Label text that does not parse, such as an empty label before the first read,
                // leaves no old value to compare with, so whatever getInput accepts is written.
                if (!getInput(ref dVal, l))
                    return;
            }
            // The connection is checked only after the value is known, so cancelling the prompt
            // never tries to reach the board.
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            try
            {
                // The label is set before the write so the entered value shows at once;
                // readAllParams below replaces it with what the board then holds.
                l.Text = dVal.ToString("0.0");
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AntiresetWindup, dVal, 10);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The refresh has its own try and runs even when the write threw, so the controls end
            // up showing the board's values rather than the failed entry.
            try
            {
                // A refresh error is reported separately from a write error, so both messages can
                // appear for one edit.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void lblControlOut_Click(object sender, System.EventArgs e)
        {
        }
    //Display
        private void lblAlarmTempHighVal_Click(object sender, System.EventArgs e)
        {
            // Edits the high temperature alarm. When the unit register reads Fahrenheit, the entry
            // is converted to Celsius before writing, mirroring the Celsius-to-Fahrenheit step
            // readAllParams applies for display.
            double dVal = 0;
            Label l = lblAlarmTempHighVal;
            // bCelcius starts true, so only a unit register value of 0 selects Fahrenheit; any
            // other value is treated as Celsius.
            bool bCelcius = true;
            ushort cOrF;
            try
            {
                cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);
                if (cOrF == 0)
                    bCelcius = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            if (double.TryParse(l.Text, out dVal))
            {
                double d = dVal;
                if (!getInput(ref d, l))
                    return;
                if (d == dVal)
                    return;
                dVal = d;
            }
            else
            {
                // With no parseable old value, the prompt starts from 0.
                if (!getInput(ref dVal, l))
                    return;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            // The label keeps the value in the unit the user typed, rounded to a whole number by
            // the "0" format.
            l.Text = dVal.ToString("0");
            if (!bCelcius)
            {
                // Fahrenheit to Celsius: an entry of 212 becomes (212 - 32) * 5 / 9 = 100, and -40
                // stays -40. The label already holds the Fahrenheit text, so only the value sent
                // to the board changes.
                dVal = (dVal - 32) * 5 / 9;
            }
            try
            {
                // Written with a scale of 1. readAllParams reads it back with scale 1, then
                // multiplies by 1.8 and adds 32 when in Fahrenheit, so a written 100 returns to
                // the display as 212.
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempHigh, dVal, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Same flow as the high alarm handler, aimed at the low temperature alarm register: read
        /// the unit, prompt, skip an unchanged entry, check the connection, update the label,
        /// convert a Fahrenheit entry, write, refresh.
        /// </summary>
        private void lblAlarmTempLowVal_Click(object sender, System.EventArgs e)
        {
            double dVal = 0;
            Label l = lblAlarmTempLowVal;
            bool bCelcius = true;
            ushort cOrF;
            try
            {
                cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);
                if (cOrF == 0)
                    bCelcius = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // Example: the label shows 41 in Fahrenheit and the user enters 50. The values differ,
            // so 50 goes on to be converted to 10 and written.
            if (double.TryParse(l.Text, out dVal))
            {
                double d = dVal;
                if (!getInput(ref d, l))
                    return;
                if (d == dVal)
                    return;
                dVal = d;
            }
            else
            {
                if (!getInput(ref dVal, l))
                    return;
            }
            // The unit was read before this check, so that read reaches the board even when this
            // check then fails.
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            l.Text = dVal.ToString("0");
            // Conversion happens after the label update; with a Celsius setting the typed value is
            // written unchanged.
            if (!bCelcius)
            {
                dVal = (dVal - 32) * 5 / 9;
            }
            try
            {
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempLow, dVal, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Edits the lower limit of the input range, a factory setting, through the same unit-aware
        /// flow as the alarm handlers. readAllParams refills its label only while the factory group
        /// box is visible.
        /// </summary>
        private void lblInputRangeLow_Click(object sender, System.EventArgs e)
        {
            double dVal = 0;
            // The handler is named for lblInputRangeLow, but the label it reads and rewrites is
            // lblFactSettingInputRangeLow.
            Label l = lblFactSettingInputRangeLow;
            bool bCelcius = true;
            ushort cOrF;
            try
            {
                cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);
                if (cOrF == 0)
                    bCelcius = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            if (double.TryParse(l.Text, out dVal))
            {
                double d = dVal;
                if (!getInput(ref d, l))
                    return;
                if (d == dVal)
                    return;
                dVal = d;
            }
            else
            {
                if (!getInput(ref dVal, l))
                    return;
            }
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            l.Text = dVal.ToString("0");
            if (!bCelcius)
            {
                // Example: -4 entered in Fahrenheit is written as (-4 - 32) * 5 / 9 = -20.
                dVal = (dVal - 32) * 5 / 9;
            }
            try
            {
                // The target register is in FACTORY_SETTINGS, while the unit register read above
                // is in UNIVERSAL_SETTINGS; both go through the same board object.
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeLowerLimit, dVal, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Edits the upper limit of the input range with the same unit-aware flow as the lower
        /// limit handler.
        /// </summary>
        private void lblInputRangeHigh_Click(object sender, System.EventArgs e)
        {
            double dVal = 0;
            Label l = lblFactSettingInputRangeHigh;
            bool bCelcius = true;
            ushort cOrF;
            try
            {
                cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);
                if (cOrF == 0)
                    bCelcius = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            if (double.TryParse(l.Text, out dVal))
            {
                double d = dVal;
                if (!getInput(ref d, l))
                    return;
                // Equality is tested on the parsed label value, which is already rounded to a
                // whole number by readAllParams, so re-entering a rounded value counts as
                // unchanged.
                if (d == dVal)
                    return;
                dVal = d;
            }
            else
            {
                if (!getInput(ref dVal, l))
                    return;
            }
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            // The "0" format rounds only the label: 392.6 typed shows as 393, but the unrounded
            // value is what gets converted and written.
            l.Text = dVal.ToString("0");
            if (!bCelcius)
            {
                // Example: 392 Fahrenheit becomes (392 - 32) * 5 / 9 = 200 Celsius.
                dVal = (dVal - 32) * 5 / 9;
            }
            try
            {
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeUpperLimit, dVal, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Reads the 32-bit error word and, only when it differs from the last word kept in
        /// oldErrorReg, rebuilds both lists. Bits 6 to 9 go to listAlarms and the other listed bits
        /// to listFaults. Returns true only on a change, so a steady word returns false even while
        /// faults are set, and a change to zero clears the lists and returns true.
        /// </summary>
        private bool checkErrors()
        {
            ushort[] regs;
            bool haveNewFaults = false;
            bool anyErrors = false;
            // Two registers starting at ErrorSystemHigh are read together; regs[0] supplies the
            // high 16 bits and regs[1] the low 16 bits.
            regs = board.readRegisters(NemesisIIBoard.MODBUS_REGS.ErrorSystemHigh,2);
            UInt32 errorReg = regs[1];
            // Example: regs[0] = 0x0001 and regs[1] = 0x0040 combine to 0x00010040. That lists
            // E-16 EEPROM ID as a fault and E-06 LOW TEMP ALARM as an alarm.
            errorReg |= (UInt32) regs[0] << 16;

            // oldErrorReg is a field kept between calls, so repeated polling with the same word
            // leaves the lists untouched.
            if(oldErrorReg != errorReg)
            {
                haveNewFaults = true;
            }
            if(haveNewFaults)
            {
                // The stored word is updated first, and both lists are cleared so entries for bits
                // that have since dropped disappear.
                oldErrorReg = errorReg;
                clearList(listFaults);
                clearList(listAlarms);
                anyErrors = true;
                // Each code number equals its bit position, from E-00 for bit 0 up to E-30 for bit
                // 30.
                if ((errorReg & 0x00000001) != 0) addToList(listFaults, "  E-00 WATCHDOG ERROR");
                if ((errorReg & 0x00000002) != 0) addToList(listFaults, "  E-01 FLOW FAULT");
                if ((errorReg & 0x00000004) != 0) addToList(listFaults, "  E-02 PHASE REVERSAL FAULT");
                if ((errorReg & 0x00000008) != 0) addToList(listFaults, "  E-03 PUMP OVERLOAD FAULT");
                if ((errorReg & 0x00000010) != 0) addToList(listFaults, "  E-04 HIGH PRESSURE FAULT");
                if ((errorReg & 0x00000020) != 0) addToList(listFaults, "  E-05 LOW PRESSURE FAULT");
                // Bits 6 to 9, the low temperature, high temperature, level and drip tray entries,
                // are the only ones routed to the alarm list.
                if ((errorReg & 0x00000040) != 0) addToList(listAlarms, "  E-06 LOW TEMP ALARM");
                if ((errorReg & 0x00000080) != 0) addToList(listAlarms, "  E-07 HIGH TEMP ALARM");
                if ((errorReg & 0x00000100) != 0) addToList(listAlarms, "  E-08 LEVEL ALARM");
                if ((errorReg & 0x00000200) != 0) addToList(listAlarms, "  E-09 DRIP TRAY ALARM");
                if ((errorReg & 0x00000400) != 0) addToList(listFaults, "  E-10 RESERVED");
                if ((errorReg & 0x00000800) != 0) addToList(listFaults, "  E-11 RESERVED");
                if ((errorReg & 0x00001000) != 0) addToList(listFaults, "  E-12 HEATER SSR FAULT");
                if ((errorReg & 0x00002000) != 0) addToList(listFaults, "  E-13 PRESSURE POWER FAULT");
                if ((errorReg & 0x00004000) != 0) addToList(listFaults, "  E-14 RTD FAULT HIGH");
                if ((errorReg & 0x00008000) != 0) addToList(listFaults, "  E-15 RTD FAULT LOW");
                if ((errorReg & 0x00010000) != 0) addToList(listFaults, "  E-16 EEPROM ID");
                if ((errorReg & 0x00020000) != 0) addToList(listFaults, "  E-17 PARAM LOAD - USER");
                if ((errorReg & 0x00040000) != 0) addToList(listFaults, "  E-18 PARAM LOAD - FACTORY");
                if ((errorReg & 0x00080000) != 0) addToList(listFaults, "  E-19 PARAM LOAD - CAL");
                if ((errorReg & 0x00100000) != 0) addToList(listFaults, "  E-20 PARAM LOAD - TCPIP");
                if ((errorReg & 0x00200000) != 0) addToList(listFaults, "  E-21 PARAM LOAD");
                if ((errorReg & 0x00400000) != 0) addToList(listFaults, "  E-22 PARAM STORE");
                if ((errorReg & 0x00800000) != 0) addToList(listFaults, "  E-23 RESERVED");
                if ((errorReg & 0x01000000) != 0) addToList(listFaults, "  E-24 BOARD TEMPERATURE");
                if ((errorReg & 0x02000000) != 0) addToList(listFaults, "  E-25 24V SENSE");
                if ((errorReg & 0x04000000) != 0) addToList(listFaults, "  E-26 5V SENSE");
                if ((errorReg & 0x08000000) != 0) addToList(listFaults, "  E-27 2.5V SENSE");
                if ((errorReg & 0x10000000) != 0) addToList(listFaults, "  E-28 PRESSURE");
                if ((errorReg & 0x20000000) != 0) addToList(listFaults, "  E-29 RTD FAULT");
                if ((errorReg & 0x40000000) != 0) addToList(listFaults, "  E-30 THERMOCOUPLE");

            }
            return anyErrors;
        }


        /// <summary>
        /// Manual refresh button: it does nothing when the connection check fails, and shows any
        /// read error in a message box.
        /// </summary>
        private void btnReadAllParams_Click(object sender, System.EventArgs e)
        {
            if (!checkConnection()) return;
            try
            {
                readAllParams();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refills the parameter controls from board registers. The unit register read near the
        /// start sets bCelcius, which decides whether each stored temperature is converted to
        /// Fahrenheit, so it is read before any temperature. An exception is written to the console
        /// and rethrown, leaving controls filled up to the failing read; every caller here catches
        /// it and shows the message.
        /// </summary>
        private void readAllParams()
        {
            // Defaults to Celsius; only a unit value of 0 turns it off, so an unexpected value
            // shows stored temperatures unconverted.
            bool bCelcius = true;
            try
            {
            //Configuration
                //Set up
                UInt16 pressureunit = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.PressureUnits);
                // Values other than 0 and 1 leave the pressure unit label as it was.
                switch (pressureunit)
                {
                    case 0:
                        lblPressureUnits.Text = "PSIG";
                        break;
                    case 1:
                        lblPressureUnits.Text = "BAR";
                        break;
                }
                ushort temp = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);
                // Character code 176 is the degree sign, placed before each unit letter.
                char cDeg = (char)176;
                // The unit captions change only for 0 or 1; any other value leaves them as they
                // were while bCelcius stays true.
                switch (temp)
                {
                    case 0:
                        lblSetVariableDegrees.Text = cDeg + "F";
                        lblProcessDegrees.Text = cDeg + "F";
                        lblAlarmTempHighUnits.Text = cDeg + "F";
                        lblAlarmTempLowUnits.Text = cDeg + "F";
                        lblInputRangeHighUnits.Text = cDeg + "F";
                        lblInputRangeLowUnits.Text = cDeg + "F";
                        lblPCBTempDegrees.Text = cDeg + "F";
                        lblHeaterTempHighUnits.Text = cDeg + "F";
                        lblHeaterTempLowUnits.Text = cDeg + "F";
                        lblHeaterResetUnits.Text = cDeg + "F";
                        lblHeaterDeltaUnits.Text = cDeg + "F";
                        lblHeaterTjTempDegrees.Text = cDeg + "F";
                        bCelcius = false;
                        break;
                    case 1:
                        lblSetVariableDegrees.Text = cDeg + "C";
                        lblProcessDegrees.Text = cDeg + "C";
                        lblAlarmTempHighUnits.Text = cDeg + "C";
                        lblAlarmTempLowUnits.Text = cDeg + "C";
                        lblInputRangeHighUnits.Text = cDeg + "C";
                        lblInputRangeLowUnits.Text = cDeg + "C";
                        lblPCBTempDegrees.Text = cDeg + "C";
                        lblHeaterTempHighUnits.Text = cDeg + "C";
                        lblHeaterTempLowUnits.Text = cDeg + "C";
                        lblHeaterResetUnits.Text = cDeg + "C";
                        lblHeaterDeltaUnits.Text = cDeg + "C";
                        lblHeaterTjTempDegrees.Text = cDeg + "C";
                        break;
                }

                //Temperature
                Double TempHighVal = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempHigh, 1, true);
                // Both alarm limits are read with the same scale and flag before any conversion,
                // so the high and low values always use the same unit.
                Double TempLowVal = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempLow, 1, true);
                if (!bCelcius)
                {
                    // Celsius to Fahrenheit: a stored 100 shows as 100 * 1.8 + 32 = 212, undoing
                    // the conversion the alarm edit handlers apply before writing.
                    TempHighVal = TempHighVal * 1.8 + 32;
                    TempLowVal = TempLowVal * 1.8 + 32;
                }

                lblAlarmTempHighVal.Text = TempHighVal.ToString("0");
                lblAlarmTempLowVal.Text = TempLowVal.ToString("0");

                //Output
                lblProportionalBand.Text = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, 10).ToString("0.0");
                lblIntegralTime.Text = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.IntegralTime, 1).ToString("0");
                lblDerivativeTime.Text = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DerivativeTimeInSeconds, 10, true).ToString("0.0");
                lblAntiResetWindup.Text = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AntiresetWindup, 10).ToString("0.0");
                // DILower and DIUpper use a scale of 100 with two decimal places; the reads above
                // pair scale 10 with one decimal place and scale 1 with none.
                lblDILower.Text = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DILower, 100).ToString("0.00");
                lblDIUpper.Text = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DIUpper, 100).ToString("0.00");

                //External Input
                temp = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.SetpointMode);
                // Register values 0 and 1 show as LOCAL and REMOTE. The selection handler writes
                // SelectedIndex back, so the item order in the combo box must match these values;
                // other values show in parentheses.
                switch (temp)
                {
                    case 0:
                        cmbSetpointMode.Text = "LOCAL";
                        break;
                    case 1:
                        cmbSetpointMode.Text = "REMOTE";
                        break;
                    default:
                        cmbSetpointMode.Text = "(" + temp.ToString() + ")";
                        break;
                }

                temp = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.StartStopMode);
                switch (temp)
                {
                    case 0:
                        cmbStartStopMode.Text = "LOCAL";
                        break;
                    case 1:
                        cmbStartStopMode.Text = "REMOTE";
                        break;
                    default:
                        cmbStartStopMode.Text = "(" + temp.ToString() + ")";
                        break;
                }

                //Operation
                temp = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartState);
                // Unknown values show as the number in parentheses followed by a question mark,
                // unlike the setpoint and start/stop boxes.
                switch (temp)
                {
                    case 0:
                        cmbAutoRestart.Text = "Disabled";
                        break;
                    case 1:
                        cmbAutoRestart.Text = "Enabled";
                        break;
                    default:
                        cmbAutoRestart.Text = "(" + temp.ToString() + ")?";
                        break;
                }

                // Scale 1 and a whole-number format, so a stored 30 shows as 30.
                lblAutoRestartDelay.Text = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartDelay, 1).ToString("0");

                //Factory Settings
                double dCycleTime, dInputRangeHigh, dInputRangeLow, dRunTime1, dRunTime2;
                double dHeaterTempHigh, dHeaterTempLow, dReset, dDelta, dHeaterDuty;
                // Factory registers are read only while their group box is visible. When it is
                // hidden, no factory reads are made and those controls keep whatever they last
                // showed.
                if(grpFactoryParams.Visible)
                {
                    // Cycle time uses scale 10, matching the write in
                    // lblFactSettingCycleTime_Click.
                    dCycleTime = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.CycleTimeForOutput, 10);
                    lblFactSettingCycleTime.Text = dCycleTime.ToString("0.0");
                    dInputRangeHigh = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeUpperLimit, 1, true);
                    dInputRangeLow = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeLowerLimit, 1, true);
                    // The input range limits get the same offset conversion as the alarm limits,
                    // reversing the step in the input range edit handlers.
                    if (!bCelcius)
                    {
                        dInputRangeHigh = dInputRangeHigh * 1.8 + 32;
                        dInputRangeLow = dInputRangeLow * 1.8 + 32;
                    }
                    lblFactSettingInputRangeHigh.Text = dInputRangeHigh.ToString("0");
                    lblFactSettingInputRangeLow.Text = dInputRangeLow.ToString("0");

                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AllowChangeOfParameters);
                    // Lock values 0 to 5 and 99 show as plain numbers.
                    // cmbFactSettingLOC_SelectedIndexChanged writes 99 for index 6, so 99 belongs
                    // to the seventh entry.
                    switch (temp)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 99:
                            cmbFactSettingLOC.Text = temp.ToString();
                            break;
                        default:
                            cmbFactSettingLOC.Text = "(" + temp.ToString() + ")";
                            break;
                    }

                    // Control action values 0 to 3 show as plain numbers, and the selection
                    // handler writes SelectedIndex as the value directly.
                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.SpecifyingConrolAction);
                    switch (temp)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            cmbFactSettingPN1.Text = temp.ToString();
                            break;
                        default:
                            cmbFactSettingPN1.Text = "(" + temp.ToString() + ")";
                            break;
                    }

                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PIDDebugEnable);
                    switch (temp)
                    {
                        case 0:
                            cmbFactSettingsPIDDebugOutput.Text = "Disabled";
                            break;
                        case 1:
                            cmbFactSettingsPIDDebugOutput.Text = "Enabled";
                            break;
                        default:
                            cmbFactSettingsPIDDebugOutput.Text = "(" + temp.ToString() + ")?";
                            break;
                    }

                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PressureSensorEnable);
                    switch (temp)
                    {
                        case 0:
                            cmbFactSettingsPressureSensor.Text = "Disabled";
                            break;
                        case 1:
                            cmbFactSettingsPressureSensor.Text = "Enabled";
                            break;
                        default:
                            cmbFactSettingsPressureSensor.Text = "(" + temp.ToString() + ")?";
                            break;
                    }

                    // Decimal settings 0 and 1 show as the digit itself; anything else shows in
                    // parentheses with a question mark.
                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.SVDecimal);
                    switch (temp)
                    {
                        case 0:
                        case 1:
                            cmbFactSettingsSVDecimals.Text = temp.ToString("0");
                            break;
                        default:
                            cmbFactSettingsSVDecimals.Text = "(" + temp.ToString() + ")?";
                            break;
                    }

                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PVDecimal);
                    switch (temp)
                    {
                        case 0:
                        case 1:
                            cmbFactSettingsPVDecimals.Text = temp.ToString("0");
                            break;
                        default:
                            cmbFactSettingsPVDecimals.Text = "(" + temp.ToString() + ")?";
                            break;
                    }

                    // Each run time is split over a low and a high register, recombined as low +
                    // high * 65536 and divided by 60 before display. Example: high = 1 and low =
                    // 4464 give 70000, and 70000 / 60 shows as 1166.67.
                    dRunTime1 = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_L);
                    dRunTime1 += board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_H) * 65536;
                    dRunTime1 /= 60;
                    dRunTime2 = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_L);
                    dRunTime2 += board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_H) * 65536;
                    dRunTime2 /= 60;
                    lblFactSettingRunTimeHours1.Text = dRunTime1.ToString("0.00");
                    lblFactSettingRunTimeHours2.Text = dRunTime2.ToString("0.00");

                    // HeaterEnable is read into temp here, but its switch comes after the heater
                    // values are shown, so temp must not be reused in between.
                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterEnable);
                    dHeaterTempHigh = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempHigh, 1, true);
                    dHeaterTempLow = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempLow, 1, true);
                    dReset = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterResetTemp, 1, true);
                    dDelta = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDelta, 1, true);
                    // Heater duty is read like the temperatures but is never unit-converted.
                    dHeaterDuty = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDuty, 1, true);

                    if (!bCelcius)
                    {
                        dHeaterTempHigh = dHeaterTempHigh * 1.8 + 32;
                        dHeaterTempLow = dHeaterTempLow * 1.8 + 32;
                        // Reset and delta are scaled by 1.8 without the 32 offset, as differences
                        // rather than points: a delta of 5 Celsius shows as 9 Fahrenheit.
                        dReset = dReset * 1.8;
                        dDelta = dDelta * 1.8;
                    }
                    lblFactSettingHeaterTempHigh.Text = dHeaterTempHigh.ToString("0");
                    lblFactSettingHeaterTempLow.Text = dHeaterTempLow.ToString("0");
                    lblFactSettingHeaterReset.Text = dReset.ToString("0");
                    lblFactSettingHeaterDelta.Text = dDelta.ToString("0");
                    lblFactSettingHeaterDuty.Text = dHeaterDuty.ToString("0");
                    switch(temp)
                    {
                        case 0:
                            cmbFactSettingsHeaterEnable.Text = "Disabled";
                            break;
                        case 1:
                            cmbFactSettingsHeaterEnable.Text = "Enabled";
                            break;
                        default:
                            cmbFactSettingsHeaterEnable.Text = "(" + temp.ToString() + ")?";
                            break;
                    }

                    temp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig);
                    // Only the low three bits are kept: bit 0 sets the flow alarm text, bit 1 the
                    // level alarm, bit 2 the temperature alarm. Example: 5 (binary 101) shows flow
                    // and temperature as Energize on Fault and level as Deenergize on Fault.
                    temp = (ushort)(temp & 0x0007);
                    if ((temp & 1) == 1)
                    {
                        cmbFactSettingsFlowAlarm.Text = "Energize on Fault";
                    }
                    else
                    {
                        cmbFactSettingsFlowAlarm.Text = "Deenergize on Fault";
                    }

                    if ((temp & 2) == 2)
                    {
                        cmbFactSettingsLevelAlarm.Text = "Energize on Fault";
                    }
                    else
                    {
                        cmbFactSettingsLevelAlarm.Text = "Deenergize on Fault";
                    }

                    if ((temp & 4) == 4)
                    {
                        cmbFactSettingsTempAlarm.Text = "Energize on Fault";
                    }
                    else
                    {
                        cmbFactSettingsTempAlarm.Text = "Deenergize on Fault";
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown after logging so each caller's own handler shows the message; controls
                // set before the failure keep their new values.
                Console.WriteLine("In readAllParams: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes 0 for PSIG or 1 for BAR, the same mapping readAllParams uses for display, and
        /// updates the label only after the write succeeds.
        /// </summary>
        private void setPressureUnits(bool toPSIG)
        {
            try
            {
                if (toPSIG)
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.PressureUnits, 0);
                else
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.PressureUnits, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                // The finally block drops a TCP connection whether the write succeeded or threw,
                // and it runs before the return in the catch; otherwise the connection is left as
                // it is.
                if (board.usingTCP)
                    modbusTCP.disconnect();
            }
            // Reached only when the write did not throw, so the label never shows a unit whose
            // write failed.
            if (toPSIG)
            {
                lblPressureUnits.Text = "PSIG";
            }
            else
            {
                lblPressureUnits.Text = "BAR";
            }
        }

        /// <summary>
        /// Writes 1 for Celsius or 0 for Fahrenheit and, on success, relabels the unit captions.
        /// Displayed temperature values are not converted here; they change unit only when
        /// readAllParams runs again.
        /// </summary>
        private void setTempUnits(bool toCelcius)
        {
            char cDeg = (char)176;
            try
            {
                if (toCelcius)
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius, 1);
                else
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                // Same disconnect rule as setPressureUnits: a TCP connection is closed after the
                // write attempt, success or failure.
                if (board.usingTCP)
                    modbusTCP.disconnect();
            }
            if (toCelcius)
            {
                lblSetVariableDegrees.Text = cDeg + "C";
                lblProcessDegrees.Text = cDeg + "C";
                lblAlarmTempHighUnits.Text = cDeg + "C";
                lblAlarmTempLowUnits.Text = cDeg + "C";
                lblInputRangeHighUnits.Text = cDeg + "C";
                lblInputRangeLowUnits.Text = cDeg + "C";
                lblHeaterTempHighUnits.Text = cDeg + "C";
                lblHeaterTempLowUnits.Text = cDeg + "C";
                lblHeaterResetUnits.Text = cDeg + "C";
                lblHeaterDeltaUnits.Text = cDeg + "C";
                lblHeaterTjTempDegrees.Text = cDeg + "C";
            }
            else
            {
                lblSetVariableDegrees.Text = cDeg + "F";
                lblProcessDegrees.Text = cDeg + "F";
                lblAlarmTempHighUnits.Text = cDeg + "F";
                lblAlarmTempLowUnits.Text = cDeg + "F";
                lblInputRangeHighUnits.Text = cDeg + "F";
                lblInputRangeLowUnits.Text = cDeg + "F";
                lblHeaterTempHighUnits.Text = cDeg + "F";
                lblHeaterTempLowUnits.Text = cDeg + "F";
                lblHeaterResetUnits.Text = cDeg + "F";
                lblHeaterDeltaUnits.Text = cDeg + "F";
                lblHeaterTjTempDegrees.Text = cDeg + "F";
            }
        }

        /// <summary>
        /// Edits the output cycle time. It is written with scale 10 like the anti-reset windup, and
        /// no unit register is read because no temperature is involved.
        /// </summary>
        private void lblFactSettingCycleTime_Click(object sender, System.EventArgs e)
        {
            double dVal = 0;
            Label l = lblFactSettingCycleTime;
            if(double.TryParse(l.Text, out dVal))
            {
                double d = dVal;
                if (!getInput(ref d, l))
                    return;
                if (d == dVal)
                    return;
                dVal = d;
            }
            else
            {
                if (!getInput(ref dVal, l))
                    return;
            }
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            // One decimal place matches the scale of 10 used for the write and for the later read.
            l.Text = dVal.ToString("0.0");
            try
            {
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.CycleTimeForOutput, dVal, 10);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes the setpoint mode from cmbSetpointMode's index, 0 for LOCAL or 1 for REMOTE. The
        /// write is skipped when the board already holds that value, and the refresh afterwards
        /// rewrites the combo box text from the register.
        /// </summary>
        private void cmbManualMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            try
            {
                // Comparing first means an event that arrives with an unchanged selection makes no
                // write.
                if (board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.SetpointMode) != cmbSetpointMode.SelectedIndex)
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.SetpointMode, (ushort)cmbSetpointMode.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same read-compare-write pattern as the setpoint mode handler, applied to the start/stop
        /// mode register.
        /// </summary>
        private void cmbStartStop_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                if (board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.StartStopMode) != cmbStartStopMode.SelectedIndex)
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.StartStopMode, (ushort)cmbStartStopMode.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Maps the lock selection to a register value: indices 0 to 5 are written as themselves
        /// and index 6 as 99. Any other index, including no selection, writes nothing but still
        /// refreshes.
        /// </summary>
        private void cmbFactSettingLOC_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                // Example: selecting the seventh entry (index 6) writes 99 unless the board
                // already holds 99; readAllParams then shows it as 99.
                switch (cmbFactSettingLOC.SelectedIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        if (board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AllowChangeOfParameters) != cmbFactSettingLOC.SelectedIndex)
                            board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.AllowChangeOfParameters, (ushort)cmbFactSettingLOC.SelectedIndex);
                        break;
                    case 6:
                        if (board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AllowChangeOfParameters) != 99)
                            board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.AllowChangeOfParameters, (ushort)99);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes the control action index, 0 to 3, directly as the register value after the same
        /// unchanged-value check.
        /// </summary>
        private void cmbFactSettingPN1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                if (board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.SpecifyingConrolAction) != cmbFactSettingPN1.SelectedIndex)
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.SpecifyingConrolAction, (ushort)cmbFactSettingPN1.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Calls readRealTimeSection on request. Like the parameter button, it returns silently
        /// when the connection check fails and shows read errors in a message box.
        /// </summary>
        private void btnReadRealTimeSection_Click(object sender, System.EventArgs e)
        {
            if (!checkConnection()) return;
            try
            {
                readRealTimeSection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}
