/*
 * Callers set the preset text, input type, password masking and position before ShowDialog. After
 * an OK result they read the entry with getString or getDouble.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NemesisIIGUI
{
    /// <summary>
    /// Modal prompt for one value, placed over the label being edited. With typeof(double) an
    /// entry that does not parse is refused and the dialog stays open.
    /// </summary>
    public partial class InputForm : Form
    {
        /// <summary>
        /// With the default of string, OK accepts any text.
        /// </summary>
        private Type inputType = typeof(string);

        public InputForm()
        {
            InitializeComponent();
        }

        public bool isPassword
        {
            get { return txtInput.UseSystemPasswordChar; }
            set { txtInput.UseSystemPasswordChar = value; }
        }

        public void setLabelPosition(Point position)
        {
            // Manual start position is needed, or the form's default placement would override
            // Location when it is shown.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = position;
        }

        public void setText(string text)
        {
            txtInput.Text = text;
            // Selecting all lets typing replace the preset value.
            txtInput.SelectAll();
        }

        public void setInputType(Type type)
        {
            inputType = type;
        }

        public double getDouble()
        {
            // Throws on non-numeric text; with typeof(double) set, OK has already checked the text
            // with TryParse.
            return double.Parse(txtInput.Text);
        }

        public string getString()
        {
            return txtInput.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double value;
            // Returning without setting DialogResult keeps the dialog open. Other input types skip
            // this check.
            if (inputType == typeof(double) && !double.TryParse(txtInput.Text, out value))
            {
                MessageBox.Show("Please enter a number", "Invalid entry");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
