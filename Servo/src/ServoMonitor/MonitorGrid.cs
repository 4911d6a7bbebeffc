using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Servo;
using Utility;
using Utility.ServoDataStructure;

namespace ServoMonitor
{
    /// <summary>
    /// The monitored parameters with their names, values and units. While the grid is shown and
    /// the program is online, the values are read from the drive every half second.
    /// </summary>
    public class MonitorGrid : DataGridView
    {
        /// <summary>
        /// Lib entry of the status registers: a list of ServoStatusRegister.
        /// </summary>
        public const string StatusRegisterFile = "MonitorStatus.xml";

        private const int ValueColumn = 2;
        private readonly Timer _timer = new Timer { Interval = 500 };
        private bool _reading;
        private static List<ServoStatusRegister> _statusRegisters;

        /// <summary>
        /// Axis whose values are read.
        /// </summary>
        public byte SlaveAdd { get; set; }

        /// <summary>
        /// Registers whose values are shown as their StatusValue texts.
        /// </summary>
        public List<ServoStatusRegister> StatusRegisters { get; set; } = new List<ServoStatusRegister>();

        public MonitorGrid()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            AddColumn(Lang.Tr("参数号"), 20);
            AddColumn(Lang.Tr("名称"), 45);
            AddColumn(Lang.Tr("当前值"), 20);
            AddColumn(Lang.Tr("单位"), 15);
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        private void AddColumn(string headerText, float fillWeight)
        {
            Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = headerText,
                FillWeight = fillWeight,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
        }

        /// <summary>
        /// The lib's status registers, read on the first call only.
        /// </summary>
        public void LoadStatusRegisters()
        {
            if (_statusRegisters == null)
            {
                object registers = new List<ServoStatusRegister>();
                ServoProject.ReadLib(ref registers, StatusRegisterFile);
                _statusRegisters = (List<ServoStatusRegister>)registers;
            }
            StatusRegisters = _statusRegisters;
        }

        /// <summary>
        /// Lists the parameters; their values appear with the next read.
        /// </summary>
        public void ShowParams(List<RealParaItem> items)
        {
            Rows.Clear();
            items.ForEach(item => Rows[Rows.Add(item.SerialNumber, item.Name, "", item.Unit)].Tag = item);
        }

        /// <summary>
        /// The text of a value: a status register's StatusValue text, else the number in the
        /// parameter's format.
        /// </summary>
        public string ValueText(RealParaItem item, int value)
        {
            var register = StatusRegisters.Find(r => r.SerialNumber == item.SerialNumber);
            var status = register == null ? null : register.StatusValue.Find(s => s.Value == value);
            if (status == null)
            {
                return item.GetValue(value);
            }
            return Lang.Nation == "zh-CHS" ? status.Commentate : status.Commentate_En;
        }

        private async void Timer_Tick(object sender, EventArgs e)
        {
            if (_reading || !Visible || Rows.Count == 0 || !InteractiveInterface.IsSerialPortOpen())
            {
                return;
            }
            _reading = true;
            var slaveAdd = SlaveAdd;
            var paras = Rows.Cast<DataGridViewRow>()
                            .Select(row => new ServoParaVal(((RealParaItem)row.Tag).SerialNumber)).ToList();
            // The drive is read off the UI thread; the values are shown back on it.
            var values = await Task.Run(() => InteractiveInterface.ReadMultParam(slaveAdd, paras));
            _reading = false;
            if (IsDisposed)
            {
                return;
            }
            foreach (DataGridViewRow row in Rows)
            {
                var item = (RealParaItem)row.Tag;
                var val = values.Find(v => v.SerialNumber == item.SerialNumber);
                if (val != null)
                {
                    row.Cells[ValueColumn].Value = ValueText(item, val.Value);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
