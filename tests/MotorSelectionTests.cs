/*
 * Runs the step-motor selection tool end to end on the component catalogue XML and the built-in
 * motor list. Each test first calls Wire, which parses the catalogue once, points the Comm hooks
 * at it and records every translated key in Shown. BallScrewProject then builds a MotorProject
 * from catalogue parts and installs it as MotorProject.CurProject, which the controls and
 * Calculation read, so it has to run after Wire and before the control acts. The UI tests host a
 * control in a shown Form, press its buttons directly and let Dialogs capture any window that
 * opens. The Calculation tests recompute the expected values from the physical formulas and
 * compare them to nine decimals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using MotorSelection;
using MotorSelection.Definition.Class;
using MotorSelection.Definition.Enum;
using MotorSelection.MotionModel;
using MotorSelection.MotorSelect.StepDriver;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The motor selection tool (003) wired as MotorSelectionConfig does, on the real
    /// InstitutionalComponent.xml and the built-in step-motor catalogue.
    /// </summary>
    public class MotorSelectionTests
    {
        /// <summary>
        /// Keys shown through Lang.Tr since the last wiring.
        /// </summary>
        private static readonly List<string> Shown = new List<string>();

        /// <summary>
        /// Parsed part list, cached across tests so the XML is read once; null until the first
        /// Wire.
        /// </summary>
        private static List<PartInfo> _catalogue;

        /// <summary>
        /// Must run before Part, which reads _catalogue. The hooks are reassigned on every call,
        /// and Shown is cleared last so it holds only keys translated after this wiring. GetLang
        /// returns each key unchanged, so the tests assert on the untranslated keys.
        /// </summary>
        private static void Wire()
        {
            if (_catalogue == null)
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Climbs parent directories until one holds the catalogue; past the root Parent is
                // null, so dir.FullName throws and the test fails instead of looping forever.
                while (!File.Exists(Path.Combine(dir.FullName, "Servo/lib/InstitutionalComponent.xml")))
                {
                    dir = dir.Parent;
                }
                using (var s = File.OpenRead(Path.Combine(dir.FullName, "Servo/lib/InstitutionalComponent.xml")))
                {
                    _catalogue = ((InstitutionalComponent)new XmlSerializer(typeof(InstitutionalComponent)).Deserialize(s)).Parts;
                }
            }
            Comm.GetInstComponentFunc = () => _catalogue;
            Comm.GetLang = key => { Shown.Add(key); return key; };
            Comm.IsChinese = () => false;
            Comm.GetVer = () => "1.0";
            Comm.GetIcon = () => SystemIcons.Application;
            Shown.Clear();
        }

        private static PartInfo Part(string enName)
        {
            // First throws InvalidOperationException when no catalogue part has that English name.
            return _catalogue.First(p => p.EnName == enName).Clone();
        }

        /// <summary>
        /// Motor, 10 mm ball screw (Ø16 × 500, 90 %) and a 20 kg linear load with μ 0.1.
        /// </summary>
        private static MotorProject BallScrewProject(params MotionInfo[] motions)
        {
            // IsSpeedModel true makes the motions read as speed segments. Assigning CurProject
            // replaces whatever project an earlier test left, because the controls and
            // calculations reach the project only through that static.
            var project = new MotorProject { IsSpeedModel = true, MotionInfos = motions.ToList() };
            project.PartInfos.AddRange(new[] { Part("Motor"), Part("Ball screw"), Part("Linear load") });
            MotorProject.CurProject = project;
            return project;
        }

        /// <summary>
        /// A speed segment as the grid enters it, the load speed following through the ball
        /// screw's 10 mm lead (V = 10/60 mm/s per r/min).
        /// </summary>
        private static MotionInfo Speed(double time, double motorSpeed)
        {
            var motion = new MotionInfo { TimeInterval = time };
            // The second argument is the load travel per motor r/min: 600 r/min × 10/60 gives 100
            // mm/s.
            motion.ChangeMotorSpeed(motorSpeed, 10.0 / 60);
            return motion;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too; indexing [0] throws when no control has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static Form Host(Control control)
        {
            // Shown non-modally so the control gets its handle and layout while the test keeps
            // running; each test closes the form at its end.
            var form = new Form { Size = new Size(1000, 600) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        /// <summary>
        /// The three upper limits, in percent, for average load, friction torque and peak torque.
        /// The last test shows a value equal to a limit passes: a peak of 0.8 is accepted, 0.81 is
        /// refused.
        /// </summary>
        private static readonly List<LevelSet> Levels = new List<LevelSet>
        {
            new LevelSet("平均负载率（%）", 80), new LevelSet("摩擦转矩比（%）", 50), new LevelSet("峰值转矩比（%）", 80)
        };

        [Fact]
        public void Determination_BallScrewWithLinearLoad_ListsPassingMotorsWithRatiosAndDetails()
        {
            Wire();
            // Two 0.2 s segments: a ramp up to 600 r/min, then a ramp back down to 0.
            var project = BallScrewProject(Speed(0.2, 600), Speed(0.2, 0));
            var control = new SdMotorSelectControl();
            var form = Host(control);
            control.InitForm(Levels);
            var grid = Find<DataGridView>(control, "dgvMotorInfo");

            // WithDialogs returns the forms that opened during the click; none means no error
            // message was raised.
            var dialogs = Dialogs.WithDialogs(() => Find<Button>(control, "btnDetermination").PerformClick());

            Assert.Empty(dialogs);
            // Default filters: no brake, no Z phase; all five such motors carry this load.
            var names = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToList();
            Assert.Equal(new[] { "MP3-42-045", "MP3-57-126", "MP3-57-220", "MP3-86-450", "MP3-86-850" }, names);
            var motor = MotorInformation.MotorInfos.StepDriveMotorInfos.First(m => m.MotorName == "MP3-57-126");
            // Recomputes the expected columns with the same 0.3 that divides JL for the inertia
            // ratio in cell 4.
            var torques = Calculation.GetIntervalTorque(0.3, project.MotorShaftData, project.MotionInfos);
            var row = grid.Rows[1];
            Assert.Equal("SD-4A", row.Cells[2].Value);
            Assert.Equal("48V", row.Cells[3].Value);
            // Cells 4, 5, 7 and 9 hold the inertia ratio and the average, friction and peak torque
            // as percentages of holding torque, each rounded to three decimals, so the comparison
            // is exact; cell 6 holds a picture.
            Assert.Equal(Math.Round(project.MotorShaftData.JL / 0.3, 3), row.Cells[4].Value);
            Assert.Equal(Math.Round(Calculation.GetAverageLoad(torques) / motor.HoldingTorque * 100, 3), row.Cells[5].Value);
            Assert.Equal(Math.Round(project.MotorShaftData.TF / motor.HoldingTorque * 100, 3), row.Cells[7].Value);
            Assert.Equal(Math.Round(torques.Max(t => t.Torque) / motor.HoldingTorque * 100, 3), row.Cells[9].Value);
            Assert.IsAssignableFrom<Image>(row.Cells[6].Value);

            // A double-click opens the detail window of that row.
            var onDoubleClick = typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // The window is disposed when it closes, so its grid is read while it is open.
            var shown = new List<object>();
            // OnCellDoubleClick is protected, so reflection raises it as a real double-click
            // would; the event arguments are column 1, row 1, the second motor. The handler reads
            // the motor name from cell [1,0] of the detail grid before closing the form.
            Dialogs.Answer(() => onDoubleClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 1) }), f =>
            {
                shown.Add(Find<DataGridView>(Assert.IsType<SdMotorInfoForm>(f), "dgvInfo")[1, 0].Value);
                f.Close();
            });
            Assert.Equal(new object[] { "MP3-57-126" }, shown);
            form.Close();
        }

        [Fact]
        public void Determination_WithoutMechanismOrMotion_ShowsTheMessages()
        {
            Wire();
            var control = new SdMotorSelectControl();
            var form = Host(control);
            control.InitForm(Levels);
            var button = Find<Button>(control, "btnDetermination");

            // A project with a motor but no mechanism part gives the first message. The full
            // mechanism with no motions gives the second one, and the result grid stays empty.
            MotorProject.CurProject = new MotorProject { MotionInfos = { Speed(0.2, 600) } };
            MotorProject.CurProject.PartInfos.Add(Part("Motor"));
            Assert.Single(Dialogs.WithDialogs(button.PerformClick));
            Assert.Contains("当前没有连结机构，无法进行判定", Shown);

            BallScrewProject();
            Assert.Single(Dialogs.WithDialogs(button.PerformClick));
            Assert.Contains("运动模型无法输入", Shown);
            Assert.Equal(0, Find<DataGridView>(control, "dgvMotorInfo").RowCount);
            form.Close();
        }

        [Fact]
        public void MotionModel_SpeedToPositionAndBack_KeepsTheProfile()
        {
            Wire();
            BallScrewProject();
            var control = new MotionModelControl();
            var form = Host(control);
            control.InitForm();
            // A 0.5 s ramp up to 600 r/min, a 2 s hold and a 0.5 s ramp down to rest.
            control.RefreshForm(new List<MotionInfo> { Speed(0.5, 600), Speed(2, 600), Speed(0.5, 0) }, true);
            var mode = control.Controls.OfType<ToolStrip>().First().Items.OfType<ToolStripComboBox>().First();

            // Index 1 switches to the position model, which folds the three segments into one with
            // a total time of 3 s. Its distance is 100 mm/s × (2 + 0.5/2 + 0.5/2) s = 250 mm,
            // because each ramp covers half its time at full speed.
            mode.SelectedIndex = 1;
            var position = Assert.Single(control.MotionInfos);
            Assert.False(control.IsSpeedModel);
            Assert.Equal(3, position.TimeInterval, 9);
            Assert.Equal(0.5, position.AccelerationTime, 9);
            Assert.Equal(0.5, position.DecelerationTime, 9);
            Assert.Equal(600, position.MotorSpeed, 9);
            // 600 r/min on a 10 mm lead is 100 mm/s; 2.5 s at full speed cover 250 mm.
            Assert.Equal(250, position.AbsolutePosition, 9);

            // Switching back rebuilds the three speed segments, and the control's list is the one
            // instance the project holds.
            mode.SelectedIndex = 0;
            Assert.Equal(new[] { 0.5, 2, 0.5 }, control.MotionInfos.Select(m => Math.Round(m.TimeInterval, 9)));
            Assert.Equal(new[] { 600.0, 600, 0 }, control.MotionInfos.Select(m => Math.Round(m.MotorSpeed, 9)));
            Assert.Same(control.MotionInfos, MotorProject.CurProject.MotionInfos);
            form.Close();
        }

        [Fact]
        public void Calculation_BallScrewAndLinearLoad_ReflectToTheMotorShaft()
        {
            Wire();
            var shaft = BallScrewProject().MotorShaftData;
            // The screw term is a solid cylinder with density 7.85e-6 kg/mm³, length 500 and
            // diameter 16: π·ρ·L·D⁴/32 in kg·mm², and /100 converts it to kg·cm². The load adds
            // m·r²/0.9, and friction is μ·m·g·r/1000 in N·m divided by the 0.9 efficiency.
            double radius = 10 / (2 * Math.PI);                                  // mm per motor radian
            double screw = Math.PI * 7.85e-6 * 500 * Math.Pow(16, 4) / 32 / 100;  // kg·cm²
            Assert.Equal(10.0 / 60, shaft.V, 9);
            Assert.Equal(screw + 20 * radius * radius / 100 / 0.9, shaft.JL, 9);
            Assert.Equal(0.1 * 20 * 9.80665 * radius / 1000 / 0.9, shaft.TF, 9);
            Assert.True(MotorProject.CurProject.IsLinearMotion);
        }

        [Fact]
        public void Calculation_ReducerAndRotatingLoad_ReflectThroughTheRatio()
        {
            Wire();
            var parts = new List<PartInfo> { Part("Motor"), Part("Gear reducer"), Part("Rotating load") };
            var shaft = Calculation.GetMotorShaftData(parts);
            // The disc is m·D²/8 = 2·200²/8 = 10000 kg·mm², or 100 kg·cm². It reaches the shaft
            // divided by the ratio squared (25) and by 0.9; speed and friction scale by 1/5.
            double disc = 2 * 200 * 200 / 8.0 / 100;                             // kg·cm²
            Assert.Equal(1 / 5.0, shaft.V, 9);
            Assert.Equal(0.05 + disc / 25 / 0.9, shaft.JL, 9);
            Assert.Equal(0.1 / 5 / 0.9, shaft.TF, 9);
        }

        [Fact]
        public void Calculation_IntervalTorques_AreInertiaTimesAccelerationPlusFriction()
        {
            var shaft = new MotorShaftData { JL = 0.7, TF = 0.05 };
            // 600 r/min is 20π rad/s, reached in 0.2 s, so α = 100π ≈ 314.16 rad/s². Motor plus
            // load inertia is 0.3 + 0.7 = 1.0 kg·cm² = 1e-4 kg·m², giving 0.0314 + 0.05 ≈ 0.0814
            // N·m on the ramp up. The 1 s segment at rest has zero torque, with no friction added.
            double alpha = 600 * Math.PI / 30 / 0.2;
            MotorProject.CurProject = new MotorProject { IsSpeedModel = true };
            var speed = Calculation.GetIntervalTorque(0.3, shaft, new List<MotionInfo> { Speed(0.2, 600), Speed(0.2, 0), Speed(1, 0) });
            Assert.Equal(3, speed.Count);
            Assert.Equal(1e-4 * alpha + 0.05, speed[0].Torque, 9);
            Assert.Equal(-1e-4 * alpha + 0.05, speed[1].Torque, 9);
            Assert.Equal(0, speed[2].Torque, 9);
            Assert.Equal(new[] { 600.0, 600, 0 }, speed.Select(t => t.Speed));

            // A position segment accelerates from rest, runs and stops; a zero-length run is left out.
            MotorProject.CurProject.IsSpeedModel = false;
            // A 0.4 s move with 0.2 s ramps at each end has no constant-speed run, so it yields
            // just the two ramp torques of the speed case.
            var position = Calculation.GetIntervalTorque(0.3, shaft, new List<MotionInfo>
            {
                new MotionInfo { TimeInterval = 0.4, AccelerationTime = 0.2, DecelerationTime = 0.2, MotorSpeed = 600 }
            });
            Assert.Equal(speed.Take(2).Select(t => t.Torque), position.Select(t => t.Torque));

            // Effective torque: sqrt(Σ T²·t / Σ t).
            double rms = Math.Sqrt((Math.Pow(speed[0].Torque, 2) * 0.2 + Math.Pow(speed[1].Torque, 2) * 0.2) / 1.4);
            Assert.Equal(rms, Calculation.GetAverageLoad(speed), 9);
        }

        [Fact]
        public void Calculation_CheckIsSatisfy_FollowsThePullOutTorqueCurve()
        {
            var motor = new StepDriveMotorInfo
            {
                TorqueCurve = { new TorquePoint { Speed = 0, Torque = 1.2 }, new TorquePoint { Speed = 600, Torque = 0.6 } }
            };
            // Linear interpolation on the curve: 1.2 + (0.6 − 1.2)·300/600 = 0.9. The check
            // compares torque magnitude, so −0.89 passes and 0.91 fails; a speed of 601 lies past
            // the last curve point and fails even with zero torque.
            Assert.Equal(0.9, motor.GetTorque(300), 9);
            Assert.True(Calculation.CheckIsSatisfy(new List<IntervalTorque> { new IntervalTorque { Speed = 300, Torque = -0.89 } }, motor));
            Assert.False(Calculation.CheckIsSatisfy(new List<IntervalTorque> { new IntervalTorque { Speed = 300, Torque = 0.91 } }, motor));
            Assert.False(Calculation.CheckIsSatisfy(new List<IntervalTorque> { new IntervalTorque { Speed = 601, Torque = 0 } }, motor));
        }

        [Fact]
        public void JudgementResult_LevelsAreUpperLimitsInPercent()
        {
            Wire();
            var result = new JudgementResult { AverageLoad = 0.5, FrictionTorque = 0.1, MaximumTorque = 0.81 };
            Assert.False(result.IsShowStepDrive(Levels));
            result.MaximumTorque = 0.8;
            Assert.True(result.IsShowStepDrive(Levels));
            // Only reference identity is checked: the two loads give different image objects.
            Assert.NotSame(MotorUtility.GetImage(0.5, MotorSelectionToolType.StepDriver), MotorUtility.GetImage(0.51, MotorSelectionToolType.StepDriver));
        }
    }
}
