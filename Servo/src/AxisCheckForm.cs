using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility.ServoDataStructure;

namespace Servo
{
    /// <summary>
    /// Lets the user tick the stations a multi-axis action applies to. OK is enabled only while at
    /// least one station is ticked; SelectedSlave holds the ticked axis numbers in order.
    /// </summary>
    public partial class AxisCheckForm : Form
    {
        private readonly List<byte> _slaveAdds;

        public AxisCheckForm(List<byte> slaveAdds)
        {
            InitializeComponent();
            _slaveAdds = slaveAdds;
            // Axis numbers count from 0 and are shown counting from 1.
            slaveAdds.ForEach(slaveAdd => clbSlaves.Items.Add(string.Format(Lang.Tr("轴{0}"), slaveAdd + 1)));
            btnOK.Enabled = false;
        }

        public List<byte> SelectedSlave
        {
            get
            {
                List<byte> selected = new List<byte>();
                foreach (int index in clbSlaves.CheckedIndices)
                {
                    selected.Add(_slaveAdds[index]);
                }
                return selected;
            }
        }

        public void SetDescription(string text)
        {
            lblDescription.Text = text;
        }

        private void clbSlaves_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck comes before the change, so the new state of this item is added in.
            int count = clbSlaves.CheckedIndices.Count + (e.NewValue == CheckState.Checked ? 1 : -1);
            btnOK.Enabled = count > 0;
        }
    }
}
