/*
 * Shows a progress bar beside a description label, reached through a lazily created shared
 * instance; SetDexAndProgressBar routes both updates through Util.SyncInvoke with this form as
 * target.
 */
using System.Windows.Forms;
using Servo;
using Utility;

namespace Servo
{
    public partial class ProgressBarForm : Form
    {
        private static ProgressBarForm _mInstance;

        public static ProgressBarForm Instance
        {
            get
            {
                // A closed form is disposed, so a new one is built instead of handing out the dead
                // instance.
                if (_mInstance == null || _mInstance.IsDisposed)
                    _mInstance = new ProgressBarForm();
                return _mInstance;
            }
        }

        public ProgressBarForm()
        {
            InitializeComponent();
            progressBar1.Value = 0;
        }

        public void SetDexAndProgressBar(string des, int val)
        {
            Util.SyncInvoke(this,
                            delegate
                            {
                                label2.Text = des;
                                progressBar1.Value = val;
                            });
        }
    }
}
