/*
 * Shows the servo parameters of every connected axis in editable grids, with the parameter-group
 * tree on the left and a search box on top. Load reads the axis slave addresses into _slaveAdds
 * and builds one DataGridViewE per address in the same order; every handler then finds a grid by
 * its position in that list. Read pulls the P and U groups, gain data when it applies, and PDO
 * configuration from the drives into ServoProject.BackgroundProject, then pushes the values into
 * the grids. Restore writes default communication settings, resets the selected axes and reads
 * everything back. While the form is open, an application-wide message filter discards mouse-wheel
 * messages unless a grid or the tree has focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Servo.DebugTool;
using Servo.ParametersConfiguration.PDOConfig;
using Utility;
using Utility.ServoDataStructure;
using Forms = System.Windows.Forms;
using Servo.ServoAndMotorInfo;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
using ServoGainAdjustment;

namespace Servo.ParametersConfiguration
{
    public class ParameterForm : DockContent, IMessageFilter
    {
        #region 成员变量

        private static ParameterForm _mInstance;
        /// <summary>
        /// Lazily built singleton; a new form is created whenever the last one has been disposed,
        /// so callers always get a usable instance.
        /// </summary>
        public static ParameterForm Instance
        {
            get
            {
                if (null == _mInstance || _mInstance.IsDisposed)
                {
                    _mInstance = new ParameterForm();
                }
                return _mInstance;
            }
        }
        private AxisCheckForm _acf;
        public static List<string> ForbidParams = new List<string>(); 
        /// <summary>
        /// Axis slave addresses, assigned in Load; index i here matches _dataGridViewEs[i] and tab
        /// "Axis-(i+1)", which UpdateDg relies on through IndexOf.
        /// </summary>
        private List<byte> _slaveAdds;
        /// <summary>
        /// Index of the grid on the selected tab; with a single axis no tab events fire, so it
        /// stays 0, which is that axis's grid.
        /// </summary>
        int _currentIndex;
        /// <summary>
        /// Last query searched for; a different text starts a new search, the same text moves to
        /// the next match.
        /// </summary>
        private string _searchText;

        #endregion

        #region 构造函数

        /// <summary>
        /// Used only when there is more than one axis; tabs are owner-drawn by
        /// Util.TabControlDrawItem.
        /// </summary>
        readonly TabControl _tabControl = new TabControl
        {
            Dock = DockStyle.Fill,
            DrawMode = TabDrawMode.OwnerDrawFixed
        };
        List<DataGridViewE> _dataGridViewEs = new List<DataGridViewE>();
        private ParameterForm()
        {
            InitializeComponent();
        }

        #endregion

        #region 界面处理

        /// <summary>
        /// Rebuilds the grids from _slaveAdds. One axis gets a single grid docked straight into
        /// panel5. Otherwise each address gets a tab, so {1, 2, 3} yields tabs Axis-1..Axis-3 with
        /// grids 0..2, and only the first grid has IsShowP8 set. An empty list takes the tab branch
        /// and adds no tabs.
        /// </summary>
        private void InitForm()
        {
            _tabControl.TabPages.Clear();
            _dataGridViewEs = new List<DataGridViewE>();
            if (panel5.Controls.Contains(_tabControl))
            {
                panel5.Controls.Remove(_tabControl);
            }
            // The single-axis grid is the only one, so it also gets IsShowP8.
            if (_slaveAdds.Count == 1)
            {
                var dataGridViewE = new DataGridViewE(_slaveAdds[0])
                {
                    Dock = DockStyle.Fill,
                    IsShowP8 = true
                };
                panel5.Controls.Add(dataGridViewE);
                _dataGridViewEs.Add(dataGridViewE);
            }
            else
            {
                panel5.Controls.Add(_tabControl);
                _tabControl.SelectedIndexChanged += _tabControl_SelectedIndexChanged;
                _tabControl.Selecting += _tabControl_Selecting;
                _tabControl.DrawItem += Util.TabControlDrawItem;

                for (int i = 0; i < _slaveAdds.Count; i++)
                {
                    var dataGridViewE = new DataGridViewE(_slaveAdds[i])
                    {
                        Dock = DockStyle.Fill,
                        IsShowP8 = i == 0
                    };
                    _tabControl.TabPages.Add(string.Format("Axis-{0}", i + 1));
                    _tabControl.TabPages[_tabControl.TabCount - 1].Controls.Add(dataGridViewE);
                    _dataGridViewEs.Add(dataGridViewE);
                }
            }
        }

        /// <summary>
        /// Load must finish before any other handler, because they all use _slaveAdds and the grid
        /// list built here.
        /// </summary>
        private void ParameterForm_Load(object sender, EventArgs e)
        {
            Icon = MainForm._icon;
            bool isvalidoperation = ServoInformation.JudgeNewStatusShow();
            label6.Visible = isvalidoperation;
            label1.Text = isvalidoperation
                ? Lang.Tr("随时修改断电生效")
                : Lang.Tr("断电生效");
            label1.BackColor = isvalidoperation
                ? Color.Thistle
                : Color.LightPink;
            // Points the project's P-group data at the background project's SData, which
            // ReReadSaveData later re-initialises.
            ServoProject.ServoDatas.PgroupData = ServoProject.BackgroundProject.SData;
            // Without the axis-count delegate, Load stops here: no grids are built, and the timer
            // and message filter are not started.
            if (InteractiveInterface.GetAxisCount == null)
            {
                return;
            }
            _slaveAdds = InteractiveInterface.GetAxisCount();
            _acf = new AxisCheckForm(_slaveAdds);
            //将DataGridView加入到Control中
            InitForm();
            //绑定Tree的Click事件
            tView.TreeViewClick += tView_Click;
            //绑定DataGridView的RefreshTreeList事件
            _dataGridViewEs.ForEach(dg =>
            {
                // Lets a grid ask the tree to refresh itself.
                dg.RefreshTreeList += x => tView.RefreshUI(x);
            });

            // Shows the first group in every grid and resets the tree's selector.
            ParamDataLoad();
            btnCanOpen.Visible = ServoProject.BackgroundProject.IsEnableCanOpen();

            //开始UI刷新线程
            timer1.Start();
            // Paired with RemoveMessageFilter in FormClosing; until then PreFilterMessage sees
            // every message of the application's message loop.
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Unhooks each grid from the static ModbusRead notifier, which would otherwise keep
        /// references to the closed grids, and the form from the application's message filters.
        /// </summary>
        private void ParameterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _dataGridViewEs.ForEach(dg =>
            {
                NotifyManager.ModbusRead.OnEvent -= dg.ModbusRead_OnEvent;
            });
            Application.RemoveMessageFilter(this);
        }

        void tView_Click(object sender, EventArgs e)
        {
            // Only tree clicks that carry a ComboBoxClass are handled; any other event args are
            // ignored.
            var node = e as ComboBoxClass;
            if (null == node)
            {
                return;
            }
            Utility.Func<string, bool> isExistFunc = str => InteractiveInterface.IsExistParam(str);
            Utility.Func<string, RealParaItem> getParamInfoFunc = str => InteractiveInterface.GetParamInfo(str);
            // The node resolves its parameters through the two lookups; every grid gets the same
            // item list and shows it for its own axis.
            var items = ((Utility.ServoDataStructure.ParmGroupNode)node.NodeTag).FindParams(getParamInfoFunc, isExistFunc);
            _dataGridViewEs.ForEach(dg =>
            {
                dg.InitDataGridView(items);
            });
            // Cleared so the next Enter in the search box counts as a new query and reloads the
            // list first.
            _searchText = "";
        }

        #endregion

        private void btnWrite_Click(object sender, EventArgs e)
        {
            WritePrompt.Instance.ShowDialog();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // There is no catch, so a failed read skips the success message and the exception
            // leaves the handler, but the finally block still runs.
            try
            {
                RrreadServoData(InteractiveInterface.GetAxisCount());
                if (InteractiveInterface.IsSerialPortOpen())
                {
                    InteractiveInterface.BlankingLabel(sender, e);
                }
                Cursor = Cursors.Arrow;
                Util.ShowInfoMsg(Lang.Tr("读取成功！"));
            }
            finally
            {
                Cursor = Cursors.Arrow;
                // Values now match the drive, so pending edits are dropped; the null notification
                // then reaches ModbusRead listeners such as each grid's ModbusRead_OnEvent.
                ServoProject.BackgroundProject.ModifiedParas.Clear();
                NotifyManager.ModbusRead.Notify(null, null);
            }
        }

        /// <summary>
        /// With several axes, AxisCheckForm opens at the mouse to choose which stations to restore;
        /// a single axis is restored without asking which.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            //恢复出厂设置
            if (InteractiveInterface.GetAxisCount().Count != 1)
            {
                _acf.Location = Control.MousePosition;
                _acf.SetDescription(Lang.Tr("请选择需要恢复出厂设置的站号"));
                if (_acf.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            List<byte> slaveAdds = InteractiveInterface.GetAxisCount().Count != 1 ? _acf.SelectedSlave : InteractiveInterface.GetAxisCount();
            // Restoring is refused if even one chosen axis is still enabled.
            if (slaveAdds.Exists(s => InteractiveInterface.IsEnable(s)))
            {
                Util.ShowInfoMsg(Lang.Tr("请先关闭使能，再恢复出厂设置！"));
                return;
            }
            if (Forms.DialogResult.OK != Util.ShowAskMsg(Lang.Tr("确定恢复出厂吗？")))
            {
                return;
            }
            // Runs before the try, so a failure inside ServoRestore skips the finally block below.
            ServoRestore(slaveAdds);

            try
            {
                // Reads back every axis, not only the restored ones, because ServoRestore rewrites
                // communication settings on all axes.
                RrreadServoData(ServoProject.GetAxisCount());
                string msg = Lang.Tr("恢复出厂设置成功！");
                if (btnCanOpen.Visible)
                {
                    msg += "\r\n" + Lang.Tr("pdo参数在重新上电后进行恢复");
                }
                Util.ShowInfoMsg(msg);
                // Set only when the reread after restoring succeeded.
                ServoProject.IsReset = true;
                if (InteractiveInterface.IsSerialPortOpen())
                {
                    InteractiveInterface.BlankingLabel(sender, e);
                }
            }
            finally
            {
                Cursor = Cursors.Arrow;
                ServoProject.BackgroundProject.ModifiedParas.Clear();
                NotifyManager.ModbusRead.Notify(null, null);
            }
        }

        /// <summary>
        /// Acts only on Enter with non-empty text, and searches only the grid of the selected tab.
        /// </summary>
        private void txtBoxSelect_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || txtBoxSelect.Text == "")
            {
                return;
            }

            if (_searchText != txtBoxSelect.Text)
            {
                // Reloads the default list and resets the tree selection, so a new query never
                // runs against a list left filtered by a tree click.
                ParamDataLoad();
                //查询关键字与上次不一样，仅查找第一个，不比较
                _searchText = txtBoxSelect.Text;
                _dataGridViewEs[_currentIndex].SearchFormDg(txtBoxSelect.Text);
                txtBoxSelect.Focus();
            }
            else
            {
                //查询关键字不变，则查找下一个,并高亮；若没有找到，则从第一个开始查找
                _dataGridViewEs[_currentIndex].SelectDgRowsindexchange();
                txtBoxSelect.Focus();
            }
        }

        private void 打开文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards the click to the shared ChangeControlState notifier, then checks again
            // whether the CANopen button applies to the project.
            NotifyManager.ChangeControlState.Mouse_Click(sender, e);
            btnCanOpen.Visible = ServoProject.BackgroundProject.IsEnableCanOpen();
        }

        private void 保存文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServoProject.BackgroundProject.SaveFile("SVO|*.svo");
        }

        /// <summary>
        /// Selecting fires before SelectedIndex changes, so _currentIndex still names the tab being
        /// left. Its first visible row is copied to every grid, so the new tab opens at the same
        /// place. Mono also fires it while the first tab is added, before that tab's grid is listed.
        /// </summary>
        void _tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (_currentIndex >= _dataGridViewEs.Count) return;
            int rowIndex = _dataGridViewEs[_currentIndex].FirstShowRow;
            _dataGridViewEs.ForEach(dg =>
            {
                dg.FirstShowRow = rowIndex;
            });
        }

        void _tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Kept in step with the tab, so search and Selecting work on the grid the user sees.
            _currentIndex = _tabControl.SelectedIndex;
        }

        /// <summary>
        /// Polls the port state; Read, Write and Restore stay disabled while the delegate is unset
        /// or the port is closed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool canCommunication = InteractiveInterface.IsSerialPortOpen != null && InteractiveInterface.IsSerialPortOpen();
            btnRead.Enabled = canCommunication;
            btnWrite.Enabled = canCommunication;
            btnRestore.Enabled = canCommunication;
        }

        #region 快捷键

        /// <summary>
        /// 系统广播消息监控
        /// </summary>
        /// <param name="m">系统消息，比如按键、鼠标消息</param>
        public bool PreFilterMessage(ref Message m)
        {
            //表格和树控件中的操作不拦截
            Control c = GetFocusedControl();
            // Returning false lets the message through, so grids and the tree keep mouse-wheel
            // scrolling.
            if (c is DataGridView)
            {
                return false;
            }
            if (c is TreeView)
            {
                return false;
            }
            const int mouseWheel = 0x020A;//鼠标滚轮消息
            // Returning true discards the message; the mouse wheel is swallowed in every other
            // control of the application, not only this form.
            return m.Msg == mouseWheel;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr GetFocus(); //引入API函数获取具有输入焦点的栏目 
        //获取当前具有输入焦点的控件
        
        private static Control GetFocusedControl()
        {
            Control c = null;
            // GetFocus returns the focused window of the calling thread, or zero when it has none.
            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
            {
                // FromChildHandle walks up to the nearest managed control; it yields null when
                // focus is in a native window.
                c = Control.FromChildHandle(handle);
            }
            return c;
        }

        #endregion

        private void ParamDataLoad()
        {
            // The same list is given to every grid; each fills in values for its own axis.
            var items = ParamsConfigComm.GetOneGroupParamInfos();
            tView.SetComBox(0);
            _dataGridViewEs.ForEach(dg =>
            {
                dg.InitDataGridView(items);
            });
        }

        /// <summary>
        /// Sets the wait cursor; both callers restore the arrow in their finally blocks.
        /// </summary>
        private void RrreadServoData(List<byte> slaveAdds)
        {
            Cursor = Cursors.WaitCursor;
            ReReadSaveData(slaveAdds);
            UpdateDg(slaveAdds);
        }

        /// <summary>
        /// Maps each address to its grid by position in _slaveAdds, so with {3, 5} address 5
        /// updates grid 1; addresses missing from the list are skipped. Each grid gets the P group
        /// with current form data, then the U group, then the CANopen configuration.
        /// </summary>
        private void UpdateDg(List<byte> slaveAdds)
        {
            slaveAdds.ForEach(slaveAdd =>
            {
                int index = _slaveAdds.IndexOf(slaveAdd);
                if (index == -1)
                {
                    return;
                }
                _dataGridViewEs[index].InsertGroupVal(ParamsConfigComm.GetPgroupInfo(slaveAdd),
                    ParamsConfigComm.GetCurrentFormData(slaveAdd));

                _dataGridViewEs[index].InsertGroupVal(ParamsConfigComm.GetUgroupInfo(slaveAdd));

                _dataGridViewEs[index].InsertGroupVal(
                    ServoProject.BackgroundProject.CanOpenConfigInfo[slaveAdd],
                    ServoProject.BackgroundProject.CurrentFormData[slaveAdd]);
            });
        }

        internal void RefreshDgColor()
        {
            // Bounded by _slaveAdds.Count, which equals the grid count after InitForm.
            for (int i = 0; i < _slaveAdds.Count; i++)
            {
                _dataGridViewEs[i].SetDgValueChangeColor();
            }
        }

        /// <summary>
        /// Reads everything from the drives into BackgroundProject in a fixed order (P group, U
        /// group, optional gain, PDO), then re-initialises SData and processes it.
        /// </summary>
        private void ReReadSaveData(List<byte> slaveAdds)
        {
            // Gain data is read only for a known servo type whose series is at least 51 or serial
            // number above 49, and not when VersionAfter365C is true.
            bool isGain = !"".Equals(ServoInformation.SerMotInfo.Servotype) && (ServoInformation.SerMotInfo.Servoseries >= 51 || ServoInformation.SerMotInfo.SerialNo > 49)
                            && !ServoInformation.VersionAfter365C();
            MainForm.Instance.DataReadProgress.Value = 0;
            // One progress step per parameter per axis, plus 61 per axis when gain data is read:
            // 400 parameters on 2 axes with gain gives (400 + 61) * 2 = 922.
            MainForm.Instance.DataReadProgress.Maximum = (ServoProject.BackgroundProject.AllParas.ParamCount + (isGain ? 61 : 0)) * slaveAdds.Count;
            MainForm.Instance.DataReadProgress.Visible = true;

            ServoProject.BackgroundProject.PgroupInfo = ServoInformation.GroupData(slaveAdds, "P", MainForm.Instance.ProgressBarNotify);
            ServoProject.BackgroundProject.UgroupInfo = ServoInformation.GroupData(slaveAdds, "U", MainForm.Instance.ProgressBarNotify);

            //处理增益数据
            if (isGain)
            {
                TurningData.ReadParaTune(slaveAdds, MainForm.Instance.ProgressBarNotify);
            }
            ServoProject.BackgroundProject.CanOpenConfigInfo = ServoInformation.GetPdoConfig(slaveAdds, MainForm.Instance.ProgressBarNotify);

            ServoProject.BackgroundProject.SData.Init(ServoInformation.SerMotInfo);
            ServoProject.BackgroundProject.SData.Ver = (int)ServoProject.ServoAxisType;
            // Marks the project data as coming from the drive rather than from a file.
            ServoProject.IsOpenFile = false;
            ServoInformation.ServoDataProcessing(ServoProject.BackgroundProject);
            // Forced to the maximum before hiding, so a count that falls short of it does not
            // matter.
            MainForm.Instance.DataReadProgress.Value = MainForm.Instance.DataReadProgress.Maximum;
            MainForm.Instance.DataReadProgress.Visible = false;
        }

        /// <summary>
        /// ReadFlag is cleared while restoring and set back only if it was set before.
        /// </summary>
        private void ServoRestore(List<byte> slaveAdds)
        {
            bool readFlag = MainForm.Instance.ReadFlag;
            if (MainForm.Instance.ReadFlag)
                MainForm.Instance.ReadFlag = false;

            // Baud rate, stop bits and parity take their default values from the parameter table.
            int baudRate = ServoProject.BackgroundProject.AllParas.FindParam("P7-11.0～1").DefaultValue;
            int stopBits = ServoProject.BackgroundProject.AllParas.FindParam("P7-11.2").DefaultValue;
            int parity = ServoProject.BackgroundProject.AllParas.FindParam("P7-11.3").DefaultValue;
            var axisList = ServoProject.GetAxisCount();
            // Runs on every axis, not just the ones chosen for restore, so all stations share the
            // default communication settings.
            axisList.ForEach(slaveAdd =>
            {
                List<ServoParaVal> list = new List<ServoParaVal> 
                        { 
                            new ServoParaVal("P7-10", slaveAdd + 1, slaveAdd), 
                            new ServoParaVal("P7-11.0～1", baudRate),
                            new ServoParaVal("P7-11.2", stopBits),
                            new ServoParaVal("P7-11.3", parity)
                        };
                // One try per axis; a failed write is swallowed, and the retry count returns to 3
                // afterwards either way.
                Communication.SerialComm.RetryNum = 1;
                try
                {
                    ServoPara.ServoComm.Write(slaveAdd, list);
                }
                catch (Exception)
                {

                }
                Communication.SerialComm.RetryNum = 3;
            });
            // Reopens the port at the defaults just written, so the following reset writes use the
            // new settings.
            Communication.SerialComm.RefreshPort(axisList, baudRate, parity, stopBits);
            slaveAdds.ForEach(slaveAdd =>
            {
                // CRC checking is switched off only around this write and turned back on once each
                // axis is done.
                Communication.SerialComm.IsCheckCrc = false;
                try
                {
                    // Writes 1 to register 8193 on each chosen axis, then waits one second before
                    // using the port again.
                    InteractiveInterface.WriteSingleRegister(slaveAdd, 8193, 1);
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception)
                {
                    //ignore
                }
                finally
                {
                    // The port is reinitialised after every axis, whether or not the write
                    // succeeded.
                    ServoProject.SpConfig.InitSerialPort(ServoProject.SerialPort, 100);
                    Communication.SerialComm.Init(ServoProject.SerialPort);
                }
                Communication.SerialComm.IsCheckCrc = true;
            });

            if (readFlag)
                MainForm.Instance.ReadFlag = true;
        }

        /// <summary>
        /// CANOpen设置
        /// </summary>
        private void btnCanOpen_Click(object sender, EventArgs e)
        {
            CANOpenConfigForm frm = new CANOpenConfigForm(ServoProject.CanOpenParams);
            // A cancelled dialog leaves the grids unchanged; OK redraws every axis from the
            // project data.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            UpdateDg(_slaveAdds);
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private SplitContainer splitContainer2;
        private ComBoxTreeView tView;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnWrite;
        private Button btnRead;
        private TextBox txtBoxSelect;
        private Label label4;
        private Panel panel3;
        private Panel panel4;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 打开文件ToolStripMenuItem;
        private ToolStripMenuItem 保存文件ToolStripMenuItem;
        private Button btnRestore;
        private CCWin.SkinControl.SkinSplitContainer skinSplitContainer1;
        private Panel panel5;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label5;
        private Label label6;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label7;
        private System.Windows.Forms.Timer timer1;
        private Label label8;
        private Button btnCanOpen;
        private Label label9;

        /// <summary>
        /// Disposes the designer container, which owns timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel5 spans seven columns and receives the grids in InitForm;
        /// splitContainer2's second panel starts collapsed, and the Load, FormClosing, button,
        /// search and menu handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
            splitContainer2 = new SplitContainer();
            tableLayoutPanel3 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            label5 = new Label();
            label6 = new Label();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            panel5 = new Panel();
            btnRead = new Button();
            btnWrite = new Button();
            label4 = new Label();
            txtBoxSelect = new TextBox();
            btnRestore = new Button();
            btnCanOpen = new Button();
            skinSplitContainer1 = new CCWin.SkinControl.SkinSplitContainer();
            panel3 = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            panel4 = new Panel();
            menuStrip1 = new MenuStrip();
            打开文件ToolStripMenuItem = new ToolStripMenuItem();
            保存文件ToolStripMenuItem = new ToolStripMenuItem();
            timer1 = new System.Windows.Forms.Timer(components);
            tView = new ComBoxTreeView();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            skinSplitContainer1.Panel1.SuspendLayout();
            skinSplitContainer1.Panel2.SuspendLayout();
            skinSplitContainer1.SuspendLayout();
            panel3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel4.SuspendLayout();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer2
            // 
            splitContainer2.BackColor = SystemColors.Control;
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(tableLayoutPanel3);
            splitContainer2.Panel2.BackColor = SystemColors.Control;
            resources.ApplyResources(splitContainer2.Panel2, "splitContainer2.Panel2");
            splitContainer2.Panel2Collapsed = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(tableLayoutPanel2, 0, 3);
            tableLayoutPanel3.Controls.Add(panel5, 0, 1);
            tableLayoutPanel3.Controls.Add(btnRead, 0, 0);
            tableLayoutPanel3.Controls.Add(btnWrite, 1, 0);
            tableLayoutPanel3.Controls.Add(label4, 2, 0);
            tableLayoutPanel3.Controls.Add(txtBoxSelect, 3, 0);
            tableLayoutPanel3.Controls.Add(btnRestore, 4, 0);
            tableLayoutPanel3.Controls.Add(btnCanOpen, 5, 0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel3.SetColumnSpan(tableLayoutPanel2, 7);
            tableLayoutPanel2.Controls.Add(label5, 4, 0);
            tableLayoutPanel2.Controls.Add(label6, 0, 0);
            tableLayoutPanel2.Controls.Add(label1, 1, 0);
            tableLayoutPanel2.Controls.Add(label2, 2, 0);
            tableLayoutPanel2.Controls.Add(label3, 3, 0);
            tableLayoutPanel2.Controls.Add(label7, 5, 0);
            tableLayoutPanel2.Controls.Add(label8, 6, 0);
            tableLayoutPanel2.Controls.Add(label9, 7, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label5
            // 
            label5.BackColor = Color.SkyBlue;
            label5.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label6
            // 
            label6.BackColor = Color.LightPink;
            label6.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label1
            // 
            label1.BackColor = Color.Thistle;
            label1.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            label2.BackColor = Color.Moccasin;
            label2.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            label3.BackColor = SystemColors.Window;
            label3.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label7
            // 
            label7.BackColor = Color.FromArgb(187, 225, 215);
            label7.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label8
            // 
            label8.BackColor = Color.Silver;
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.BackColor = SystemColors.GradientInactiveCaption;
            label9.Name = "label9";
            // 
            // panel5
            // 
            tableLayoutPanel3.SetColumnSpan(panel5, 7);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            tableLayoutPanel3.SetRowSpan(panel5, 2);
            // 
            // btnRead
            // 
            resources.ApplyResources(btnRead, "btnRead");
            btnRead.Name = "btnRead";
            btnRead.UseVisualStyleBackColor = true;
            btnRead.Click += btnRead_Click;
            // 
            // btnWrite
            // 
            resources.ApplyResources(btnWrite, "btnWrite");
            btnWrite.Name = "btnWrite";
            btnWrite.UseVisualStyleBackColor = true;
            btnWrite.Click += btnWrite_Click;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // txtBoxSelect
            // 
            resources.ApplyResources(txtBoxSelect, "txtBoxSelect");
            txtBoxSelect.Name = "txtBoxSelect";
            txtBoxSelect.ShortcutsEnabled = false;
            txtBoxSelect.KeyUp += txtBoxSelect_KeyUp;
            // 
            // btnRestore
            // 
            resources.ApplyResources(btnRestore, "btnRestore");
            btnRestore.Name = "btnRestore";
            btnRestore.UseVisualStyleBackColor = true;
            btnRestore.Click += btnRestore_Click;
            // 
            // btnCanOpen
            // 
            resources.ApplyResources(btnCanOpen, "btnCanOpen");
            btnCanOpen.Name = "btnCanOpen";
            btnCanOpen.UseVisualStyleBackColor = true;
            btnCanOpen.Click += btnCanOpen_Click;
            // 
            // skinSplitContainer1
            // 
            skinSplitContainer1.ArroColor = Color.CornflowerBlue;
            skinSplitContainer1.ArroHoverColor = Color.LimeGreen;
            skinSplitContainer1.Cursor = Cursors.Default;
            resources.ApplyResources(skinSplitContainer1, "skinSplitContainer1");
            skinSplitContainer1.LineBack = SystemColors.Control;
            skinSplitContainer1.LineBack2 = SystemColors.Control;
            skinSplitContainer1.Name = "skinSplitContainer1";
            skinSplitContainer1.Panel1.Controls.Add(panel3);
            skinSplitContainer1.Panel2.Controls.Add(panel4);
            // 
            // panel3
            // 
            panel3.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(tView, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel4
            // 
            panel4.Controls.Add(splitContainer2);
            resources.ApplyResources(panel4, "panel4");
            panel4.Name = "panel4";
            // 
            // menuStrip1
            // 
            menuStrip1.ImageScalingSize = new Size(24, 24);
            menuStrip1.Items.AddRange(new ToolStripItem[] { 打开文件ToolStripMenuItem, 保存文件ToolStripMenuItem });
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Name = "menuStrip1";
            // 
            // 打开文件ToolStripMenuItem
            // 
            resources.ApplyResources(打开文件ToolStripMenuItem, "打开文件ToolStripMenuItem");
            打开文件ToolStripMenuItem.Name = "打开文件ToolStripMenuItem";
            打开文件ToolStripMenuItem.Click += 打开文件ToolStripMenuItem_Click;
            // 
            // 保存文件ToolStripMenuItem
            // 
            resources.ApplyResources(保存文件ToolStripMenuItem, "保存文件ToolStripMenuItem");
            保存文件ToolStripMenuItem.Name = "保存文件ToolStripMenuItem";
            保存文件ToolStripMenuItem.Click += 保存文件ToolStripMenuItem_Click;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // tView
            // 
            resources.ApplyResources(tView, "tView");
            tView.Name = "tView";
            tableLayoutPanel1.SetRowSpan(tView, 2);
            // 
            // ParameterForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(skinSplitContainer1);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            MinimizeBox = false;
            Name = "ParameterForm";
            FormClosing += ParameterForm_FormClosing;
            Load += ParameterForm_Load;
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            skinSplitContainer1.Panel1.ResumeLayout(false);
            skinSplitContainer1.Panel2.ResumeLayout(false);
            skinSplitContainer1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            panel4.ResumeLayout(false);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
