/*
 * Lets an operator change the board's factory and universal settings: loading them all from an XML
 * configuration file, or editing one value at a time by clicking a label or changing a combo box.
 * Every handler talks to the device through the shared board object, first checking the link with
 * checkConnection, and afterwards calls readAllParams so the form shows what the board now holds.
 * Label handlers prompt through getInput and write only when the value actually changed;
 * temperature labels convert Fahrenheit input to Celsius before writing. Combo handlers read the
 * register first and write only when it differs from the selection; the three alarm combos each
 * toggle one bit of the shared AlarmConfig register.
 */
using System;
using System.Windows.Forms;
using CustomXmlSerializer;
using SettingsStore;

namespace NemesisIIGUI
{
    public partial class MainForm
    {
        #region Event Handlers
        // Loads a configuration file into the board and remembers the chosen file.
        private void btnFactLoadFromFile_Click(object sender, EventArgs e)
        {
            // The same settings store, config.xml next to the executable, is used both to
            // preselect the last loaded file and to remember the newly chosen one.
            var settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");
            // Falls back to UnitConfig.xml in the startup folder when no file has been remembered
            // yet.
            openFileDialog.FileName = settings.ReadString("ConfigurationFile","Filename",(Application.StartupPath + "\\UnitConfig.xml"));

            // This check sits before the try, so returning here leaves the buttons as they were;
            // enableButtons has not been called yet.
            if (!checkConnection()) return;
            
            try
            {
                // Disabling inside the try means the finally re-enables the buttons on every later
                // exit, including the early returns for a running system or a declined version
                // prompt.
                enableButtons(false);

                // Loading is refused only when RunCommandFinal reads exactly 1; any other value
                // lets the load go ahead.
                var runStat = board.readRegister(NemesisIIBoard.INPUTS.RunCommandFinal);

                if (runStat == 1)
                {
                    MessageBox.Show("Can not load parameters if system is running");
                    return;
                }

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!System.IO.File.Exists(openFileDialog.FileName))
                    {
                        MessageBox.Show("File does not exist");
                    }

                    // A file that cannot be parsed as ConfigurationSettings throws here, and the
                    // catch below shows the message before anything is written to the board.
                    var config = (ConfigurationSettings)XmlSerializerClass.DeserializeObjectFromFile(openFileDialog.FileName, typeof(ConfigurationSettings));

                    // A version mismatch does not block the load; any answer other than Yes
                    // returns before the first register write.
                    if (ConfigFileVersion != config.Version)
                    {
                        if(MessageBox.Show("The version of the configuration file you selected (v" + config.Version +
                        ")" + Environment.NewLine +
                        "is not compatible with this GUI's config file format (v" + ConfigFileVersion +
                        ").  " + Environment.NewLine + Environment.NewLine +
                        "Would you like to program the file in to the unit anyways?", "Different Configuration Version",
                        MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // Registers are written one at a time in this order. If one write throws, the
                    // earlier writes stay on the board, the later ones are skipped, and the
                    // filename is not remembered.
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.AllowChangeOfParameters, config.factorySettings.AllowChangeOfParameters);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.SpecifyingConrolAction, config.factorySettings.SpecifyingConrolAction);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.CycleTimeForOutput, config.factorySettings.CycleTimeForOutput, 10);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeUpperLimit, config.factorySettings.InputRangeUpperLimit, 1);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.InputRangeLowerLimit, config.factorySettings.InputRangeLowerLimit, 1);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.PressureSensorEnable, config.factorySettings.PressureSensorEnable);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.PIDDebugEnable, config.factorySettings.PIDDebugEnable);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.SVDecimal, config.factorySettings.SVDecimal);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.PVDecimal, config.factorySettings.PVDecimal);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_L, config.factorySettings.RunTime1_L);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime1_H, config.factorySettings.RunTime1_H);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_L, config.factorySettings.RunTime2_L);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.RunTime2_H, config.factorySettings.RunTime2_H);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterEnable, config.factorySettings.HeaterEnable);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempHigh, config.factorySettings.HeaterTempHigh);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempLow, config.factorySettings.HeaterTempLow);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterResetTemp, config.factorySettings.HeaterResetTemp);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDelta, config.factorySettings.HeaterDelta);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDuty, config.factorySettings.HeaterDuty, 1);
                    board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig, config.factorySettings.AlarmConfig);

                    // The universal block follows the factory block; note that the config's
                    // AutoRestartEnable value goes into the AutoRestartState register.
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempHigh, config.universalSettings.AlarmTempHigh, 1);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AlarmTempLow, config.universalSettings.AlarmTempLow, 1);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.StartStopMode, config.universalSettings.StartStopMode);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.SetpointMode, config.universalSettings.SetpointMode);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, config.universalSettings.ProportionalBand, 10);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.IntegralTime, config.universalSettings.IntegralTime, 1);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DerivativeTimeInSeconds, config.universalSettings.DerivativeTimeInSeconds, 10);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AntiresetWindup, config.universalSettings.AntiresetWindup, 10);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius, config.universalSettings.FahrenheitOrCelcius);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DILower, config.universalSettings.DILower, 100);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DIUpper, config.universalSettings.DIUpper, 100);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.PressureUnits, config.universalSettings.PressureUnits);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartState, config.universalSettings.AutoRestartEnable);
                    board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartDelay, config.universalSettings.AutoRestartDelay, 1);
                    // The setpoint is written last, from config.Setpoint into the SetVariable
                    // input register.
                    board.writeRegister(NemesisIIBoard.INPUTS.SetVariable, config.Setpoint, 10);
                    
                    // Re-reading refreshes the form from the board, so the display reflects what
                    // was actually stored.
                    readAllParams();

                    // The file is remembered only after every write and the refresh have
                    // succeeded, so a failed load keeps the previous filename.
                    settings.WriteString("ConfigurationFile", "Filename", openFileDialog.FileName);
                    settings.Save();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs after success, an exception, or an early return inside the try.
                enableButtons(true);
            }
        }

        //asks for a new value and writes it to the register
        private void lblFactSettingHeaterTempHigh_Click(object sender, EventArgs e)
        {
            // d ends up holding the value written to HeaterTempHigh, in Celsius.
            double d = 0;
            var lbl = lblFactSettingHeaterTempHigh;
            bool celcius = true;

            try
            {
                // The unit register is read before prompting, so a communication failure aborts
                // without ever showing the input dialog.
                var cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);

                // A value of 0 means Fahrenheit for this handler; any other value leaves the input
                // treated as Celsius.
                if (cOrF == 0) celcius = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // If the label text is not a number, TryParse leaves d at 0; the prompt then starts
            // from 0 and any confirmed value is written.
            if (!double.TryParse(lbl.Text, out d))
            {
                if (!getInput(ref d, lbl)) return;

            }
            else
            {
                double tmp = d;

                if (!getInput(ref tmp, lbl)) return;
                // The comparison is exact equality of doubles, so retyping the same value skips
                // the write and the refresh.
                if (tmp == d) return; //exit if no change

                d = tmp;
            }

            // The connection is checked only after the user has entered a value, so a lost link
            // discards the entry.
            if(!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            // The label shows the value in the user's unit, rounded to a whole number (98.6
            // displays as "99"), while the unrounded value is what gets converted and written.
            lbl.Text = d.ToString("0");

            if(!celcius)
            {
                // Absolute temperature conversion with the 32 offset: 212 F gives 5 × 180 / 9 =
                // 100 C, and 32 F gives 0 C.
                d = ((5 * (d - 32)) / 9);
            }

            try
            {
                // The register therefore always receives Celsius, whichever unit the board
                // displays.
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempHigh, d, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // Kept in its own try so the form is refreshed even when the write above failed,
                // restoring the label to the board's value.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //asks for a new value and writes it to the register
        private void lblFactSettingHeaterTempLow_Click(object sender, EventArgs e)
        {
            // Same flow as the high-temperature handler, targeting HeaterTempLow.
            double d = 0;
            var lbl = lblFactSettingHeaterTempLow;
            bool celcius = true;

            try
            {
                var cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);

                // 0 selects Fahrenheit, as in the high-temperature handler.
                if (cOrF == 0) celcius = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // An unparsable label starts the prompt at 0.
            if (!double.TryParse(lbl.Text, out d))
            {
                if (!getInput(ref d, lbl)) return;
            }
            else
            {
                double tmp = d;

                if (!getInput(ref tmp, lbl)) return;
                if (tmp == d) return; //exit if no change

                d = tmp;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            // The label keeps the user's unit, rounded to whole degrees.
            lbl.Text = d.ToString("0");

            if (!celcius)
            {
                // 50 F becomes 5 × 18 / 9 = 10 C before the write.
                d = ((5 * (d - 32)) / 9);
            }

            try
            {
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterTempLow, d, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // The refresh runs regardless of whether the write succeeded.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //asks for a new value and writes it to the register
        private void lblFactSettingHeaterReset_Click(object sender, EventArgs e)
        {
            // Same flow as the other temperature labels, writing HeaterResetTemp.
            double d = 0;
            var lbl = lblFactSettingHeaterReset;
            bool celcius = true;

            try
            {
                var cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);

                if (cOrF == 0) celcius = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!double.TryParse(lbl.Text, out d))
            {
                if (!getInput(ref d, lbl)) return;
            }
            else
            {
                double tmp = d;

                if (!getInput(ref tmp, lbl)) return;
                if (tmp == d) return; //exit if no change

                d = tmp;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            lbl.Text = d.ToString("0");

            if (!celcius)
            {
                // The value is converted as a temperature difference: scaled by 5/9 with no 32
                // offset, so 18 F becomes 10 C.
                d = ((5 * d) / 9);
            }

            try
            {
                // The stored value is in Celsius, or the entered value unchanged when the board
                // reports Celsius.
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterResetTemp, d, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // The refresh runs even after a failed write.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }    

        }

        //asks for a new value and writes it to the register
        private void lblFactSettingHeaterDelta_Click(object sender, EventArgs e)
        {
            // Same flow, writing HeaterDelta.
            double d = 0;
            var lbl = lblFactSettingHeaterDelta;
            bool celcius = true;

            try
            {
                var cOrF = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);

                if (cOrF == 0) celcius = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!double.TryParse(lbl.Text, out d))
            {
                if (!getInput(ref d, lbl)) return;
            }
            else
            {
                double tmp = d;

                if (!getInput(ref tmp, lbl)) return;
                if (tmp == d) return; //exit if no change

                d = tmp;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            lbl.Text = d.ToString("0");

            if(!celcius)
            {
                // Also converted as a difference: 9 F becomes 5 C.
                d = 5*d / 9;
            }

            try
            {
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDelta, d, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // The refresh runs even after a failed write.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }    
        }

        //asks for a new value and writes it to the register
        private void lblAutoRestartDelay_Click(object sender, EventArgs e)
        {
            // No unit register is read here; the entered value is written as typed.
            double d = 0;
            var lbl = lblAutoRestartDelay;

            // An unparsable label starts the prompt at 0.
            if (!double.TryParse(lbl.Text, out d))
            {
                if (!getInput(ref d, lbl)) return;
            }
            else
            {
                double tmp = d;

                if (!getInput(ref tmp, lbl)) return;
                if (tmp == d) return; //exit if no change

                d = tmp;
            }

            if(!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                // The label is updated before the write, so it shows the new value even if the
                // write throws, until readAllParams below refreshes it.
                lbl.Text = d.ToString("0");
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartDelay, d, 1);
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

        //asks for a new value and writes it to the register
        private void lblFactSettingHeaterDuty_Click(object sender, EventArgs e)
        {
	        // Same prompt flow as the delay label, with no unit conversion.
	        double d =0;
            var lbl = lblFactSettingHeaterDuty;
	        if (!double.TryParse(lbl.Text, out d))
	        {
                if(!getInput(ref d, lbl)) return;
	        }
            else
            {
                double tmp = d;

                if (!getInput(ref tmp, lbl)) return;
                if (tmp == d) return; //exit if no change

                d = tmp;
            }

            if(!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                // Unlike the whole-number labels, this value is shown with one decimal place, for
                // example "12.5".
                lbl.Text = d.ToString("0.0");
                board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterDuty, d, 1);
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

        //forces the program to update the register value
        private void cmbAutoRestart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No register access is attempted while disconnected.
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

	        try
	        {
		        // The write happens only when the board differs from the selection, so a selection
		        // that already matches the board causes no write. The selected index itself is the
		        // value written.
		        if(board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartState) != this.cmbAutoRestart.SelectedIndex)
			        board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.AutoRestartState, (ushort)this.cmbAutoRestart.SelectedIndex);
	        }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // The refresh runs even if the read or write failed.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }    

        }
        //forces the program to update the register value
        private void cmbFactSettingsHeaterEnable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No register access is attempted while disconnected.
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

	        try
	        {
		        // As with auto restart, the combo index is the register value, and the write is
		        // skipped when they already match.
		        if(board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterEnable) != this.cmbFactSettingsHeaterEnable.SelectedIndex)
			        board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.HeaterEnable, (ushort)this.cmbFactSettingsHeaterEnable.SelectedIndex);
	        }
	       catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // The refresh runs even if the read or write failed.
                readAllParams();
            }catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Flow alarm on/off is bit 0 (value 1) of AlarmConfig; the level and temperature handlers
        /// below use bits 1 and 2 of the same register.
        /// </summary>
        private void cmbFactSettingsFlowAlarm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

	        // reg is assigned only inside the try, so a failed read never leads to a write.
	        ushort reg; 

	        try
	        {
		        // Masking with 7 keeps bits 0 to 2, so any higher bits read from the board are
		        // cleared in the value written back.
		        reg = (ushort)(board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig) & 7);

		        // Example: the board holds 5 (binary 101) and index 0 is selected; bit 0 is 1,
		        // which differs, so XOR with 1 gives 4 and 4 is written.
		        if(((reg & 1) != this.cmbFactSettingsFlowAlarm.SelectedIndex))
		        {
			        reg ^= 1;
			        board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig, reg);
		        }
	        }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // The refresh runs even if the read or write failed.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }    
        }
        /// <summary>
        /// Level alarm is bit 1 (value 2) of AlarmConfig.
        /// </summary>
        private void cmbFactSettingsLevelAlarm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

	        ushort reg;

	        try
	        {
		        reg = (ushort)(board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig) & 7);

		        // Shifting right by 1 turns the bit into 0 or 1 for comparison with the index:
		        // with 6 (binary 110), (6 & 2) >> 1 = 1.
		        if(((reg & 2) >> 1) != this.cmbFactSettingsLevelAlarm.SelectedIndex)
		        {
			        // XOR flips only bit 1; the other masked bits are written back as read.
			        reg ^= 2;
			        board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig, reg);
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
        /// Temperature alarm is bit 2 (value 4) of AlarmConfig.
        /// </summary>
        private void cmbFactSettingsTempAlarm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

	        ushort reg;

	        try
	        {
		        reg = (ushort)(board.readRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig) & 7);

		        // Example: with 3 (binary 011) and index 1 selected, (3 & 4) >> 2 = 0, so reg
		        // becomes 3 ^ 4 = 7 and 7 is written.
		        if(((reg & 4) >> 2) != this.cmbFactSettingsTempAlarm.SelectedIndex)
		        {
			        reg ^= 4;
			        board.writeRegister(NemesisIIBoard.FACTORY_SETTINGS.AlarmConfig, reg);
		        }
	        }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            try
            {
                // The refresh runs even if the read or write failed.
                readAllParams();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }    
        }
        #endregion

        /// <summary>
        /// Standard form disposal: the components container is disposed only on an explicit Dispose
        /// call, never from the finalizer path, before the base class releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
