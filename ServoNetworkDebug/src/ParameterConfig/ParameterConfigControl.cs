using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.ParameterConfig
{
    /// <summary>
    /// One drive's parameters by group (P0, P1, ... U0, ...), one value column per axis. P values
    /// are editable; an edit is kept by the drive object until it is written.
    /// </summary>
    public partial class ParameterConfigControl : UserControl
    {
        private readonly Servo _servo;

        /// <summary>
        /// The parameters of the group shown, one per row.
        /// </summary>
        private List<RealParaItem> _shown = new List<RealParaItem>();

        /// <summary>
        /// Column of the first axis' values; the other axes follow.
        /// </summary>
        private const int FirstValueColumn = 2;

        public ParameterConfigControl(Servo servo)
        {
            _servo = servo;
            InitializeComponent();
        }

        /// <summary>
        /// Builds the axis columns and the group list and shows the first group. From then on
        /// NotifyManager.RefreshUI shows the drive's values again.
        /// </summary>
        public void LoadControl()
        {
            for (int i = 0; i < _servo.AxisList.Count; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = _servo.AxisList.Count == 1 ? Lang.Tr("设定值") : string.Format("{0} {1}", Lang.Tr("轴"), _servo.AxisList[i] + 1);
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvParams.Columns.Insert(FirstValueColumn + i, column);
            }
            lstGroups.Items.Clear();
            lstGroups.Items.AddRange(_servo.Params.Select(GroupOf).Distinct().ToArray<object>());
            NotifyManager.RefreshUI.ERefreshUI += ShowValues;
            Disposed += (sender, e) => NotifyManager.RefreshUI.ERefreshUI -= ShowValues;
            if (lstGroups.Items.Count > 0)
            {
                lstGroups.SelectedIndex = 0;
            }
        }

        private static string GroupOf(RealParaItem item)
        {
            return item.SerialNumber.Substring(0, 2);
        }

        private void lstGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            string group = (string)lstGroups.SelectedItem;
            _shown = _servo.Params.Where(p => GroupOf(p) == group).ToList();
            dgvParams.Rows.Clear();
            foreach (RealParaItem item in _shown)
            {
                List<object> cells = new List<object> { item.SerialNumber, item.Name };
                cells.AddRange(_servo.AxisList.Select(a => (object)""));
                cells.Add(item.Unit);
                cells.Add(string.Format("{0}～{1}", item.GetValue(item.Min), item.GetValue(item.Max)));
                cells.Add(item.GetValue(item.DefaultValue));
                DataGridViewRow row = dgvParams.Rows[dgvParams.Rows.Add(cells.ToArray())];
                row.Cells[1].ToolTipText = item.Description;
                for (int i = 0; i < _servo.AxisList.Count; i++)
                {
                    // U groups are the drive's monitor values.
                    row.Cells[FirstValueColumn + i].ReadOnly = group[0] == 'U';
                }
            }
            ShowValues();
        }

        /// <summary>
        /// Shows the values of the group's parameters; edits not yet written are yellow.
        /// </summary>
        private void ShowValues()
        {
            for (int r = 0; r < _shown.Count && r < dgvParams.Rows.Count; r++)
            {
                for (int i = 0; i < _servo.AxisList.Count; i++)
                {
                    byte axis = _servo.AxisList[i];
                    DataGridViewCell cell = dgvParams.Rows[r].Cells[FirstValueColumn + i];
                    cell.Value = _shown[r].GetValue(_servo.GetValue(axis, _shown[r].SerialNumber));
                    cell.Style.BackColor = _servo.IsChanged(axis, _shown[r].SerialNumber) ? Color.Yellow : Color.Empty;
                }
            }
        }

        private void dgvParams_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!dgvParams.IsCurrentCellInEditMode || e.ColumnIndex < FirstValueColumn)
            {
                return;
            }
            RefuseInvalid(_shown[e.RowIndex], dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex], e);
        }

        /// <summary>
        /// Refuses an edited value that RealParaItem.IsValueValid rejects: it stays in the cell,
        /// with the check's message as the cell's error. Quick adjust's grid refuses the same way.
        /// </summary>
        internal static void RefuseInvalid(RealParaItem item, DataGridViewCell cell, DataGridViewCellValidatingEventArgs e)
        {
            string error;
            cell.ErrorText = item.IsValueValid(cell, out error) ? "" : error;
            e.Cancel = cell.ErrorText != "";
        }

        private void dgvParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            RealParaItem item = _shown[e.RowIndex];
            byte axis = _servo.AxisList[e.ColumnIndex - FirstValueColumn];
            _servo.SetValue(axis, item.SerialNumber, item.GetValue(dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()));
            ShowValues();
        }

        /// <summary>
        /// Selects the next parameter after the selected one whose serial or name contains the
        /// text, in any group.
        /// </summary>
        public void Search(string text)
        {
            int count = _servo.Params.Count;
            int start = dgvParams.CurrentRow == null ? 0 : _servo.Params.IndexOf(_shown[dgvParams.CurrentRow.Index]) + 1;
            for (int n = 0; n < count; n++)
            {
                RealParaItem item = _servo.Params[(start + n) % count];
                if (item.SerialNumber.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                    || (item.Name ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    lstGroups.SelectedItem = GroupOf(item);
                    DataGridViewRow row = dgvParams.Rows[_shown.IndexOf(item)];
                    dgvParams.CurrentCell = row.Cells[0];
                    dgvParams.ClearSelection();
                    row.Selected = true;
                    return;
                }
            }
            Util.ShowInfoMsg(Lang.Tr("未找到该参数！"));
        }
    }
}
