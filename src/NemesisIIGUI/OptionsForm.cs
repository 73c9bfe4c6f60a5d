/*
 * Loads the saved serial port and IP address into the dialog when it opens and, on OK, writes the
 * two fields back to config.xml beside the executable, then closes with DialogResult.OK.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using SettingsStore;

namespace NemesisIIGUI
{
    /// <summary>
    /// Chooses the serial port and the board's IP address; OK writes them to config.xml under the
    /// keys MainForm.loadSettings reads.
    /// </summary>
    public partial class OptionsForm : Form
    {
        public OptionsForm()
        {
            InitializeComponent();
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            Settings settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");
            // The ports present now are listed first, and the saved name is set as the text
            // afterwards.
            cmbComm.Items.AddRange(SerialPort.GetPortNames());
            // A missing file, section or key leaves the field empty.
            cmbComm.Text = settings.ReadString("Modbus", "SerialPort", "");
            txtIPAddress.Text = settings.ReadString("Modbus", "IPAddress", "");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A fresh Settings reloads the file, so sections written since the form opened survive
            // when Save rewrites it.
            Settings settings = new Settings(Application.StartupPath + "\\config.xml", "Settings");
            settings.WriteString("Modbus", "SerialPort", cmbComm.Text);
            settings.WriteString("Modbus", "IPAddress", txtIPAddress.Text);
            settings.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
