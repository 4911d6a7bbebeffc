using System;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoWaveformCurve.CurveAcquisition
{
    public partial class CurveCollection : DockContent
    {
        private static CurveCollection _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static CurveCollection Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new CurveCollection();
                }
                return _mInstance;
            }
        }

        /// <summary>
        /// Sampling configuration of this window.
        /// </summary>
        public SampleConfig Config = new SampleConfig();

        public CurveCollection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler for NotifyEvent.OnEvent (Modbus reads). It is always the same method of this
        /// form, so the delegate given to += removes with -=.
        /// </summary>
        public EventHandler GetHandler()
        {
            return ModbusRead_OnEvent;
        }

        private void ModbusRead_OnEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Redraws the window from the project's sample data (WaveformCurveComm.GetSampData).
        /// </summary>
        public void RefreshForm()
        {
        }

        private void CurveCollection_Load(object sender, EventArgs e)
        {
            Icon = WaveformCurveComm.GetIcon();
        }
    }
}
