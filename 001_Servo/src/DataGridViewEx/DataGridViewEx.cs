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
    }
}
