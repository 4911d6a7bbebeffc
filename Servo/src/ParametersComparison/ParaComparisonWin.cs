/*
 * Dockable window hosting a comparison grid. A shared instance is created on first use and again
 * whenever the previous one has been disposed. Loading it sets the application icon and calls the
 * grid's FormLoad.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Servo;

namespace Servo.ParametersComparison
{
    public partial class ParaComparison : DockContent
    {
        private static ParaComparison _mInstance = null;
        public static ParaComparison Instance
        {
            get { 
                // Checking IsDisposed matters because the close button disposes the form, and a
                // disposed form cannot be shown again.
                if (_mInstance == null || _mInstance.IsDisposed)
                    _mInstance = new ParaComparison();
                return _mInstance;
            }
        }

        public ParaComparison()
        {
            InitializeComponent();
            
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
            // Disposing here is what makes Instance build a fresh window next time.
            this.Dispose();
        }

        private void ParaComparison_Load(object sender, EventArgs e)
        {
            this.Icon = MainForm._icon;

            dataGridViewComp1.FormLoad();
            
        }
    }
}
