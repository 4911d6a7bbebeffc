/*
 * Shows one determination result as a read-only two-column grid of label and value rows, filled
 * once in the constructor. Numeric values pass through Round, and the close button simply closes
 * the form.
 */
using System;
using System.Windows.Forms;
using MotorSelection.Definition.Class;
using MotorSelection.Definition.Enum;

namespace MotorSelection.MotorSelect.StepDriver
{
    /// <summary>
    /// Details of one determination result, opened by a double-click on its row.
    /// </summary>
    internal partial class SdMotorInfoForm : Form
    {
        public SdMotorInfoForm(JudgementResult result)
        {
            InitializeComponent();
            // The icon is set only when Comm.GetIcon has been assigned; otherwise the form keeps
            // its default icon.
            if (Comm.GetIcon != null)
            {
                Icon = Comm.GetIcon();
            }

            AddRow(Lang.Tr("电机型号"), result.MotorName);
            AddRow(Lang.Tr("驱动器"), result.StepDrive.StepDriver);
            AddRow(Lang.Tr("电源电压"), MotorInformation.GetUseTypicalVoltage(result.Voltage));
            AddRow(Lang.Tr("惯量比"), Round(result.InertiaRatio));
            AddRow(Lang.Tr("最大转速（r/min）"), Round(result.Speed));
            // These ratios are scaled by 100 so they read as percentages, e.g. 0.853 becomes 85.3
            // before rounding.
            AddRow(Lang.Tr("平均负载率（%）"), Round(result.AverageLoad * 100));
            AddRow(Lang.Tr("摩擦转矩比（%）"), Round(result.FrictionTorque * 100));
            AddRow(Lang.Tr("峰值转矩比（%）"), Round(result.MaximumTorque * 100));
        }

        private void AddRow(string name, object value)
        {
            dgvInfo.Rows.Add(name, value);
        }

        /// <summary>
        /// Uses Math.Round's default midpoint-to-even rule with UnitProcess.FractionalPrecision
        /// decimal places.
        /// </summary>
        private static double Round(double value)
        {
            return Math.Round(value, UnitProcess.FractionalPrecision);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
