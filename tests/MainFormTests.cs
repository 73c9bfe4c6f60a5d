/*
 * Drives the main window through its own click and change handlers, then checks what its labels,
 * lists and files show and what the shared Board fixture's registers end up holding. Each test
 * writes the registers it needs, calls a handler with UI.Call or sets a control, then reads labels
 * with UI.Text and registers with board.Read. Dialogs that a handler opens are worked by handlers
 * registered with UI.Answer. Text that a handler asks for is supplied with UI.Enter before the
 * click. The "board" collection gives these tests and the other board test classes one Board
 * between them, and the last test also starts the program as its own process and clicks it with
 * xdotool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NemesisIIGUI.Tests
{
    /// <summary>
    /// Tests of the main window's work, through its own handlers, against the board stand-in.
    /// </summary>
    [Collection("board")]
    public class MainFormTests : IDisposable
    {
        private readonly Board board;
        private readonly MainForm form;

        /// <summary>
        /// xUnit builds a new instance, and so a new form, for each test. Every test therefore
        /// starts from a freshly written config, with registers 26 and 27 at 0 (the values Stop
        /// leaves) and register 43 at 1, which the units test shows is Celsius.
        /// </summary>
        public MainFormTests(Board board)
        {
            this.board = board;
            Board.WriteConfig(false);
            board.Write(26, 0, 0);
            board.Write(43, 1);
            form = UI.Open();
        }

        /// <summary>
        /// Runs after each test and closes the form that the test's constructor opened.
        /// </summary>
        public void Dispose()
        {
            UI.Close(form);
        }

        /// <summary>
        /// Returns the items of the named list box as strings, in display order.
        /// </summary>
        private string[] items(string list)
        {
            return UI.Get<ListBox>(form, list).Items.Cast<string>().ToArray();
        }

        /// <summary>
        /// Enters the code that reveals the factory group, then clicks the factory-code label that
        /// asks for it.
        /// </summary>
        private void revealFactoryParameters()
        {
            UI.Enter("214365");
            UI.Call(form, "lblFactoryCode_Click");
        }

        [Fact]
        public void ReadShowsTheRealTimeValuesFaultsAndAlarms()
        {
            // Register 28 holds the set point in tenths (200 shows as 20.0) and 29 the process
            // value (215 shows as 21.5). Register 46 at 0 gives PSIG; the units test shows that 1
            // gives BAR. The fault and alarm lists below are built from the words at 14 and 15.
            board.Write(14, 0x0001, 0x00C2);
            board.Write(18, 655);
            board.Write(22, 285);
            board.Write(24, 1005, 25, 0, 0, 200, 215);
            board.Write(46, 0);
            UI.Call(form, "btnReadRealTimeSection_Click");
            Assert.Equal("20.0", UI.Text(form, "lblSetVariableValue"));
            Assert.Equal("21.5", UI.Text(form, "lblProcessVariable"));
            Assert.Equal("\u00b0C", UI.Text(form, "lblSetVariableDegrees"));
            Assert.Equal("101", UI.Text(form, "lblPressure"));
            Assert.Equal("PSIG", UI.Text(form, "lblPressureUnits"));
            Assert.Equal("65.5", UI.Text(form, "lblControlOut"));
            Assert.Equal("29", UI.Text(form, "lblPCBTemp"));
            Assert.Equal("25", UI.Text(form, "lblHeaterTjTemp"));
            Assert.Equal("Chiller Stopped", UI.Text(form, "lblChillerStatus"));
            // Each list entry starts with two spaces.
            Assert.Equal(new[] { "  E-01 FLOW FAULT", "  E-16 EEPROM ID" }, items("listFaults"));
            Assert.Equal(new[] { "  E-06 LOW TEMP ALARM", "  E-07 HIGH TEMP ALARM" }, items("listAlarms"));
        }

        [Fact]
        public void AutoRefreshKeepsTheValuesCurrent()
        {
            // Ticking the box starts periodic reads. The label then follows register 28 with no
            // further call, first to 10.0 and then to 12.3.
            board.Write(28, 100);
            UI.Get<CheckBox>(form, "chkAutoUpdate").Checked = true;
            Assert.True(UI.WaitFor(() => UI.Text(form, "lblSetVariableValue") == "10.0"));
            board.Write(28, 123);
            Assert.True(UI.WaitFor(() => UI.Text(form, "lblSetVariableValue") == "12.3"));
            UI.Get<CheckBox>(form, "chkAutoUpdate").Checked = false;
            // WaitFor with a condition that never holds acts as a 300 ms pause after unticking,
            // leaving time for a refresh in flight to end before Dispose closes the form.
            UI.WaitFor(() => false, 300);
        }

        [Fact]
        public void StartAndStopShowTheBoardsRunCommand()
        {
            // Register 37 is the start/stop mode, which the read-all test shows as LOCAL at 0;
            // here it is set to 1 before Start.
            board.Write(37, 1);
            UI.Call(form, "btnStart_Click");
            Assert.Equal("Chiller Running", UI.Text(form, "lblChillerStatus"));
            // Start writes 1 to both 26 and 27 and Stop writes 0 to both; each is read back here
            // as two registers from 26.
            Assert.Equal(new ushort[] { 1, 1 }, board.Read(26, 2));
            UI.Call(form, "btnStop_Click");
            Assert.Equal("Chiller Stopped", UI.Text(form, "lblChillerStatus"));
            Assert.Equal(new ushort[] { 0, 0 }, board.Read(26, 2));
        }

        [Fact]
        public void SetPointEnteredInFahrenheitIsWrittenInCelsius()
        {
            // With 43 at 0 the window works in Fahrenheit. 50 °F is entered and shows as 50.0, but
            // it is stored as 100, which is 10.0 °C in tenths.
            board.Write(43, 0);
            UI.Enter("50");
            UI.Call(form, "lblSetVariableValue_Click");
            Assert.Equal("50.0", UI.Text(form, "lblSetVariableValue"));
            Assert.Equal(100, board.Read(28, 1)[0]);
        }

        [Fact]
        public void UnitLabelsSwitchTheTemperatureAndPressureUnits()
        {
            board.Write(46, 0);
            UI.Call(form, "btnReadRealTimeSection_Click");
            // The temperature-units click writes 0 to register 43, turning the constructor's
            // Celsius into Fahrenheit. The pressure-units click writes 1 to register 46, turning
            // PSIG into BAR.
            UI.Call(form, "changeTempUnits_Click");
            Assert.Equal(0, board.Read(43, 1)[0]);
            Assert.Equal("\u00b0F", UI.Text(form, "lblAlarmTempHighUnits"));
            UI.Call(form, "lblPressureUnits_Click");
            Assert.Equal(1, board.Read(46, 1)[0]);
            Assert.Equal("BAR", UI.Text(form, "lblPressureUnits"));
        }

        [Fact]
        public void ReadAllShowsTheParametersInTheBoardsUnits()
        {
            // These are fourteen registers from 35: alarm high 30 and low 2, start/stop mode 0,
            // set-point mode 1, then 125, 60, 55 and 100 for the four control terms, 43 at 0 for
            // Fahrenheit, DI limits 1050 and 2200, pressure units 0, auto restart 1 and delay 30.
            board.Write(35, 30, 2, 0, 1, 125, 60, 55, 100, 0, 1050, 2200, 0, 1, 30);
            UI.Call(form, "btnReadAllParams_Click");
            // Because 43 is 0, the alarm limits are shown converted from Celsius: 30 gives 86, and
            // 2 gives 35.6, rounded to 36. Band, derivative and windup are in tenths (125 → 12.5),
            // the integral is whole, and the DI limits are in hundredths (1050 → 10.50).
            Assert.Equal("86", UI.Text(form, "lblAlarmTempHighVal"));
            Assert.Equal("36", UI.Text(form, "lblAlarmTempLowVal"));
            Assert.Equal("12.5", UI.Text(form, "lblProportionalBand"));
            Assert.Equal("60", UI.Text(form, "lblIntegralTime"));
            Assert.Equal("5.5", UI.Text(form, "lblDerivativeTime"));
            Assert.Equal("10.0", UI.Text(form, "lblAntiResetWindup"));
            Assert.Equal("10.50", UI.Text(form, "lblDILower"));
            Assert.Equal("22.00", UI.Text(form, "lblDIUpper"));
            Assert.Equal("LOCAL", UI.Text(form, "cmbStartStopMode"));
            Assert.Equal("REMOTE", UI.Text(form, "cmbSetpointMode"));
            Assert.Equal("Enabled", UI.Text(form, "cmbAutoRestart"));
            Assert.Equal("30", UI.Text(form, "lblAutoRestartDelay"));
        }

        [Fact]
        public void ParameterEditAndComboChangeWriteTheirRegisters()
        {
            // Setting the mode to 0 first makes choosing index 1 a real change, so the handler
            // writes 1 to register 38. The band 12.5 is stored in tenths as 125.
            board.Write(38, 0);
            UI.Enter("12.5");
            UI.Call(form, "lblProportionalBand_Click");
            Assert.Equal(125, board.Read(39, 1)[0]);
            Assert.Equal("12.5", UI.Text(form, "lblProportionalBand"));
            UI.Get<ComboBox>(form, "cmbSetpointMode").SelectedIndex = 1;
            Assert.Equal(1, board.Read(38, 1)[0]);
        }

        [Fact]
        public void OnlyTheFactoryCodeRevealsTheFactoryParameters()
        {
            // A wrong code leaves the factory group hidden. Only the right code shows the group
            // and the calibration button, and the code label then shows question marks in place of
            // the digits.
            UI.Enter("123456");
            UI.Call(form, "lblFactoryCode_Click");
            Assert.False(UI.Get<GroupBox>(form, "grpFactoryParams").Visible);
            revealFactoryParameters();
            Assert.True(UI.Get<GroupBox>(form, "grpFactoryParams").Visible);
            Assert.True(UI.Get<Button>(form, "btnFactCalibration").Visible);
            Assert.Equal("??????", UI.Text(form, "lblFactoryCode"));
        }

        [Fact]
        public void FactoryEditAndAlarmRelayChoiceWriteTheirRegisters()
        {
            // Register 520 holds the relay choices as bits. The 4 shows as Energize on Fault for
            // the temperature alarm, and choosing index 1 for the level alarm adds 2, giving 6.
            // The cycle time 2.5 is stored at 503 in tenths.
            board.Write(520, 4);
            revealFactoryParameters();
            UI.Enter("2.5");
            UI.Call(form, "lblFactSettingCycleTime_Click");
            Assert.Equal(25, board.Read(503, 1)[0]);
            Assert.Equal("Energize on Fault", UI.Text(form, "cmbFactSettingsTempAlarm"));
            UI.Get<ComboBox>(form, "cmbFactSettingsLevelAlarm").SelectedIndex = 1;
            Assert.Equal(6, board.Read(520, 1)[0]);
        }

        [Fact]
        public void ConfigurationSavedToAFileLoadsBackIntoTheBoard()
        {
            // Deleting the file first keeps an earlier run's file from passing the checks. Save
            // writes the band in display units (125 as 12.5). After the registers are zeroed,
            // loading the file writes back 39, 503, 504 and the set point at 28.
            string path = Path.Combine(Board.Dir, "unit.xml");
            File.Delete(path);
            board.Write(39, 125);
            board.Write(503, 25, 90);
            board.Write(28, 215);
            UI.ChooseFile(path);
            UI.Call(form, "btnFactSaveToFile_Click");
            Assert.Contains("<ProportionalBand>12.5</ProportionalBand>", File.ReadAllText(path));
            board.Write(39, 0);
            board.Write(503, 0, 0);
            board.Write(28, 0);
            UI.ChooseFile(path);
            UI.Call(form, "btnFactLoadFromFile_Click");
            Assert.Equal(125, board.Read(39, 1)[0]);
            Assert.Equal(new ushort[] { 25, 90 }, board.Read(503, 2));
            Assert.Equal(215, board.Read(28, 1)[0]);
        }

        [Fact]
        public void ErrorLogIsExportedFromTheEntryAfterTheIndexAndCleared()
        {
            // There are thirty-two log entries of four registers each, starting at 702, so all 128
            // registers up to 829 are set to 0xFFFF first.
            for (ushort entry = 0; entry < 32; entry++)
                board.Write((ushort)(702 + entry * 4), 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF);
            // Entry 0 is (2, 1, 90, 0), entry 1 is (3, 0, 120, 0), and the index at 701 is 1. The
            // export starts after the index, leaves out the 0xFFFF entries 2 to 31 and wraps round
            // to entries 0 and 1. Each line puts the second register above the first as a hex code
            // (2, 1 → 0x00010002) and shows the third divided by 60 with two decimals (90 → 1.50).
            board.Write(702, 2, 1, 90, 0);
            board.Write(706, 3, 0, 120, 0);
            board.Write(701, 1);
            string path = Path.Combine(Board.Dir, "log.csv");
            File.Delete(path);
            UI.ChooseFile(path);
            UI.Call(form, "btnSaveErrorLog_Click");
            Assert.Equal(new[] { "Error, Run Time", "0x00010002,1.50", "0x00000003,2.00" }, File.ReadAllLines(path));
            // Clearing writes 0 to the index and 0xFFFF into every entry; these are read back here
            // as two blocks of 64 registers.
            UI.Call(form, "btnClearErrorLog_Click");
            Assert.Equal(0, board.Read(701, 1)[0]);
            Assert.All(board.Read(702, 64).Concat(board.Read(766, 64)), value => Assert.Equal(0xFFFF, value));
        }

        [Fact]
        public void RegisterToolsReadAndWriteTheChosenAddresses()
        {
            // The combos list addresses from 1: holding index 38 is register 39 and NV index 3 is
            // NV 4. Reading two input registers from the first address logs address 2, which holds
            // 66.
            Assert.Equal(0, UI.Get<ComboBox>(form, "cmbInputRegs").SelectedIndex);
            UI.Get<TextBox>(form, "txtInputRegCount").Text = "2";
            UI.Call(form, "btnReadInputRegs_Click");
            Assert.Contains("FIRMWARE_APP_BUILD {2} = 0x0042, 66", UI.Text(form, "txtLog"));

            UI.Get<ComboBox>(form, "cmbHoldingRegs").SelectedIndex = 38;
            UI.Get<TextBox>(form, "txtHoldingRegValue").Text = "77";
            UI.Call(form, "btnWriteHoldingRegs_Click");
            Assert.Equal(77, board.Read(39, 1)[0]);
            UI.Call(form, "btnReadHoldingRegs_Click");
            // Holding and input log lines give the name, the address in braces, then the value in
            // hex and in decimal.
            Assert.Contains("ProportionalBand {39} = 0x004D, 77", UI.Text(form, "txtLog"));

            UI.Get<ComboBox>(form, "cmbNVReg").SelectedIndex = 3;
            UI.Get<TextBox>(form, "txtNVRegValue").Text = "9";
            UI.Get<TextBox>(form, "txtNVRegCount").Text = "2";
            // Writes 9 with a count of 2 from NV 4 and reads it back. NV log lines give decimal
            // before hex.
            UI.Call(form, "btnWriteNVRegs_Click");
            UI.Call(form, "btnReadNVRegs_Click");
            Assert.Contains("NV 4 = 9  :  0x0009", UI.Text(form, "txtLog"));
        }

        [Fact]
        public void IPSettingsShowAndWriteTheAddressesButNotTheMac()
        {
            // These are ten registers from 201: two each for the IP address, gateway and mask,
            // three for the MAC and one config value. Each register holds two octets, high byte
            // first, so 0xC0A8, 0x0105 shows as 192.168.1.5.
            board.Write(201, 0xC0A8, 0x0105, 0xC0A8, 0x0101, 0xFFFF, 0xFF00, 0x0011, 0x2233, 0x4455, 1);
            string[] shown = null;
            // The handler works the dialog that the menu item opens. It fills shown, which is read
            // only after the call below returns.
            UI.Answer<IPConfigForm>(f =>
            {
                shown = new[] { "ipAddress", "gateway", "netMask", "txtMAC", "txtConfig" }.Select(n => UI.Text(f, n)).ToArray();
                UI.Get<TextBox>(f, "ipAddress").Text = "10.0.0.7";
                UI.Get<TextBox>(f, "txtMAC").Text = "00-11-22-33-44-66";
                UI.Click(f, "btnWrite");
                f.Close();
            });
            UI.Call(form, "iPSettingsToolStripMenuItem_Click");
            Assert.Equal(new[] { "192.168.1.5", "192.168.1.1", "255.255.255.0", "00-11-22-33-44-55", "1" }, shown);
            // Write stores the new address as 0x0A00, 0x0007 but leaves the MAC registers as they
            // were, even though the MAC box was edited.
            Assert.Equal(new ushort[] { 0x0A00, 0x0007, 0xC0A8, 0x0101, 0xFFFF, 0xFF00, 0x0011, 0x2233, 0x4455, 1 }, board.Read(201, 10));
        }

        [Fact]
        public void CalibrationShowsAndWritesEveryCalibrationRegister()
        {
            // The eleven calibration registers from 401 get 1 to 11, so row 2 shows register 403.
            board.Write(401, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11);
            string[] shown = null;
            UI.Answer<CalibrationForm>(f =>
            {
                DataGridView grid = UI.Get<DataGridView>(f, "dgvCalibration");
                shown = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray();
                grid.Rows[2].Cells[1].Value = "99";
                UI.Click(f, "btnWrite");
                f.Close();
            });
            UI.Call(form, "btnFactCalibration_Click");
            Assert.Equal(11, shown.Length);
            Assert.Equal("CAL_REMOTE_SETPOINT_LOW=3", shown[2]);
            Assert.Equal("CAL_SPARE_MODE=11", shown[10]);
            // Editing row 2 to 99 and writing changes only 403; its neighbours keep 2 and 4.
            Assert.Equal(new ushort[] { 2, 99, 4 }, board.Read(402, 3));
        }

        [Fact]
        public void CommsSettingsAreSavedToConfigAndReloaded()
        {
            // OK saves the port and the IP address into config.xml and relabels the TCP button
            // with the address.
            UI.Answer<OptionsForm>(f =>
            {
                UI.Get<ComboBox>(f, "cmbComm").Text = Board.Port;
                UI.Get<TextBox>(f, "txtIPAddress").Text = "127.0.0.2";
                UI.Click(f, "btnOK");
            });
            UI.Call(form, "commsToolStripMenuItem_Click");
            string config = File.ReadAllText(Path.Combine(Board.Dir, "config.xml"));
            Assert.Contains("<IPAddress>127.0.0.2</IPAddress>", config);
            Assert.Contains("<SerialPort>" + Board.Port + "</SerialPort>", config);
            Assert.Equal("TCPIP (127.0.0.2)", UI.Text(form, "radConnTCP"));
        }

        [Fact]
        public void ReadsGoOverTcpipWhenChosenAndBackOverSerial()
        {
            // Checking a radio button switches the window's NemesisIIBoard between transports. The
            // same handlers then read over TCP (150 → 15.0) and, after switching back, over serial
            // (160 → 16.0).
            NemesisIIBoard nemesis = UI.Get<NemesisIIBoard>(form, "board");
            board.Write(28, 150);
            UI.Get<RadioButton>(form, "radConnTCP").Checked = true;
            Assert.True(nemesis.usingTCP);
            UI.Call(form, "btnReadRealTimeSection_Click");
            Assert.Equal("15.0", UI.Text(form, "lblSetVariableValue"));
            Assert.True(UI.Get<ModbusTCP.Master>(form, "modbusTCP").connected);
            UI.Get<ComboBox>(form, "cmbHoldingRegs").SelectedIndex = 27;
            UI.Call(form, "btnReadHoldingRegs_Click");
            Assert.Contains("{28} = 0x0096, 150", UI.Text(form, "txtLog"));
            UI.Get<RadioButton>(form, "radConnSerial").Checked = true;
            Assert.False(nemesis.usingTCP);
            board.Write(28, 160);
            UI.Call(form, "btnReadRealTimeSection_Click");
            Assert.Equal("16.0", UI.Text(form, "lblSetVariableValue"));
        }

        [Fact]
        public void FaultListsChangeOnlyWhenTheFaultWordChanges()
        {
            // checkConnection runs first. checkErrors returns true only when the fault words
            // differ from the last ones it saw, and it rebuilds both lists then.
            board.Write(14, 0x4000, 0x0300);
            UI.Call(form, "checkConnection");
            Assert.True((bool)UI.Call(form, "checkErrors"));
            Assert.Equal(new[] { "  E-30 THERMOCOUPLE" }, items("listFaults"));
            Assert.Equal(new[] { "  E-08 LEVEL ALARM", "  E-09 DRIP TRAY ALARM" }, items("listAlarms"));
            // The list is emptied by hand and checkErrors is called with the same words; it
            // returns false and does not refill the list.
            UI.Get<ListBox>(form, "listFaults").Items.Clear();
            Assert.False((bool)UI.Call(form, "checkErrors"));
            Assert.Empty(items("listFaults"));
            // 0x8000 with 0 is a change, yet it yields no entry in either list.
            board.Write(14, 0x8000, 0);
            Assert.True((bool)UI.Call(form, "checkErrors"));
            Assert.Empty(items("listFaults"));
            Assert.Empty(items("listAlarms"));
        }

        /// <summary>
        /// Clicks the program's control whose window is named by the pattern, as a user would.
        /// </summary>
        private static void click(string pattern)
        {
            // With --sync, xdotool keeps searching until a visible window whose name matches the
            // pattern appears.
            ProcessStartInfo info = new ProcessStartInfo("xdotool", "search --sync --onlyvisible --name \"" + pattern + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process search = Process.Start(info))
            {
                // If nothing appears within 15 seconds, the search is killed, no line is read and
                // the assertion fails.
                if (!search.WaitForExit(15000))
                    search.Kill();
                string window = search.StandardOutput.ReadLine();
                Assert.NotNull(window);
                // Moves the pointer 4 pixels into the window and presses the left button, as a
                // user would.
                Process.Start("xdotool", "mousemove --window " + window + " 4 4 click 1").WaitForExit();
            }
        }

        [Fact]
        public void TheConnectionChosenBeforeClosingIsTheOneTheNextStartUses()
        {
            // Hiding this process's form keeps the --onlyvisible searches from matching its own
            // TCPIP button, so the clicks reach the separately started program.
            form.Hide();
            UI.WaitFor(() => false, 200);
            Process program = board.Run("mono", "\"" + Path.Combine(Board.Dir, "NemesisIIGUI.exe") + "\"");
            // The patterns are regular expressions: the first matches the button whose text starts
            // "TCPIP (", the second a control named exactly Close.
            click("^TCPIP \\(");
            click("^Close$");
            Assert.True(program.WaitForExit(15000));
            // Once the program exits, config.xml records TCPIP as True, and a new form opened here
            // starts with the TCP button checked.
            Assert.Contains("<TCPIP>True</TCPIP>", File.ReadAllText(Path.Combine(Board.Dir, "config.xml")));
            MainForm next = UI.Open();
            try
            {
                Assert.True(UI.Get<RadioButton>(next, "radConnTCP").Checked);
            }
            finally
            {
                UI.Close(next);
            }
        }
    }
}
