using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.QuickAdjusting
{
    /// <summary>
    /// Quick gain adjustment of the network's drives: the gains of one axis, read from the drive,
    /// edited in the grid and written with read-back.
    /// </summary>
    public class QuickAdjustingForm : Form
    {
        /// <summary>
        /// The gains shown: rigidity, speed loop gain and integral time, position loop gain.
        /// </summary>
        public static readonly string[] Gains = { "P2-70", "P2-10", "P2-11", "P2-12" };

        private readonly List<KeyValuePair<Servo, byte>> _axes;
        private readonly ComboBox cmbAxis = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly DataGridView dgvGains = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private List<RealParaItem> _shown = new List<RealParaItem>();

        public QuickAdjustingForm(Dictionary<ushort, Servo> servos)
        {
            _axes = Servo.OnlineAxes(servos);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QuickAdjustingForm));
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            Button btnRead = new Button { Name = "btnRead" }, btnWrite = new Button { Name = "btnWrite" };
            panel.Controls.AddRange(new Control[] { cmbAxis, btnRead, btnWrite });
            foreach (string column in new[] { "colSerial", "colName", "colValue", "colUnit" })
            {
                dgvGains.Columns.Add(column, resources.GetString(column + ".HeaderText"));
            }
            dgvGains.Columns[0].ReadOnly = dgvGains.Columns[1].ReadOnly = dgvGains.Columns[3].ReadOnly = true;
            resources.ApplyResources(btnRead, "btnRead");
            resources.ApplyResources(btnWrite, "btnWrite");
            Controls.Add(dgvGains);
            Controls.Add(panel);
            ClientSize = new System.Drawing.Size(520, 220);
            StartPosition = FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");

            cmbAxis.Items.AddRange(_axes.Select(a => (object)Servo.AxisText(a)).ToArray());
            cmbAxis.SelectedIndexChanged += (o, e) => ShowGains();
            btnRead.Click += (o, e) => ReadGains();
            btnWrite.Click += (o, e) => WriteGains();
            dgvGains.CellValidating += dgvGains_CellValidating;
            if (_axes.Count > 0)
            {
                cmbAxis.SelectedIndex = 0;
            }
        }

        private void ShowGains()
        {
            Servo servo = _axes[cmbAxis.SelectedIndex].Key;
            byte axis = _axes[cmbAxis.SelectedIndex].Value;
            _shown = Gains.Select(servo.FindParam).Where(p => p != null).ToList();
            dgvGains.Rows.Clear();
            foreach (RealParaItem item in _shown)
            {
                dgvGains.Rows.Add(item.SerialNumber, item.Name, item.GetValue(servo.GetValue(axis, item.SerialNumber)), item.Unit);
            }
        }

        /// <summary>
        /// A value out of the parameter's range is refused, as in the parameter grid: it stays in
        /// the cell with the check's message and is not written.
        /// </summary>
        private void dgvGains_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!dgvGains.IsCurrentCellInEditMode)
            {
                return;
            }
            ParameterConfig.ParameterConfigControl.RefuseInvalid(_shown[e.RowIndex], dgvGains.Rows[e.RowIndex].Cells[e.ColumnIndex], e);
        }

        private void ReadGains()
        {
            string error = _axes[cmbAxis.SelectedIndex].Key.ReadParameters(n => { }, () => false);
            if (error != "")
            {
                Util.ShowErrMsg(error);
            }
            ShowGains();
        }

        /// <summary>
        /// Writes the gains of the grid that differ from the drive's; each is read back.
        /// </summary>
        private void WriteGains()
        {
            // A value the grid refused stays in its cell, and nothing is written.
            if (!dgvGains.EndEdit())
            {
                return;
            }
            Servo servo = _axes[cmbAxis.SelectedIndex].Key;
            byte axis = _axes[cmbAxis.SelectedIndex].Value;
            for (int r = 0; r < _shown.Count; r++)
            {
                servo.SetValue(axis, _shown[r].SerialNumber, _shown[r].GetValue(Convert.ToString(dgvGains.Rows[r].Cells[2].Value)));
            }
            string errors = servo.WriteChanged();
            if (errors != "")
            {
                Util.ShowErrMsg(errors);
            }
            NotifyManager.RefreshUI.RefreshUI();
            ShowGains();
        }
    }
}
