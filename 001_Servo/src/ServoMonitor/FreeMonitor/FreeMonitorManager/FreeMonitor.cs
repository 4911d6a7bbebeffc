using System;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoMonitor.FreeMonitor.FreeMonitorManager
{
    public partial class FreeMonitor : DockContent
    {
        private static FreeMonitor _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static FreeMonitor Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new FreeMonitor();
                }
                return _mInstance;
            }
        }

        public FreeMonitor()
        {
            InitializeComponent();
        }

        private void FreeMonitor_Load(object sender, EventArgs e)
        {
            Icon = ServoMonitorComm.GetIcon();
        }
    }
}
