using System;
using System.Windows.Forms;

namespace ServoGainAdjustment.AutomaticTuning
{
    public partial class OldAutotuneForm : Form
    {
        private static OldAutotuneForm _mInstance;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public static OldAutotuneForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new OldAutotuneForm();
                }
                return _mInstance;
            }
        }

        public OldAutotuneForm()
        {
            InitializeComponent();
        }

        private void OldAutotuneForm_Load(object sender, EventArgs e)
        {
            Icon = ServoGainAdjustmentComm.GetIcon();
        }
    }
}
