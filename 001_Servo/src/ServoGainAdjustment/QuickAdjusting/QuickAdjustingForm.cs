using System;
using System.Windows.Forms;

namespace ServoGainAdjustment.QuickAdjusting
{
    public partial class QuickAdjustingForm : Form
    {
        private static QuickAdjustingForm _mInstance;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public static QuickAdjustingForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new QuickAdjustingForm();
                }
                return _mInstance;
            }
        }

        public QuickAdjustingForm()
        {
            InitializeComponent();
        }

        private void QuickAdjustingForm_Load(object sender, EventArgs e)
        {
            Icon = ServoGainAdjustmentComm.GetIcon();
        }

        /// <summary>
        /// The main tool disables its parameter, curve and mechanical views while this form is
        /// open; closing it enables them again.
        /// </summary>
        private void QuickAdjustingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ServoGainAdjustmentComm.SetFormState();
        }
    }
}
