/*
 * Lets the user build a sequence of motion intervals in a grid, either by speed or by absolute
 * position, and plots each interval as a speed-over-time curve. Values live in MotionInfo objects
 * in standard units. Grid row 0 holds each column's display unit, and row k shows list item k - 1
 * through GetShowVal. Toolbar buttons, shortcut keys and cell edits change the active list and
 * then call Refresh, which recomputes cumulative time, the derived speed or position columns, the
 * accelerations and the chart, in that order. Switching the input type converts between the speed
 * list and the position list with SpeedToPosition or PositionToSpeed. InitForm must run before
 * use, because it builds the unit dictionary and the grid's unit row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MotorSelection.Definition.Class;
using MotorSelection.Definition.Enum;
using ZedGraph;

namespace MotorSelection.MotionModel
{
    internal partial class MotionModelControl : UserControl
    {
        #region 参数
        /// <summary>
        /// 速度模型集合
        /// </summary>
        private List<MotionInfo> _speedMotionInfos;
        /// <summary>
        /// 位置模型集合
        /// </summary>
        private List<MotionInfo> _positionMotionInfos;
        /// <summary>
        /// 记录类型名
        /// </summary>
        private string _typeName = "";
        /// <summary>
        /// 当前模式下运动集合
        /// </summary>
        private List<MotionInfo> _motionInfos;
        /// <summary>
        /// 剪切板
        /// </summary>
        private MotionInfo _tmpMotionInfo;
        /// <summary>
        /// 单位字典 
        /// </summary>
        private Dictionary<int, Unit> _colUnits;
        /// <summary>
        /// 当前DataGridView中的值
        /// </summary>
        private object _currentdata;
        /// <summary>
        /// ComboBox
        /// </summary>
        private readonly ComboBox _unitComboBox = new ComboBox();
        /// <summary>
        /// 选择变化时，更改曲线颜色，记录以前的行
        /// </summary>
        private int _highlightedRow = -1;
        /// <summary>
        /// 是否允许转换标志位
        /// </summary>
        private bool _isCanConvert;
        #endregion

        #region 公共属性
        /// <summary>
        /// 是否是速度模型
        /// </summary>
        public bool IsSpeedModel
        {
            // Index 0 is the speed-basis entry added first in InitInputType, and index 1 is the
            // absolute-position entry. Inside SelectedIndexChanged this already reflects the newly
            // chosen entry, and that is how the handler picks the conversion direction.
            get { return tscbxInputType.SelectedIndex == 0; }
        }
        /// <summary>
        /// 当前运动区间列表
        /// </summary>
        public List<MotionInfo> MotionInfos
        {
            // Returns the live list the grid edits, not a copy. It stays null until InitForm has
            // selected an input type.
            get { return _motionInfos; }
        }
        #endregion

        #region 构造/析构

        /// <summary>
        /// 构造函数
        /// </summary>
        public MotionModelControl()
        {
            InitializeComponent();

            // Both mode lists exist from construction, so RefreshForm and the conversion methods
            // never see null. _motionInfos later points at one of them instead of holding its own
            // copy.
            _speedMotionInfos = new List<MotionInfo>();
            _positionMotionInfos= new List<MotionInfo>();

            InitComboBox();
            // The unit picker is made a child of the grid so that ShowControlInDg can place it
            // over a unit-row cell. It stays hidden until CellBeginEdit runs on row 0.
            dgvModelConfig.Controls.Add(_unitComboBox);
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public void InitForm()
        {
            // InitDictionary must come first. Selecting index 0 in InitInputType raises the
            // input-type handler, which calls InitModelConfig through RefreshByModelChange, and
            // that reads _colUnits for every column.
            InitDictionary();
            InitInputType();
            InitModelConfig();
            InitZedGraph();
        }

        #endregion

        #region 控件基本事件委托

        /// <summary>
        /// ComboBox控件初始化
        /// </summary>
        private void InitComboBox()
        {
            // DropDownList stops the user typing a unit name, so only the entries filled in by
            // UnitProcess.InitNuit can be chosen.
            _unitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _unitComboBox.Visible = false;

            // DropDownClosed and LostFocus share this close logic, so the choice is committed
            // whether the user picks an item or just clicks elsewhere.
            Action<object, EventArgs> dropDownClosed = (sender, e) =>
            {
                var cb = sender as ComboBox;
                if (cb != null)
                {
                    cb.Visible = false;

                    // Tag holds the unit-row cell stored by CellBeginEdit. The name is written
                    // both into that cell and into _colUnits, so every later GetShowVal and
                    // GetStandardVal call for this column uses the new unit.
                    var cell = cb.Tag as DataGridViewCell;
                    if (cell != null)
                    {
                        cell.Value = cb.SelectedItem;
                        _colUnits[cell.ColumnIndex].Name = cb.SelectedItem.ToString();
                    }
                }

                // Stored values stay in standard units, so re-rendering every row is enough to
                // show them in the new unit. No MotionInfo is changed.
                RefreshModelConfig(_motionInfos);
            };
            _unitComboBox.DropDownClosed += (sender, e) => dropDownClosed(sender, e);
            _unitComboBox.LostFocus += (sender, e) =>
            {
                dropDownClosed(sender, e);
            };
            
        }

        /// <summary>
        /// 初始化数据字典
        /// </summary>
        private void InitDictionary()
        {
            // Keys are grid column indexes 1 to 11, in the designer's column order after the
            // row-number column. Column 0 has no key, which is why InitModelConfig starts at
            // column 1. The names here are only the starting display units; the unit combo can
            // replace them later.
            _colUnits = new Dictionary<int, Unit>
                {
                    {  1 , new Unit{Name = "s", Type = UnitProcess.UnitType.Time} },
                    {  2 , new Unit{Name = "s", Type = UnitProcess.UnitType.Time} },
                    {  3 , new Unit{Name = "r/min", Type = UnitProcess.UnitType.SpeedRevolutions} },
                    {  4 , new Unit{Name = "mm/s", Type = UnitProcess.UnitType.Speed} },
                    {  5 , new Unit{Name = "r/min", Type = UnitProcess.UnitType.SpeedRevolutions} },
                    {  6 , new Unit{Name = "mm", Type = UnitProcess.UnitType.LengthDistance} },
                    {  7 , new Unit{Name = Lang.Tr("度"), Type = UnitProcess.UnitType.AmountRotation} },
                    {  8 , new Unit{Name = "s", Type = UnitProcess.UnitType.Time} },
                    {  9 , new Unit{Name = "s", Type = UnitProcess.UnitType.Time} },
                    {  10 , new Unit{Name = "mm/s^2", Type = UnitProcess.UnitType.Acceleration} },
                    {  11 , new Unit{Name = "rad/s^2", Type = UnitProcess.UnitType.AngularAcceleration} }
                };
        }
        
        /// <summary>
        /// 初始化输入模型combox
        /// </summary>
        private void InitInputType()
        {
            // The item values 0 and 1 match the combo indexes that IsSpeedModel tests.
            List<ItemStruct> items = new List<ItemStruct>
            {
                new ItemStruct(Lang.Tr("速度·转速基准"), 0),
                new ItemStruct(Lang.Tr("绝对位置基准"), 1)
            };
            UtilityControl.InitCombox(tscbxInputType, items);

            //目的是为了ComboBox改变时能加载数据
            _isCanConvert = true;
            // On first use _typeName is still empty, so the handler runs fully. It takes the speed
            // branch, and PositionToSpeed returns Yes at once while the position list is empty;
            // then the columns and grid are set up for speed mode.
            tscbxInputType.SelectedIndex = 0;

            // _motionInfos is the same object as one of the two mode lists, so edits made through
            // it change that list directly.
            _motionInfos = IsSpeedModel ? _speedMotionInfos : _positionMotionInfos;
        }

        /// <summary>
        /// 初始化运动策略
        /// </summary>
        private void InitModelConfig()
        {
            // Only the grey unit row is left here. Callers add the data rows afterwards, one per
            // MotionInfo.
            dgvModelConfig.Rows.Clear();
            dgvModelConfig.Rows.Add();
            dgvModelConfig.Rows[0].DefaultCellStyle.BackColor = Color.LightGray;

            for (int i = 1; i < dgvModelConfig.ColumnCount; i++)
            {
                // Row 0 shows each column's current unit name.
                dgvModelConfig[i, 0].Value = _colUnits[i].Name;
            }
        }

        /// <summary>
        /// 初始化运动策略图
        /// </summary>
        private void InitZedGraph()
        {
            GraphPane myPane = zgcMotionTrack.GraphPane;
            // Only titles and font sizes are set here; pan, zoom and the context menu are switched
            // off in the control's designer settings. Curves are built later by
            // RefreshMotionTrack.
            myPane.Title.Text = Lang.Tr("速度模型");
            myPane.XAxis.Title.Text = Lang.Tr("总时间（s）");
            myPane.YAxis.Title.Text = Lang.Tr("负载速度(mm/s)");
            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;

            myPane.XAxis.Scale.FontSpec.Size = 20;
            myPane.XAxis.Title.FontSpec.Size = 20;
            myPane.YAxis.Scale.FontSpec.Size = 20;
            myPane.YAxis.Title.FontSpec.Size = 20;
            myPane.Legend.IsVisible = false;

            zgcMotionTrack.AxisChange();
            zgcMotionTrack.Refresh();
        }

        /// <summary>
        /// 添加运动模型区间
        /// </summary>
        private void tsbtnAdd_Click(object sender, EventArgs e)
        {
            // Toolbar actions are refused while a cell is being edited, so the row changes below
            // cannot overwrite an uncommitted value.
            if (!CheckCellStatus()) return;
            // The list is capped at 100 intervals. Insert and Paste use the same check.
            if (_motionInfos.Count == 100)
            {
                MotorUtility.ShowInfoMsg(Lang.Tr("运动区间最多配置100个。"));
                return;
            }
            var motionInfo = new MotionInfo();
            _motionInfos.Add(motionInfo);
            // The new grid row lands at RowCount - 1. That is list position Count - 1 plus one for
            // the unit row.
            dgvModelConfig.Rows.Add();
            RefreshByBaseInfo(motionInfo, dgvModelConfig.RowCount - 1);
            // A new interval shifts the cumulative time and position of everything after it, so
            // Refresh recomputes the whole list and the chart.
            Refresh(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 插入运动模型区间
        /// </summary>
        private void tsbtnInsert_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;
            if (_motionInfos.Count == 100)
            {
                MotorUtility.ShowInfoMsg(Lang.Tr("运动区间最多配置100个。"));
                return;
            }
            var motionInfo = new MotionInfo();
            // Grid row k maps to list index k - 1. With the unit row selected, the new interval is
            // appended instead of inserted.
            int curIndex = dgvModelConfig.CurrentCell.RowIndex;
            if (curIndex <= 0)
            {
                _motionInfos.Add(motionInfo);
                dgvModelConfig.Rows.Add();
                RefreshByBaseInfo(motionInfo, dgvModelConfig.RowCount - 1);
            }
            else
            {
                // The new interval goes before the selected one in both the list and the grid. For
                // example, with row 3 selected it goes to list index 2 and grid row 3, and the old
                // item moves to index 3 and row 4.
                _motionInfos.Insert(curIndex - 1, motionInfo);
                // InsertCopy copies the selected row's row settings into the new row;
                // RefreshByBaseInfo then writes the new interval's values.
                dgvModelConfig.Rows.InsertCopy(curIndex, curIndex);
                RefreshByBaseInfo(motionInfo, curIndex);
            }
            Refresh(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 删除当前行运动区间
        /// </summary>
        private void tsbtnDel_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;
            int currIndex = dgvModelConfig.CurrentCell.RowIndex;
            // Rejects the unit row and any row past the last interval.
            if (currIndex <= 0 || currIndex > _motionInfos.Count) return;

            // The list item and the grid row are removed together, so row k still maps to item k -
            // 1.
            _motionInfos.RemoveAt(currIndex - 1);
            dgvModelConfig.Rows.RemoveAt(currIndex);
            Refresh(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 清除当前模型运动区间
        /// </summary>
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;
            // _motionInfos refers to one of the two mode lists, so both lists are cleared too.
            // Neither mode keeps any intervals afterwards.
            _motionInfos.Clear();
            _speedMotionInfos.Clear();
            _positionMotionInfos.Clear();
            // Only the unit row is rebuilt. The chart is cleared separately because Refresh is not
            // called here.
            InitModelConfig();
            zgcMotionTrack.GraphPane.CurveList.Clear();
            zgcMotionTrack.AxisChange();
            zgcMotionTrack.Invalidate();

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 当前行上移
        /// </summary>
        private void tsbtnUp_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;
            int currRow = dgvModelConfig.CurrentCell.RowIndex;
            int currcol = dgvModelConfig.CurrentCell.ColumnIndex;
            // Row 1 is the first interval and cannot move up. The unit row and rows past the list
            // are ignored.
            if (currRow <= 1 || currRow > _motionInfos.Count) return;
            // Reversing two items swaps list indexes currRow - 2 and currRow - 1, which are the
            // row above and the selected row. For example, currRow 3 swaps items 1 and 2 (rows 2
            // and 3).
            _motionInfos.Reverse(currRow - 2, 2);

            // The selection follows the moved interval up one row in the same column. The cells
            // are then rewritten from the swapped list.
            dgvModelConfig.CurrentCell = dgvModelConfig[currcol, currRow - 1];
            RefreshModelConfig(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 当前行下移
        /// </summary>
        private void txbtnDown_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;
            int currRow = dgvModelConfig.CurrentCell.RowIndex;
            int currcol = dgvModelConfig.CurrentCell.ColumnIndex;
            // The last interval, at row Count, cannot move down.
            if (currRow <= 0 || currRow > _motionInfos.Count - 1) return;
            // Swaps list indexes currRow - 1 and currRow, the selected item and the next one. For
            // example, currRow 1 swaps items 0 and 1.
            _motionInfos.Reverse(currRow - 1, 2);

            dgvModelConfig.CurrentCell = dgvModelConfig[currcol, currRow + 1];

            RefreshModelConfig(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 剪切运动区间
        /// </summary>
        private void tsbtnCut_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;

            int currIndex = dgvModelConfig.CurrentCell.RowIndex;
            if (currIndex <= 0 || currIndex > _motionInfos.Count) return;

            // The clipboard keeps a deep clone taken before removal, so later edits to the list do
            // not change what will be pasted.
            _tmpMotionInfo = _motionInfos[currIndex - 1].DeepClone();

            _motionInfos.RemoveAt(currIndex - 1);
            dgvModelConfig.Rows.RemoveAt(currIndex);
            Refresh(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 拷贝运动区间
        /// </summary>
        private void tsbtnCopy_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;
            int currIndex = dgvModelConfig.CurrentCell.RowIndex;
            if (currIndex <= 0 || currIndex > _motionInfos.Count) return;

            // Copy only fills the clipboard and changes no data, so the project is not marked as
            // changed.
            _tmpMotionInfo = _motionInfos[currIndex - 1].DeepClone();
        }

        /// <summary>
        /// 粘贴运动区间
        /// </summary>
        private void tsbtnPaste_Click(object sender, EventArgs e)
        {
            if (!CheckCellStatus()) return;
            if (_motionInfos.Count == 100)
            {
                MotorUtility.ShowInfoMsg(Lang.Tr("运动区间最多配置100个。"));
                return;
            }
            int currIndex = dgvModelConfig.CurrentCell.RowIndex;
            // Unlike Insert, Paste needs a selected interval row. With the unit row selected
            // nothing happens.
            if (currIndex <= 0 || currIndex > _motionInfos.Count) return;
            if (_tmpMotionInfo == null)
            {
                MotorUtility.ShowInfoMsg(Lang.Tr("当前无可粘贴的运动区间"));
                return;
            }

            // A fresh clone is inserted on each paste, so pasting twice gives two independent
            // intervals. The grid row is filled from the clipboard object, which holds the same
            // values.
            _motionInfos.Insert(currIndex - 1, _tmpMotionInfo.DeepClone());
            dgvModelConfig.Rows.InsertCopy(currIndex, currIndex);
            RefreshByBaseInfo(_tmpMotionInfo, currIndex); 
            Refresh(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// 输入模式变化
        /// </summary>
        private void tscbxInputType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // _isCanConvert is false only while this handler is putting the index back after a
            // refused switch. That nested call re-arms the flag and returns without converting.
            if (!_isCanConvert)
            {
                _isCanConvert = true;
                return;
            }
            // _typeName holds the text of the last mode that was applied, so reselecting the same
            // mode does nothing.
            if (_typeName == tscbxInputType.Text) return;

            // IsSpeedModel already reflects the new selection. A switch to speed mode converts the
            // position list into speed intervals, and a switch to position mode does the reverse.
            var result = IsSpeedModel ? PositionToSpeed() : SpeedToPosition();

            // If the user declines the cannot-convert question, the combo goes back to the
            // previous mode and no data is touched.
            if (result != DialogResult.Yes)
            {
                _isCanConvert = false;
                tscbxInputType.SelectedIndex = IsSpeedModel ? 1 : 0;
                return;
            }

            // A Yes to that question also reaches here. In that case the conversion method
            // returned before assigning its result, so the target mode shows whatever its list
            // held before.
            _isCanConvert = true;

            //刷新表格列的显示行
            LoadSpeedColumn.Visible = MotorProject.CurProject.IsLinearMotion;
            AbsolutePositionColumn.Visible = MotorProject.CurProject.IsLinearMotion;
            AccelerationColumn.Visible = MotorProject.CurProject.IsLinearMotion;

            LoadAngularVelocityColumn.Visible = !MotorProject.CurProject.IsLinearMotion;
            AbsoluteAngleColumn.Visible = !MotorProject.CurProject.IsLinearMotion;
            AngularAccelerationColumn.Visible = !MotorProject.CurProject.IsLinearMotion;

            // Acceleration and deceleration times are entered only in position mode. In speed mode
            // each interval is a single ramp, and these columns are hidden.
            AccelerateTimeColumn.Visible = !IsSpeedModel;
            DecelerateTimeColumn.Visible = !IsSpeedModel;

            //速度·转速基准
            MotorSpeedColumn.DefaultCellStyle.BackColor = IsSpeedModel ? Color.White : Color.LightGray;
            // White marks the columns the user enters in the current mode. Grey ones are computed
            // by RefreshAbsolutePosition and set read-only there.
            LoadSpeedColumn.DefaultCellStyle.BackColor = IsSpeedModel ? Color.White : Color.LightGray;
            LoadAngularVelocityColumn.DefaultCellStyle.BackColor = IsSpeedModel ? Color.White : Color.LightGray;

            //绝对位置基准
            AbsolutePositionColumn.DefaultCellStyle.BackColor = !IsSpeedModel ? Color.White : Color.LightGray;
            AbsoluteAngleColumn.DefaultCellStyle.BackColor = !IsSpeedModel ? Color.White : Color.LightGray;

            // Points _motionInfos at the list for the new mode and rebuilds the grid before
            // _typeName is updated.
            RefreshByModelChange();


            _typeName = tscbxInputType.Text;
            MotorProject.IsChange = true;

            //为了保存工程时能有数据
            MotorProject.CurProject.IsSpeedModel = IsSpeedModel;
            // The project gets the same list reference, so later grid edits reach it without
            // another assignment. It is reassigned on each switch because _motionInfos then points
            // at the other list.
            MotorProject.CurProject.MotionInfos = _motionInfos;
        }

        /// <summary>
        /// DataGridView单元格结束编辑
        /// </summary>
        private void dgvModelConfig_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double inputNum;
            // EditedFormattedValue is the text still in the editor, parsed in the current culture.
            // If parsing fails, the cell gets back the value saved in CellBeginEdit and nothing is
            // stored.
            if (!double.TryParse(dgvModelConfig[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out inputNum))
            {
                MotorUtility.ShowErrMsg(Lang.Tr("数据输入错误，请重新输入"));
                dgvModelConfig.CurrentCell.Value = _currentdata;
                return;
            }

            // Input is in the column's display unit and is converted to the standard unit before
            // storing, so a MotionInfo never holds display units.
            Unit unit = _colUnits[e.ColumnIndex];
            double standardNum = UnitProcess.GetStandardVal(inputNum, unit.Name, unit.Type);

            switch (e.ColumnIndex)
            {
                case 2:
                    // In position mode a new interval length must still fit the stored
                    // acceleration and deceleration times. If it does not, CheckTime restores the
                    // old cell value.
                    if (!IsSpeedModel && !CheckTime(standardNum, _motionInfos[e.RowIndex - 1].AccelerationTime, _motionInfos[e.RowIndex - 1].DecelerationTime))
                        return;
                    _motionInfos[e.RowIndex - 1].TimeInterval = standardNum;
                    break;
                case 3:
                    // Speed edits pass the project's MotorShaftData.V to the MotionInfo along with
                    // the new value.
                    _motionInfos[e.RowIndex - 1].ChangeMotorSpeed(standardNum, MotorProject.CurProject.MotorShaftData.V);
                    break;
                case 4:
                    // Columns 4 (linear) and 5 (angular) both write LoadSpeed. The project's
                    // motion type decides which of them is visible.
                    _motionInfos[e.RowIndex - 1].ChangeLoadSpeed(standardNum, MotorProject.CurProject.MotorShaftData.V);
                    break;
                case 5:
                    _motionInfos[e.RowIndex - 1].ChangeLoadSpeed(standardNum, MotorProject.CurProject.MotorShaftData.V);
                    break;
                case 6:
                    // Columns 6 and 7 are the linear and angular views of the same
                    // AbsolutePosition field.
                    _motionInfos[e.RowIndex - 1].AbsolutePosition = standardNum;
                    break;
                case 7:
                    _motionInfos[e.RowIndex - 1].AbsolutePosition = standardNum;
                    break;
                case 8:
                    // Example: with an interval of 2 s and a deceleration of 1 s, an acceleration
                    // time of 1.5 s is refused, since 1.5 + 1 > 2.
                    if (!CheckTime(_motionInfos[e.RowIndex - 1].TimeInterval, standardNum, _motionInfos[e.RowIndex - 1].DecelerationTime))
                        return;
                    _motionInfos[e.RowIndex - 1].AccelerationTime = standardNum;
                    break;
                case 9:
                    if (!CheckTime(_motionInfos[e.RowIndex - 1].TimeInterval, _motionInfos[e.RowIndex - 1].AccelerationTime, standardNum))
                        return;
                    _motionInfos[e.RowIndex - 1].DecelerationTime = standardNum;
                    break;
            }

            // Rewriting the row replaces the typed text with the rounded, unit-converted stored
            // value. Refresh then updates totals, derived columns and the chart.
            RefreshByBaseInfo(_motionInfos[e.RowIndex - 1], e.RowIndex);
            Refresh(_motionInfos);

            MotorProject.IsChange = true;
        }

        /// <summary>
        /// DataGridView开始编辑
        /// </summary>
        private void dgvModelConfig_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Unit-row cells are not edited as text. The unit combo is laid over the cell and the
            // grid's own edit is cancelled.
            if (e.RowIndex == 0)
            {
                UnitProcess.InitNuit(_unitComboBox, _colUnits[e.ColumnIndex].Type);
                // With no units to offer, the method returns without cancelling, so the grid's
                // text editor opens.
                if (_unitComboBox.Items.Count == 0) return;

                _unitComboBox.Tag = dgvModelConfig.CurrentCell;
                UtilityControl.ShowControlInDg(dgvModelConfig.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true), dgvModelConfig.CurrentCell.Value.ToString(), _unitComboBox);
                e.Cancel = true;
                return;
            }

            // Saved so that CellEndEdit and CheckTime can restore the old value when input is
            // rejected.
            _currentdata = dgvModelConfig.CurrentCell.Value;
        }

        /// <summary>
        /// TextBox添加相关事件
        /// </summary>
        private void dgvModelConfig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing box, so the handler is removed first to be attached once.
            e.Control.KeyPress -= dgvModelConfig_KeyPress;
            e.Control.KeyPress += dgvModelConfig_KeyPress;
        }

        /// <summary>
        /// 键盘按键事件，主要限定键入内容
        /// </summary>
        void dgvModelConfig_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Column 2 is the interval length, which takes no minus sign.
            if (dgvModelConfig.CurrentCell.ColumnIndex == 2 && e.KeyChar == '-')
            {
                e.Handled = true;
            }

            //数字和小数点
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Char 8 is backspace. Digits, backspace, '.' and '-' pass this test, and the
                // checks below narrow where '.' and '-' may go.
                if (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
            }
            //如果首位是"-" 后不能输入"."
            if (((TextBox)sender).Text == "-" && e.KeyChar == '.')
            {
                e.Handled = true;
            }

            //当出现"-"时，只能出现在最前面，且只能出现一次
            if (e.KeyChar == '-' && ((TextBox)sender).SelectionLength != ((TextBox)sender).Text.Length)
            {
                // When the whole text is selected, a typed '-' replaces it and this check does not
                // apply. Otherwise '-' is accepted only at caret 0 and only if the text has no '-'
                // yet.
                if (((TextBox)sender).SelectionStart != 0 || ((TextBox)sender).Text.IndexOf("-", StringComparison.Ordinal) >= 0)
                {
                    e.Handled = true;
                }
            }

            //在第一个字符为"."的情况下，"."无效
            if (e.KeyChar == '.' && ((TextBox)sender).Text == "")
            {
                e.Handled = true;
            }

            //在输入"."的情况下，再输入"."，则无效
            if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') != -1)
            {
                e.Handled = true;
            }

            //限定小数位数最多三位
            if (e.KeyChar != 8 && ((TextBox)sender).SelectionStart > (((TextBox)sender).Text.LastIndexOf('.') + 4) && ((TextBox)sender).Text.IndexOf(".", StringComparison.Ordinal) >= 0)
            {
                e.Handled = true;
            }

            //限定小数位数最多三位
            if (e.KeyChar != 8 && ((TextBox)sender).SelectionStart >= ((TextBox)sender).Text.LastIndexOf('.') && ((TextBox)sender).Text.IndexOf(".", StringComparison.Ordinal) >= 0)
            {
                // Together with the check above, these caret and length tests cap the digits after
                // the dot. Backspace is exempt from both, so digits can still be deleted.
                if (((TextBox)sender).SelectionStart == ((TextBox)sender).Text.LastIndexOf('.') + 1 ||
                     ((TextBox)sender).SelectionStart == ((TextBox)sender).Text.LastIndexOf('.') + 2 ||
                      ((TextBox)sender).SelectionStart == ((TextBox)sender).Text.LastIndexOf('.') + 3 ||
                       ((TextBox)sender).SelectionStart == ((TextBox)sender).Text.LastIndexOf('.') + 4)
                {
                    // Blocks only when the fraction is already at full length and nothing is
                    // selected. With a selection, the typed digit replaces it.
                    if (((TextBox)sender).Text.Length == ((TextBox)sender).Text.IndexOf(".", StringComparison.Ordinal) + 5 && ((TextBox)sender).SelectionLength == 0)
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void dgvModelConfig_SelectionChanged(object sender, EventArgs e)
        {
            // Selecting the unit row turns the highlighted curve back to blue and clears the
            // record.
            if (dgvModelConfig.CurrentCell != null && dgvModelConfig.CurrentCell.RowIndex == 0)
            {
                if (_highlightedRow != -1)
                {
                    // Curve index is row minus 1. _highlightedRow remembers the highlighted row so that
                    // its curve can be turned back to blue.
                    zgcMotionTrack.GraphPane.CurveList[_highlightedRow - 1].Color = Color.Blue;
                    _highlightedRow = -1;
                }
            }
            if (dgvModelConfig.CurrentCell != null && dgvModelConfig.CurrentCell.RowIndex > 0)
            {
                if (_highlightedRow != -1)
                {
                    zgcMotionTrack.GraphPane.CurveList[_highlightedRow - 1].Color = Color.Blue;
                    
                }
                // Curve i belongs to grid row i + 1, because RefreshMotionTrack adds one curve per
                // interval in list order.
                zgcMotionTrack.GraphPane.CurveList[dgvModelConfig.CurrentCell.RowIndex-1].Color = Color.Red;
                _highlightedRow = dgvModelConfig.CurrentCell.RowIndex;
            }
            // Redraws the chart so the colour change shows.
            zgcMotionTrack.AxisChange();
            zgcMotionTrack.Invalidate();
        }

        private void dgvModelConfig_KeyDown(object sender, KeyEventArgs e)
        {
            // ModifierKeys is the static state of the modifier keys. The shortcuts go through the
            // toolbar handlers, so they get the same edit-state and bounds checks.
            if ((ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.X)
            {
                tsbtnCut_Click(null, null);
            }
            if ((ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.C)
            {
                tsbtnCopy_Click(null, null);
            }
            if ((ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.V)
            {
                tsbtnPaste_Click(null, null);
            }
            // Delete removes the whole selected interval, not just the cell's content.
            if (e.KeyCode == Keys.Delete)
            {
                tsbtnDel_Click(null, null);
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 刷新窗体
        /// </summary>
        public void RefreshForm(List<MotionInfo> motionInfos, bool isSpeedType)
        {
            // Both mode lists are replaced. The loaded list is used as given for its mode, and the
            // other mode starts empty.
            _speedMotionInfos = new List<MotionInfo>();
            _positionMotionInfos = new List<MotionInfo>();
            if (isSpeedType)
            {
                _speedMotionInfos = motionInfos;
            }
            else
            {
                _positionMotionInfos = motionInfos;
            }

            // Arming the flag and clearing _typeName make the direct call below run fully,
            // applying the mode the combo currently shows to the new lists.
            _isCanConvert = true;
            _typeName = "";
            tscbxInputType_SelectedIndexChanged(null, null);
            // If this changes the index, SelectedIndexChanged runs the handler again with
            // _typeName now set, so it converts and shows the loaded mode the way a user switch
            // does.
            tscbxInputType.SelectedIndex = isSpeedType ? 0 : 1;
        }

        /// <summary>
        /// 根据工装变化刷新配置
        /// </summary>
        public void RefreshByInstitutional()
        {
            //刷新表格列的显示行
            LoadSpeedColumn.Visible = MotorProject.CurProject.IsLinearMotion;
            // Linear projects show the mm-based columns and rotary projects the angle columns. The
            // switch is driven only by IsLinearMotion.
            AbsolutePositionColumn.Visible = MotorProject.CurProject.IsLinearMotion;
            AccelerationColumn.Visible = MotorProject.CurProject.IsLinearMotion;

            LoadAngularVelocityColumn.Visible = !MotorProject.CurProject.IsLinearMotion;
            AbsoluteAngleColumn.Visible = !MotorProject.CurProject.IsLinearMotion;
            AngularAccelerationColumn.Visible = !MotorProject.CurProject.IsLinearMotion;

            zgcMotionTrack.GraphPane.YAxis.Title.Text = MotorProject.CurProject.IsLinearMotion ? Lang.Tr("负载速度(mm/s)") : Lang.Tr("负载角速度(r/min)");
            // Each interval's load speed is recomputed from the shaft value V, then the rows and
            // chart are rebuilt.
            double v = MotorProject.CurProject.MotorShaftData.V;
            _motionInfos.ForEach(m =>
            {
                m.RefreshLoadSpeed(v);
                // The row index is the list position plus one for the unit row. IndexOf returns
                // the first matching item.
                RefreshByBaseInfo(m, _motionInfos.IndexOf(m) + 1);
            });
            Refresh(_motionInfos);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 根据模式变化刷新控件
        /// </summary>
        private void RefreshByModelChange()
        {
            // The active list is switched here, so every later edit goes to the list for the
            // selected mode.
            _motionInfos = IsSpeedModel ? _speedMotionInfos : _positionMotionInfos;

            InitModelConfig();
            // Rows.Add(int) needs a count of at least one. An empty list therefore adds nothing
            // and leaves only the unit row.
            if (_motionInfos.Count != 0) 
            {
                // All data rows are added at once and filled afterwards by RefreshModelConfig.
                dgvModelConfig.Rows.Add(_motionInfos.Count);
            }

            RefreshModelConfig(_motionInfos);
        }

        /// <summary>
        /// 设置运动模型
        /// </summary>
        private void RefreshModelConfig(List<MotionInfo> motionInfos)
        {
            motionInfos.ForEach(m =>
            {
                // Writes each item's entered values to row position + 1. Refresh then fills the
                // computed columns.
                RefreshByBaseInfo(m, motionInfos.IndexOf(m) + 1);
            });

            Refresh(motionInfos);
        }

        /// <summary>
        /// 刷新速度模型
        /// </summary>
        private void Refresh(List<MotionInfo> motionInfos)
        {
            // Order matters. RefreshAbsolutePosition recomputes LoadSpeed in position mode, and
            // RefreshMotionTrack plots LoadSpeed, so the chart must be drawn after it.
            RefreshTotalTime(motionInfos);
            RefreshAbsolutePosition(motionInfos);
            RefreshMotionTrack(motionInfos);
        }

        /// <summary>
        /// 根据数据，设置一行的值
        /// </summary>
        private void RefreshByBaseInfo(MotionInfo m, int index)
        {
            // GetShowVal converts each stored standard value to the column's display unit.
            dgvModelConfig[2, index].Value = GetShowVal(m.TimeInterval, 2);
            // Only the columns the user enters in this mode are written here. The other set
            // (positions in speed mode, speeds in position mode) is computed by
            // RefreshAbsolutePosition.
            if (IsSpeedModel)
            {
                dgvModelConfig[3, index].Value = GetShowVal(m.MotorSpeed, 3);
                dgvModelConfig[4, index].Value = GetShowVal(m.LoadSpeed, 4);
                dgvModelConfig[5, index].Value = GetShowVal(m.LoadSpeed, 5);
            }
            else
            {
                dgvModelConfig[6, index].Value = GetShowVal(m.AbsolutePosition, 6);
                dgvModelConfig[7, index].Value = GetShowVal(m.AbsolutePosition, 7);
            }

            // Ramp times are written in both modes, although their columns are visible only in
            // position mode.
            dgvModelConfig[8, index].Value = GetShowVal(m.AccelerationTime, 8);
            dgvModelConfig[9, index].Value = GetShowVal(m.DecelerationTime, 9);
        }

        /// <summary>
        /// 刷新总时间
        /// </summary>
        private void RefreshTotalTime(List<MotionInfo> motionInfos)
        {
            // Column 1 shows the running sum: intervals of 1, 2 and 0.5 s show 1, 3 and 3.5 s.
            // Column 0 gets the 1-based interval number.
            double sumTime = 0;
            for (int i = 0; i < motionInfos.Count; i++)
            {
                sumTime += motionInfos[i].TimeInterval;
                dgvModelConfig[1, i+1].Value = GetShowVal(sumTime, 1);
                dgvModelConfig[1, i + 1].ReadOnly = true;
                dgvModelConfig[0, i+1].Value = i+1;
            }
        }

        /// <summary>
        /// 刷新绝对位置
        /// </summary>
        private void RefreshAbsolutePosition(List<MotionInfo> motionInfos)
        {
            // These values carry from one interval to the next through the ref parameters.
            // tmpSpeed is the speed at the end of the previous interval, and position is the
            // travel accumulated so far.
            double position=0, tmpSpeed = 0;
            for (int i = 0; i < motionInfos.Count; i++)
            {
                if (!IsSpeedModel)
                {
                    // In position mode each speed comes from the travel since the previous
                    // interval's position (0 for the first), so the speed columns become read-only
                    // outputs.
                    CalcSpeed(motionInfos[i], i == 0 ? 0 : motionInfos[i-1].AbsolutePosition);

                    dgvModelConfig[3, i+1].Value = GetShowVal(motionInfos[i].MotorSpeed, 3);
                    dgvModelConfig[3, i+1].ReadOnly = true;
                    dgvModelConfig[4, i+1].Value = GetShowVal(motionInfos[i].LoadSpeed, 4);
                    dgvModelConfig[4, i+1].ReadOnly = true;
                    dgvModelConfig[5, i + 1].Value = GetShowVal(motionInfos[i].LoadSpeed, 5);
                    dgvModelConfig[5, i + 1].ReadOnly = true;
                }
                if (MotorProject.CurProject.IsLinearMotion)
                {
                    SetLineData(motionInfos, i, ref tmpSpeed, ref position);
                }
                else
                {
                    SetAngularData(motionInfos, i, ref tmpSpeed, ref position);
                }
            }
        }

        /// <summary>
        /// 设置直线形式电机的运动区间值
        /// </summary>
        private void SetLineData(List<MotionInfo> motionInfos, int i, ref double tmpSpeed, ref double position)
        {
            // In speed mode an interval ramps linearly from the previous speed to its own over the
            // whole interval. In position mode it ramps from zero over the acceleration time.
            var loadSpeed = motionInfos[i].LoadSpeed;
            var totalTime = IsSpeedModel ? motionInfos[i].TimeInterval : motionInfos[i].AccelerationTime;
            // A zero time gives zero acceleration instead of a division by zero.
            double acceleration = IsSpeedModel
                ? Math.Abs(totalTime) <= 0
                    ? 0
                    : ((loadSpeed - tmpSpeed) / totalTime)
                : Math.Abs(totalTime) <= 0
                    ? 0
                    : (loadSpeed / totalTime);

            if (IsSpeedModel)
            {
                // Constant-acceleration travel, s = v0·t + ½·a·t². Example: previous speed 0, new
                // speed 100 and interval 2 s give a = 50 and add 100 to the position.
                position += (tmpSpeed * totalTime + 0.5 * acceleration * Math.Pow(totalTime, 2));
                // The sum is taken as mm and converted to the stored unit, then kept in
                // AbsolutePosition and shown read-only in column 6.
                double tmpPosition = UnitProcess.GetStandardVal(position, "mm", UnitProcess.UnitType.LengthDistance);
                motionInfos[i].AbsolutePosition = tmpPosition;
                dgvModelConfig[6, i + 1].Value = GetShowVal(tmpPosition, 6);
                dgvModelConfig[6, i + 1].ReadOnly = true;
                // The next interval starts from this interval's speed.
                tmpSpeed = loadSpeed;
            }

            // The acceleration is taken as mm/s^2 and converted to the stored unit. Column 10 then
            // shows it in its display unit.
            double showAcceleration = UnitProcess.GetStandardVal(acceleration, "mm/s^2", UnitProcess.UnitType.Acceleration);
            dgvModelConfig[10, i + 1].Value = GetShowVal(showAcceleration, 10);
            dgvModelConfig[10, i + 1].ReadOnly = true;
        }

        /// <summary>
        /// 设置角度形式电机的运动区间值
        /// </summary>
        private void SetAngularData(List<MotionInfo> motionInfos, int i, ref double tmpSpeed, ref double position)
        {
            double loadSpeed = motionInfos[i].LoadSpeed;
            double totalTime = IsSpeedModel ? motionInfos[i].TimeInterval : motionInfos[i].AccelerationTime;
            // Computed before tmpSpeed is updated, so it is the change from the previous
            // interval's speed.
            double deleSpeed = loadSpeed - tmpSpeed;
            // In speed mode, the acceleration used for the position sum comes from the speed
            // change in degrees per second, so the travel comes out in degrees.
            double acceleration = Math.Abs(totalTime) <= 0
                ? 0
                    :IsSpeedModel
                        ? UnitProcess.DataConversion(deleSpeed, "度/s", UnitProcess.UnitType.SpeedRevolutions) / totalTime
                        : UnitProcess.DataConversion(loadSpeed, "rad/s", UnitProcess.UnitType.SpeedRevolutions) / totalTime;

            if (IsSpeedModel)
            {
                // Uses the same s = v0·t + ½·a·t² as the linear case, with the previous speed in
                // degrees per second. The sum is taken as degrees and converted to the stored unit
                // for column 7.
                position += (UnitProcess.DataConversion(tmpSpeed, "度/s", UnitProcess.UnitType.SpeedRevolutions) * totalTime + 0.5 * acceleration * Math.Pow(totalTime, 2));
                double tmpPosition = UnitProcess.GetStandardVal(position, "度", UnitProcess.UnitType.AmountRotation);
                motionInfos[i].AbsolutePosition = tmpPosition;
                dgvModelConfig[7, i + 1].Value = GetShowVal(tmpPosition, 7);
                dgvModelConfig[7, i + 1].ReadOnly = true;
                tmpSpeed = loadSpeed;

                // The displayed angular acceleration is recomputed from the speed change in rad/s.
                // In position mode the value computed above already uses rad/s.
                acceleration =  Math.Abs(totalTime) <= 0
                        ? 0
                        : UnitProcess.DataConversion(deleSpeed, "rad/s", UnitProcess.UnitType.SpeedRevolutions) / totalTime;
            }
            double showAcceleration = UnitProcess.GetStandardVal(acceleration, "rad/s^2", UnitProcess.UnitType.AngularAcceleration);
            dgvModelConfig[11, i + 1].Value = GetShowVal(showAcceleration, 11);
            dgvModelConfig[11, i + 1].ReadOnly = true;
        }

        /// <summary>
        /// 刷新运动轨迹图
        /// </summary>
        private void RefreshMotionTrack(List<MotionInfo> motionInfos)
        {
            GraphPane myPane = zgcMotionTrack.GraphPane;
            // Curves are rebuilt from scratch on each call, all in blue and one per interval, so
            // curve index i matches list item i.
            myPane.CurveList.Clear();
            double sumTime = 0, tmpSpeed = 0;
            for (int i = 0; i < motionInfos.Count; i++)
            {
                PointPairList speedlist = new PointPairList();
                if (IsSpeedModel)
                {
                    // Speed mode draws a straight segment from (start, previous speed) to (end,
                    // this speed).
                    speedlist.Add(new PointPair(sumTime, tmpSpeed));
                    speedlist.Add(new PointPair(sumTime + Math.Round(motionInfos[i].TimeInterval,3), Math.Round(motionInfos[i].LoadSpeed,3)));
                    tmpSpeed = Math.Round(motionInfos[i].LoadSpeed,3);
                }
                else
                {
                    // Position mode draws a trapezoid. Example: start 0, acceleration 1 s,
                    // deceleration 1 s, interval 4 s and speed 100 give (0,0), (1,100), (3,100),
                    // (4,0).
                    speedlist.Add(new PointPair(sumTime, 0));
                    speedlist.Add(new PointPair(sumTime + Math.Round(motionInfos[i].AccelerationTime,3), Math.Round(motionInfos[i].LoadSpeed,3)));
                    speedlist.Add(new PointPair(sumTime + Math.Round(motionInfos[i].TimeInterval - motionInfos[i].DecelerationTime,3), Math.Round(motionInfos[i].LoadSpeed,3)));
                    speedlist.Add(new PointPair(sumTime + Math.Round(motionInfos[i].TimeInterval,3), 0));
                }
                myPane.AddCurve("", speedlist, Color.Blue, SymbolType.None);
                // The start time accumulates unrounded intervals, while point coordinates are
                // rounded to three decimals.
                sumTime += motionInfos[i].TimeInterval;
            }

            zgcMotionTrack.AxisChange();
            zgcMotionTrack.Invalidate();
        }
       
        /// <summary>
        /// 获取显示数据
        /// </summary>
        private double GetShowVal(double val, int colIndex)
        {
            Unit unit = _colUnits[colIndex];
            // Converts the stored standard value into the column's current unit and rounds it to
            // UnitProcess.FractionalPrecision places.
            return Math.Round(UnitProcess.DataConversion(val, unit.Name, unit.Type), UnitProcess.FractionalPrecision);
        }

        /// <summary>
        /// 计算速度
        /// </summary>
        private void CalcSpeed(MotionInfo m, double previousPosition)
        {
            // ts is the constant-speed time left after the acceleration and deceleration phases.
            double ta = m.AccelerationTime, td = m.DecelerationTime, ts = m.TimeInterval - m.AccelerationTime - m.DecelerationTime;
            // This interval's travel is its absolute position minus the previous one. Linear
            // travel is then converted to mm.
            double deltetL = m.AbsolutePosition - previousPosition;
            if (MotorProject.CurProject.IsLinearMotion)
            {
                deltetL = UnitProcess.DataConversion(deltetL, "mm",
                    UnitProcess.UnitType.LengthDistance);
            }
            double v;

            // With all three times at zero there is no time to move, so the speed is 0 and no
            // division happens.
            if (ta == 0 && td == 0 && ts == 0)
            {
                v = 0;
            }
            else
            {
                if (ta == 0 && td == 0)//时间不为0，只有恒速状态
                {
                    // Trapezoid travel is d = v·(ta/2 + ts + td/2), and each branch solves this
                    // for v with the zero terms dropped. With no ramps, v = d / ts.
                    v = deltetL/ts;
                }
                else if (ta == 0)
                {
                    double result = -(ts * td + 0.5 * Math.Pow(td, 2));
                    // With no acceleration phase, v = d / (ts + td/2). The negated result cancels
                    // the minus sign.
                    v = -deltetL / result * td;
                }
                else if (td == 0)
                {
                    double result = 0.5 * Math.Pow(ta, 2) + ta * ts;
                    v = deltetL / result * ta;
                }
                else
                {
                    // Example: ta 1, td 1 and interval 4 give ts 2. With travel 300, result = 0.5
                    // + 2 + 0.5 = 3 and v = 300 / 3 × 1 = 100.
                    double result = 0.5 * Math.Pow(ta, 2) + ta * ts + 0.5 * ta * td;
                    v = deltetL / result * ta;
                }
            }
            if (!MotorProject.CurProject.IsLinearMotion)
            {
                //如果是角度 需要转化成度
                v = UnitProcess.GetStandardVal(v, "度/s", UnitProcess.UnitType.SpeedRevolutions);
            }
            // ChangeLoadSpeed receives the shaft value V along with the speed.
            m.ChangeLoadSpeed(v, MotorProject.CurProject.MotorShaftData.V);
           
        }
       
        /// <summary>
        /// 检查时间是否合法
        /// </summary>
        private bool CheckTime(double totalTime, double accelerationTime, double decelerationTime)
        {
            // The ramps must fit inside the interval, and an equal sum passes: 1 + 1 fits in 2 s.
            if (accelerationTime + decelerationTime <= totalTime)
                return true;

            // On failure the cell gets back the value saved when editing began, and the caller
            // returns without storing.
            dgvModelConfig.CurrentCell.Value = _currentdata;
            MotorUtility.ShowInfoMsg("加速时间+减速时间>=时间间隔");
            return false;
        }

        /// <summary>
        /// 检查当前cell是否处于编辑状态
        /// </summary>
        private bool CheckCellStatus()
        {
            // No current cell means there is no row to act on. A cell in edit mode holds a value
            // not yet committed.
            if (dgvModelConfig.CurrentCell == null) return false;
            if (!dgvModelConfig.CurrentCell.IsInEditMode) return true;

            MotorUtility.ShowInfoMsg(Lang.Tr("当前处于编辑状态，功能不可操作"));
            return false;
        }

        /// <summary>
        /// 速度模式转绝对距离模式时发生
        /// </summary>
        private DialogResult SpeedToPosition()
        {
            // Nothing to convert counts as success, and the position list is left as it is.
            if (_speedMotionInfos.Count == 0) return DialogResult.Yes;

            var tmpMotions = new List<MotionInfo>();

            for (int i = 0; i < _speedMotionInfos.Count; i++)
            {
                // Speeds are compared after rounding to the precision GetShowVal uses, so
                // differences below it count as equal.
                double curSpeed = Math.Round(_speedMotionInfos[i].MotorSpeed, UnitProcess.FractionalPrecision);
                // A zero-speed interval with a non-zero time becomes a dwell without ramps. A
                // zero-speed interval with zero time is dropped.
                if (curSpeed == 0.0)
                {
                    if (_speedMotionInfos[i].TimeInterval != 0.0)
                    {
                        var newMotionInfo = new MotionInfo
                        {
                            TimeInterval = _speedMotionInfos[i].TimeInterval,
                            MotorSpeed=_speedMotionInfos[i].MotorSpeed,
                            LoadSpeed = _speedMotionInfos[i].LoadSpeed,
                            AccelerationTime = 0,
                            DecelerationTime = 0,
                            AbsolutePosition = _speedMotionInfos[i].AbsolutePosition
                        };
                        tmpMotions.Add(newMotionInfo);
                    }
                }
                else
                {
                    // A pattern that does not fit returns the user's answer to the cannot-convert
                    // question. tmpMotions is discarded, and _positionMotionInfos is not
                    // reassigned.
                    if (_speedMotionInfos[i].TimeInterval == 0)
                        return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));

                    if (i + 1 >= _speedMotionInfos.Count)
                        return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));

                    
                    double sumTime;
                    double nextSpeed = Math.Round(_speedMotionInfos[i + 1].MotorSpeed, UnitProcess.FractionalPrecision);
                    // Move-then-stop: the current interval becomes the acceleration phase and the
                    // next one the deceleration phase. For example, 100 for 1 s then 0 for 2 s
                    // gives a 3 s move with ta 1 and td 2. The pair is consumed, hence the extra i
                    // += 1.
                    if (nextSpeed == 0)//下一个速度为0
                    {
                        if (_speedMotionInfos[i + 1].TimeInterval == 0)
                            return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));

                        sumTime = _speedMotionInfos[i].TimeInterval + _speedMotionInfos[i + 1].TimeInterval;

                        var newMotionInfo = new MotionInfo
                        {
                            TimeInterval = sumTime,
                            MotorSpeed = _speedMotionInfos[i].MotorSpeed,
                            LoadSpeed = _speedMotionInfos[i].LoadSpeed,
                            AccelerationTime = _speedMotionInfos[i].TimeInterval,
                            DecelerationTime = _speedMotionInfos[i + 1].TimeInterval,
                            AbsolutePosition = _speedMotionInfos[i + 1].AbsolutePosition
                        };
                        tmpMotions.Add(newMotionInfo);
                        i += 1;
                    }
                    else//下一个速度不为0
                    {
                        if (_speedMotionInfos[i + 1].TimeInterval == 0)
                            return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));
                        // The three-part pattern is a ramp up, a hold at the same rounded speed,
                        // then a ramp to zero. For example, 100 for 1 s, 100 for 2 s and 0 for 1 s
                        // become one 4 s move with ta 1, td 1 and the third interval's position.
                        if (curSpeed != nextSpeed)
                            return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));

                        if (i + 2 >= _speedMotionInfos.Count)
                            return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));

                        if (Math.Round(_speedMotionInfos[i + 2].MotorSpeed, UnitProcess.FractionalPrecision) != 0)
                            return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));

                        if (Math.Abs(_speedMotionInfos[i + 2].TimeInterval) <= 0)
                            return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));

                        sumTime = _speedMotionInfos[i].TimeInterval + _speedMotionInfos[i + 1].TimeInterval +
                                  _speedMotionInfos[i + 2].TimeInterval;

                        var newMotionInfo = new MotionInfo
                        {
                            TimeInterval = sumTime,
                            MotorSpeed = _speedMotionInfos[i + 1].MotorSpeed,
                            LoadSpeed = _speedMotionInfos[i + 1].LoadSpeed,
                            AccelerationTime = _speedMotionInfos[i].TimeInterval,
                            DecelerationTime = _speedMotionInfos[i + 2].TimeInterval,
                            AbsolutePosition = _speedMotionInfos[i + 2].AbsolutePosition
                        };
                        tmpMotions.Add(newMotionInfo);
                        // Three speed intervals are consumed for one position move.
                        i += 2;
                    }
                }
            }
            // The position list is replaced only when every interval has converted.
            _positionMotionInfos = tmpMotions;
            return DialogResult.Yes;
        }

        /// <summary>
        /// 绝对距离模式转速度模式时发生
        /// </summary>
        private DialogResult PositionToSpeed()
        {
            if (_positionMotionInfos.Count == 0) return DialogResult.Yes;
            var tmpMotions = new List<MotionInfo>();

            for (int i = 0; i < _positionMotionInfos.Count; i++)
            {
                var curPos = _positionMotionInfos[i];

                // A move with both ramps and a non-zero interval splits into three speed intervals
                // that draw the same trapezoid in speed mode. For example, 4 s with ta 1, td 1 at
                // 100 becomes 1 s up to 100, 2 s at 100, and 1 s down to 0.
                if (curPos.AccelerationTime != 0.0 && curPos.DecelerationTime != 0.0 && curPos.TimeInterval != 0.0)
                {
                    //加速区
                    var acc = new MotionInfo
                    {
                        TimeInterval = curPos.AccelerationTime,
                        MotorSpeed = curPos.MotorSpeed,
                        LoadSpeed = curPos.LoadSpeed
                    };

                    //匀速区
                    var uni = new MotionInfo
                    {
                        TimeInterval = curPos.TimeInterval - curPos.AccelerationTime - curPos.DecelerationTime,
                        MotorSpeed = curPos.MotorSpeed,
                        LoadSpeed = curPos.LoadSpeed
                    };


                    //减速区
                    var dec = new MotionInfo
                    {
                        TimeInterval = curPos.DecelerationTime,
                        MotorSpeed = 0, LoadSpeed = 0
                    };

                    // Zero-length pieces are left out, such as a 0 s hold when ta + td equals the
                    // interval.
                    if(acc.TimeInterval != 0.0)
                        tmpMotions.Add(acc);
                    if (uni.TimeInterval != 0.0)
                        tmpMotions.Add(uni);
                    if(dec.TimeInterval != 0.0)
                        tmpMotions.Add(dec);
                }
                else if (curPos.TimeInterval != 0.0 && curPos.MotorSpeed == 0 && curPos.LoadSpeed == 0)
                {
                    // A dwell (non-zero time, both speeds zero) becomes a single zero-speed
                    // interval.
                    var uni = new MotionInfo
                    {
                        TimeInterval = curPos.TimeInterval,
                        MotorSpeed = 0,
                        LoadSpeed = 0
                    };
                    if(uni.TimeInterval != 0.0)
                        tmpMotions.Add(uni);
                }
                else
                {
                    // Any other move, such as one with only one ramp, ends the conversion with the
                    // user's answer and leaves _speedMotionInfos unchanged.
                    return MotorUtility.ShowAskMsg(Lang.Tr("无法转换，是否继续"));
                }
            }

            // The speed list is replaced only after every move has converted.
            _speedMotionInfos = tmpMotions;
            return DialogResult.Yes;
        }

        #endregion
    }
}
