using System;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoAlarm
{
    public partial class AlarmForm : DockContent
    {
        private static AlarmForm _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static AlarmForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new AlarmForm();
                }
                return _mInstance;
            }
        }

        public AlarmForm()
        {
            InitializeComponent();
        }

        private void AlarmForm_Load(object sender, EventArgs e)
        {
            Icon = ServoAlarmComm.GetIcon();
        }
    }
}
