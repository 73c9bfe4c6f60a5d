/*
 * Builds one grid row per calibration register name, then fills the value column by reading a
 * single contiguous block of registers that starts at CAL_RTD_REF_LOW. Writing sends the whole
 * column back as one block and then reads it again. Board or parse errors appear in a message box
 * instead of propagating.
 */
using System;
using System.Windows.Forms;

namespace NemesisIIGUI
{
    /// <summary>
    /// Lists every CALIBRATION_REGS register with its value read from the board; Write sends the
    /// edited values back as one block.
    /// </summary>
    public partial class CalibrationForm : Form
    {
        private NemesisIIBoard board;

        public CalibrationForm(NemesisIIBoard board)
        {
            InitializeComponent();
            this.board = board;
        }

        private void CalibrationForm_Load(object sender, EventArgs e)
        {
            // Enum.GetNames orders names by their underlying value. Rows must exist before the
            // read, because their count sets how many registers are fetched.
            foreach (string name in Enum.GetNames(typeof(NemesisIIBoard.CALIBRATION_REGS)))
                dgvCalibration.Rows.Add(name, "");
            readCalibration();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            readCalibration();
        }

        private void readCalibration()
        {
            try
            {
                ushort[] values = board.readRegisters(NemesisIIBoard.CALIBRATION_REGS.CAL_RTD_REF_LOW, (ushort)dgvCalibration.Rows.Count);
                // The loop follows the reply length, so a shorter reply leaves the later rows
                // unchanged.
                for (int i = 0; i < values.Length; i++)
                    dgvCalibration.Rows[i].Cells[1].Value = values[i].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits a cell that is still being typed in; without it the old value
                // would be parsed.
                dgvCalibration.EndEdit();
                ushort[] values = new ushort[dgvCalibration.Rows.Count];
                // ushort.Parse throws on an empty cell or on anything outside 0 to 65535, such as
                // "70000". Parsing ends before writeRegisters, so one bad cell means nothing is
                // sent.
                for (int i = 0; i < values.Length; i++)
                    values[i] = ushort.Parse(Convert.ToString(dgvCalibration.Rows[i].Cells[1].Value));
                board.writeRegisters(NemesisIIBoard.CALIBRATION_REGS.CAL_RTD_REF_LOW, values);
                // Re-reading shows what the board now holds.
                readCalibration();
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
