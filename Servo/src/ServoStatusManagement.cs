/*
 * Shows one colored status label per servo slave address on a panel and scrolls the labels
 * sideways when they are wider than the space available. Init must run first: it rebuilds the
 * labels and the per-address text and color tables. ServoMessage only records the text and color
 * for a state, and RefreshStatus later copies them onto the labels, lays the labels out again and
 * moves them one scroll step. Addresses that were not passed to Init are ignored. While the mouse
 * is over any label, IsTimeOut is set, which pauses scrolling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Servo.Communication;
using Utility;
using Utility.ServoDataStructure;
using ServoStatus = Servo.ServoAndMotorInfo.ServoStatus;

namespace Servo
{
    internal class ServoStatusManagement
    {
        /// <summary>
        /// Text waiting to be shown for each address; ServoMessage writes it and RefreshStatus
        /// copies it onto the label.
        /// </summary>
        Dictionary<byte, string> _contentDic = new Dictionary<byte, string>();
        /// <summary>
        /// Color waiting to be shown for each address; it is handled the same way as the text.
        /// </summary>
        Dictionary<byte, Color> _showColors = new Dictionary<byte, Color>();
        /// <summary>
        /// Labels are laid out left to right in this dictionary's enumeration order, and every
        /// layout loop uses the same order.
        /// </summary>
        Dictionary<byte, Label> _labels = new Dictionary<byte, Label>();

        /// <summary>
        /// Recomputed on every RefreshStatus call: true when the total label width is greater than
        /// the width passed in.
        /// </summary>
        public bool IsScroll;
        public bool IsTimeOut;

        /// <summary>
        /// A duplicate address in slaveAdds makes Dictionary.Add throw partway through, after some
        /// labels are already on the panel.
        /// </summary>
        public void Init(Panel panel, List<byte> slaveAdds)
        {
            foreach (Label label in _labels.Values)
            {
                label.Dispose();
                label.Font.Dispose();
            }
            // This removes every control on the panel, not only the labels created here.
            panel.Controls.Clear();
            _contentDic = new Dictionary<byte, string>();
            _showColors = new Dictionary<byte, Color>();
            _labels = new Dictionary<byte, Label>();

            slaveAdds.ForEach(slaveAdd =>
            {
                // Every address starts as not connected and shown in red until ServoMessage
                // reports another state.
                _contentDic.Add(slaveAdd, GetErrMsg(slaveAdd, Lang.Tr("伺服未连接")));
                _showColors.Add(slaveAdd, Color.Red);
                Label label = new Label
                {
                    AutoSize = true,
                    Font =
                        new Font("宋体", 15.75F, FontStyle.Bold, GraphicsUnit.Point,
                            ((byte)(134)))
                };

                label.MouseEnter += (a, b) =>
                {
                    IsTimeOut = true;
                };
                label.MouseLeave += (a, b) =>
                {
                    IsTimeOut = false;
                };
                panel.Controls.Add(label);
                _labels.Add(slaveAdd, label);
            });
            // The labels must be on the panel and have text before their AutoSize widths can be
            // used for placement.
            InitLabel();
        }

        /// <summary>
        /// Resets each label's text and color and places the labels side by side at y = 15. For
        /// widths 120 and 90 the left edges are 0 and 120. The pending text is not touched, so a
        /// later RefreshStatus puts it back.
        /// </summary>
        internal void InitLabel()
        {
            int x = 0;
            foreach (byte slaveAdd in _labels.Keys)
            {
                Label label = _labels[slaveAdd];
                label.Text = GetErrMsg(slaveAdd, Lang.Tr("伺服未连接"));
                label.Location = new Point(x, 15);
                label.ForeColor = Color.Red;
                x += label.Width;
            }
        }

        
        internal void RefreshStatus(List<byte> slaveAdds, int width)
        {            
            bool isChangeStatus = false;
            slaveAdds.ForEach(slaveAdd =>
            {
                // Skips addresses that Init did not create.
                if (!_labels.ContainsKey(slaveAdd) || !_contentDic.ContainsKey(slaveAdd) ||
                    !_showColors.ContainsKey(slaveAdd))
                    return;

                // A color change alone does not alter a label's width, so only a text change below
                // triggers the relayout.
                if (!Equals(_labels[slaveAdd].ForeColor, _showColors[slaveAdd]))
                    _labels[slaveAdd].ForeColor = _showColors[slaveAdd];
                if (_labels[slaveAdd].Text != _contentDic[slaveAdd])
                {
                    _labels[slaveAdd].Text = _contentDic[slaveAdd];
                    isChangeStatus = true;
                }
            });

            // The text changed, so widths may have changed; the labels are packed again from x = 0
            // before scrolling.
            if (isChangeStatus)
            {
                int x = 0;
                foreach (Label label in _labels.Values)
                {
                    label.Left = x;
                    x += label.Width;
                }
            }

            int labelWidth = 0;
            foreach (Label label in _labels.Values)
            {
                labelWidth += label.Width;
            }

            // For example, labels 300 and 250 wide in a width of 500 total 550, so scrolling is
            // on.
            IsScroll = labelWidth > width;
            if (IsScroll)
            {
                // The scroll step runs only while IsTimeOut is false. It starts false, entering a
                // label sets it true, and leaving a label sets it false.
                if (IsTimeOut) return;
                int lastRight = 0;

                // Each call moves every label 10 pixels left. lastRight ends as the right edge of
                // the last label enumerated.
                foreach (Label label in _labels.Values)
                {
                    label.Left -= 10;
                    lastRight = label.Right;
                }
                // Once the last label has fully left the visible area, the row restarts at the
                // right edge. With a width of 500 and labels 300 and 250 wide, the left edges
                // become 500 and 800.
                if (lastRight < 0)
                {
                    int startX = width;
                    foreach (Label label in _labels.Values)
                    {
                        label.Left = startX;
                        startX += label.Width;
                    }
                }
            }
            else
            {
                // Everything fits, so the labels are packed from 0, which also removes any
                // leftover scroll offset.
                int startX = 0;
                foreach (Label label in _labels.Values)
                {
                    label.Left = startX;
                    startX += label.Width;
                }
            }
        }

        /// <summary>
        /// Changes only the pending text and color; they become visible on the next RefreshStatus
        /// call. For Init the values stay as they were, and a value outside the enum throws.
        /// </summary>
        internal void ServoMessage(byte slaveAdd, ServoAndMotorInfo.ServoStatus servoState)
        {
            if(!_contentDic.ContainsKey(slaveAdd) || !_showColors.ContainsKey(slaveAdd))
                return;
            switch (servoState)
            {
                case ServoStatus.Init:
                    break;
                case ServoStatus.Rse:
                    _showColors[slaveAdd] = Color.Red;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, Lang.Tr("伺服需要重新上电"));
                    break;
                case ServoStatus.Idle:
                    _showColors[slaveAdd] = Color.Green;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, Lang.Tr("伺服处于bb状态"));
                    break;
                case ServoStatus.Run:
                    _showColors[slaveAdd] = Color.Green;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, Lang.Tr("伺服处于run状态"));
                    break;
                case ServoStatus.PowerOff:
                    _showColors[slaveAdd] = Color.Red;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, Lang.Tr("伺服掉电"));
                    break;
                // The alarm words are read from the servo within this call.
                case ServoStatus.Error:
                    _showColors[slaveAdd] = Color.Red;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, ShowServoError(slaveAdd));
                            
                    break;
                case ServoStatus.UnComm:
                    _showColors[slaveAdd] = Color.Red;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, Lang.Tr("伺服未连接"));
                    break;
                case ServoStatus.Pot:
                    _showColors[slaveAdd] = Color.Red;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, Lang.Tr("伺服处于P-OT状态"));
                    break;
                case ServoStatus.Not:
                    _showColors[slaveAdd] = Color.Red;
                    _contentDic[slaveAdd] = GetErrMsg(slaveAdd, Lang.Tr("伺服处于N-OT状态"));
                    break;
                default:
                    throw new ArgumentOutOfRangeException("servoState", servoState, null);
            }
        }
        private string GetErrMsg(byte slaveAdd, string msg)
        {
            // In a multi-axis setup the message is prefixed with an axis word chosen by
            // Lang.Nation and the 1-based address. For example, address 0 in English gives "Axis1"
            // before the message.
            return ServoProject.ServoAxisType != AxisType.Single ? string.Format("{0}{1}：{2}", Lang.Nation == "zh-CHS" ? "轴" : "Axis", slaveAdd + 1, msg) : msg;
        }

        /// <summary>
        /// 显示伺服的报警信息
        /// </summary>
        /// <returns></returns>
        private string ShowServoError(byte slaveAdd)
        {
            // Stays empty when both alarm words are zero, so the label then shows only the axis
            // prefix.
            string strAllErr = "";
            //读取伺服的当前报警
            short[] alarmWords = new short[2];
            SerialComm.ReadWords(slaveAdd, 0x1100, alarmWords, null);
            for (int i = 0; i < 2; i++)
            {
                if (alarmWords[i] == 0) continue;
                //报警代码及报警信息:E-xxx 伺服内部报警，A-xxx 驱动器内部报警
                string strErr = string.Format("{0}-{1:D3}", i == 0 ? "E" : "A", alarmWords[i] & 0x0FFF);
                // Codes not found in the alarm list are dropped, and matched entries are joined
                // with no separator.
                int index = ServoProject.Alarm.AlarmLists.FindIndex(item => item.ErrorCode == strErr);
                if (index != -1)
                    strAllErr += string.Format("{0}：{1}", strErr,
                        Lang.Nation == "zh-CHS"
                            ? ServoProject.Alarm.AlarmLists[index].ErrorDescription
                            : ServoProject.Alarm.AlarmLists[index].ErrorDescription_En);
            }
            return strAllErr;
        }
    }
}
