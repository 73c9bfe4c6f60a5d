/*
 * Reads ten registers from IPADDR_UPPER in one call: offsets 0-1 hold the IP address, 2-3 the
 * gateway, 4-5 the net mask, 6-8 the MAC and 9 the config value. Writing fills a ten-register
 * array in that same layout. The factory view writes all ten registers, while the normal view
 * writes the three addresses as one block and the config register on its own. Every successful
 * write is followed by a fresh read, and any failure is shown in a message box.
 */
using System;
using System.Windows.Forms;

namespace NemesisIIGUI
{
    /// <summary>
    /// Shows and writes the board's IP_CONFIG registers. Each address is an UPPER/LOWER pair,
    /// UPPER holding the first two octets high byte first; the MAC is UPPER/MIDDLE/LOWER, two
    /// bytes each, and can be changed only from the factory view.
    /// </summary>
    public partial class IPConfigForm : Form
    {
        private NemesisIIBoard board;
        private bool factory;

        public IPConfigForm(NemesisIIBoard board, bool factory)
        {
            InitializeComponent();
            this.board = board;
            this.factory = factory;
            // btnWrite_Click parses the MAC only in the factory view, so the box is read-only
            // everywhere else.
            txtMAC.ReadOnly = !factory;
        }

        private void IPConfigForm_Load(object sender, EventArgs e)
        {
            readSettings();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            readSettings();
        }

        private void readSettings()
        {
            try
            {
                ushort[] regs = board.readRegisters(NemesisIIBoard.IP_CONFIG.IPADDR_UPPER, 10);
                ipAddress.Text = toAddress(regs, 0);
                gateway.Text = toAddress(regs, 2);
                netMask.Text = toAddress(regs, 4);
                // Each MAC register is split into its high byte and then its low byte, each as two
                // hex digits; for example 0x1A2B gives "1A-2B".
                txtMAC.Text = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}", regs[6] >> 8, regs[6] & 0xFF,
                    regs[7] >> 8, regs[7] & 0xFF, regs[8] >> 8, regs[8] & 0xFF);
                txtConfig.Text = regs[9].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private string toAddress(ushort[] regs, int index)
        {
            return (regs[index] >> 8) + "." + (regs[index] & 0xFF) + "." + (regs[index + 1] >> 8) + "." + (regs[index + 1] & 0xFF);
        }

        /// <summary>
        /// Packs two bytes per register, the first one high.
        /// </summary>
        private void toRegisters(byte[] bytes, ushort[] regs, int index)
        {
            // Expects an even byte count. Four address bytes fill two registers and six MAC bytes
            // fill three; {192,168,1,1} becomes 0xC0A8, 0x0101.
            for (int i = 0; i < bytes.Length; i += 2)
                regs[index + i / 2] = (ushort)((bytes[i] << 8) | bytes[i + 1]);
        }

        /// <summary>
        /// Without the factory view the MAC registers are left as they are.
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            try
            {
                ushort[] regs = new ushort[10];
                toRegisters(ipAddress.GetAddressBytes(), regs, 0);
                toRegisters(gateway.GetAddressBytes(), regs, 2);
                toRegisters(netMask.GetAddressBytes(), regs, 4);
                // The config text is parsed before any write, so invalid text aborts with nothing
                // sent.
                regs[9] = ushort.Parse(txtConfig.Text);
                if (factory)
                {
                    // Accepts either '-' or ':' as the separator. Each part is parsed as hex, and
                    // a part that is not hex or is above FF throws before any register is written.
                    string[] parts = txtMAC.Text.Split('-', ':');
                    if (parts.Length != 6)
                        throw new FormatException("'" + txtMAC.Text + "' is not a MAC address");
                    byte[] mac = new byte[6];
                    for (int i = 0; i < 6; i++)
                        mac[i] = Convert.ToByte(parts[i], 16);
                    toRegisters(mac, regs, 6);
                    board.writeRegisters(NemesisIIBoard.IP_CONFIG.IPADDR_UPPER, regs);
                }
                else
                {
                    // Only offsets 0-5 go out as a block, and regs[9] goes to IPADDR_CONFIG. The
                    // MAC entries, still zero, are never sent.
                    board.writeRegisters(NemesisIIBoard.IP_CONFIG.IPADDR_UPPER, new ushort[] { regs[0], regs[1], regs[2], regs[3], regs[4], regs[5] });
                    board.writeRegister(NemesisIIBoard.IP_CONFIG.IPADDR_CONFIG, regs[9]);
                }
                readSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
