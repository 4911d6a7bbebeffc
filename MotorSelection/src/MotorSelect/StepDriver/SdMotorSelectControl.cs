/*
 * Filters the step-drive motor catalogue by six combo-box choices and rates each remaining motor
 * against the current project's shaft data and motion profile. InitForm or RefreshForm stores the
 * level sets and sets the boxes, and every box change runs ComboBox_SelectedIndexChanged. That
 * handler rebuilds _motorInfos from the full catalogue and empties the grid. The determination
 * button filters again, computes interval torques for each motor, builds a JudgementResult for
 * each motor that passes, keeps those that pass the level sets, and shows them in the grid.
 * _results holds the rows in grid order, so a double-click opens the matching detail form, and
 * GetSearch reads the six choices back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MotorSelection.Definition.Class;
using Enum = MotorSelection.Definition.Enum;

namespace MotorSelection.MotorSelect.StepDriver
{
    /// <summary>
    /// Step-driver tab of the motor selection: it filters the step-drive catalogue by the six combo
    /// boxes and judges each remaining motor against the project's motion profile.
    /// </summary>
    internal class SdMotorSelectControl : UserControl, IMotorSelect
    {
        /// <summary>
        /// Holds the caller's level sets without the inertia and maximum-speed entries. It stays
        /// null until InitForm or RefreshForm runs, and the determination filters its results with
        /// it.
        /// </summary>
        private List<LevelSet> _levelSets;

        /// <summary>
        /// Returns the reduced list kept by this control, not the list the caller passed in.
        /// </summary>
        public List<LevelSet> LevelSets => _levelSets;

        /// <summary>
        /// Holds the catalogue narrowed by the current filters. FindAll returns a new list at every
        /// step, so filtering never changes the catalogue list itself.
        /// </summary>
        private List<StepDriveMotorInfo> _motorInfos;
        /// <summary>
        /// After RefreshMotorInfo runs, this list is in the same order as the grid rows, which the
        /// double-click handler indexes by row. The determination replaces it with the list FindAll
        /// returns.
        /// </summary>
        private List<JudgementResult> _results = new List<JudgementResult>();

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel4;
        private ComboBox cbxStepDriverFlange;
        private ComboBox cbxDriveType;
        private ComboBox cbxUseTypicalVoltage;
        private ComboBox cbxBrake;
        private ComboBox cbxZPhaseSignal;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label7;
        private Button btnDetermination;
        private DataGridView dgvMotorInfo;
        private ComboBox cbxStepDriverMotorType;
        private Label label6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewImageColumn dataGridViewImageColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewImageColumn dataGridViewImageColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewImageColumn dataGridViewImageColumn5;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn dataGridViewButtonColumn1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewImageColumn Column8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewImageColumn Column6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewImageColumn Column7;

        /// <summary>
        ///     construct func
        /// </summary>
        public SdMotorSelectControl()
        {
            // ResizeRedraw repaints the whole control on resize, and the other two flags paint
            // through an off-screen buffer to cut flicker.
            SetStyle(ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            // Applies the style bits just set, so they take effect on the control that already
            // exists.
            UpdateStyles();
            // Must run before the reflection below, because dgvMotorInfo is created here and would
            // still be null before this call.
            InitializeComponent();
            // DataGridView.DoubleBuffered is protected, so it is set through reflection. The
            // null-conditional call skips it if the property is not found.
            var dgvPropertyInfo = dgvMotorInfo.GetType().GetProperty(@"DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            dgvPropertyInfo?.SetValue(dgvMotorInfo, true, null);
        }

        /// <summary>
        ///     initialize form
        /// </summary>
        /// <param name="levelSets"></param>
        public void InitForm(List<LevelSet> levelSets)
        {
            // Starts from the whole catalogue. The handler calls raised while InitComboBox sets
            // the boxes can replace this list with a filtered one.
            _motorInfos = MotorInformation.MotorInfos.StepDriveMotorInfos;
            // The inertia and maximum-speed levels are dropped for step drivers. Matching is on
            // translated names, so the Lang.Tr keys must equal those used when the level sets were
            // built.
            _levelSets = levelSets.FindAll(item => item.Name != Lang.Tr("惯量（倍）")
                                                   && item.Name != Lang.Tr("最大转速（r/min）"));
            // Called last, so _motorInfos and _levelSets are already set when the box changes
            // start raising the filter handler.
            InitComboBox();
        }

        /// <summary>
        ///     init combox
        /// </summary>
        private void InitComboBox()
        {
            // Fills all six boxes before any default is chosen. While boxes are still empty, the
            // filter handler returns early.
            MotorUtility.InitCombox(cbxStepDriverMotorType, MotorInformation.GetStepDriverMotorType());
            MotorUtility.InitCombox(cbxDriveType, MotorInformation.GetStepDriveType());
            MotorUtility.InitCombox(cbxZPhaseSignal, MotorInformation.GetZPhaseSignal());
            MotorUtility.InitCombox(cbxBrake, MotorInformation.GetBrake());
            MotorUtility.InitCombox(cbxUseTypicalVoltage, MotorInformation.GetUseTypicalVoltage());
            MotorUtility.InitCombox(cbxStepDriverFlange, MotorInformation.GetStepDriverFlange());

            // The defaults are "All" for motor type, drive type, voltage and flange, so those four
            // filters are skipped. Z-phase defaults to No and brake to 0, and both are matched
            // exactly by the filter handler.
            MotorUtility.SetUiControl(cbxStepDriverMotorType, (int)Enum.StepDriverMotorType.All);
            MotorUtility.SetUiControl(cbxDriveType, (int)Enum.StepDriveType.All);
            MotorUtility.SetUiControl(cbxZPhaseSignal, (int)Enum.ZPhaseSignal.No);
            MotorUtility.SetUiControl(cbxBrake, 0);
            MotorUtility.SetUiControl(cbxUseTypicalVoltage, (int)Enum.UseTypicalVoltage.All);
            // The flange box is set last. Only when all six boxes have text does the handler
            // rebuild the motor list.
            MotorUtility.SetUiControl(cbxStepDriverFlange, (int)Enum.StepDriverFlange.All);
        }

        /// <summary>
        ///     determination motor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDetermination_Click(object sender, EventArgs e)
        {
            // A project with a single part has no linked mechanism, so there is nothing to judge.
            if (MotorProject.CurProject.PartInfos.Count == 1)
            {
                // These early returns come before _results.Clear, so the grid and the previous
                // results stay as they were.
                MotorUtility.ShowInfoMsg(Lang.Tr("当前没有连结机构，无法进行判定"));
                return;
            }
            // Interval torques are computed from the motion list, so an empty list leaves nothing
            // to judge.
            if (MotorProject.CurProject.MotionInfos.Count == 0)
            {
                MotorUtility.ShowInfoMsg(Lang.Tr("运动模型无法输入"));
                return;
            }

            // One set of shaft data serves every motor. Its JL and TF feed the inertia and
            // friction ratios below.
            var shaftData = MotorProject.CurProject.MotorShaftData;

            // Clearing before the loop means that when no motor qualifies, _results is empty
            // rather than holding an earlier run.
            _results.Clear();
            // Rebuilds _motorInfos from the current filter choices and clears the grid before
            // judging. If any filter box is empty, that method returns early and the previous list
            // is judged instead.
            ComboBox_SelectedIndexChanged(null, null);

            // Each motor is judged on its own; the result for one motor never depends on another.
            _motorInfos.ForEach(m =>
            {
                // Catalogue inertia is scaled by 10^-3 before use, for example 120 becomes 0.12.
                // The inertia ratio below uses the same factor, so the two stay on one scale.
                var intervalTorques = Calculation.GetIntervalTorque(m.MomentInertia * Math.Pow(10, -3), shaftData,
                    MotorProject.CurProject.MotionInfos);
                // A return inside the lambda skips only this motor; the loop goes on with the next
                // one.
                if (!Calculation.CheckIsSatisfy(intervalTorques, m))
                {
                    return;
                }

                // The maximum starts at zero, so an empty list or all-negative interval torques
                // give a MaximumTorque of 0.
                double maxTorque = 0;
                // Takes the largest signed value, not the largest magnitude. For example, torques
                // 0.2, -0.5 and 0.3 give 0.3.
                intervalTorques.ForEach(item =>
                {
                    if (item.Torque > maxTorque)
                    {
                        maxTorque = item.Torque;
                    }
                });

                // Loads are ratios to HoldingTorque, for example a peak of 0.3 on a holding torque
                // of 1.2 gives 0.25, shown as 25 in the grid. A zero HoldingTorque gives Infinity
                // or NaN, not an exception.
                var judgementResult = new JudgementResult
                {
                    MotorName = m.MotorName,
                    Voltage = m.Voltage,
                    StepDrive = m.StepDrive,
                    InertiaRatio = shaftData.JL / (m.MomentInertia * Math.Pow(10, -3)),
                    Speed = MotorProject.CurProject.GetMaxSpped(),
                    AverageLoad = Calculation.GetAverageLoad(intervalTorques) / m.HoldingTorque,
                    FrictionTorque = shaftData.TF / m.HoldingTorque,
                    MaximumTorque = maxTorque / m.HoldingTorque
                };
                // Only motors that passed CheckIsSatisfy reach this line.
                _results.Add(judgementResult);
            });
            // Keeps only results that pass the level sets chosen in InitForm or RefreshForm.
            _results = _results.FindAll(item => item.IsShowStepDrive(_levelSets));
            // This message covers both cases: no motor met the torque check, or none passed the
            // level sets.
            if (_results.Count == 0)
            {
                MotorUtility.ShowInfoMsg(Lang.Tr("没有符合要求的电机，请重新配置"));
                return;
            }
            // RefreshMotorInfo sorts this same list again by name, driver and voltage, so that
            // second sort sets the order the grid shows.
            _results.Sort((a, b) => a.Power.CompareTo(b.Power));
            // Passes _results itself rather than a copy, so the sort inside RefreshMotorInfo
            // reorders _results too.
            RefreshMotorInfo(_results);
        }

        /// <summary>
        ///     datagridview double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMotorInfo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, which has no result.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Row i maps to _results[i] only because RefreshMotorInfo sorts that same list in
            // place before filling the grid.
            using (var sdInfoForm = new SdMotorInfoForm(_results[e.RowIndex]))
            {
                // The dialog is modal. The using block disposes the form once it closes.
                sdInfoForm.ShowDialog();
            }
        }

        /// <summary>
        ///     combx selectionchanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection change raises this handler while the other boxes may still be empty,
            // for example during InitComboBox. Any empty box stops the filtering.
            if (string.IsNullOrEmpty(cbxStepDriverMotorType.Text))
            {
                return;
            }
            // The value read back is compared with the enum numbers below, so each box's item
            // values must use the same codes as the catalogue fields.
            var stepDriverMotorType = MotorUtility.GetCombBoxItemValue(cbxStepDriverMotorType,
                cbxStepDriverMotorType.Text);

            if (string.IsNullOrEmpty(cbxStepDriverFlange.Text))
            {
                return;
            }
            var stepDriverFlange = MotorUtility.GetCombBoxItemValue(cbxStepDriverFlange, cbxStepDriverFlange.Text);

            if (string.IsNullOrEmpty(cbxDriveType.Text))
            {
                return;
            }
            var driveType = MotorUtility.GetCombBoxItemValue(cbxDriveType, cbxDriveType.Text);

            if (string.IsNullOrEmpty(cbxUseTypicalVoltage.Text))
            {
                return;
            }
            var useTypicalVoltage = MotorUtility.GetCombBoxItemValue(cbxUseTypicalVoltage, cbxUseTypicalVoltage.Text);

            if (string.IsNullOrEmpty(cbxBrake.Text))
            {
                return;
            }
            var brake = MotorUtility.GetCombBoxItemValue(cbxBrake, cbxBrake.Text);

            if (string.IsNullOrEmpty(cbxZPhaseSignal.Text))
            {
                return;
            }
            var zPhaseSignal = MotorUtility.GetCombBoxItemValue(cbxZPhaseSignal, cbxZPhaseSignal.Text);

            // Starts again from the full catalogue each time, so filters from earlier selections
            // do not pile up.
            _motorInfos = MotorInformation.MotorInfos.StepDriveMotorInfos;

            // A value of 0 means "any" for flange, motor type, voltage and drive series, and that
            // filter is skipped.
            if (stepDriverFlange != (int)Enum.StepDriverFlange.All)
            {
                _motorInfos = _motorInfos.FindAll(item => item.StepDriverFlange == stepDriverFlange);
            }

            if (stepDriverMotorType != (int)Enum.StepDriverMotorType.All)
            {
                _motorInfos = _motorInfos.FindAll(item => item.StepDriverMotorType == stepDriverMotorType);
            }

            if (useTypicalVoltage != (int)Enum.UseTypicalVoltage.All)
            {
                // The chosen voltage code is compared directly with each motor's Voltage field.
                // RefreshMotorInfo turns the same code into text with GetUseTypicalVoltage.
                _motorInfos = _motorInfos.FindAll(item => item.Voltage == useTypicalVoltage);
            }

            if (driveType != (int)Enum.StepDriveType.All)
            {
                // Drive type is matched against the drive series of each motor's StepDrive, not
                // against a field on the motor itself.
                _motorInfos = _motorInfos.FindAll(item => item.StepDrive.DriveSerial == driveType);
            }

            // Brake and Z-phase are always matched exactly, 0 included, unlike the filters above.
            _motorInfos = _motorInfos.FindAll(item => item.Brake == brake);
            // Each filter narrows the result of the one before it. Because together they act as a
            // logical AND, their order does not change the final list.
            _motorInfos = _motorInfos.FindAll(item => item.ZPhaseSignal == zPhaseSignal);

            // The listed results no longer match the new filters, so the grid is emptied until the
            // next determination.
            dgvMotorInfo.Rows.Clear();
        }

        /// <summary>
        /// Restores a saved search and its level sets. It never fills the boxes, so InitForm must
        /// have run first. The filter handler does not read _levelSets, so setting the boxes before
        /// the levels is harmless.
        /// </summary>
        public void RefreshForm(MotorSearch m, List<LevelSet> levelSet)
        {
            // Each assignment can raise SelectedIndexChanged and refilter the catalogue. Only the
            // last one runs with every box set.
            MotorUtility.SetUiControl(cbxStepDriverMotorType, m.StepDriverMotorType);
            MotorUtility.SetUiControl(cbxDriveType, m.DriveType);
            MotorUtility.SetUiControl(cbxZPhaseSignal, m.ZPhaseSignal);
            MotorUtility.SetUiControl(cbxBrake, m.Brake);
            MotorUtility.SetUiControl(cbxUseTypicalVoltage, m.UseTypicalVoltage);
            MotorUtility.SetUiControl(cbxStepDriverFlange, m.StepDriverFlange);
            // Applies the same level filter as InitForm, so both entry points judge against the
            // same levels.
            _levelSets = levelSet.FindAll(item => item.Name != Lang.Tr("惯量（倍）")
                                                  && item.Name != Lang.Tr("最大转速（r/min）"));
        }

        /// <summary>
        ///     refresh motor information
        /// </summary>
        /// <param name="results"></param>
        private void RefreshMotorInfo(List<JudgementResult> results)
        {
            // Sorts the caller's list in place, so _results ends up in display order, which the
            // double-click handler relies on.
            results.Sort((d1, d2) =>
            {
                // Ordinal comparison goes by character code and is case-sensitive, so "B" sorts
                // before "a".
                var order = string.Compare(d1.MotorName, d2.MotorName, StringComparison.Ordinal);
                if (order != 0)
                {
                    return order;
                }

                // Driver names and voltage texts are compared ordinally as strings, so voltages
                // sort by text, not by number.
                order = string.Compare(d1.StepDrive.StepDriver, d2.StepDrive.StepDriver, StringComparison.Ordinal);
                if (order != 0)
                {
                    return order;
                }
                order = string.Compare(MotorInformation.GetUseTypicalVoltage(d1.Voltage),
                    MotorInformation.GetUseTypicalVoltage(d2.Voltage), StringComparison.Ordinal);
                // Results that tie on all three keys have no fixed order, because List.Sort does
                // not keep the order of equal items.
                return order;
            });

            // Clearing first leaves the grid with exactly results.Count rows, so row i matches
            // results[i].
            dgvMotorInfo.Rows.Clear();
            // Adds all rows empty first; the loop then fills the cells by column index, which must
            // follow the column order in InitializeComponent.
            dgvMotorInfo.Rows.Add(results.Count);

            for (var i = 0; i < results.Count; i++)
            {
                // Column 0 holds a 1-based row number, for example 1 for the first result.
                dgvMotorInfo[0, i].Value = i + 1;
                dgvMotorInfo[1, i].Value = results[i].MotorName;
                dgvMotorInfo[2, i].Value = results[i].StepDrive.StepDriver;
                dgvMotorInfo[3, i].Value = MotorInformation.GetUseTypicalVoltage(results[i].Voltage);
                // The inertia ratio is shown as is, unlike the three load ratios, which are
                // multiplied by 100.
                dgvMotorInfo[4, i].Value = Math.Round(results[i].InertiaRatio, Enum.UnitProcess.FractionalPrecision);
                // The ratio is shown as a percentage, for example 0.256 becomes 25.6 before
                // rounding. The image beside it takes the unscaled ratio.
                dgvMotorInfo[5, i].Value = Math.Round(results[i].AverageLoad * 100, Enum.UnitProcess.FractionalPrecision);

                // Columns 6, 8 and 10 are the image columns Column8, Column6 and Column7,
                // following the order of AddRange in InitializeComponent, so they take images
                // instead of numbers.
                dgvMotorInfo[6, i].Value = MotorUtility.GetImage(results[i].AverageLoad,
                    Enum.MotorSelectionToolType.StepDriver);
                dgvMotorInfo[6, i].ToolTipText = MotorUtility.ImageDescription3;
                // Friction torque is shown as a percentage of holding torque, for example 0.05
                // becomes 5.
                dgvMotorInfo[7, i].Value = Math.Round(results[i].FrictionTorque * 100, Enum.UnitProcess.FractionalPrecision);

                dgvMotorInfo[8, i].Value = MotorUtility.GetImage(results[i].FrictionTorque,
                    Enum.MotorSelectionToolType.StepDriver);
                dgvMotorInfo[8, i].ToolTipText = MotorUtility.ImageDescription4;
                // Maximum torque is on the same percentage scale, for example 0.25 becomes 25.
                dgvMotorInfo[9, i].Value = Math.Round(results[i].MaximumTorque * 100, Enum.UnitProcess.FractionalPrecision);
                dgvMotorInfo[10, i].Value = MotorUtility.GetImage(results[i].MaximumTorque,
                    Enum.MotorSelectionToolType.StepDriver);
                dgvMotorInfo[10, i].ToolTipText = MotorUtility.ImageDescription5;
            }
        }

        /// <summary>
        ///     get search
        /// </summary>
        /// <returns></returns>
        public MotorSearch GetSearch()
        {
            // Reads all six boxes without the empty-text checks that the filter handler uses. Its
            // fields match the ones RefreshForm reads back.
            return new MotorSearch
            {
                StepDriverMotorType = MotorUtility.GetCombBoxItemValue(cbxStepDriverMotorType,
                    cbxStepDriverMotorType.Text),
                StepDriverFlange = MotorUtility.GetCombBoxItemValue(cbxStepDriverFlange, cbxStepDriverFlange.Text),
                DriveType = MotorUtility.GetCombBoxItemValue(cbxDriveType, cbxDriveType.Text),
                UseTypicalVoltage = MotorUtility.GetCombBoxItemValue(cbxUseTypicalVoltage, cbxUseTypicalVoltage.Text),
                Brake = MotorUtility.GetCombBoxItemValue(cbxBrake, cbxBrake.Text),
                ZPhaseSignal = MotorUtility.GetCombBoxItemValue(cbxZPhaseSignal, cbxZPhaseSignal.Text)
            };
        }

        /// <summary>
        ///     release resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Control.Dispose also disposes the child controls, including the grid and
            // the combo boxes.
            base.Dispose(disposing);
        }

        /// <summary>
        ///     build the control layout
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SdMotorSelectControl));
            tableLayoutPanel3 = new TableLayoutPanel();
            groupBox1 = new GroupBox();
            tableLayoutPanel4 = new TableLayoutPanel();
            cbxStepDriverFlange = new ComboBox();
            cbxDriveType = new ComboBox();
            cbxUseTypicalVoltage = new ComboBox();
            cbxBrake = new ComboBox();
            cbxZPhaseSignal = new ComboBox();
            label1 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label7 = new Label();
            cbxStepDriverMotorType = new ComboBox();
            label6 = new Label();
            btnDetermination = new Button();
            dgvMotorInfo = new DataGridView();
            Column10 = new DataGridViewTextBoxColumn();
            dataGridViewButtonColumn1 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            dataGridViewImageColumn2 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            dataGridViewImageColumn3 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            dataGridViewImageColumn4 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            dataGridViewImageColumn5 = new DataGridViewImageColumn();
            tableLayoutPanel3.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((ISupportInitialize)dgvMotorInfo).BeginInit();
            SuspendLayout();

            // tableLayoutPanel3
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel3.Controls.Add(btnDetermination, 1, 1);
            tableLayoutPanel3.Controls.Add(dgvMotorInfo, 0, 2);
            tableLayoutPanel3.Name = "tableLayoutPanel3";

            // groupBox1
            resources.ApplyResources(groupBox1, "groupBox1");
            tableLayoutPanel3.SetColumnSpan(groupBox1, 2);
            groupBox1.Controls.Add(tableLayoutPanel4);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;

            // tableLayoutPanel4
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(cbxStepDriverFlange, 1, 1);
            tableLayoutPanel4.Controls.Add(cbxDriveType, 1, 2);
            tableLayoutPanel4.Controls.Add(cbxUseTypicalVoltage, 3, 0);
            tableLayoutPanel4.Controls.Add(cbxBrake, 3, 1);
            tableLayoutPanel4.Controls.Add(cbxZPhaseSignal, 3, 2);
            tableLayoutPanel4.Controls.Add(label1, 0, 0);
            tableLayoutPanel4.Controls.Add(label3, 0, 1);
            tableLayoutPanel4.Controls.Add(label4, 0, 2);
            tableLayoutPanel4.Controls.Add(label5, 2, 1);
            tableLayoutPanel4.Controls.Add(label7, 2, 2);
            tableLayoutPanel4.Controls.Add(cbxStepDriverMotorType, 1, 0);
            tableLayoutPanel4.Controls.Add(label6, 2, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";

            // cbxStepDriverFlange
            resources.ApplyResources(cbxStepDriverFlange, "cbxStepDriverFlange");
            cbxStepDriverFlange.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxStepDriverFlange.FormattingEnabled = true;
            cbxStepDriverFlange.Name = "cbxStepDriverFlange";
            cbxStepDriverFlange.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            // cbxDriveType
            resources.ApplyResources(cbxDriveType, "cbxDriveType");
            cbxDriveType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDriveType.FormattingEnabled = true;
            cbxDriveType.Name = "cbxDriveType";
            cbxDriveType.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            // cbxUseTypicalVoltage
            resources.ApplyResources(cbxUseTypicalVoltage, "cbxUseTypicalVoltage");
            cbxUseTypicalVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxUseTypicalVoltage.FormattingEnabled = true;
            cbxUseTypicalVoltage.Name = "cbxUseTypicalVoltage";
            cbxUseTypicalVoltage.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            // cbxBrake
            resources.ApplyResources(cbxBrake, "cbxBrake");
            cbxBrake.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxBrake.FormattingEnabled = true;
            cbxBrake.Name = "cbxBrake";
            cbxBrake.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            // cbxZPhaseSignal
            resources.ApplyResources(cbxZPhaseSignal, "cbxZPhaseSignal");
            cbxZPhaseSignal.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxZPhaseSignal.FormattingEnabled = true;
            cbxZPhaseSignal.Name = "cbxZPhaseSignal";
            cbxZPhaseSignal.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            // labels
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";

            // cbxStepDriverMotorType
            resources.ApplyResources(cbxStepDriverMotorType, "cbxStepDriverMotorType");
            cbxStepDriverMotorType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxStepDriverMotorType.FormattingEnabled = true;
            cbxStepDriverMotorType.Name = "cbxStepDriverMotorType";
            cbxStepDriverMotorType.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            // label6
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";

            // btnDetermination
            resources.ApplyResources(btnDetermination, "btnDetermination");
            btnDetermination.Name = "btnDetermination";
            btnDetermination.UseVisualStyleBackColor = true;
            btnDetermination.Click += btnDetermination_Click;

            // dgvMotorInfo
            dgvMotorInfo.AllowUserToAddRows = false;
            dgvMotorInfo.AllowUserToDeleteRows = false;
            dgvMotorInfo.AllowUserToResizeColumns = false;
            dgvMotorInfo.AllowUserToResizeRows = false;
            dgvMotorInfo.BackgroundColor = Color.White;
            dgvMotorInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMotorInfo.Columns.AddRange(new DataGridViewColumn[]
            {
                Column10,
                dataGridViewButtonColumn1,
                Column1,
                Column2,
                dataGridViewTextBoxColumn4,
                dataGridViewTextBoxColumn5,
                Column8,
                dataGridViewTextBoxColumn6,
                Column6,
                dataGridViewTextBoxColumn7,
                Column7
            });
            tableLayoutPanel3.SetColumnSpan(dgvMotorInfo, 2);
            resources.ApplyResources(dgvMotorInfo, "dgvMotorInfo");
            dgvMotorInfo.Name = "dgvMotorInfo";
            dgvMotorInfo.ReadOnly = true;
            dgvMotorInfo.RowHeadersVisible = false;
            dgvMotorInfo.RowTemplate.Height = 23;
            dgvMotorInfo.CellDoubleClick += dgvMotorInfo_CellDoubleClick;

            // Column10
            resources.ApplyResources(Column10, "Column10");
            Column10.Name = "Column10";
            Column10.ReadOnly = true;
            Column10.Resizable = DataGridViewTriState.False;
            Column10.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewButtonColumn1
            dataGridViewButtonColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(dataGridViewButtonColumn1, "dataGridViewButtonColumn1");
            dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            dataGridViewButtonColumn1.ReadOnly = true;
            dataGridViewButtonColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewButtonColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column1
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(Column1, "Column1");
            Column1.Name = "Column1";
            Column1.ReadOnly = true;

            // Column2
            Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(Column2, "Column2");
            Column2.Name = "Column2";
            Column2.ReadOnly = true;

            // dataGridViewTextBoxColumn4
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn4.FillWeight = 60F;
            resources.ApplyResources(dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Resizable = DataGridViewTriState.True;
            dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewTextBoxColumn5
            dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn5.FillWeight = 60F;
            resources.ApplyResources(dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Resizable = DataGridViewTriState.False;
            dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column8
            resources.ApplyResources(Column8, "Column8");
            Column8.ImageLayout = DataGridViewImageCellLayout.Zoom;
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            Column8.Resizable = DataGridViewTriState.False;

            // dataGridViewTextBoxColumn6
            dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn6.FillWeight = 60F;
            resources.ApplyResources(dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Resizable = DataGridViewTriState.True;
            dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column6
            resources.ApplyResources(Column6, "Column6");
            Column6.ImageLayout = DataGridViewImageCellLayout.Zoom;
            Column6.Name = "Column6";
            Column6.ReadOnly = true;
            Column6.Resizable = DataGridViewTriState.False;

            // dataGridViewTextBoxColumn7
            dataGridViewTextBoxColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn7.FillWeight = 60F;
            resources.ApplyResources(dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.ReadOnly = true;
            dataGridViewTextBoxColumn7.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column7
            resources.ApplyResources(Column7, "Column7");
            Column7.ImageLayout = DataGridViewImageCellLayout.Zoom;
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            Column7.Resizable = DataGridViewTriState.False;

            // dataGridViewTextBoxColumn1
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
            dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewTextBoxColumn2
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewImageColumn1
            resources.ApplyResources(dataGridViewImageColumn1, "dataGridViewImageColumn1");
            dataGridViewImageColumn1.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.Resizable = DataGridViewTriState.False;

            // dataGridViewImageColumn2
            resources.ApplyResources(dataGridViewImageColumn2, "dataGridViewImageColumn2");
            dataGridViewImageColumn2.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            dataGridViewImageColumn2.Resizable = DataGridViewTriState.False;

            // dataGridViewTextBoxColumn8
            dataGridViewTextBoxColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn8.FillWeight = 60F;
            resources.ApplyResources(dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            dataGridViewTextBoxColumn8.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewImageColumn3
            resources.ApplyResources(dataGridViewImageColumn3, "dataGridViewImageColumn3");
            dataGridViewImageColumn3.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            dataGridViewImageColumn3.Resizable = DataGridViewTriState.False;

            // dataGridViewTextBoxColumn9
            dataGridViewTextBoxColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn9.FillWeight = 60F;
            resources.ApplyResources(dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            dataGridViewTextBoxColumn9.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewImageColumn4
            resources.ApplyResources(dataGridViewImageColumn4, "dataGridViewImageColumn4");
            dataGridViewImageColumn4.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            dataGridViewImageColumn4.Resizable = DataGridViewTriState.False;

            // dataGridViewTextBoxColumn10
            dataGridViewTextBoxColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn10.FillWeight = 60F;
            resources.ApplyResources(dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            dataGridViewTextBoxColumn10.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewImageColumn5
            resources.ApplyResources(dataGridViewImageColumn5, "dataGridViewImageColumn5");
            dataGridViewImageColumn5.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridViewImageColumn5.Name = "dataGridViewImageColumn5";
            dataGridViewImageColumn5.Resizable = DataGridViewTriState.False;

            // SdMotorSelectControl
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel3);
            DoubleBuffered = true;
            Name = "SdMotorSelectControl";
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((ISupportInitialize)dgvMotorInfo).EndInit();
            ResumeLayout(false);
        }
    }
}
