/*
 * Shows every pending parameter edit of every drive, one row per drive, axis and parameter, with
 * the stored and the edited value. Write calls WriteChanged on each drive that has edits and
 * gathers their error text. It then reloads the grid and refreshes the other views.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Lists the edited parameters of every drive and writes them to the drives.
    /// </summary>
    public partial class WriteParameterForm : Form
    {
        /// <summary>
        /// The caller's dictionary itself, so this form reads the same Servo objects that the rest
        /// of the UI edits.
        /// </summary>
        private readonly Dictionary<ushort, Servo> _servos;

        public WriteParameterForm(Dictionary<ushort, Servo> servos)
        {
            _servos = servos;
            InitializeComponent();
            LoadChanges();
        }

        private void LoadChanges()
        {
            dgvChanges.Rows.Clear();
            foreach (Servo servo in _servos.Values)
            {
                foreach (byte axis in servo.AxisList)
                {
                    // Changed[axis] maps a serial number to its edited raw value; the old value
                    // comes from Values for the same axis and key.
                    foreach (KeyValuePair<string, int> edit in servo.Changed[axis])
                    {
                        RealParaItem item = servo.FindParam(edit.Key);
                        dgvChanges.Rows.Add(InteractiveInterface.DomesticConversionToOverseas2(servo.SlaveName), axis + 1, item.SerialNumber,
                            item.Name, item.GetValue(servo.Values[axis][edit.Key]), item.GetValue(edit.Value));
                    }
                }
            }
            // With no pending edits there is nothing to write, so the button is disabled.
            btnWrite.Enabled = dgvChanges.Rows.Count > 0;
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            string errors = "";
            foreach (Servo servo in _servos.Values)
            {
                // Drives without edits are skipped, so no write is attempted on them.
                if (servo.ChangedCount > 0)
                {
                    // Each drive's error text is appended; an empty total counts as success.
                    errors += servo.WriteChanged();
                }
            }
            // Reloading shows whatever edits remain after the write and updates the button state.
            LoadChanges();
            NotifyManager.RefreshUI.RefreshUI();
            if (errors == "")
            {
                Util.ShowInfoMsg(Lang.Tr("写入成功"));
            }
            else
            {
                Util.ShowErrMsg(errors);
            }
        }
    }
}
