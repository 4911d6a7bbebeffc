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
                // Mono's file dialog opens on the desktop folder and will not close while it is missing.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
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

    /// <summary>Message boxes a test's action opens.</summary>
    internal static class Dialogs
    {
        /// <summary>Runs the action; every message box it opens is recorded and closed.</summary>
        public static List<Form> WithDialogs(Action action)
        {
            var dialogs = new List<Form>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && !dialogs.Contains(f)).ToList())
                {
                    dialogs.Add(f);
                    f.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return dialogs;
        }

        /// <summary>The message of Mono's message box form.</summary>
        public static string Text(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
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
    }
}
