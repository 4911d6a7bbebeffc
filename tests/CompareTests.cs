/*
 * Tests parameter comparison and firmware conversion of .svo files against a drive that reports
 * firmware 3790, set up through WriteTestsBase. Svo writes the background project's parameters to
 * a temporary .svo tagged with a chosen firmware version and a few changed axis-0 values. The
 * tests then open that file through MainForm's private Compare handler or OpenFileSvo. Answer
 * drives every dialog these calls raise and collects the message texts in order. The tests check
 * the comparison grid, the review list, the converted project or the value read back from the
 * drive, then delete the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Servo;
using Servo.ParametersComparison;
using Servo.VersionSwitch;
using Utility;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Issue 7 against the stand-in drive with firmware 3790: the toolbar's Compare with a .svo, and
    /// opening or downloading a .svo saved under 3770 (VersionMapping.xml; 3790 narrows P0-68).
    /// </summary>
    public class CompareTests : WriteTestsBase
    {
        /// <summary>
        /// The --fw option makes the drive report 3790, so a file tagged 3770 differs from it and
        /// one tagged 3790 does not.
        /// </summary>
        public CompareTests() : base("DS5L1-20P7-PTA --fw 3790")
        {
        }

        [Fact]
        public void CompareListsTheTwoDifferingParametersOnTheirAxis()
        {
            // The file carries the drive's own firmware, so Compare needs no conversion and the
            // two changed values are the only differences.
            string path = Svo("3790", ("P1-06", 150), ("P2-61", 90));

            Show(path);

            // Cells 0, 1, 3 and 4 give axis, serial, current value and file value; for P1-06 the
            // current value is 100 and the file's value is 150.
            var rows = Field<DataGridViewComp>(ParaComparison.Instance, "dataGridViewComp1").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells[0].Value, r.Cells[1].Value, r.Cells[3].Value, r.Cells[4].Value)).ToList();
            Assert.Equal(new[] { "Axis-1 P1-06 100 150", "Axis-1 P2-61 80 90" }, rows);
            Click(ParaComparison.Instance, "button2");
            File.Delete(path);
        }

        [Fact]
        public void CompareWithAnIdenticalFileGivesTheMessage()
        {
            string path = Svo("3790");

            Assert.Equal(new[] { Lang.Tr("两者参数相同！") }, Show(path));
            ParaComparison.Instance.Close();
            File.Delete(path);
        }

        [Fact]
        public void AFileOfTheOtherFirmwareIsConvertedAfterTheReview()
        {
            // The file's 3770 differs from the drive's 3790, so opening it asks to convert and
            // shows the review dialog.
            string path = Svo("3770", ("P1-06", 150), ("P0-68", 250));
            List<string> review = null;

            // The review callback copies the serials in lvParams' second column before Answer
            // presses btnOK.
            var texts = Answer(() => Invoke(Main, "OpenFileSvo", path, false), f => review = Field<ListView>(f, "lvParas").Items
                .Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList());

            // Only the first two texts are checked: the question to convert, then the offer to
            // save, which Answer declines with button 1.
            Assert.Equal(new[] { Lang.Tr("文件工程的版本与当前伺服的版本不同，是否转换？"), Lang.Tr("是否保存转换版本后的文件工程？") }, texts.Take(2));
            // The review lists P2-61 although this file left it unchanged, and P0-68 which it
            // changed.
            Assert.Contains("P2-61", review);
            Assert.Contains("P0-68", review);
            // After conversion the background project carries the drive's version and still holds
            // the file's 150 for P1-06.
            var project = ServoProject.BackgroundProject;
            Assert.Equal("3790", project.SData.FileVersion);
            Assert.Equal(150, project.PgroupInfo[0].Single(p => p.SerialNumber == "P1-06").Value);
            File.Delete(path);
        }

        [Fact]
        public void ADownloadConvertsSilently()
        {
            string path = Svo("3770", ("P1-06", 150));

            // With true, OpenFileSvo downloads. A null review would throw if the review dialog
            // appeared, so this test also requires that no review is shown.
            var texts = Answer(() => Invoke(Main, "OpenFileSvo", path, true), null);

            // The only message is the write success; no question to convert is asked.
            Assert.Equal(new[] { Lang.Tr("参数写入成功！") }, texts);
            Assert.Equal(150, Read(0, "P1-06"));
            File.Delete(path);
        }

        /// <summary>The project's parameters as a .svo of the given firmware with some values changed.</summary>
        private static string Svo(string version, params (string serial, int value)[] values)
        {
            // The file starts as the live background project's parameters, so only the listed
            // values differ from the project.
            var project = ServoProject.BackgroundProject;
            var data = project.SData;
            // SData is filled from the project's current groups before the overrides below.
            data.SetGroupVals(project.PgroupInfo, project.UgroupInfo, project.CanOpenConfigInfo);
            data.Ver = (int)ServoProject.ServoAxisType;
            data.FileVersion = version;
            foreach (var v in values)
                data.Group.Single(p => p.SerialNumber == v.serial && p.AxisNum == 0).Value = v.value;
            // A new GUID name in the temp folder keeps files from different tests apart.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".svo");
            XMLFile.Write(data, path);
            // SData belongs to the background project, so after the write its FileVersion is set
            // back to the drive's 3790.
            data.FileVersion = "3790";
            return path;
        }

        /// <summary>Toolbar Compare with the file picked.</summary>
        private List<string> Show(string path)
        {
            // Compare opens a file dialog, and Answer gives that dialog this path.
            return Answer(() => Invoke(Main, "tsbtnCompare_Click", null, EventArgs.Empty), null, path);
        }

        /// <summary>
        /// Runs action and answers its dialogs: file dialogs take path, the review is read by review
        /// and closed, questions are answered OK except the offer to save, messages are closed.
        /// Returns the message boxes' texts.
        /// </summary>
        private List<string> Answer(System.Action action, Action<Form> review, string path = null)
        {
            var texts = new List<string>();
            Dialogs.Answer(action, f =>
            {
                // The review dialog is checked first: the review callback reads it, then btnOK
                // accepts it.
                if (f is VersionAttribute)
                {
                    review(f);
                    Click(f, "btnOK");
                }
                else if (Dialogs.IsFileDialog(f))
                {
                    // Every file dialog gets path, which is null unless Show passed one.
                    Dialogs.PickFile(f, path);
                }
                else if (Dialogs.IsMessageBox(f))
                {
                    var text = Dialogs.Text(f);
                    texts.Add(text);
                    // Texts are added in the order the boxes appear, which the tests rely on with
                    // Take(2).
                    Dialogs.Press(f, text == Lang.Tr("是否保存转换版本后的文件工程？") ? 1 : 0);
                }
            });
            return texts;
        }
    }
}
