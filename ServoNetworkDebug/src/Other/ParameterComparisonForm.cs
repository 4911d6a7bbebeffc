/*
 * Builds two drive pickers from one snapshot of the network's drives and, whenever a pair is
 * chosen, fills a grid with every parameter whose raw value differs between them on an axis both
 * drives have. Both combo boxes list the drives in the order of _servos, so a selected index is
 * also an index into that list. Rows show the axis one-based, the parameter and both values
 * formatted by the first drive's parameter item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Lists the parameters whose values differ between two drives, axis by axis.
    /// </summary>
    public partial class ParameterComparisonForm : Form
    {
        /// <summary>
        /// Snapshot of the drives taken at construction, kept in the same order as the combo box
        /// items.
        /// </summary>
        private readonly List<Servo> _servos;

        public ParameterComparisonForm(NetworkManager manager)
        {
            _servos = manager.ServoList.Values.ToList();
            InitializeComponent();
            object[] names = _servos.Select(s => (object)InteractiveInterface.DomesticConversionToOverseas2(s.SlaveName)).ToArray();
            cmbFirst.Items.AddRange(names);
            cmbSecond.Items.AddRange(names);
            // The second picker starts on a different drive, so with a single drive nothing is
            // selected and the grid stays empty.
            if (names.Length > 1)
            {
                cmbFirst.SelectedIndex = 0;
                cmbSecond.SelectedIndex = 1;
            }
        }

        private void cmbDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is cleared first, so an incomplete selection or a pair with no shared axes
            // leaves it empty.
            dgvDiff.Rows.Clear();
            if (cmbFirst.SelectedIndex < 0 || cmbSecond.SelectedIndex < 0)
            {
                return;
            }
            Servo first = _servos[cmbFirst.SelectedIndex];
            Servo second = _servos[cmbSecond.SelectedIndex];
            // Only axes present on both drives are compared: axes {0,1,2} against {0,1} compare 0
            // and 1, shown as 1 and 2.
            foreach (byte axis in first.AxisList.Intersect(second.AxisList))
            {
                // Parameters the second drive lacks are skipped; choosing the same drive twice
                // yields no rows.
                foreach (RealParaItem item in first.Params.Where(p => second.FindParam(p.SerialNumber) != null))
                {
                    int a = first.GetValue(axis, item.SerialNumber);
                    int b = second.GetValue(axis, item.SerialNumber);
                    if (a != b)
                    {
                        dgvDiff.Rows.Add(axis + 1, item.SerialNumber, item.Name, item.GetValue(a), item.GetValue(b));
                    }
                }
            }
        }
    }
}
