/*
 * Main window of a Windows Forms tool that drives a board over Modbus, through either a serial RTU
 * link or a TCP master, both handed to one NemesisIIBoard object at construction. Connection
 * choices come from config.xml at load and are written back when the form closes. Each button or
 * label handler first calls checkConnection, then reads or writes registers through the board (or
 * the RTU object directly for NV memory), and reports results in a colour-coded log or a message
 * box. Editable parameters follow one pattern: an input dialog opens over the clicked label, the
 * value is written with a scale argument, and all parameters are read back. The add/update/clear
 * helpers re-invoke themselves on the UI thread, so any thread may call them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Modbus;

namespace NemesisIIGUI
{
    public partial class MainForm : Form
    {
        private const string ConfigFileVersion = "1.0";
        /// <summary>
        /// Set to false at the start of FormClosing, before the links are torn down.
        /// </summary>
        bool running = true;
        ModbusRTU modbus;
        ModbusTCP.Master modbusTCP;
        UInt32 oldErrorReg = 0;
        /// <summary>
        /// Cleared in FormClosing together with running, before the serial port is disconnected.
        /// </summary>
        bool autoRefresh = false;
        Thread updateThread;
        int realTimeReads = 0;
        /// <summary>
        /// Built in the constructor from both transports. Every register access in this file goes
        /// through it except the NV memory reads and writes, which call the RTU object directly.
        /// </summary>
        NemesisIIBoard board;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnClear;
        private CheckBox chkClear;
        private GroupBox groupBox8;
        private TextBox txtNVRegValue;
        private Button btnWriteNVRegs;
        private Button btnReadNVRegs;
        private TextBox txtNVRegCount;
        private Label label12;
        private ComboBox cmbNVReg;
        private GroupBox groupBox4;
        private Label lblVolts;
        private TextBox txtHoldingRegVolts;
        private TextBox txtHoldingRegValue;
        private Button btnWriteHoldingRegs;
        private Button btnReadHoldingRegs;
        private TextBox txtHoldingRegCount;
        private Label label4;
        private ComboBox cmbHoldingRegs;
        private GroupBox groupBox3;
        private Button btnReadInputRegs;
        private TextBox txtInputRegCount;
        private Label label2;
        private ComboBox cmbInputRegs;
        private Button btnStart;
        private Label label1;
        private Label lblSetVariableValue;
        private Label lblSetVariableDegrees;
        private Label lblProcessDegrees;
        private Label lblProcessVariable;
        private Label label6;
        private Label lblChillerStatus;
        private Label lblAlarm;
        private Label label8;
        private Label label10;
        private Label lblPressure;
        private Label lblPressureUnits;
        private ListBox listFaults;
        private ListBox listAlarms;
        private RichTextBox txtLog;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private GroupBox grpParameters;
        private Label lblControlOut;
        private Label label20;
        private Label label15;
        private Label lblDerivativeTime;
        private Label label17;
        private Label label11;
        private Label lblIntegralTime;
        private Label label14;
        private Label label3;
        private Label lblProportionalBand;
        private Label label7;
        private Label label23;
        private Label lblAlarmTempLowVal;
        private Label label33;
        private Label lblAlarmTempHighVal;
        private Label label36;
        private Label lblAlarmTempLowUnits;
        private Label lblAlarmTempHighUnits;
        private Label lblFactoryCode;
        private Label label38;
        private Button btnReadAllParams;
        private Label label42;
        private Label lblInputRangeLowUnits;
        private Label lblFactSettingInputRangeLow;
        private Label label45;
        private Label label46;
        private Label lblFactSettingCycleTime;
        private Label label48;
        private Label label50;
        private Label label52;
        private Label lblInputRangeHighUnits;
        private Label lblFactSettingInputRangeHigh;
        private GroupBox grpFactoryParams;
        private GroupBox groupBox6;
        private TextBox txtIPAddress;
        private GroupBox groupBox1;
        private ComboBox cmbComm;
        private ComboBox cmbSetpointMode;
        private ComboBox cmbFactSettingLOC;
        private ComboBox cmbFactSettingPN1;
        private Button btnReadRealTimeSection;
        private CheckBox chkAutoUpdate;
        private System.Windows.Forms.Timer timer1s;
        private Label lblStatus;
        private Button btnStop;
        private GroupBox groupBox7;
        private RadioButton radConnTCP;
        private RadioButton radConnSerial;
        private ToolStripMenuItem upgradeToolStripMenuItem;
        private ToolStripMenuItem commsToolStripMenuItem;
        private ToolStripMenuItem iPSettingsToolStripMenuItem;
        private Label label9;
        private Button btnFactCalibration;
        private Label label13;
        private Label lblAntiResetWindup;
        private Label label18;
        private ComboBox cmbFactSettingsPressureSensor;
        private Label label16;
        private ComboBox cmbFactSettingsPIDDebugOutput;
        private Label label19;
        private Label lblPCBTempDegrees;
        private Label lblPCBTemp;
        private Label label25;
        private Label label22;
        private Label lblFactSettingRunTimeHours1;
        private Label label28;
        private ComboBox cmbFactSettingsPVDecimals;
        private Label label26;
        private ComboBox cmbFactSettingsSVDecimals;
        private Button btnAdvanced;
        private Label lblFactSettingRunTimeHours2;
        private Label label27;
        private Button btnSaveErrorLog;
        private Button btnClearErrorLog;
        private Label lblDILowerUnits;
        private Label lblDILower;
        private Label label30;
        private Label lblDIUpperUnits;
        private Label lblDIUpper;
        private Label label34;
        private ComboBox cmbStartStopMode;
        private Label label21;
        private Button btnFactSaveToFile;
        private Button btnFactLoadFromFile;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;
        private ToolTip toolTipSaveToFile;
        private ComboBox cmbAutoRestart;
        private Label label5;
        private Label label24;
        private Label label29;
        private Label lblAutoRestartDelay;
        private Label label32;
        private Label lblHeaterResetUnits;
        private Label lblFactSettingHeaterReset;
        private Label label49;
        private Label lblHeaterTempLowUnits;
        private Label lblFactSettingHeaterTempLow;
        private Label label43;
        private Label lblHeaterTempHighUnits;
        private Label lblFactSettingHeaterTempHigh;
        private Label label39;
        private Label lblHeaterDeltaUnits;
        private Label lblFactSettingHeaterDelta;
        private Label label57;
        private Label label51;
        private Label label54;
        private Label lblFactSettingHeaterDuty;
        private ComboBox cmbFactSettingsHeaterEnable;
        private Label label31;
        private Label lblHeaterTjTempDegrees;
        private Label lblHeaterTjTemp;
        private Label label40;
        private ComboBox cmbFactSettingsFlowAlarm;
        private Label label35;
        private ComboBox cmbFactSettingsTempAlarm;
        private Label label41;
        private ComboBox cmbFactSettingsLevelAlarm;
        private Label label37;

        public MainForm()
        {
            // Must come first so the designer controls exist before any handler can run. The two
            // transports are created before the board because its constructor takes both.
            InitializeComponent();
            modbus = new ModbusRTU();
            modbusTCP = new ModbusTCP.Master();
            board = new NemesisIIBoard(modbus, modbusTCP);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Write the version to the title
            this.Text = this.Text + " v" + Application.ProductVersion;

            // Settings are loaded after the title is set. loadSettings fills the port list and
            // radio buttons, so those controls only show real values after this call.
            loadSettings();
            // Forces the width to 315 pixels at start-up, overriding whatever width the designer
            // set.
            this.Width = 315;

            // Both DI unit labels are set at runtime to megaohms, "MΩ".
            char ohmSym = 'Ω';
            lblDILowerUnits.Text = "M" + ohmSym.ToString();
            lblDIUpperUnits.Text = "M" + ohmSym.ToString();
        }

        private void loadSettings()
        {
            // Opens the file config.xml in the executable's folder under the root "Settings".
            // saveSettings uses the same path and root, so the two must stay in step.
            SettingsStore.Settings settings = new SettingsStore.Settings(Application.StartupPath + "\\config.xml", "Settings");

            // The combo box is rebuilt from the ports the OS reports right now, so ports that have
            // disappeared are never offered.
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            cmbComm.Items.Clear();
            for (int i = 0; i < ports.Length; i++)
            {
                cmbComm.Items.Add(ports[i]);
            }

            string savedPort = settings.ReadString("Modbus", "SerialPort", "");
            // The saved port is selected only if it is still present. Otherwise cmbComm.Text stays
            // empty, and checkConnection will later reject it as an invalid port.
            for (int i = 0; i < ports.Length; i++)
            {
                if (ports[i] == savedPort)
                {
                    cmbComm.Text = savedPort;
                }
            }

            // The literal is only the fallback used when the key is missing from the file. The
            // resulting address is copied into the board at once, before any TCP use.
            txtIPAddress.Text = settings.ReadString("Modbus", "IPAddress", "192.168.2.245");
            board.ipAddress = txtIPAddress.Text;

            // Exactly one radio button ends up checked. Serial is chosen whenever the TCPIP flag
            // is absent or false.
            radConnTCP.Checked = settings.ReadBool("Connection", "TCPIP", false);
            radConnSerial.Checked = !radConnTCP.Checked;
            // The radio captions echo the chosen port and IP, so the port caption is set only
            // after the saved port has been applied.
            radConnSerial.Text = "Serial (" + cmbComm.Text + ")";
            radConnTCP.Text = "TCPIP (" + txtIPAddress.Text + ")";

            saveFileDialog.OverwritePrompt = true;
        }

        /// <summary>
        /// Writes back the three keys that loadSettings reads. The port text is saved as shown,
        /// even when it is empty. FormClosing calls this just before the process is killed.
        /// </summary>
        private void saveSettings()
        {
            SettingsStore.Settings settings = new SettingsStore.Settings(Application.StartupPath + "\\config.xml", "Settings");
            settings.WriteString("Modbus", "IPAddress", txtIPAddress.Text);
            settings.WriteString("Modbus", "SerialPort", cmbComm.Text);
            settings.WriteBool("Connection", "TCPIP", radConnTCP.Checked);
            settings.Save();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtLog.Clear();
        }

        /// <summary>
        /// Serial path: the port is opened lazily on first use, after checking that the name is one
        /// the OS currently reports. A failing connect is shown in a message box and swallowed, and
        /// the result then comes from modbus.isConnected, so it is false after a failure.
        /// board.usingTCP is set false only when connect returns without throwing. TCP path:
        /// returns true at once, and nothing is opened or checked here.
        /// </summary>
        private bool checkConnection()
        {
            if (radConnSerial.Checked)
            {
                if (!modbus.isConnected)
                {
                    if (!checkValidCommPort(cmbComm.Text))
                    {
                        MessageBox.Show("Invalid comm port, please select a valid one under the menu \"Settings...\"");
                        return false;
                    }

                    try
                    {
                        modbus.connect(cmbComm.Text);
                        board.usingTCP = false;
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message);
                    }
                }
                // Also covers an already open port: the check and connect are skipped and the
                // current state is returned.
                return modbus.isConnected;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the live port list. An empty name matches
        /// nothing, so it returns false.
        /// </summary>
        private bool checkValidCommPort(string commName)
        {
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            for (int i = 0; i < ports.Length; i++)
            {
                if (commName == ports[i])
                {
                    return true;
                }
            }
            return false;

        }

        private void addLog(string textToAdd)
        {
            addStatus(textToAdd, STATUS_TYPE.NORMAL);
        }

        /// <summary>
        /// If called off the UI thread, it re-invokes itself synchronously through Invoke with the
        /// same arguments, so callers block until the text is added. Any exception, including one
        /// from Invoke, is only written to the console, so logging never throws back to the caller.
        /// </summary>
        private void addStatus(string message, STATUS_TYPE type)
        {
            try
            {
                if (txtLog.InvokeRequired)
                {
                    txtLog.Invoke(new AddStatus(addStatus), new object[] { message, type });
                }
                else
                {

                    // Scrolls to the caret before appending. AppendText then adds at the end using
                    // the selection colour and font chosen below.
                    txtLog.ScrollToCaret();
                    switch (type)
                    {
                        case STATUS_TYPE.ERROR:
                            txtLog.SelectionColor = Color.Red;
                            break;
                        case STATUS_TYPE.WARNING:
                            txtLog.SelectionColor = Color.Orange;
                            break;
                        case STATUS_TYPE.NORMAL_BOLD:
                            txtLog.SelectionColor = Color.Black;
                            txtLog.SelectionFont = new Font(txtLog.Font.Name, txtLog.Font.Size, FontStyle.Bold);
                            break;
                        // No colour is set here, so this message takes whatever selection colour
                        // the previous message left.
                        case STATUS_TYPE.SECRET_MESSAGE:
                            break;
                        default:
                            txtLog.SelectionColor = Color.Black;
                            break;
                    }

                    txtLog.AppendText(message + "\r\n");
                    // Resets the font after every append, so a bold message does not make the
                    // following ones bold.
                    txtLog.SelectionFont = new Font(txtLog.Font.Name, txtLog.Font.Size, FontStyle.Regular);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }

        }

        /// <summary>
        /// Same self-reinvoking pattern as addStatus. The AddLabel delegate's signature must match
        /// this method's for Invoke to bind.
        /// </summary>
        private void updateLabel(Label lbl, string txt)
        {
            if (lbl.InvokeRequired)
            {
                lbl.Invoke(new AddLabel(updateLabel), new object[] { lbl, txt });
            }
            else
            {
                lbl.Text = txt;
            }
        }

        /// <summary>
        /// Sets text and background colour together in one UI-thread call, so the two always change
        /// at the same moment.
        /// </summary>
        private void updateLabelAndColor(Label lbl, string txt, Color color)
        {
            if (lbl.InvokeRequired)
            {
                lbl.Invoke(new AddLabelAndColor(updateLabelAndColor), new object[] { lbl, txt, color });
            }
            else
            {
                lbl.Text = txt;
                lbl.BackColor = color;
            }
        }

        /// <summary>
        /// Thread-safe clear, paired with addToList so background code can rebuild a list box.
        /// </summary>
        private void clearList(ListBox list)
        {
            if (list.InvokeRequired)
            {
                list.Invoke(new ClearList(clearList), new object[] { list });
            }
            else
            {
                list.Items.Clear();
            }
        }

        private void addToList(ListBox list, string txt)
        {
            if (list.InvokeRequired)
            {
                list.Invoke(new AddList(addToList), new object[] { list, txt });
            }
            else
            {
                list.Items.Add(txt);
            }
        }

        /// <summary>
        /// Only buttons that are direct children of the form or of these two group boxes are
        /// switched; deeper nesting is not searched, so buttons inside other containers keep their
        /// state.
        /// </summary>
        private void enableButtons(bool state)
        {
            foreach (Control control in this.Controls)
            {
                if (control is Button)
                {
                    control.Enabled = state;
                }
            }

            foreach (Control control in grpFactoryParams.Controls)
            {
                if (control is Button)
                {
                    control.Enabled = state;
                }
            }

            foreach (Control control in grpParameters.Controls)
            {
                if (control is Button)
                {
                    control.Enabled = state;
                }
            }
        }

        /// <summary>
        /// Combo index 0 maps to register enum value 1, so addresses are one-based. For example,
        /// with SelectedIndex 2 and count 3, the read starts at value 3, and the log lines are
        /// labelled with items 2, 3 and 4 and addresses 3, 4 and 5. Each line shows the value as
        /// four hex digits and in decimal.
        /// </summary>
        private void btnReadInputRegs_Click(object sender, EventArgs e)
        {
            if (!checkConnection())
                return;

            // The log is cleared before the try block, so it is wiped even when the count later
            // fails to parse.
            if (chkClear.Checked)
                txtLog.Text = "";

            try
            {
                UInt16 count = 0;
                // Accepts 0 to 65535. Text that is negative, too large or not a number stops the
                // handler with a message box. A count of 0 is passed on as is.
                if (!UInt16.TryParse(txtInputRegCount.Text, out count))
                {
                    MessageBox.Show("Please put a valid Input Register count");
                    return;
                }

                UInt16[] registers = board.readRegisters((NemesisIIBoard.INPUT_REGS)(cmbInputRegs.SelectedIndex + 1), count);
                string txt = "";

                for (int i = 0; i < registers.Length; i++)
                {
                    UInt16 address;
                    // Registers past the end of the combo list have no name, so only the numeric
                    // address is logged.
                    if (cmbInputRegs.SelectedIndex + i >= cmbInputRegs.Items.Count)
                    {
                        address = (UInt16)(i + cmbInputRegs.SelectedIndex + 1);
                        txt = "Addr {" + address.ToString() + "} = ";
                    }
                    else
                    {
                        address = (UInt16)(i + cmbInputRegs.SelectedIndex + 1);
                        txt = cmbInputRegs.Items[cmbInputRegs.SelectedIndex + i].ToString() + " {" + address.ToString() + "} = ";

                    }
                    addLog(txt + "0x" + registers[i].ToString("X4") + ", " + registers[i].ToString());
                }
            }
            catch (Exception exp)
            {
                addLog(exp.Message);
            }
        }

        /// <summary>
        /// Same flow as the input register read, using the holding register list and the
        /// MODBUS_REGS enum with the same index-plus-one mapping.
        /// </summary>
        private void btnReadHoldingRegs_Click(object sender, EventArgs e)
        {
            if (!checkConnection())
                return;

            if (chkClear.Checked)
                txtLog.Text = "";

            try
            {
                UInt16 count = 0;
                if (!UInt16.TryParse(txtHoldingRegCount.Text, out count))
                {
                    MessageBox.Show("Please put a valid Holding Register count");
                    return;
                }

                UInt16[] registers = board.readRegisters((NemesisIIBoard.MODBUS_REGS)(cmbHoldingRegs.SelectedIndex + 1), count);
                string txt = "";

                for (int i = 0; i < registers.Length; i++)
                {
                    UInt16 address;
                    if (cmbHoldingRegs.SelectedIndex + i >= cmbHoldingRegs.Items.Count)
                    {
                        address = (UInt16)(i + cmbHoldingRegs.SelectedIndex + 1);
                        txt = "Addr {" + address.ToString() + "} = ";
                    }
                    else
                    {
                        address = (UInt16)(i + cmbHoldingRegs.SelectedIndex + 1);
                        txt = cmbHoldingRegs.Items[cmbHoldingRegs.SelectedIndex + i].ToString() + " {" + address.ToString() + "} = ";

                    }
                    addLog(txt + "0x" + registers[i].ToString("X4") + ", " + registers[i].ToString());
                }
            }
            catch (Exception exp)
            {
                addLog(exp.Message);
            }
        }


        /// <summary>
        /// The count box is parsed only to validate it. Exactly one register, the selected one, is
        /// written with the raw 16-bit value from the value box.
        /// </summary>
        private void btnWriteHoldingRegs_Click(object sender, EventArgs e)
        {
            if (!checkConnection())
                return;

            if (chkClear.Checked)
                txtLog.Text = "";

            try
            {
                UInt16 count = 0;
                UInt16 value = 0;
                if (!UInt16.TryParse(txtHoldingRegCount.Text, out count))
                {
                    MessageBox.Show("Please put a valid Holding Reg count");
                    return;
                }
                if (!UInt16.TryParse(txtHoldingRegValue.Text, out value))
                {
                    MessageBox.Show("Please put a valid Holding Reg value");
                    return;
                }

                UInt16[] data = new UInt16[1];
                data[0] = value;
                // A false return is logged as a failure. Exceptions from the board end up in the
                // log as well, through the catch below.
                if (board.writeRegisters((NemesisIIBoard.MODBUS_REGS)(cmbHoldingRegs.SelectedIndex + 1), data))
                {

                    string reg = cmbHoldingRegs.Items[cmbHoldingRegs.SelectedIndex].ToString();
                    addLog("Wrote: " + value.ToString() + " to " + reg);
                }
                else
                    addLog("Failed to write");
            }
            catch (Exception exp)
            {
                addLog(exp.Message);
            }
        }

        /// <summary>
        /// Uses the RTU object directly rather than the board, whatever connection mode is
        /// selected. The start offset is twice the combo index, so index 3 reads from offset 6. The
        /// log shows decimal first, then hex, which is the reverse of the other reads.
        /// </summary>
        private void btnReadNVRegs_Click(object sender, EventArgs e)
        {
            if (!checkConnection())
                return;

            if (chkClear.Checked)
                txtLog.Text = "";

            try
            {
                UInt16 count = 0;
                if (!UInt16.TryParse(txtNVRegCount.Text, out count))
                {
                    MessageBox.Show("Please put a valid NV Register count");
                    return;
                }

                UInt16[] registers = modbus.readNVMemory((UInt16)(cmbNVReg.SelectedIndex * 2), count);
                string txt = "";

                for (int i = 0; i < registers.Length; i++)
                {
                    if (cmbNVReg.SelectedIndex + i >= cmbNVReg.Items.Count)
                    {
                        // Unnamed entries show the plain index-plus-i value, not the doubled
                        // offset that was sent.
                        int offset = i + cmbNVReg.SelectedIndex;
                        txt = "Addr {" + offset.ToString() + "} = ";
                    }
                    else
                        txt = cmbNVReg.Items[cmbNVReg.SelectedIndex + i].ToString() + " = ";
                    addLog(txt + registers[i].ToString() + "  :  0x" + registers[i].ToString("X4"));
                }
            }
            catch (Exception exp)
            {
                addLog(exp.Message);
            }
        }

        /// <summary>
        /// As with the holding write, the count is only validated and a single value is written.
        /// </summary>
        private void btnWriteNVRegs_Click(object sender, EventArgs e)
        {
            if (!checkConnection())
                return;

            if (chkClear.Checked)
                txtLog.Text = "";

            try
            {
                UInt16 count = 0;
                UInt16 value = 0;
                if (!UInt16.TryParse(txtNVRegCount.Text, out count))
                {
                    MessageBox.Show("Please put a valid NV Reg count");
                    return;
                }
                if (!UInt16.TryParse(txtNVRegValue.Text, out value))
                {
                    MessageBox.Show("Please put a valid NV Reg value");
                    return;
                }

                UInt16[] data = new UInt16[1];
                data[0] = value;
                // The write offset is twice the index plus one, so index 3 writes to offset 7, one
                // above the offset the read handler uses for the same entry.
                if (modbus.writeNVMemory((UInt16)(cmbNVReg.SelectedIndex * 2 + 1), data))
                {
                    string reg = cmbNVReg.Items[cmbNVReg.SelectedIndex].ToString();
                    addLog("Wrote: " + value.ToString() + " to " + reg);
                }
                else
                    addLog("Failed to write");
            }
            catch (Exception exp)
            {
                addLog(exp.Message);
            }
        }

        /// <summary>
        /// The start command depends on StartStopMode. When it is 0, only the membrane run command
        /// is set to 1. Otherwise the manual local/remote input is set to 1 first, then the run
        /// command. Any exception from connecting or writing ends the handler in a message box.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (!checkConnection())
                {
                    MessageBox.Show("Could not connect to the board");
                    return;
                }

                if (board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.StartStopMode) == 0)
                {
                    board.writeRegister(NemesisIIBoard.INPUTS.ChillerRunCommandFromMembraneON_OFFPushButton, (UInt16)1);
                }
                else
                {
                    board.writeRegister(NemesisIIBoard.INPUTS.ManualInputForLocalAndRemote, (UInt16)1);
                    board.writeRegister(NemesisIIBoard.INPUTS.ChillerRunCommandFromMembraneON_OFFPushButton, (UInt16)1);
                }

                // Reads the resulting state back instead of assuming the command worked. 1 shows
                // green "Running", 0 shows grey "Stopped", and any other value is shown raw on
                // grey, such as "Chiller (2)".
                UInt16 val = board.readRegister(NemesisIIBoard.INPUTS.RunCommandFinal);
                if (val == 1)
                {
                    lblChillerStatus.Text = "Chiller Running";
                    lblChillerStatus.BackColor = Color.Green;
                }
                else if (val == 0)
                {
                    lblChillerStatus.Text = "Chiller Stopped";
                    lblChillerStatus.BackColor = Color.DarkGray;
                }
                else
                {
                    lblChillerStatus.Text = "Chiller (" + val.ToString() + ")";
                    lblChillerStatus.BackColor = Color.DarkGray;
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// The current label text decides the direction: "PSIG" calls setPressureUnits(false), and
        /// anything else calls it with true. The real-time section is then reread so the display
        /// follows the board.
        /// </summary>
        private void lblPressureUnits_Click(object sender, EventArgs e)
        {
            try
            {
                if (!checkConnection())
                    return;

                if (lblPressureUnits.Text == "PSIG")
                {
                    setPressureUnits(false);
                }
                else
                {
                    setPressureUnits(true);
                }
                readRealTimeSection();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Closing is refused while Auto Refresh is ticked, so the form never goes through
        /// FormClosing with that box checked.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if(chkAutoUpdate.Checked){
                MessageBox.Show("Please uncheck Auto Refresh before closing", "Close");
            }
            else
            {
                this.Close();
            }
        }
    
        /// <summary>
        /// Buttons are disabled for the whole operation. The early return after a failed connection
        /// still runs the finally block, so the buttons are always enabled again.
        /// </summary>
        private void changeTempUnits_Click(object sender, EventArgs e)
        {

            try
            {
                enableButtons(false);

                if (!checkConnection())
                    return;

                changeTempUnits();

                // The real-time section is reread here only when auto update is off. The
                // parameters are reread in every case.
                if (!chkAutoUpdate.Checked)
                {
                    readRealTimeSection();
                }
                readAllParams();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
            finally
            {
                enableButtons(true);
            }
        }

        /// <summary>
        /// The set-variable degrees label holds the current unit: "°F" leads to setTempUnits(true),
        /// and any other text, including "°C", to false.
        /// </summary>
        private void changeTempUnits()
        {
            char degSym = '°';
            // changes units when clicked on any of the degree labels
            if (lblSetVariableDegrees.Text == degSym + "F")
            {
                setTempUnits(true);
            }
            else
            {
                setTempUnits(false);
            }
        }

        /// <summary>
        /// The dialog opens 10 pixels up and left of the label's screen position. initialValue is
        /// overwritten only on OK, and the return value tells the caller whether it was.
        /// </summary>
        private bool getInput(ref double initialValue, Label lbl)
        {
            InputForm form = new InputForm();
            Point labelP = new Point(0, 0);
            labelP = lbl.PointToScreen(labelP);
            labelP.X -= 10;
            labelP.Y -= 10;
            form.setLabelPosition(labelP);
            form.setText(initialValue.ToString());
            form.setInputType(typeof(double));

            if (form.ShowDialog() == DialogResult.OK)
            {
                initialValue = form.getDouble();
                return true;
            }
            else
            {
                return false;
            }
        }

        private string getInput(string initialValue, Label lbl)
        {
            return getInput(initialValue, lbl, false);
        }

        /// <summary>
        /// On cancel, the caller gets back its own initial value unchanged. password only sets the
        /// form's isPassword flag.
        /// </summary>
        private string getInput(string initialValue, Label lbl, bool password)
        {
            InputForm form = new InputForm();
            form.isPassword = password;
            Point labelP = new Point(0, 0);
            labelP = lbl.PointToScreen(labelP);
            labelP.X -= 10;
            labelP.Y -= 10;
            form.setLabelPosition(labelP);
            form.setText(initialValue);
            form.setInputType(typeof(string));

            if (form.ShowDialog() == DialogResult.OK)
            {
                return form.getString();
            }
            else
            {
                return initialValue;
            }
        }

        private void lblPressure_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The unit register is read before the dialog opens. A value of 0 means Fahrenheit, and
        /// any other value is treated as Celsius. If the label text is not a number, the dialog
        /// starts at 0 and any value confirmed with OK is written. If it is a number, confirming
        /// the same value does nothing.
        /// </summary>
        private void lblSetVariableValue_Click(object sender, EventArgs e)
        {
            double engVal = 0;

            Label lbl = lblSetVariableValue;

            // The connection is checked here so the unit register can be read, and checked again
            // after the dialog.
            if (!checkConnection())
                return;

            bool celsiusMode = true;
            try
            {
                ushort val = board.readRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.FahrenheitOrCelcius);
                if (val == 0)
                    celsiusMode = false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                return;
            }

            if (!double.TryParse(lbl.Text, out engVal))
            {
                if (!getInput(ref engVal, lbl))
                    return;
            }
            else
            {
                double newEngVal = engVal;
                if (!getInput(ref newEngVal, lbl))
                    return;
                if (newEngVal == engVal)
                    return;
                else
                    engVal = newEngVal;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                // The label is updated before the write and keeps the user's units. After a failed
                // write it still shows the new value until the next read.
                lbl.Text = engVal.ToString("0.0");
                if (!celsiusMode)
                {
                    // The board is always given Celsius. For example, 68.0 entered in Fahrenheit
                    // becomes (68 − 32) × 5 / 9 = 20.0 before writeRegister is called with 10 as
                    // its last argument.
                    engVal = ((engVal - 32.0) * 5.0 / 9.0);
                }
                board.writeRegister(NemesisIIBoard.INPUTS.SetVariable, engVal, 10);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shutdown order: clear the flags and stop the timer, pause so other code can see them,
        /// close the serial link, pause again, close TCP only if it is connected, save settings,
        /// then kill the process. Killing the process ends any thread still running straight away,
        /// and nothing after that line runs, so saving has to come before it.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            running = false;
            timer1s.Stop();
            autoRefresh = false;
            Thread.Sleep(50);
            modbus.disconnect();
            Thread.Sleep(100);
            try
            {
                if (modbusTCP.connected)
                    modbusTCP.disconnect();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
            saveSettings();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// The code is typed into a masked dialog and the label is overwritten with a placeholder.
        /// A match reveals the factory parameter group and the calibration button. Cancel returns
        /// the empty initial string, which never matches.
        /// </summary>
        private void lblFactoryCode_Click(object sender, EventArgs e)
        {
            string initalValue = "";
            initalValue = getInput(initalValue, lblFactoryCode, true);
            lblFactoryCode.Text = "??????";

            if (initalValue == "214365")
            {
                grpFactoryParams.Visible = true;
                btnFactCalibration.Visible = true;
            }
        }


        /// <summary>
        /// Same edit pattern as the set variable, without unit conversion. The value is shown with
        /// one decimal and written with the argument 10. readAllParams sits in its own try, so it
        /// runs even if the write failed, and its errors are reported on their own.
        /// </summary>
        private void lblProportionalBand_Click(object sender, EventArgs e)
        {
            double engVal = 0;

            Label lbl = lblProportionalBand;

            if (!double.TryParse(lbl.Text, out engVal))
            {
                if (!getInput(ref engVal, lbl))
                    return;
            }
            else
            {
                double newEngVal = engVal;
                if (!getInput(ref newEngVal, lbl))
                    return;
                if (newEngVal == engVal)
                    return;
                else
                    engVal = newEngVal;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                lbl.Text = engVal.ToString("0.0");
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.ProportionalBand, engVal, 10);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

            try
            {
                readAllParams();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }


        }

        /// <summary>
        /// Shown and written as a whole number with the argument 1. ToString("0") rounds only the
        /// label: entering 12.7 shows "13" while 12.7 itself is passed to writeRegister.
        /// </summary>
        private void lblIntegralTime_Click(object sender, EventArgs e)
        {
            double engVal = 0;

            Label lbl = lblIntegralTime;

            if (!double.TryParse(lbl.Text, out engVal))
            {
                if (!getInput(ref engVal, lbl))
                    return;
            }
            else
            {
                double newEngVal = engVal;
                if (!getInput(ref newEngVal, lbl))
                    return;
                if (newEngVal == engVal)
                    return;
                else
                    engVal = newEngVal;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {
                lbl.Text = engVal.ToString("0");
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.IntegralTime, engVal, 1);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

            try
            {
                readAllParams();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

        }

        /// <summary>
        /// Same pattern as the proportional band: one decimal on the label, argument 10 on the
        /// write, then a full parameter reread that runs even if the write failed.
        /// </summary>
        private void lblDerivativeTime_Click(object sender, EventArgs e)
        {
            double engVal = 0;

            Label lbl = lblDerivativeTime;

            if (!double.TryParse(lbl.Text, out engVal))
            {
                if (!getInput(ref engVal, lbl))
                    return;
            }
            else
            {
                double newEngVal = engVal;
                if (!getInput(ref newEngVal, lbl))
                    return;
                if (newEngVal == engVal)
                    return;
                else
                    engVal = newEngVal;
            }

            if (!checkConnection())
            {
                MessageBox.Show("Could not connect to the board");
                return;
            }

            try
            {

                lbl.Text = engVal.ToString("0.0");
                board.writeRegister(NemesisIIBoard.UNIVERSAL_SETTINGS.DerivativeTimeInSeconds, engVal, 10);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

            try
            {
                readAllParams();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

        }

    }
}
