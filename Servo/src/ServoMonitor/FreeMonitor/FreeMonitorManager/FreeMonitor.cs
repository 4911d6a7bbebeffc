using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoMonitor.FreeMonitor.FreeMonitorManager
{
    /// <summary>
    /// The U parameters of the current project that the user ticks, with their values read from
    /// the drive.
    /// </summary>
    public partial class FreeMonitor : DockContent
    {
        private static FreeMonitor _mInstance;
        private List<RealParaItem> _params;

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
            dgvMonitor.LoadStatusRegisters();
            Util.InitCombox(cboAxis, InteractiveInterface.GetAxisCount().ConvertAll(slaveAdd => new ItemStruct(string.Format(Lang.Tr("轴{0}"), slaveAdd + 1), slaveAdd)));
            cboAxis.SelectedIndex = 0;
            // The U parameters of the project's overview group.
            _params = InteractiveInterface.GetAllGroupParas(0)
                .FindParams(InteractiveInterface.GetParamInfo, InteractiveInterface.IsExistParam)
                .FindAll(item => item.SerialNumber.StartsWith("U", StringComparison.Ordinal))
                .Distinct().ToList();
            _params.ForEach(item => clbParams.Items.Add(item.SerialNumber + "  " + item.Name));
        }

        private void cboAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvMonitor.SlaveAdd = (byte)((ItemStruct)cboAxis.SelectedItem).Value;
        }

        /// <summary>
        /// The grid shows the ticked parameters; ItemCheck comes before the item's state changes.
        /// </summary>
        private void clbParams_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            dgvMonitor.ShowParams(_params.Where((item, i) =>
                i == e.Index ? e.NewValue == CheckState.Checked : clbParams.GetItemChecked(i)).ToList());
        }
    }
}
