/*
 * Lets the user pick a source drive and tick target drives of the same Servotype, then stages the
 * source's P parameters onto each ticked target through SetValues. The target list is rebuilt from
 * Targets() each time the source changes, and again when copying. Because both builds filter
 * _servos in the same order, a checked index in the list box is also an index into the returned
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using Utility;
using Utility.ServoDataStructure;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Copies the P parameters of one drive to other drives of its model, axis by axis, as edits that the
    /// Write command then writes.
    /// </summary>
    public partial class ParameterCopyForm : Form
    {
        /// <summary>
        /// Snapshot of the drives; its order matches cmbSource, so SelectedIndex indexes it
        /// directly.
        /// </summary>
        private readonly List<Servo> _servos;

        public ParameterCopyForm(NetworkManager manager)
        {
            _servos = manager.ServoList.Values.ToList();
            InitializeComponent();
            cmbSource.Items.AddRange(_servos.Select(s => (object)InteractiveInterface.DomesticConversionToOverseas2(s.SlaveName)).ToArray());
            if (cmbSource.Items.Count > 0)
            {
                cmbSource.SelectedIndex = 0;
            }
        }

        private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilt on every source change so checks never refer to drives of the previous
            // source's model.
            clbTargets.Items.Clear();
            foreach (Servo servo in Targets())
            {
                clbTargets.Items.Add(InteractiveInterface.DomesticConversionToOverseas2(servo.SlaveName));
            }
        }

        /// <summary>
        /// The other drives of the source's model.
        /// </summary>
        private List<Servo> Targets()
        {
            Servo source = _servos[cmbSource.SelectedIndex];
            // Excludes the source itself and keeps only drives with an equal Servotype.
            return _servos.Where(s => s != source && s.Info.Servotype == source.Info.Servotype).ToList();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Servo source = _servos[cmbSource.SelectedIndex];
            // Recomputed here and not cached, relying on the same order that filled clbTargets
            // when the source was chosen.
            List<Servo> targets = Targets();
            // Only values whose serial number begins with 'P' are copied; all others stay as they
            // are on the targets.
            List<ServoParaVal> values = source.GetValues().Where(v => v.SerialNumber[0] == 'P').ToList();
            foreach (int index in clbTargets.CheckedIndices)
            {
                targets[index].SetValues(values, true);
            }
            // Refreshes the other views so the copied values show up as pending edits.
            NotifyManager.RefreshUI.RefreshUI();
            Util.ShowInfoMsg(Lang.Tr("参数已复制，写入驱动器后生效"));
        }
    }
}
