using System.Windows.Forms;

namespace Servo.DataGridViewEx.ColumnEx
{
    /// <summary>
    /// A check-box column whose header holds a check box that checks or clears every row.
    /// </summary>
    public class DataGridViewCheckBoxColumnEx : DataGridViewCheckBoxColumn
    {
        private DataGridView _grid;

        public DataGridViewCheckBoxColumnEx()
        {
            HeaderCell = new DataGridViewCheckBoxHeaderCellEx();
            SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        public DataGridViewCheckBoxHeaderCellEx HeaderCellEx
        {
            get { return (DataGridViewCheckBoxHeaderCellEx)HeaderCell; }
        }

        /// <summary>
        /// Header clicks come through the grid's ColumnHeaderMouseClick event.
        /// </summary>
        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (_grid != null)
            {
                _grid.ColumnHeaderMouseClick -= Grid_ColumnHeaderMouseClick;
            }
            _grid = DataGridView;
            if (_grid != null)
            {
                _grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            }
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == Index && e.Button == MouseButtons.Left)
            {
                HeaderCellEx.ToggleAll();
            }
        }
    }
}
