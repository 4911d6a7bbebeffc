using System;
using System.Windows.Forms;

namespace ServoNetworkDebug.UpdateEeprom
{
    /// <summary>
    /// Asks for the EEPROM image (.bin) to write into a drive.
    /// </summary>
    public partial class UpdateEepromForm : Form
    {
        public UpdateEepromForm(string slaveName)
        {
            InitializeComponent();
            lblDrive.Text = slaveName;
        }

        /// <summary>
        /// The chosen file, "" when none.
        /// </summary>
        public string selectfile
        {
            get { return txtFile.Text; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "EEPROM (*.bin)|*.bin" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = dialog.FileName;
                }
            }
        }
    }
}
