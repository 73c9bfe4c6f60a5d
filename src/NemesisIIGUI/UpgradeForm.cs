/*
 * Sends a firmware binary to the board and reads the application firmware version over Modbus. On
 * load, the form restores the file path from config.xml and lists the serial ports. It closes at
 * once unless the saved Modbus port is present now; that port becomes the text of the hidden combo
 * box that is passed to the upgrade. The upgrade releases the Modbus connection and gives
 * board.upgrade two callbacks, whose helpers check InvokeRequired and move each update onto the UI
 * thread before touching controls. A non-empty status disables the file and upgrade buttons; an
 * empty status hides the progress bar and enables them again.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.IO;
using SettingsStore;

namespace NemesisIIGUI
{
    public partial class UpgradeForm : Form
    {
        private NemesisIIBoard board;
        private Modbus.ModbusRTU modbus;

        public UpgradeForm(NemesisIIBoard board, Modbus.ModbusRTU modbus)
        {
            InitializeComponent();
            this.board = board;
            this.modbus = modbus;
        }

        SerialPort sp = new SerialPort();

        string commPortName = "";
        string UpgradeFileName = "";

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            try
            {
                // Modbus is disconnected and given 100 ms before board.upgrade receives the port
                // name from cmbComm.
                modbus.disconnect();
                Thread.Sleep(100);

                board.upgrade(lblUpgradePath.Text, new AddInt(upgradeProgress), new AddString(upgradeStatus), cmbComm.Text);
            }
            catch (Exception err)
            {
                MessageBox.Show( err.Message );
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UpgradeForm_Load(object sender, EventArgs e)
        {
            UpgradeFileDialog.Filter = "Binary File|*.bin";
            loadSettings();
        }

        private void loadSettings()
        {
            Settings settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");
            UpgradeFileDialog.FileName = settings.ReadString("Settings", "UpgradeFileName", "App.bin");
            lblUpgradePath.Text = UpgradeFileDialog.FileName;

            //load available ports in comboboxes
            string[] ports = SerialPort.GetPortNames();
            
            //add ports to comboboxexs
            for (int port1 = 0; port1 < ports.Length; port1++)
            {
                cmbComm.Items.Add(ports[port1]);
            }
            
            commPortName = settings.ReadString("Modbus", "SerialPort", "");
            for (int port1 = 0; port1 < ports.Length; port1++)
            {
                if (ports[port1] == commPortName)
                {
                    cmbComm.Text = commPortName;
                }
            }

            //test the selected comm port 
            if ((commPortName == "")||(cmbComm.Text != commPortName))//no comm port has yet been set
            {
                // Reached when no Modbus port is saved or the saved one is not among the ports
                // present now, since cmbComm.Text is set only on a match.
                MessageBox.Show("Select a valid comm port in the \r\n\"Settings -> Comms...\" menu item", "Invalid comm port");
                // Closing during Load still raises FormClosing, so saveSettings runs and writes
                // whatever the combo box holds.
                Close();    //close this if no valid comm port is selected
            }

        }
        
        /// <summary>
        /// Stores the combo box text under the Debug section, while loading reads the port from the
        /// Modbus section.
        /// </summary>
        private void saveSettings()
        {
            Settings settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");

            //update settings object with current state
            settings.WriteString("Debug", "SerialPort", cmbComm.Text);

            //save settings to disk
            settings.Save();
            
        }

        /// <summary>
        /// An empty string marks the end of an upgrade; any other text is shown as progress status.
        /// </summary>
        private void upgradeStatus(string status)
        {
            if (status.Length == 0)
            {
                hideProgressBar();
            }
            else
            {
                setStatus(status);
            }
        }
        private void upgradeProgress(int percentDone)
        {
            setProgressBarValue(percentDone);
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            Settings settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");
            UpgradeFileName = settings.ReadString("Settings", "UpgradeFileName", "App.bin");

            // On cancel, neither the label nor the config file changes.
            if (UpgradeFileDialog.ShowDialog() == DialogResult.OK)
            {
                UpgradeFileName = UpgradeFileDialog.FileName;
                lblUpgradePath.Text = UpgradeFileDialog.FileName;

                settings.WriteString("Settings", "UpgradeFileName", UpgradeFileName);
                settings.Save();
            }
   
        }
        /// <summary>
        /// The value must lie within the bar's Minimum and Maximum, 0 to 100 by default, or the
        /// setter throws. The bar becomes visible on the first progress update.
        /// </summary>
        private void setProgressBarValue(int value)
        {
            if (progUpgrade.InvokeRequired == true)
            {
                progUpgrade.Invoke(new AddInt(setProgressBarValue), value);
            }
            else
            {
                progUpgrade.Value = value;
                if (progUpgrade.Visible == false)
                    progUpgrade.Visible = true;
            }
        }
        private void hideProgressBar()
        {
            if (progUpgrade.InvokeRequired == true)
            {
                progUpgrade.Invoke(new VoidDelegate(hideProgressBar));
            }
            else
            {
                progUpgrade.Visible = false;
                progUpgrade.Value = 0;
                btnChange.Enabled = true;
                btnUpgrade.Enabled = true;
            }
        }
        private void setStatus(string textToAdd)
        {
            if (lblStatus.InvokeRequired == true)
            {
                lblStatus.Invoke(new AddString(setStatus), textToAdd);
            }
            else
            {
                lblStatus.Text = textToAdd;
                btnChange.Enabled = false;
                btnUpgrade.Enabled = false;
            }
        }
 
        private void UpgradeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveSettings();
        }
        /// <summary>
        /// Takes the high byte as major and the low byte as revision, both printed in hex so BCD
        /// digits appear as decimal digits. For example, 0x0123 gives "1.23", and 0x0205 gives
        /// "2.05" because the revision is padded to two digits.
        /// </summary>
        public string BCDToVersion(ushort value)
        {
            ushort firmwareVersionRev = (ushort)(value & 0x00FF);
            ushort firmwareVersionMaj = (ushort)(value >> 8);

            return firmwareVersionMaj.ToString("X") + "." + firmwareVersionRev.ToString("X2");
        }


        private void btnGetAppVersion_Click(object sender, EventArgs e)
        {
            // If the connect fails, the message is shown but the register reads are still
            // attempted, and their error then appears in the status label.
            if (!modbus.isConnected)
            {
                 Settings settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");
                string comPort = settings.ReadString("Modbus", "SerialPort", "");
                try
                {
                    modbus.connect(comPort);

               }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "(" + comPort + ")");
                }
            }
            try
            {
                ushort versionApp = board.readRegister(NemesisIIBoard.INPUT_REGS.FIRMWARE_APP_VERSION);
                ushort buildApp = board.readRegister(NemesisIIBoard.INPUT_REGS.FIRMWARE_APP_BUILD);

                // With version 0x0123 and build 0x0042, the label shows "v1.23.0042".
                string appFirmware = BCDToVersion(versionApp) + "." + buildApp.ToString("X4");
                lblStatus.Text = "v" + appFirmware;
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }

        }


    }
}
