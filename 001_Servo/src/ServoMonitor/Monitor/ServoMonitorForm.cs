using System;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoMonitor.Monitor
{
    public partial class ServoMonitorForm : DockContent
    {
        private static ServoMonitorForm _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static ServoMonitorForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new ServoMonitorForm();
                }
                return _mInstance;
            }
        }

        public ServoMonitorForm()
        {
            InitializeComponent();
        }

        private void ServoMonitorForm_Load(object sender, EventArgs e)
        {
            Icon = ServoMonitorComm.GetIcon();
        }
    }
}
