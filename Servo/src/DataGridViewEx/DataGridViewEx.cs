using System.Windows.Forms;

namespace Servo.DataGridViewEx
{
    /// <summary>
    /// A DataGridView whose check-box cells commit as soon as they are clicked, so the checked
    /// state is in Value before the user leaves the cell (for example by pressing a button).
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        protected override void OnCurrentCellDirtyStateChanged(System.EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
            {
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Mono sizes an AllCells column only when rows are added, before their values are set.
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (e.ColumnIndex >= 0 && Columns[e.ColumnIndex].InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.AllCells)
            {
                AutoResizeColumn(e.ColumnIndex, DataGridViewAutoSizeColumnMode.AllCells);
            }
        }
    }
}
