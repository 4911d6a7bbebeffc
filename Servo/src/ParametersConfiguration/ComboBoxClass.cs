using System;

namespace Servo.ParametersConfiguration
{
    /// <summary>
    /// Arguments of ComBoxTreeView.TreeViewClick: the parameter group (a ParmGroupNode) the user
    /// picked in the combo box or the tree.
    /// </summary>
    public class ComboBoxClass : EventArgs
    {
        public object NodeTag { get; set; }

        public ComboBoxClass(object nodeTag)
        {
            NodeTag = nodeTag;
        }
    }
}
