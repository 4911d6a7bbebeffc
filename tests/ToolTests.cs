/*
 * Tests the main window's Tool, Help and Settings menu items from program start. ClickMenu shows
 * the main window, finds the item anywhere in the menu tree through the recursive Items, and
 * clicks it under Dialogs.Answer, so every dialog goes to the test's handler. MessageText reads a
 * message box's text by reflection. Ini reads a key from a section of a shipped ini file, and the
 * expected texts are taken from there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Servo;
using Servo.ServoPara;
using Servo.Tool.ElectronicGearRatio;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tool, Help and Settings menus of the main window (issue 16), run from the program's start.
    /// </summary>
    public class ToolTests
    {
        /// <summary>
        /// Clicks the main window's menu item and hands every dialog it opens to handle, which
        /// must close it.
        /// </summary>
        private static void ClickMenu(string itemName, Action<Form> handle)
        {
            var main = ProgramStart.ShowMainForm();
            var item = Items(Find<MenuStrip>(main, "menuStrip1").Items).First(i => i.Name == itemName);
            Dialogs.Answer(item.PerformClick, handle);
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripMenuItem menu)
                {
                    // Items walks the menu tree depth-first, so an item nested in a submenu is
                    // found as well.
                    foreach (var sub in Items(menu.DropDownItems)) yield return sub;
                }
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // All descendants are searched; index 0 throws when no control has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Mono's message box keeps its text in a private field of its own type.</summary>
        private static string MessageText(Form box)
        {
            // Every string field is joined with "|", so callers check the text with Contains and
            // don't need to know which field holds it.
            return string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
        }

        private static string Ini(string file, string section, string key)
        {
            // The section starts after its exact header line and ends at the next line beginning
            // with "[". The first key= line gives the text after the "=".
            return File.ReadAllLines(Path.Combine(Application.StartupPath, file)).SkipWhile(l => l != "[" + section + "]").Skip(1)
                .TakeWhile(l => !l.StartsWith("[")).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        [Fact]
        public void GearRatio_BallScrewOn17Bits_GivesTheReducedRatio_AndABadSetupGivesItsMessage()
        {
            var rows = new List<string>();
            var messages = new List<string>();
            ClickMenu("tsmiEGearRatio", f =>
            {
                // Any other form is a message box: its text is recorded and it is closed, so the
                // click can return.
                if (!(f is ElectronicGearRatio))
                {
                    messages.Add(MessageText(f));
                    f.Close();
                    return;
                }
                var tree = Find<TreeView>(f, "tvwMechStructure");
                var grid = Find<DataGridView>(f, "DG");
                var resolution = Find<ComboBox>(f, "cmbResolution");
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // Selecting another node first makes the switch to the first node a real selection
                // change, which TreeView reports only when the node differs.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                resolution.SelectedIndex = 0;
                void Calculate(decimal commandUnit)
                {
                    Find<NumericUpDown>(f, "nudCommUnit").Value = commandUnit;
                    Find<Button>(f, "btnCalculation").PerformClick();
                    // Each grid row becomes one string of its cell values joined by spaces,
                    // appended in order after every calculation.
                    rows.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
                }
                Find<NumericUpDown>(f, "nudSpecification").Value = 6;
                Calculate(0.001m);
                // 1.001 mm is 1001 thousandths, though 1.001 * 1000 in binary lies just below 1001.
                Calculate(1.001m);

                // 65537 mm at 0.003 mm is not a whole number of pulses, 65537 exceeds 16 bits,
                // and a 2500-line encoder has no 32-bit row.
                resolution.SelectedIndex = 3;
                Find<NumericUpDown>(f, "nudSpecification").Value = 65537;
                Find<NumericUpDown>(f, "nudCommUnit").Value = 0.003m;
                Find<Button>(f, "btnCalculation").PerformClick();
                // After the refused setup only the row count is recorded, and it is expected to be
                // 0.
                rows.Add(grid.Rows.Count.ToString());
                f.Close();
            });

            Assert.Equal(new[] { "1 6000 1 1 1 1", "2 0 8192 375 1 1", "3 0 0 0 8192 375", "1 0 0 0 8200192 375", "0" }, rows);
            Assert.Single(messages);
            Assert.Contains(Lang.Tr("请检查配置是否正确"), messages[0]);
            // The translation must differ from the Chinese text, so the Contains check above
            // proves the message was translated.
            Assert.NotEqual("请检查配置是否正确", Lang.Tr("请检查配置是否正确"));
        }

        [Fact]
        public void About_ShowsTheShippedVersionAndOemTexts()
        {
            var texts = new List<string>();
            ClickMenu("tsmiVersion", f =>
            {
                texts.AddRange(new[] { "label1", "label3", "label2", "label6", "textBox1" }.Select(n => Find<Control>(f, n).Text));
                texts.Add(f.Text);
                f.Close();
            });

            Assert.Equal(new[]
            {
                "Version Information:v" + Ini("config/setup.ini", "AboutForm", "ver"),
                "Production date:" + Ini("config/setup.ini", "AboutForm", "date"),
                "Motor selection table version:M" + Ini("config/setup.ini", "AboutForm", "motor"),
                Ini("Serial/oem.ini", "en", "Company"),
                Ini("Serial/oem.ini", "en", "SoftDescription"),
                Ini("Serial/oem.ini", "en", "AboutInfo"),
            }, texts);
        }

        [Fact]
        public void Language_FromChineseToEnglish_IsWrittenToSetupIni_AndTheNextStartIsEnglish()
        {
            ProgramStart.ShowMainForm();
            var prompts = new List<string>();
            // The ini file and Lang both start in Chinese, so the menu click really switches the
            // language.
            ServoConfig.WriteString("General", "language", "zh-CHS", ServoProject.SoftSetupIniPath);
            Lang.Nation = "zh-CHS";
            try
            {
                // No saves the choice without restarting this test process.
                ClickMenu("tsmiEnglish", f =>
                {
                    prompts.Add(MessageText(f));
                    // No declines the restart, so the test process keeps running after the choice
                    // is saved.
                    f.DialogResult = DialogResult.No;
                });
                Assert.Contains("设置成功，下次启动时生效。是否马上重启软件？", prompts.Single());
                Assert.Equal("en", Ini("config/setup.ini", "General", "language"));

                // What Program.Main does at the next start.
                Lang.Nation = ServoConfig.ReadString("General", "language", "", ServoProject.SoftSetupIniPath).StartsWith("zh", StringComparison.Ordinal) ? "zh-CHS" : "en";
                Assert.Equal("en", Lang.Nation);
                Assert.Equal("Communication: offline", Lang.Tr("通信状态：离线"));
                Assert.Equal(Ini("Serial/oem.ini", "en", "SoftMainForm"), ServoConfig.ReadString(Lang.Nation, "SoftMainForm", "", ServoProject.SoftOemIniPath));
            }
            finally
            {
                // The finally block leaves both the file and Lang in English, even when an
                // assertion fails.
                ServoConfig.WriteString("General", "language", "en", ServoProject.SoftSetupIniPath);
                Lang.Nation = "en";
            }
        }

        [Fact]
        public void UnhandledError_OnTheUiThread_OpensTheErrorDialogWithItsDetails()
        {
            ProgramStart.ShowMainForm();
            // The private static handler of Servo.Program is bound by reflection, so the program's
            // own error path is what gets tested.
            var handler = (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                typeof(MainForm).Assembly.GetType("Servo.Program").GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic));
            var shown = new List<string>();
            // As Program.Main routes errors of the UI thread.
            Application.ThreadException += handler;
            try
            {
                // OnThreadException raises the ThreadException event, which reaches the handler
                // subscribed above.
                Dialogs.Answer(() => Application.OnThreadException(new InvalidOperationException("gear table missing")), f =>
                {
                    // Only the error form is read and closed; any other form is left to
                    // Dialogs.Answer.
                    if (!(f is SystemExceptionForm)) return;
                    shown.Add(Find<Label>(f, "lblErrMsg").Text);
                    shown.Add(Find<TextBox>(f, "txtErrInfo").Text);
                    f.Close();
                });
            }
            finally
            {
                // The handler is removed in finally, so later tests don't send their UI-thread
                // errors to it.
                Application.ThreadException -= handler;
            }

            Assert.Equal(2, shown.Count);
            Assert.Equal("gear table missing", shown[0]);
            Assert.Contains("InvalidOperationException", shown[1]);
            Assert.Contains("gear table missing", shown[1]);
        }
    }
}
