using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MotorSelection.Definition.Class;
using MotorSelection.Definition.Enum;

namespace MotorSelection
{
    /// <summary>
    /// The motor selection tool in three steps: the mechanism chain from the motor to the load,
    /// the motion profile, and the selection of step motors against both.
    /// </summary>
    public partial class MotorSelectionForm : Form
    {
        private static MotorSelectionForm _instance;

        /// <summary>
        /// The part catalogue the chain is built from.
        /// </summary>
        private readonly List<PartInfo> _parts;

        private readonly List<LevelSet> _levelSets;

        /// <summary>
        /// The open tool, or a new one with a new project once the last was closed. The tool keeps
        /// no project file, so it shows no save button for any type.
        /// </summary>
        public static MotorSelectionForm GetInstance(MotorSelectionToolType type)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new MotorSelectionForm();
            }
            return _instance;
        }

        private MotorSelectionForm()
        {
            InitializeComponent();
            if (Comm.GetIcon != null)
            {
                Icon = Comm.GetIcon();
            }
            Text += " " + Comm.GetVer?.Invoke();

            // Every chain starts at the motor, so a project of one part has no mechanism yet.
            _parts = Comm.GetInstComponentFunc();
            MotorProject.CurProject = new MotorProject();
            MotorProject.CurProject.PartInfos.Add(_parts.Find(p => p.Type == PartType.Motor).Clone());
            MotorProject.IsChange = false;
            lbParts.Items.AddRange(_parts.FindAll(p => p.Type != PartType.Motor).ToArray());
            RefreshMechanism();

            motionModelControl1.InitForm();
            motionModelControl1.RefreshByInstitutional();

            // Upper limits in percent of the holding torque.
            _levelSets = new List<LevelSet>
            {
                new LevelSet(Lang.Tr("平均负载率（%）"), 80),
                new LevelSet(Lang.Tr("摩擦转矩比（%）"), 50),
                new LevelSet(Lang.Tr("峰值转矩比（%）"), 80)
            };
            _levelSets.ForEach(level => dgvLevelSet.Rows.Add(level.Name, level.Value));
            sdMotorSelectControl1.InitForm(_levelSets);
        }

        /// <summary>
        /// Appends the chosen catalogue part to the end of the chain. A part fits when the chain
        /// does not end in a load yet and the part takes the motion the chain ends in (rotation or
        /// linear motion).
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var part = lbParts.SelectedItem as PartInfo;
            if (part == null) return;

            var project = MotorProject.CurProject;
            var last = project.PartInfos.Last();
            bool takesLinear = part.Type == PartType.LinearMotionToRotate || part.Type == PartType.LinearMotionLoad;
            if (last.Type == PartType.RotatingLoad || last.Type == PartType.LinearMotionLoad
                || takesLinear != project.IsLinearMotion)
            {
                MotorUtility.ShowInfoMsg(Lang.Tr("该部件无法连接到当前机构的末端"));
                return;
            }

            project.PartInfos.Add(part.Clone());
            MechanismChanged();
        }

        /// <summary>
        /// Removes the last part; the motor stays.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            var parts = MotorProject.CurProject.PartInfos;
            if (parts.Count == 1) return;

            parts.RemoveAt(parts.Count - 1);
            MechanismChanged();
        }

        private void MechanismChanged()
        {
            RefreshMechanism();
            MotorProject.IsChange = true;
            motionModelControl1.RefreshByInstitutional();
        }

        /// <summary>
        /// Lists the chain and selects its last part for editing.
        /// </summary>
        private void RefreshMechanism()
        {
            lbMechanism.Items.Clear();
            lbMechanism.Items.AddRange(MotorProject.CurProject.PartInfos.ToArray());
            lbMechanism.SelectedIndex = lbMechanism.Items.Count - 1;
        }

        /// <summary>
        /// Shows the values of the selected chain part.
        /// </summary>
        private void lbMechanism_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvPartValues.Rows.Clear();
            var part = lbMechanism.SelectedItem as PartInfo;
            if (part == null) return;

            part.Parameters.ForEach(p => dgvPartValues.Rows.Add(p, p.Value, p.Unit));
        }

        private void dgvPartValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var parameter = (PartParameter)dgvPartValues[0, e.RowIndex].Value;
            double value;
            if (!double.TryParse(Convert.ToString(dgvPartValues[e.ColumnIndex, e.RowIndex].Value), out value))
            {
                MotorUtility.ShowErrMsg(Lang.Tr("数据输入错误，请重新输入"));
                dgvPartValues[e.ColumnIndex, e.RowIndex].Value = parameter.Value;
                return;
            }

            parameter.Value = value;
            MotorProject.IsChange = true;
            motionModelControl1.RefreshByInstitutional();
        }

        private void dgvLevelSet_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var level = _levelSets[e.RowIndex];
            double value;
            if (!double.TryParse(Convert.ToString(dgvLevelSet[e.ColumnIndex, e.RowIndex].Value), out value))
            {
                MotorUtility.ShowErrMsg(Lang.Tr("数据输入错误，请重新输入"));
                dgvLevelSet[e.ColumnIndex, e.RowIndex].Value = level.Value;
                return;
            }

            level.Value = value;
            sdMotorSelectControl1.RefreshForm(sdMotorSelectControl1.GetSearch(), _levelSets);
        }
    }
}
