using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Utility.ServoDataStructure;

namespace Utility
{
    /// <summary>
    /// Message boxes, combo-box helpers and small UI helpers shared by every part.
    /// </summary>
    public class Util
    {
        public static void ShowInfoMsg(string msg)
        {
            MessageBox.Show(msg, Lang.Tr("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrMsg(string msg)
        {
            MessageBox.Show(msg, Lang.Tr("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Runs an exchange with the drive; a Modbus exception the drive answers is shown as an
        /// error. False when one was.
        /// </summary>
        public static bool Send(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (IllegalException exp)
            {
                ShowErrMsg(exp.ErrMsg);
                return false;
            }
        }

        /// <summary>
        /// OK or Cancel.
        /// </summary>
        public static DialogResult ShowAskMsg(string msg)
        {
            return MessageBox.Show(msg, Lang.Tr("询问"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Yes or No.
        /// </summary>
        public static DialogResult ShowPromptMsg(string msg)
        {
            return MessageBox.Show(msg, Lang.Tr("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Yes, No or Cancel.
        /// </summary>
        public static DialogResult ShowPromptCancelMsg(string msg)
        {
            return MessageBox.Show(msg, Lang.Tr("提示"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Runs action on the control's UI thread and waits for it.
        /// </summary>
        public static void SyncInvoke(Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)(() => action()));
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// True when a process started from a file of the same name is already running.
        /// </summary>
        public static bool PrevInstance(string exePath)
        {
            return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath)).Length > 0;
        }

        /// <summary>
        /// Owner-draw handler for TabControl.DrawItem: the page text centred in its tab, the
        /// selected tab on the window colour.
        /// </summary>
        public static void TabControlDrawItem(object sender, DrawItemEventArgs e)
        {
            var tabControl = (TabControl)sender;
            Rectangle rect = tabControl.GetTabRect(e.Index);
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Window : SystemBrushes.Control, rect);
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(tabControl.TabPages[e.Index].Text, e.Font, SystemBrushes.ControlText, rect, format);
            }
        }

        /// <summary>
        /// Ordinal order of two names or version texts, such as "3790" and "3791" or "P0-01" and
        /// "P1-05".
        /// </summary>
        public static int CompareNameDelegate(string x, string y)
        {
            return string.CompareOrdinal(x, y);
        }

        /// <summary>
        /// The value of the item shown as text, or -1 when no item has that text.
        /// </summary>
        public static int GetCombBoxItemValue(ComboBox comboBox, string text)
        {
            foreach (ItemStruct item in comboBox.Items)
            {
                if (item.Name == text)
                {
                    return item.Value;
                }
            }
            return -1;
        }

        /// <summary>
        /// Replaces the items; each shows its Name.
        /// </summary>
        public static void InitCombox(ComboBox comboBox, List<ItemStruct> items)
        {
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Selects the item holding value; nothing is selected when none does.
        /// </summary>
        public static void SetUIControl(ComboBox comboBox, int value)
        {
            comboBox.SelectedIndex = -1;
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (((ItemStruct)comboBox.Items[i]).Value == value)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
