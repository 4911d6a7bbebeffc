using System;
using System.Windows.Forms;
using Utility.ServoDataStructure;

namespace Servo.VersionSwitch
{
    /// <summary>
    /// Shows the parameters that a version conversion of Myproject changed or put out of range
    /// (VersionConversion.ParasPropertychange), for review.
    /// </summary>
    public partial class VersionAttribute : Form
    {
        private static VersionAttribute _mInstance;

        /// <summary>
        /// Closing disposes the window, so a disposed instance is replaced.
        /// </summary>
        public static VersionAttribute Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                    _mInstance = new VersionAttribute();
                return _mInstance;
            }
        }

        public Project Myproject;

        public VersionAttribute()
        {
            InitializeComponent();
        }

        public void InitForm()
        {
            lvParas.Items.Clear();
            VersionConversion.ParasPropertychange.ForEach(p =>
                lvParas.Items.Add(new ListViewItem(new[] { string.Format(Lang.Tr("轴{0}"), p.AxisNum + 1), p.SerialName })));
        }

        public void CloseForm()
        {
            Close();
        }

        private void VersionAttribute_Load(object sender, EventArgs e)
        {
            InitForm();
        }
    }
}
