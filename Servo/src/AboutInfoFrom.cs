/*
 * Fills the About dialog on load. Version, build date and motor table version come from
 * ServoProject fields, worded in Chinese or English by the current language code; company,
 * description and window title are read from the OEM ini file.
 */
using System;
using System.Windows.Forms;
using Servo.ServoPara;
using Utility; using ServoDataStructure = Utility.ServoDataStructure;

namespace Servo
{
    public partial class AboutInfoFrom : Form
    {
        public AboutInfoFrom()
        {
            InitializeComponent();
        }

        private void AboutInfoFrom_Load(object sender, EventArgs e)
        {
            Icon = MainForm._icon;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;

            // Only the exact code zh-CHS selects Chinese; every other language code gets the
            // English wording.
            label1.Text = ServoDataStructure.Lang.Nation == "zh-CHS" ? string.Format("版本信息:{0}", ServoProject.SoftCurrentVer) : string.Format("Version Information:v{0}", ServoProject.SoftCurrentVer);
            label3.Text = ServoDataStructure.Lang.Nation == "zh-CHS" ? string.Format("生成时间:{0}", ServoProject.SoftCurrentDate) : string.Format("Production date:{0}", ServoProject.SoftCurrentDate);
            label2.Text = ServoDataStructure.Lang.Nation == "zh-CHS" ? string.Format("电机选型表格版本:M{0}", ServoProject.MotorCurrentVer) : string.Format("Motor selection table version:M{0}", ServoProject.MotorCurrentVer);
            // The ini section is the language code itself, so each language needs its own section
            // in the OEM file.
            label6.Text = ServoConfig.ReadString(ServoDataStructure.Lang.Nation, "Company", "", ServoProject.SoftOemIniPath);
            textBox1.Text = ServoConfig.ReadString(ServoDataStructure.Lang.Nation, "SoftDescription", "", ServoProject.SoftOemIniPath);
            Text = ServoConfig.ReadString(ServoDataStructure.Lang.Nation, "AboutInfo", "", ServoProject.SoftOemIniPath);
        }
    }
}
