/*
 * Draws a header check box that reflects a column-wide checked state, and lets ToggleAll push that
 * state into every editable cell of the column. Setting CheckedAllState repaints the header. Paint
 * draws the normal header, then draws the box centred in the cell.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Servo.DataGridViewEx.ColumnEx
{
    /// <summary>
    /// Column header cell drawn as a check box; a click on the header runs ToggleAll.
    /// </summary>
    public class DataGridViewCheckBoxHeaderCellEx : DataGridViewColumnHeaderCell
    {
        private CheckState _checkedAllState = CheckState.Unchecked;

        public CheckState CheckedAllState
        {
            get { return _checkedAllState; }
            // Repaints only when the cell is attached to a grid, because DataGridView is null
            // before that.
            set
            {
                _checkedAllState = value;
                if (DataGridView != null)
                {
                    DataGridView.InvalidateCell(this);
                }
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // An empty formatted value is passed so the header text is not drawn under the box.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, "", errorText,
                cellStyle, advancedBorderStyle, paintParts);
            // Indeterminate is drawn as a checked, inactive (greyed) box.
            var state = _checkedAllState == CheckState.Unchecked ? ButtonState.Normal
                : _checkedAllState == CheckState.Checked ? ButtonState.Checked : ButtonState.Checked | ButtonState.Inactive;
            ControlPaint.DrawCheckBox(graphics, GetCheckBoxBounds(cellBounds), state | ButtonState.Flat);
        }

        /// <summary>
        /// Switches between checked and unchecked and gives every row that is not read-only the
        /// new state.
        /// </summary>
        internal void ToggleAll()
        {
            // Any state other than Checked, including Indeterminate, becomes Checked. ToggleAll
            // needs an attached grid.
            CheckedAllState = _checkedAllState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            // Commits the edit in progress first, so that edit does not later overwrite the value
            // written below.
            DataGridView.EndEdit();
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                var cell = row.Cells[ColumnIndex];
                // Read-only cells keep their values, so afterwards the header may not match every
                // row.
                if (!cell.ReadOnly)
                {
                    cell.Value = _checkedAllState == CheckState.Checked;
                }
            }
        }

        private static Rectangle GetCheckBoxBounds(Rectangle cellBounds)
        {
            // The box is 13 pixels square and centred with integer division. For example, a 100 by
            // 23 cell places it 43 pixels right and 5 pixels down.
            const int size = 13;
            return new Rectangle(cellBounds.X + (cellBounds.Width - size) / 2,
                cellBounds.Y + (cellBounds.Height - size) / 2, size, size);
        }
    }
}
