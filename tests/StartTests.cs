using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Servo;
using Servo.ServoPara;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's own start path (Program.Main up to Application.Run), run once per test process.
    /// </summary>
    public static class ProgramStart
    {
        private static bool _started;

        public static void Ensure()
        {
            lock (typeof(ProgramStart))
            {
                if (_started) return;
                Lang.Nation = ServoConfig.ReadString("General", "language", "", ServoProject.SoftSetupIniPath).StartsWith("zh", StringComparison.Ordinal) ? "zh-CHS" : "en";
                ServoProject.Init();
                ServoGainAdjustmentConfig.Init();
                _started = true;
            }
        }

        /// <summary>The main window, created and shown as Application.Run would.</summary>
        public static MainForm ShowMainForm()
        {
            Ensure();
            var form = MainForm.Instance;
            // Mono's finalizer of the shown progress bar can crash the runner at exit.
            GC.SuppressFinalize(form.DataReadProgress);
            if (!form.Visible) form.Show();
            Application.DoEvents();
            return form;
        }
    }

    /// <summary>The windows a test's action opens, answered as a user would.</summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Runs the action and hands each window it shows to answer, outside the timer's tick: Mono
        /// holds back ticks while one runs, and an answer may open the next dialog.
        /// </summary>
        public static void Answer(Action action, Action<Form> answer)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
                    f.BeginInvoke((Action)(() => answer(f)));
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Application.DoEvents();
        }

        /// <summary>Runs the action; every window it shows is recorded and closed.</summary>
        public static List<Form> WithDialogs(Action action)
        {
            var dialogs = new List<Form>();
            Answer(action, f =>
            {
                dialogs.Add(f);
                f.Close();
            });
            return dialogs;
        }

        /// <summary>Runs the action; returns the texts of the message boxes it shows, closed.</summary>
        public static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            Answer(action, f =>
            {
                if (!IsMessageBox(f)) return;
                texts.Add(Text(f));
                f.Close();
            });
            return texts;
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        /// <summary>The message of Mono's message box form.</summary>
        public static string Text(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }

        /// <summary>Presses the message box's button of that index (0: OK or Yes).</summary>
        public static void Press(Form messageBox, int button)
        {
            ((Button[])messageBox.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox))[button].PerformClick();
        }

        /// <summary>Whether the form is the window of Mono's open or save file dialog.</summary>
        public static bool IsFileDialog(Form f)
        {
            return f.GetType().Name == "DialogForm";
        }

        /// <summary>Types path into the window of Mono's file dialog and presses Open or Save.</summary>
        public static void PickFile(Form dialogForm, string path)
        {
            // The dialog opens on the desktop folder and will not close while that folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            var dialog = (FileDialog)dialogForm.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogForm);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
        }
    }

    public class StartTests
    {
        [Fact]
        public void MainWindowTakesItsTitleAndStatusFromTheShippedFiles()
        {
            var form = ProgramStart.ShowMainForm();

            var oem = File.ReadAllLines(Path.Combine(Application.StartupPath, "Serial/oem.ini"))
                .SkipWhile(l => l != "[en]").First(l => l.StartsWith("SoftDescription="));
            // An opened or saved file adds its path after the description.
            Assert.StartsWith(oem.Substring("SoftDescription=".Length), form.Text);

            var english = XDocument.Load(Path.Combine(Application.StartupPath, "config/LanguagePack.xml"))
                .Descendants("LanguagePackage").First(p => (string)p.Element("CH_String") == "通信状态：离线")
                .Element("EN_String").Value;
            var status = form.Controls.OfType<StatusStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>())
                .First(i => i.Name == "tslblComm");
            Assert.Equal(english, status.Text);
            Assert.Contains(form.Controls.OfType<StatusStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()),
                i => i.Text.StartsWith(ServoProject.SoftCurrentVer) && ServoProject.SoftCurrentVer.Length > 0);
        }

        [Fact]
        public void TheCommunicationLogKeepsItsEarlierLinesWhenReopened()
        {
            ProgramStart.Ensure();
            bool print = Rs232Log.IsPrint;
            Rs232Log.IsPrint = true;
            string log = Path.Combine(Application.StartupPath, "Log", "232Log.txt");
            try
            {
                Rs232Log.ResetStream("a first line, longer than the next ones");
                Rs232Log.CloseStream();
                Rs232Log.ResetStream("second");
                Rs232Log.CloseStream();
                Rs232Log.Init();
                Rs232Log.RS232_Log("third");
                Rs232Log.CloseStream();

                var lines = File.ReadAllLines(log);
                Assert.Equal(new[] { "a first line, longer than the next ones", "second", "third" }, lines.Skip(lines.Length - 3));
            }
            finally
            {
                Rs232Log.ResetStream("");
                Rs232Log.IsPrint = print;
            }
        }

        [Fact]
        public void TheStatusStripStopsScrollingWhileTheMouseIsOnIt()
        {
            ProgramStart.Ensure();
            var status = new ServoStatusManagement();
            var panel = new Panel();
            var axes = new List<byte> { 0 };
            status.Init(panel, axes);
            var label = panel.Controls[0];
            int left = label.Left;

            Raise(label, "OnMouseEnter");
            status.RefreshStatus(axes, 1);
            Assert.Equal(left, label.Left);

            Raise(label, "OnMouseLeave");
            status.RefreshStatus(axes, 1);
            Assert.Equal(left - 10, label.Left);
        }

        private static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
