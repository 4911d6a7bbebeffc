using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Servo.ParametersConfiguration.PDOConfig
{
    /// <summary>
    /// Picks the object for a PDO mapping slot from the given objects. selected, if any, is
    /// preselected (editing a slot); OK needs a selection.
    /// </summary>
    public partial class PDOMapForm : Form
    {
        public PDOMapForm(List<PdoObject> objects, PdoObject selected)
        {
            InitializeComponent();
            lstObjects.Items.AddRange(objects.ToArray());
            lstObjects.SelectedItem = selected;
            btnOK.Enabled = lstObjects.SelectedIndex != -1;
        }

        public PdoObject SelectedPdoObject
        {
            get { return (PdoObject)lstObjects.SelectedItem; }
        }

        private void lstObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lstObjects.SelectedIndex != -1;
        }

        private void lstObjects_DoubleClick(object sender, EventArgs e)
        {
            if (lstObjects.SelectedIndex == -1) return;
            DialogResult = DialogResult.OK;
        }
    }
}
