using System;
using System.Windows.Forms;
using Utility;

namespace Servo.ParametersConfiguration.PDOConfig
{
    /// <summary>
    /// The CANopen / PDO configuration dialog over the table info: the Rx and Tx PDOs of the first
    /// axis as read from the drive, their map slots, transmission type, inhibit and event time. OK
    /// checks the configuration and writes it through CanOpenConfigInfo.
    /// </summary>
    public partial class CANOpenConfigForm : Form
    {
        private readonly CANOpenInfo _info;
        private readonly byte _slaveAdd;
        private readonly CanOpenConfigInfo _config = new CanOpenConfigInfo();
        private bool _loading;

        public CANOpenConfigForm(CANOpenInfo info)
        {
            InitializeComponent();
            _info = info;
            _slaveAdd = ServoProject.GetAxisCount()[0];
            _config.Init(_slaveAdd, info);
            // Offline nothing is read: the dialog shows the project's values, which Init fills in.
            if (ServoProject.SerialPortState)
            {
                string errMsg;
                _config.Read(_slaveAdd, out errMsg);
                if (!string.IsNullOrEmpty(errMsg)) Util.ShowInfoMsg(errMsg);
                // The map slots get the objects of the values just read; a value not in the table
                // leaves the slot empty, as Init does.
                _config.PdoList.ForEach(p => p.PdoMap.ForEach(m => m.Tag = info.PdoObjectTable.Find(o => o.Value == m.Value)));
            }
            _config.PdoList.ForEach(p => cmbPdo.Items.Add(p.PdoName));
            cmbPdo.SelectedIndex = 0;
        }

        private PdoConfig Pdo
        {
            get { return _config.PdoList[cmbPdo.SelectedIndex]; }
        }

        private void ShowPdo()
        {
            _loading = true;
            int selected = lstMap.SelectedIndex;
            lstMap.Items.Clear();
            for (int i = 0; i < Pdo.PdoMap.Count; i++)
            {
                PdoParameter slot = Pdo.PdoMap[i];
                lstMap.Items.Add(string.Format("{0}   0x{1:X8}   {2}", i + 1, slot.Value, slot.Tag));
            }
            lstMap.SelectedIndex = Math.Min(selected, lstMap.Items.Count - 1);
            nudCount.Value = Pdo.PdoMapCount.Value;
            nudTransType.Value = Pdo.TransmissionType.Value;
            nudInhibit.Value = Pdo.ProhibitedTime.Value;
            nudEvent.Value = Pdo.EventTime.Value;
            _loading = false;
            lstMap_SelectedIndexChanged(null, EventArgs.Empty);
        }

        private void cmbPdo_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstMap.SelectedIndex = -1;
            ShowPdo();
        }

        private void lstMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = lstMap.SelectedIndex;
            btnEdit.Enabled = index != -1 && Pdo.PdoMap[index].Tag != null;
            btnDel.Enabled = btnEdit.Enabled;
            btnUp.Enabled = index > 0;
            btnDown.Enabled = index != -1 && index < lstMap.Items.Count - 1;
        }

        /// <summary>
        /// The objects this PDO may map: those of its own kind and those for all PDOs.
        /// </summary>
        private System.Collections.Generic.List<PdoObject> Objects()
        {
            return _info.PdoObjectTable.FindAll(o => o.Type == Pdo.Type || o.Type == PdoType.All);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Pdo.Add(Objects());
            ShowPdo();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Pdo.Edit(lstMap.SelectedIndex, Objects());
            ShowPdo();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            Pdo.Del(lstMap.SelectedIndex);
            ShowPdo();
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            bool isUp = sender == btnUp;
            if (Pdo.MovePosition(lstMap.SelectedIndex, isUp))
                lstMap.SelectedIndex += isUp ? -1 : 1;
            ShowPdo();
        }

        private void nud_ValueChanged(object sender, EventArgs e)
        {
            if (_loading) return;
            int value = (int)((NumericUpDown)sender).Value;
            if (sender == nudCount) Pdo.PdoMapCount.Value = value;
            else if (sender == nudTransType) Pdo.TransmissionType.Value = value;
            // A refused time goes back to the value held.
            else if (sender == nudInhibit && !Pdo.SetProhibitTime(value)) ShowPdo();
            else if (sender == nudEvent && !Pdo.SetEventTime(value)) ShowPdo();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string errMsg;
            // Check shows the time rule's warning itself and returns false with no message.
            if (!_config.Check(out errMsg))
            {
                if (!string.IsNullOrEmpty(errMsg)) Util.ShowInfoMsg(errMsg);
                return;
            }
            _config.Write(_slaveAdd, out errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                Util.ShowInfoMsg(errMsg);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
