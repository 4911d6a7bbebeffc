using System;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace ServoGainAdjustment.QuickAdjusting
{
    /// <summary>
    /// Quick adjust: the gain parameters of the auto-tuning table with the drive's values; a rigidity
    /// level or gain the user changes is written to the drive at once.
    /// </summary>
    public partial class QuickAdjustingForm : Form
    {
        private static QuickAdjustingForm _mInstance;

        private AutoTuneParas _paras;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public static QuickAdjustingForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new QuickAdjustingForm();
                }
                return _mInstance;
            }
        }

        public QuickAdjustingForm()
        {
            InitializeComponent();
        }

        private byte Axis
        {
            get { return (byte)cboAxis.SelectedItem; }
        }

        private void QuickAdjustingForm_Load(object sender, EventArgs e)
        {
            Icon = ServoGainAdjustmentComm.GetIcon();
            _paras = AutoTune.ReadParas();
            _paras.RelatedParas.ForEach(serialNumber =>
            {
                var item = InteractiveInterface.GetParamInfo(serialNumber);
                dgvParams.Rows[dgvParams.Rows.Add(serialNumber, item.Name, "", item.Unit)].Tag = item;
            });
            // Axes count from 0; they show from 1, as the status bar shows them.
            cboAxis.Format += (o, a) => a.Value = Convert.ToInt32(a.ListItem) + 1;
            cboAxis.DataSource = InteractiveInterface.GetAxisCount();
        }

        private void cboAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            Util.Send(ReadBack);
        }

        /// <summary>
        /// Reads the parameters of the axis from the drive into the project and shows them.
        /// </summary>
        private void ReadBack()
        {
            var values = InteractiveInterface.ReadMultParam(Axis, _paras.RelatedParas.ConvertAll(s => new ServoParaVal(s)));
            InteractiveInterface.UpdataMultParams(Axis, values);
            InteractiveInterface.Notify();
            foreach (DataGridViewRow row in dgvParams.Rows)
            {
                var item = (RealParaItem)row.Tag;
                row.Cells[colValue.Index].Value = item.GetValue(values.Find(v => v.SerialNumber == item.SerialNumber).Value);
            }
        }

        /// <summary>
        /// A changed value goes to the drive and the project; the drive's values are read back. A
        /// value out of the parameter's range is refused and the project's shown again.
        /// </summary>
        private void dgvParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var item = (RealParaItem)dgvParams.Rows[e.RowIndex].Tag;
            var cell = dgvParams[e.ColumnIndex, e.RowIndex];
            int value = InteractiveInterface.GetParamVal(Axis, item.SerialNumber).Value;
            string errMsg;
            if (!item.IsValueValid(cell, out errMsg))
            {
                Util.ShowErrMsg(errMsg);
                cell.Value = item.GetValue(value);
                return;
            }
            var para = new ServoParaVal(item.SerialNumber, item.GetValue(cell.Value.ToString()));
            if (para.Value == value)
            {
                return;
            }
            Util.Send(() =>
            {
                InteractiveInterface.WriteSingleParam(Axis, para);
                InteractiveInterface.UpdataSingleParams(Axis, para);
                ReadBack();
            });
        }

        /// <summary>
        /// The main tool disables its parameter, curve and mechanical views while this form is
        /// open; closing it enables them again.
        /// </summary>
        private void QuickAdjustingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ServoGainAdjustmentComm.SetFormState();
        }
    }
}
