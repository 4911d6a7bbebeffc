using System.Windows.Forms;

namespace Servo.DataGridViewEx.ColumnEx
{
    /// <summary>
    /// A check-box column whose header holds a check box that checks or clears every row.
    /// </summary>
    public class DataGridViewCheckBoxColumnEx : DataGridViewCheckBoxColumn
    {
        public DataGridViewCheckBoxColumnEx()
        {
            HeaderCell = new DataGridViewCheckBoxHeaderCellEx();
            SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        public DataGridViewCheckBoxHeaderCellEx HeaderCellEx
        {
            get { return (DataGridViewCheckBoxHeaderCellEx)HeaderCell; }
        }
    }
}
