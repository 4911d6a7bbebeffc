using System;
using System.Windows.Forms;

namespace ServoGainAdjustment.AutomaticTuning
{
    public partial class AutotuneForm : Form
    {
        private static AutotuneForm _mInstance;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public static AutotuneForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new AutotuneForm();
                }
                return _mInstance;
            }
        }

        public AutotuneForm()
        {
            InitializeComponent();
        }

        private void AutotuneForm_Load(object sender, EventArgs e)
        {
            Icon = ServoGainAdjustmentComm.GetIcon();
        }
    }
}
