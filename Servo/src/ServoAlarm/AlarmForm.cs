using System;
using System.Collections.Generic;
using System.Linq;
using Servo;
using Utility;
using Utility.ServoDataStructure;
using WeifenLuo.WinFormsUI.Docking;

namespace ServoAlarm
{
    public partial class AlarmForm : DockContent
    {
        /// <summary>
        /// U1-00 and U1-01: the current alarm (E code) and warning (A code) of an axis, 0 = none.
        /// </summary>
        private const ushort CurrentAlarm = 0x1100;

        /// <summary>
        /// F1-02: writing 1 resets the drive's alarm.
        /// </summary>
        private const ushort AlarmReset = 0x2102;

        private static AlarmForm _mInstance;

        private string _shown;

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
            RefreshAlarm();
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Visible && InteractiveInterface.IsSerialPortOpen())
                RefreshAlarm();
        }

        /// <summary>
        /// Per axis: the current alarm and warning with description, reason and remedy (or "no
        /// alarm"), then each alarm record of the lib's alarm parameters. The grid is rebuilt only
        /// when a text changed.
        /// </summary>
        internal void RefreshAlarm()
        {
            var rows = new List<string[]>();
            List<byte> axes = InteractiveInterface.GetAxisCount();
            foreach (byte slaveAdd in axes)
            {
                string axis = Lang.Tr("轴") + (slaveAdd + 1);
                short[] current = InteractiveInterface.ReadHoldingRegisters(slaveAdd, CurrentAlarm, 2);
                for (int i = 0; i < 2; i++)
                {
                    if (current[i] == 0) continue;
                    ServoAlarmType alarm;
                    rows.Add(new[] { axis, Lang.Tr(i == 0 ? "当前报警" : "当前警告"), AlarmText(i == 0 ? "E" : "A", current[i], out alarm) });
                    if (alarm == null) continue;
                    rows.Add(new[] { axis, Lang.Tr("原因"), Lang.Nation == "zh-CHS" ? alarm.ErrorReason : alarm.ErrorReason_En });
                    rows.Add(new[] { axis, Lang.Tr("处理办法"), Lang.Nation == "zh-CHS" ? alarm.ErrorResolvent : alarm.ErrorResolvent_En });
                }
                if (current[0] == 0 && current[1] == 0)
                    rows.Add(new[] { axis, Lang.Tr("当前报警"), Lang.Tr("无报警") });

                // The lib's alarm parameters are read as bits 0-11; those past U1-00/U1-01 are the records.
                List<RealParaItem> records = ServoAlarmComm.GetAlarmParamInfos(slaveAdd).FindAll(p =>
                    p.StartBit == 0 && p.BitLength == 12 && p.ModbusAddress != CurrentAlarm && p.ModbusAddress != CurrentAlarm + 1);
                List<ServoParaVal> values = InteractiveInterface.ReadMultParam(slaveAdd, records.ConvertAll(p => new ServoParaVal(p.SerialNumber)));
                for (int i = 0; i < records.Count; i++)
                {
                    ServoAlarmType alarm;
                    rows.Add(new[] { axis, records[i].Name, values[i].Value == 0 ? "-" : AlarmText("E", values[i].Value, out alarm) });
                }
            }

            string shown = string.Join("\n", rows.Select(r => string.Join("\t", r)));
            if (shown == _shown) return;
            _shown = shown;
            colAxis.Visible = axes.Count > 1;
            dgvAlarm.Rows.Clear();
            rows.ForEach(r => dgvAlarm.Rows.Add(r));
            dgvAlarm.ClearSelection();
        }

        /// <summary>
        /// "E-016：过速度" from the code's low 12 bits and the alarm list; the code alone when the list
        /// lacks it.
        /// </summary>
        private static string AlarmText(string kind, int value, out ServoAlarmType alarm)
        {
            string code = string.Format("{0}-{1:D3}", kind, value & 0x0FFF);
            alarm = ServoProject.Alarm.AlarmLists.Find(item => item.ErrorCode == code);
            if (alarm == null) return code;
            return string.Format("{0}：{1}", code, Lang.Nation == "zh-CHS" ? alarm.ErrorDescription : alarm.ErrorDescription_En);
        }

        /// <summary>
        /// Writes the reset command to every axis, then checks the alarm bit (bit 4) of each
        /// axis' status word.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            var failed = new List<string>();
            foreach (byte slaveAdd in InteractiveInterface.GetAxisCount())
            {
                InteractiveInterface.WriteSingleRegister(slaveAdd, AlarmReset, 1);
                if (ReadwriteOperation.BitsRead(ServoProject.ServoStatusWord(slaveAdd), 4, 1))
                    failed.Add(Lang.Tr("轴") + (slaveAdd + 1));
            }
            RefreshAlarm();
            if (failed.Count > 0)
                Util.ShowInfoMsg(string.Format("{0}：{1}", string.Join(", ", failed), Lang.Tr("报警未能清除，请先排除报警原因")));
        }
    }
}
