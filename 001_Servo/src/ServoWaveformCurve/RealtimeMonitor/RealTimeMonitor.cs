using System;
using Utility.ServoDataStructure;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoWaveformCurve.RealtimeMonitor
{
    public partial class RealTimeMonitor : DockContent
    {
        private static RealTimeMonitor _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static RealTimeMonitor Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new RealTimeMonitor();
                }
                return _mInstance;
            }
        }

        /// <summary>
        /// True when the window shows a saved record (.rsvm) instead of sampling the drive.
        /// </summary>
        public bool IsOpenFile;

        /// <summary>
        /// The record shown when IsOpenFile is true.
        /// </summary>
        public RealTimeDatas Datas;

        /// <summary>
        /// Path of the record shown when IsOpenFile is true.
        /// </summary>
        public string FilePath;

        public RealTimeMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler for NotifyEvent.ChangeRTControlsState (a ControlEnableState argument).
        /// </summary>
        public EventHandler GetHandler()
        {
            return ChangeRTControlsState;
        }

        private void ChangeRTControlsState(object sender, EventArgs e)
        {
        }

        private void RealTimeMonitor_Load(object sender, EventArgs e)
        {
            Icon = WaveformCurveComm.GetIcon();
        }
    }
}
