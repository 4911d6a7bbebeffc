using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MotorSelection
{
    /// <summary>
    /// Helpers for tool-strip and grid controls.
    /// </summary>
    internal class UtilityControl
    {
        public static void InitCombox(ToolStripComboBox comboBox, List<ItemStruct> items)
        {
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Shows the combo box over a grid cell (rectangle in the grid's coordinates, the combo box
        /// being a child of the grid) with the cell's text selected.
        /// </summary>
        public static void ShowControlInDg(Rectangle cellRect, string text, ComboBox comboBox)
        {
            comboBox.Location = cellRect.Location;
            comboBox.Width = cellRect.Width;
            comboBox.SelectedItem = text;
            comboBox.Visible = true;
            comboBox.BringToFront();
            comboBox.Focus();
        }
    }
}
