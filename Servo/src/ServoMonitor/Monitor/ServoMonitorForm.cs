using System;
using System.Collections.Generic;
using Utility;
using Utility.ServoDataStructure;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoMonitor.Monitor
{
    /// <summary>
    /// The monitor groups of the lib's monitor table, one at a time, with their values read from
    /// the drive.
    /// </summary>
    public partial class ServoMonitorForm : DockContent
    {
        /// <summary>
        /// Monitor tables of DS5 and later drives and of the older ones.
        /// </summary>
        public const string MonitorTypeFile = "MonitorType.xml";
        public const string MonitorTypeFileDs3 = "MonitorTypeDS3.xml";

        private static ServoMonitorForm _mInstance;
        private readonly List<List<RealParaItem>> _groupParams = new List<List<RealParaItem>>();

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
            dgvMonitor.LoadStatusRegisters();
            Util.InitCombox(cboAxis, InteractiveInterface.GetAxisCount().ConvertAll(slaveAdd => new ItemStruct(string.Format(Lang.Tr("轴{0}"), slaveAdd + 1), slaveAdd)));
            // A group lists parameter names; the connected model's table gives each its serial,
            // and names the model lacks are left out, as are groups left empty.
            Comm.GetAllMonitorType(ServoMonitorComm.IsAfterDS5() ? MonitorTypeFile : MonitorTypeFileDs3).MonitorTypes.ForEach(group =>
            {
                var items = group.AllSNs.ConvertAll(ServoMonitorComm.GetFirstSerial.Invoke)
                                 .FindAll(serial => serial != null)
                                 .ConvertAll(InteractiveInterface.GetParamInfo.Invoke);
                if (items.Count == 0)
                {
                    return;
                }
                _groupParams.Add(items);
                cboGroup.Items.Add(Lang.Nation == "zh-CHS" ? group.Name : group.Name_En);
            });
            cboAxis.SelectedIndex = 0;
            cboGroup.SelectedIndex = 0;
        }

        private void cboAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvMonitor.SlaveAdd = (byte)((ItemStruct)cboAxis.SelectedItem).Value;
        }

        private void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvMonitor.ShowParams(_groupParams[cboGroup.SelectedIndex]);
        }
    }
}
