/*
 * Dialog that shows an error message and its details. The constructor stores both strings, and the
 * Load handler fills the label, the read-only text box and the system error icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Servo
{
    public partial class SystemExceptionForm : Form
    {
        private readonly string _errMsg;
        private readonly string _errInfo;

        public SystemExceptionForm(string errMsg, string errInfo)
        {
            InitializeComponent();
            _errMsg = errMsg;
            _errInfo = errInfo;
        }

        private void SystemExceptionForm_Load(object sender, EventArgs e)
        {
            pictureBox1.Image = SystemIcons.Error.ToBitmap();
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            lblErrMsg.Text = _errMsg;
            txtErrInfo.Text = _errInfo;
        }
    }
}
