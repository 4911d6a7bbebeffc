using System;
using System.Windows.Forms;

namespace ServoTestRun
{
    public partial class TestRunForm : Form
    {
        private static TestRunForm _mInstance;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public static TestRunForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new TestRunForm();
                }
                return _mInstance;
            }
        }

        public TestRunForm()
        {
            InitializeComponent();
        }

        private void TestRunForm_Load(object sender, EventArgs e)
        {
            Icon = ServoTestRunComm.GetIcon();
        }
    }
}
