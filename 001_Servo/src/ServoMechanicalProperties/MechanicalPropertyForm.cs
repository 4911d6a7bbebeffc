using System;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoMechanicalProperties
{
    public partial class MechanicalPropertyForm : DockContent
    {
        private static MechanicalPropertyForm _mInstance;

        /// <summary>
        /// A closed DockContent is disposed, so a new form is created on the next access.
        /// </summary>
        public static MechanicalPropertyForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new MechanicalPropertyForm();
                }
                return _mInstance;
            }
        }

        public MechanicalPropertyForm()
        {
            InitializeComponent();
        }

        private void MechanicalPropertyForm_Load(object sender, EventArgs e)
        {
            Icon = MachPaopertiesComm.GetIcon();
        }
    }
}
