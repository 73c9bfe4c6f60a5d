/*
 * Polls a controller board over Modbus and shows live pressure, temperatures, chiller run state
 * and control output, and handles connection switching, factory settings, run-time counters, the
 * error log and configuration export. A worker thread started from the Auto Refresh check box
 * calls readRealTimeSection in a loop while the shared autoRefresh flag is set and the thread is
 * still the one stored in updateThread. realTimeReads counts those passes, and timer1s sets it
 * back to zero. Most setting handlers follow one order: confirm the connection, write only when
 * the new value differs, then call readAllParams so the form shows what the board now holds.
 * Several handlers that change the connection or open the upgrade or IP dialogs first stop auto
 * refresh or refuse to run while it is on.
 */
namespace NemesisIIGUI
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    using SettingsStore;
    using CustomXmlSerializer;

    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Auto Refresh Tasks
        /// <summary>
        /// Runs on the auto-refresh worker thread once per pass, so it changes the form only
        /// through updateLabel and updateLabelAndColor. Any exception ends the pass early and the
        /// message goes to lblStatus, so labels not yet reached keep the values from the previous
        /// pass.
        /// </summary>
        private void readRealTimeSection()
        {
            // These flags start true and are cleared only by a matching unit register value, so an
            // unknown unit code leaves the readings unconverted and the unit labels unchanged.
            bool fahrenheit = true;
            bool imperial = true;

            try
            {
                // Runs before any register read; anything it throws is caught below and shown in
                // lblStatus instead of the readings.
                checkErrors();

                // check preferences
                ushort[] values = board.readRegisters(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius, 4);
                char unit = '\x00B0';
                // values holds four consecutive registers starting at FahrenheitOrCelcius; only
                // index 0 (temperature unit) and index 3 (pressure unit) are used.
                switch (values[0])
                {
                    // A unit value of 0 labels every temperature in °F and clears fahrenheit,
                    // which turns on the 1.8x+32 conversion applied to each temperature read
                    // further down.
                    case 0: fahrenheit = false;
                        updateLabel(lblSetVariableDegrees, unit + "F");
                        updateLabel(lblProcessDegrees, unit + "F");
                        updateLabel(lblAlarmTempHighUnits, unit + "F");
                        updateLabel(lblAlarmTempLowUnits, unit + "F");
                        updateLabel(lblInputRangeHighUnits, unit + "F");
                        updateLabel(lblInputRangeLowUnits, unit + "F");
                        updateLabel(lblPCBTempDegrees, unit + "F");
                        updateLabel(lblHeaterTempHighUnits, unit + "F");
                        updateLabel(lblHeaterTempLowUnits, unit + "F");
                        updateLabel(lblHeaterResetUnits, unit + "F");
                        updateLabel(lblHeaterDeltaUnits, unit + "F");
                        updateLabel(lblHeaterTjTempDegrees, unit + "F");
                        break;
                    // A unit value of 1 labels temperatures in °C and leaves fahrenheit true, so
                    // the readings are shown as read.
                    case 1: updateLabel(lblSetVariableDegrees, unit + "C");
                        updateLabel(lblProcessDegrees, unit + "C");
                        updateLabel(lblAlarmTempHighUnits, unit + "C");
                        updateLabel(lblAlarmTempLowUnits, unit + "C");
                        updateLabel(lblInputRangeHighUnits, unit + "C");
                        updateLabel(lblInputRangeLowUnits, unit + "C");
                        updateLabel(lblPCBTempDegrees, unit + "C");
                        updateLabel(lblHeaterTempHighUnits, unit + "C");
                        updateLabel(lblHeaterTempLowUnits, unit + "C");
                        updateLabel(lblHeaterResetUnits, unit + "C");
                        updateLabel(lblHeaterDeltaUnits, unit + "C");
                        updateLabel(lblHeaterTjTempDegrees, unit + "C");
                        break;
                    // Any other unit value only writes "U" to the console and leaves the unit
                    // labels as they were.
                    default:
                        Console.WriteLine("U");
                        break;
                }
                // A pressure unit of 0 shows PSIG and 1 shows BAR. Any other value leaves the
                // label as it was, and imperial stays true, so pressure is shown unconverted.
                switch (values[3])
                {
                    case 0: updateLabel(lblPressureUnits, "PSIG");
                        break;
                    case 1: imperial = false;
                        updateLabel(lblPressureUnits, "BAR");
                        break;
                }

                // read real time data
                values = board.readRegisters(NemesisIIBoard.INPUTS.PressureInput, 9);
                // values now holds nine input registers starting at PressureInput: index 0 is
                // pressure, index 4 is the set variable and index 5 is the process variable.
                double pressure = board.toQNumber(values[0], 10);
                if (!imperial)
                {
                    // Converts psi to bar using 1 psi = 0.0689476 bar, so a reading of 100 is
                    // shown as "6.9". Bar gets one decimal and PSIG is shown as a whole number.
                    pressure = pressure * 0.068947572800103699555034590410435;
                    updateLabel(lblPressure, pressure.ToString("0.0"));
                } else
                {
                    updateLabel(lblPressure, pressure.ToString("0"));
                }

                // fahrenheit?
                double processVariable = board.toQNumber(values[5], 10, true);
                double setVariable = board.toQNumber(values[4], 10, true);
                if (!fahrenheit)
                {
                    // Converts to Fahrenheit using the same formula as the other temperatures, for
                    // example 20.0 becomes 68.0. Both values are displayed with one decimal.
                    processVariable = 1.8 * processVariable + 32;
                    setVariable = 1.8 * setVariable + 32;
                }
                updateLabel(lblProcessVariable, processVariable.ToString("0.0"));
                updateLabel(lblSetVariableValue, setVariable.ToString("0.0"));

                // check chiller RUN status
                ushort runCommand = values[8];
                // The run state is read from RunCommandFinal on its own register read, so the
                // value taken from the block read just above is replaced.
                runCommand = board.readRegister(NemesisIIBoard.INPUTS.RunCommandFinal);
                // 1 shows green "Chiller Running", 0 shows gray "Chiller Stopped", and any other
                // value is shown as a raw number, for example "Chiller (3)".
                if (runCommand == 1)
                {
                    updateLabelAndColor(lblChillerStatus, "Chiller Running", Color.Green);
                } else
                {
                    if (runCommand == 0)
                    {
                        updateLabelAndColor(lblChillerStatus, "Chiller Stopped", Color.DarkGray);
                    } else
                    {
                        updateLabelAndColor(lblChillerStatus, "Chiller (" + runCommand.ToString() +")", Color.DarkGray);
                    }
                }

                // update SSR Output
                double controlOutput = board.readRegister(NemesisIIBoard.OUTPUTS.SSROutput, 10);
                updateLabel(lblControlOut, controlOutput.ToString("0.0"));

                // Factory tab test points
                double temperature = board.readRegister(NemesisIIBoard.MODBUS_REGS.PCBTemperature, 10);
                // The PCB temperature gets the same unit conversion as the other temperatures but
                // is shown as a whole number.
                if (!fahrenheit)
                {
                    temperature = 1.8 * temperature + 32;
                }
                updateLabel(lblPCBTemp, temperature.ToString("0"));

                // The thermocouple register is read with a second argument of 1 rather than 10,
                // then converted and rounded like the PCB temperature.
                temperature = board.readRegister(NemesisIIBoard.INPUTS.Thermocouple, 1);
                if (!fahrenheit)
                {
                    temperature = 1.8 * temperature + 32;
                }
                updateLabel(lblHeaterTjTemp, temperature.ToString("0"));

                // Clearing the status only after every read has succeeded removes an error message
                // left by an earlier pass.
                updateLabel(lblStatus, "");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                updateLabel(lblStatus, e.Message);
            }
        }

        /// <summary>
        /// Each check starts a new worker thread. Unchecking only clears autoRefresh, and the
        /// running thread then leaves its loop after its current pass; a thread that a newer check
        /// has replaced leaves too.
        /// </summary>
        private void chkAutoUpdate_CheckedChanged(object sender, System.EventArgs e)
        {
            // When checkConnection fails, nothing changes, so autoRefresh keeps its previous value
            // even though the box has been unchecked.
            if (!checkConnection()) return;
            if (!chkAutoUpdate.Checked)
            {
                autoRefresh = false;
                return;
            } else
            {
                autoRefresh = true;
                // The new thread is stored in updateThread before it starts. This makes any older
                // worker fail its identity check and leave its loop, so only one worker keeps
                // polling.
                updateThread = new Thread(new ThreadStart(autoUpdateTask));
                updateThread.Start();
            }
        }
   
        private void autoUpdateTask()
        {
            // The worker checks both the shared flag and its own identity on every pass. Clearing
            // autoRefresh or replacing updateThread stops it after the current readRealTimeSection
            // call, and it sleeps 10 ms between passes.
            Thread.Sleep(10);
            while (autoRefresh && Thread.CurrentThread == updateThread)
            {
                readRealTimeSection();
                // realTimeReads is incremented here on the worker thread and reset by
                // timer1s_Tick, so it holds the number of completed passes since the last tick.
                realTimeReads++;
                Thread.Sleep(10);
            }
            Thread.Sleep(10);
        }

        private void timer1s_Tick(object sender, System.EventArgs e)
        {
            realTimeReads = 0;
        }

        #endregion Auto Refresh Tasks

        #region Event Handlers

        /// <summary>
        /// Stops the chiller by writing 0 to both the manual-input and push-button run-command
        /// registers. It then reads RunCommandFinal back to show the resulting state, using the
        /// same mapping as the real-time pass. It sets the label directly because it runs on the UI
        /// thread.
        /// </summary>
        private void btnStop_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!checkConnection())
                {
                    MessageBox.Show("Could not connect to the board");
                    return;
                }

                board.writeRegister(NemesisIIBoard.INPUTS.ManualInputForLocalAndRemote, 0);
                board.writeRegister(NemesisIIBoard.INPUTS.ChillerRunCommandFromMembraneON_OFFPushButton, 0);
                ushort runCommand = board.readRegister(NemesisIIBoard.INPUTS.RunCommandFinal);
                if (runCommand == 1)
                {
                    lblChillerStatus.Text = "Chiller Running";
                    lblChillerStatus.BackColor = Color.Green;
                } else
                {
                    if (runCommand == 0)
                    {
                        lblChillerStatus.Text = "Chiller Stopped";
                        lblChillerStatus.BackColor = Color.DarkGray;
                    } else
                    {
                        lblChillerStatus.Text = "Chiller (" + runCommand.ToString() + ")";
                        lblChillerStatus.BackColor = Color.DarkGray;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Leaving TCP first stops auto refresh. autoRefresh is cleared before the box is
        /// unchecked, so the worker leaves its loop even if checkConnection fails inside the
        /// handler, and only then is usingTCP turned off.
        /// </summary>
        private void radConnSerial_CheckedChanged(object sender, System.EventArgs e)
        {
            // disable modbusTCP
            if (board.usingTCP)
            {
                if (chkAutoUpdate.Checked)
                {
                    autoRefresh = false;
                    chkAutoUpdate.Checked = false;
                    chkAutoUpdate_CheckedChanged(sender, e);
                }
                board.usingTCP = false;
            }
        }

        /// <summary>
        /// Connects to the address in txtIPAddress on port 502, the standard Modbus TCP port, but
        /// only when no TCP connection exists. ipAddress and usingTCP are set only after connect
        /// returns, so a failed connect leaves the board on its previous transport and shows the
        /// error.
        /// </summary>
        private void radConnTCP_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!modbusTCP.connected)
                {
                    modbusTCP.connect(txtIPAddress.Text, 502);
                    board.ipAddress = txtIPAddress.Text;
                    board.usingTCP = true;
                } 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refuses to open the upgrade form while Auto Refresh is checked, so the polling worker is
        /// not using the board during the upgrade.
        /// </summary>
        private void upgradeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (chkAutoUpdate.Checked)
            {
                MessageBox.Show("Please uncheck Auto Refresh before upgrading", "Upgrade");
                return;
            }
            // shows the upgrade form
            UpgradeForm uf = new UpgradeForm(board, modbus);
            uf.ShowDialog();
        }

        /// <summary>
        /// Reads a 4-byte float starting at startIndex, so the array needs at least startIndex + 4
        /// bytes. With lsbFirst, the two bytes inside each 16-bit word are swapped before
        /// conversion: bytes 00 00 3F 80 become 00 00 80 3F, which BitConverter on a little-endian
        /// machine reads as 0x3F800000, or 1.0f. Without lsbFirst, the bytes are converted in host
        /// order as they stand.
        /// </summary>
        float byteArrayToFloat(byte[] array, int startIndex, bool lsbFirst)
        {
            float f = 0;

            // need to swap words?
            if (lsbFirst)
            {
                byte[] byteArray = new byte[4];

                int a = 0;
                byteArray[a++] = array[startIndex + 1];
                byteArray[a++] = array[startIndex];
                byteArray[a++] = array[startIndex + 3];
                byteArray[a++] = array[startIndex + 2];

                // now convert since array is in Big Endian
                f = BitConverter.ToSingle(byteArray, 0);
            } else
            {
                f = BitConverter.ToSingle(array, startIndex);
            }
            return f;
        }

        /// <summary>
        /// Returns the four bytes in host order with no word swap, which matches the lsbFirst =
        /// false path of byteArrayToFloat.
        /// </summary>
        byte[] floatToByteArray(float val)
        {
            // convert float to array
            byte[] byteArray = BitConverter.GetBytes(val);
            return byteArray;
        }

        private void commsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            OptionsForm comm;
            comm = new OptionsForm();
            comm.ShowDialog();
            // Settings are reloaded after the dialog closes so the new port choice is used below.
            // autoRefresh is cleared directly, because the CheckedChanged handler skips that step
            // when checkConnection fails.
            loadSettings();
            autoRefresh = false;
            chkAutoUpdate.Checked = false;
            if (radConnSerial.Checked)
            {
                // For serial, the port is reconnected only if the name in cmbComm passes
                // checkValidCommPort; otherwise the user is told and the current connection is
                // left as it is.
                if (!checkValidCommPort(cmbComm.Text))
                {
                    MessageBox.Show("Invalid comm port, please select a valid one under the menu \"Settings...\"");
                    return;
                }
                try
                {
                    // Auto refresh was just cleared, so the 500 ms pause lets a running worker end
                    // its current pass before the port it reads from is disconnected and reopened.
                    Thread.Sleep(500);
                    modbus.disconnect();
                    Thread.Sleep(100);
                    modbus.connect(cmbComm.Text);
                } catch (Exception ex)
                {
                    MessageBox.Show("Could not connect to the comm port");
                    Console.WriteLine(ex.Message);
                }
            }
        }

        private void iPSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Unchecking the box raises CheckedChanged, which clears autoRefresh. The 100 ms pause
            // lets the worker leave its loop before the IP dialog uses the board, and the factory
            // group's visibility is passed to that dialog.
            if (!checkConnection()) return;
            chkAutoUpdate.Checked = false;
            Thread.Sleep(100);
            IPConfigForm ip;
            ip = new IPConfigForm(board, grpFactoryParams.Visible);
            ip.ShowDialog();
        }

        private void btnFactCalibration_Click(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            CalibrationForm cf = new CalibrationForm(board);
            cf.ShowDialog();
        }

        private void cmbFactSettingsPressureSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            try
            {
                // Writes only when the board's value differs from the selected index, so
                // reselecting the same entry or repopulating the combo causes no write.
                // readAllParams runs in a separate try, so the form still refreshes after a failed
                // write.
                if (board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PressureSensorEnable) != cmbFactSettingsPressureSensor.SelectedIndex)
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.PressureSensorEnable, (ushort)cmbFactSettingsPressureSensor.SelectedIndex);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmbFactSettingsPIDDebugOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
           try
            {
                // Same read-compare-write-refresh order as the pressure sensor combo, applied to
                // the PID debug register.
                if (board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PIDDebugEnable) != cmbFactSettingsPIDDebugOutput.SelectedIndex)
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.PIDDebugEnable, (ushort)cmbFactSettingsPIDDebugOutput.SelectedIndex);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// If the label already holds a number, the prompt starts from that value and an unchanged
        /// answer returns without writing. If the label has no value yet, the prompt starts at 0
        /// and any accepted answer is written. The connection is checked only after the user has
        /// answered.
        /// </summary>
        private void lblFactSettingRunTimeHours1_Click(object sender, EventArgs e)
        {
            double runTime = 0;
            Label lbl = lblFactSettingRunTimeHours1;
            // values have been loaded
            if (double.TryParse(lbl.Text, out runTime))
            {
                // value form ask if value changed
                double rt = runTime;
                if (!getInput(ref rt, lbl)) return;
                // if no changes
                if (rt == runTime) return;
                runTime = rt;
            } else
            {
                // values not loaded, add prompt
                if (!getInput(ref runTime, lbl)) return;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            // The label shows the new value before the write, so it keeps showing that value if
            // the write fails, until readAllParams reloads it.
            lbl.Text = runTime.ToString("0.00");
            // convert into a 32-bit number of minutes
            int minutes = (int)(runTime * 60);

            // write the 16-bit chunks
            try
            {
                // The hours are truncated to whole minutes and split into two 16-bit words. For
                // example, 2000 hours is 120000 minutes, or 0x1D4C0, which gives a low word of
                // 0xD4C0 (54464) and a high word of 1.
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_L, minutes & 0xffff, 1);
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_H, (minutes / 0x10000) & 0xffff, 1);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmbFactSettingsSVDecimals_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            try
            {
                // Same read-compare-write-refresh order as the other factory combos, applied to
                // the set variable decimals.
                if (board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.SVDecimal) != cmbFactSettingsSVDecimals.SelectedIndex)
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.SVDecimal, (ushort)cmbFactSettingsSVDecimals.SelectedIndex);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmbFactSettingsPVDecimals_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            try
            {
                // Same read-compare-write-refresh order as the other factory combos, applied to
                // the process variable decimals.
                if (board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PVDecimal) != cmbFactSettingsPVDecimals.SelectedIndex)
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.PVDecimal, (ushort)cmbFactSettingsPVDecimals.SelectedIndex);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // The button text serves as the only record of the current mode: "Advanced >>" widens
            // the form to 921 pixels, and any other text narrows it back to 315.
            if (btnAdvanced.Text == "Advanced >>")
            {
                this.Width = 921;
                btnAdvanced.Text = "<< Standard";
            } else
            {
                this.Width = 315;
                btnAdvanced.Text = "Advanced >>";
            }
        }

        /// <summary>
        /// Same prompt, compare and two-word minute write as lblFactSettingRunTimeHours1_Click, but
        /// for the second run-time counter.
        /// </summary>
        private void lblFactSettingRunTimeHours2_Click(object sender, EventArgs e)
        {
            double runTime = 0;
            Label lbl = lblFactSettingRunTimeHours2;
            // values have been loaded
            if (double.TryParse(lbl.Text, out runTime))
            {
                // value form ask if value changed
                double rt = runTime;
                if (!getInput(ref rt, lbl)) return;
                // if no changes
                if (rt == runTime) return;
                runTime = rt;
            }
            else
            {
                // values not loaded, add prompt
                if (!getInput(ref runTime, lbl)) return;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            lbl.Text = runTime.ToString("0.00");
            // convert into a 32-bit number of minutes
            int minutes = (int)(runTime * 60);

            // write the 16-bit chunks
            try
            {
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_L, minutes & 0xffff, 1);
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_H, (minutes / 0x10000) & 0xffff, 1);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The board keeps a circular log of 32 entries, each spread over four registers: error
        /// code low/high and run time low/high in minutes. The export starts after the index entry,
        /// in its storage order, and ends with the index entry.
        /// </summary>
        private void btnSaveErrorLog_Click(object sender, EventArgs e)
        {
            // The log size is fixed at 32 here, and btnClearErrorLog_Click also loops over 32
            // entries, so both must change together.
            short logSize = 32;

            try
            {
                if (!checkConnection())
                {
                    MessageBox.Show("Could not connect to the board");
                    return;
                }
                short index = (short)board.readRegister(NemesisIIBoard.ERROR_LOG_REGS.ErrorLogIndex);
                // An index outside 0..31 aborts before any entry is read, because it is used
                // directly as an array position below.
                if (index < 0 || index > logSize - 1)
                {
                    MessageBox.Show("Invalid log index");
                    return;
                }
                // read in order
                index++;
                // Moves one past the index entry and wraps. For example, index 5 gives the order
                // 6..31, then 0..5, and index 31 wraps to start at 0.
                if (index > logSize - 1) index -= logSize;
                float[] runTime = new float[logSize];
                int[] error = new int[logSize];
                // All 32 entries are read into the arrays by storage position i. The register for
                // entry i is the first entry's register plus i * 4, so the four words of each
                // entry sit next to each other.
                for (short i = 0; i < logSize; i++)
                {
                    // LSW
                    error[i] = board.readRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.ErrorCode1_LSW + i * 4));
                    // MSW
                    error[i] += board.readRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.ErrorCode1_MSW + i * 4)) * 65536;

                    // LSW
                    runTime[i] = board.readRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.RunTime1_LSW + i * 4));
                    // MSW
                    runTime[i] += board.readRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.RunTime1_MSW + i * 4)) * 65536f;
                    // convert to hours
                    runTime[i] = runTime[i] / 60;
                }

                // save to file
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "Comma Separated Values|*.csv";
                saveFile.FilterIndex = 0;
                saveFile.FileName = "*.csv";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    var fw = File.CreateText(saveFile.FileName);
                    // add header
                    String line;
                    line = "Error, Run Time";
                    fw.WriteLine(line);
                    for (short i = 0; i < logSize; i++)
                    {
                        // A cleared entry has 0xFFFF in both error words. In int arithmetic, 65535
                        // + 65535 * 65536 wraps to -1, so such entries are left out of the file.
                        if (error[index] != -1 && runTime[index] != -1)
                        {
                            // Each row is the error code as 0x plus eight hex digits, followed by
                            // the run time in hours with two decimals.
                            line = "0x" + error[index].ToString("X8") + "," + runTime[index].ToString("0.00");
                            fw.WriteLine(line);
                        }
                        // The write loop starts from the wrapped index computed before reading and
                        // steps through all 32 positions, wrapping from 31 back to 0.
                        if (++index > (logSize - 1)) index = 0;
                    }
                    fw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClearErrorLog_Click(object sender, EventArgs e)
        {
            ushort i = 0;
            try
            {
                // Resets the log index to 0 and fills every word of all 32 entries with 0xFFFF.
                // That is the pattern btnSaveErrorLog_Click reads back as an error code of -1 and
                // skips. The first failed write stops the clear and shows the error.
                board.writeRegister(NemesisIIBoard.ERROR_LOG_REGS.ErrorLogIndex, 0);
                for (i = 0; i < 32; i++)
                {
                    board.writeRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.ErrorCode1_LSW + (i * 4)), 0xffff);
                    board.writeRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.ErrorCode1_MSW + (i * 4)), 0xffff);
                    board.writeRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.RunTime1_LSW + (i * 4)), 0xffff);
                    board.writeRegister((NemesisIIBoard.ERROR_LOG_REGS)(NemesisIIBoard.ERROR_LOG_REGS.RunTime1_MSW + (i * 4)), 0xffff);
                }
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same prompt and compare pattern as the run-time labels. The value is written with a
        /// factor of 100, the same factor btnFactSaveToFile_Click uses when reading DILower, and
        /// the label shows one decimal.
        /// </summary>
        private void lblDILower_Click(object sender, EventArgs e)
        {
            double value = 0;
            Label lbl = lblDILower;
            // values have been loaded
            if (double.TryParse(lbl.Text, out value))
            {
                // value form ask if value changed
                double newValue = value;
                if (!getInput(ref newValue, lbl)) return;
                // if no changes
                if (newValue == value) return;
                value = newValue;
            }
            else
            {
                // values not loaded, add prompt
                if (!getInput(ref value, lbl)) return;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            try
            {
                lbl.Text = value.ToString("0.0");
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DILower, value, 100);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same prompt, compare, write and refresh as lblDILower_Click, applied to the DIUpper
        /// register.
        /// </summary>
        private void lblDIUpper_Click(object sender, EventArgs e)
        {
            double value = 0;
            Label lbl = lblDIUpper;
            // values have been loaded
            if (double.TryParse(lbl.Text, out value))
            {
                // value form ask if value changed
                double newValue = value;
                if (!getInput(ref newValue, lbl)) return;
                // if no changes
                if (newValue == value) return;
                value = newValue;
            }
            else
            {
                // values not loaded, add prompt
                if (!getInput(ref value, lbl)) return;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }
            try
            {
                lbl.Text = value.ToString("0.0");
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DIUpper, value, 100);
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                readAllParams();
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnFactSaveToFile_Click(object sender, EventArgs e)
        {
            // config.xml in the startup folder stores the last configuration file name, which
            // becomes the default in the save dialog. If it has no entry, UnitConfig.xml in the
            // startup folder is used.
            Settings settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");
            saveFileDialog.FileName = settings.ReadString("ConfigurationFile", "Filename", Application.StartupPath + "\\UnitConfig.xml");
            if (!checkConnection())
            {
                return;
            }
            try
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Buttons are disabled while the registers are read. The finally block turns
                    // them back on after success, cancel or an exception.
                    enableButtons(false);
                    ConfigurationSettings cs = new ConfigurationSettings();
                    cs.Version = ConfigFileVersion;
                    // factory settings
                    cs.factorySettings.AllowChangeOfParameters = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AllowChangeOfParameters);
                    cs.factorySettings.SpecifyingConrolAction = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.SpecifyingConrolAction);
                    cs.factorySettings.CycleTimeForOutput = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.CycleTimeForOutput, 10);
                    cs.factorySettings.InputRangeUpperLimit = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeUpperLimit, 1, true);
                    cs.factorySettings.InputRangeLowerLimit = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeLowerLimit, 1, true);
                    cs.factorySettings.PressureSensorEnable = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PressureSensorEnable);
                    cs.factorySettings.PIDDebugEnable = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PIDDebugEnable);
                    cs.factorySettings.SVDecimal = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.SVDecimal);
                    cs.factorySettings.PVDecimal = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.PVDecimal);
                    cs.factorySettings.RunTime1_L = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_L);
                    cs.factorySettings.RunTime1_H = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_H);
                    cs.factorySettings.RunTime2_L = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_L);
                    cs.factorySettings.RunTime2_H = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_H);
                    cs.factorySettings.HeaterEnable = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterEnable);
                    cs.factorySettings.HeaterTempHigh = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempHigh);
                    cs.factorySettings.HeaterTempLow = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempLow);
                    cs.factorySettings.HeaterResetTemp = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterResetTemp);
                    cs.factorySettings.HeaterDuty = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDuty, 1);
                    cs.factorySettings.HeaterDelta = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDelta);
                    cs.factorySettings.AlarmConfig = board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig);
                    // universal settings
                    cs.universalSettings.AlarmTempHigh = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempHigh, 1, true);
                    cs.universalSettings.AlarmTempLow = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempLow, 1, true);
                    cs.universalSettings.StartStopMode = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.StartStopMode);
                    cs.universalSettings.SetpointMode = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.SetpointMode);
                    cs.universalSettings.ProportionalBand = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, 10);
                    cs.universalSettings.IntegralTime = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.IntegralTime, 1);
                    cs.universalSettings.DerivativeTimeInSeconds = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DerivativeTimeInSeconds, 10, true);
                    cs.universalSettings.AntiresetWindup = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AntiresetWindup, 10);
                    cs.universalSettings.FahrenheitOrCelcius = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);
                    cs.universalSettings.DILower = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DILower, 100);
                    cs.universalSettings.DIUpper = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DIUpper, 100);
                    cs.universalSettings.PressureUnits = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.PressureUnits);
                    cs.universalSettings.AutoRestartEnable = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartState);
                    cs.universalSettings.AutoRestartDelay = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartDelay, 1);

                    ushort[] values = board.readRegisters(NemesisIIBoard.INPUTS.SetVariable, 1);
                    // The setpoint comes from the set variable input register and is decoded the
                    // same way readRealTimeSection decodes it.
                    cs.Setpoint = board.toQNumber(values[0], 10, true);

                    // Any existing file is deleted only once every register has been read, just
                    // before serializing, so the new file replaces it completely.
                    if (File.Exists(saveFileDialog.FileName))
                        File.Delete(saveFileDialog.FileName);

                    if (!XmlSerializerClass.SerializeObject(cs, typeof(ConfigurationSettings), saveFileDialog.FileName))
                        MessageBox.Show("Failed to create " + saveFileDialog.FileName);

                    // After serializing, the form is refreshed from the board and the chosen file
                    // name is stored as the next default, whether or not serialization succeeded.
                    readAllParams();
                    settings.WriteString("ConfigurationFile", "Filename", saveFileDialog.FileName);
                    settings.Save();

                }
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } finally
            {
                enableButtons(true);
            }
        }
        #endregion Event Handlers
    }
}
