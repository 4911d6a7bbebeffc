/*
 * Runs one of three network jobs on a background thread while the dialog shows a progress bar and
 * the current drive name. The job starts from the Shown handler, after an optional firmware file
 * prompt, and talks to controls only through Invoke or BeginInvoke. The Cancel button only sets a
 * flag that the job polls, so cancelling takes effect between drives or inside ReadParameters, not
 * immediately. When the job ends, Finish runs on the UI thread and sets DialogResult: Cancel if
 * cancelled or any error occurred, else OK. For a parameter read it also passes the cancel state
 * to the manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ServoNetworkDebug.Communication;
using Utility;

namespace ServoNetworkDebug.Other
{
    /// <summary>
    /// Runs a network job on a worker thread with a progress bar. The dialog ends with OK when
    /// the job succeeded, else with Cancel; a read tells IsCancelAndRestore whether it was cancelled.
    /// </summary>
    public partial class ProgressForm : Form
    {
        private readonly NetworkManager _manager;

        private readonly ProgressType _type;

        /// <summary>
        /// Set on the UI thread and read by the worker; volatile makes sure the worker sees the
        /// change.
        /// </summary>
        private volatile bool _isCancelled;

        /// <summary>
        /// Only set for FileDownload, from the file dialog, before the worker starts.
        /// </summary>
        private string _firmwareFile;

        public ProgressForm(NetworkManager manager, ProgressType type)
        {
            _manager = manager;
            _type = type;
            InitializeComponent();
        }

        /// <summary>
        /// Starting in Shown means the dialog is already visible when the file prompt and the job
        /// begin.
        /// </summary>
        private void ProgressForm_Shown(object sender, EventArgs e)
        {
            if (_type == ProgressType.FileDownload)
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Firmware (*.bin)|*.bin" })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // A declined file prompt closes the dialog at once, and no job is started.
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                    _firmwareFile = dialog.FileName;
                }
            }
            // A background thread does not keep the process alive if the application exits
            // mid-job.
            new Thread(Work) { IsBackground = true }.Start();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isCancelled = true;
            btnCancel.Enabled = false;
        }

        private void Work()
        {
            string errors = "";
            switch (_type)
            {
                case ProgressType.ReadData:
                    // Only selected keys that are still in ServoList are read, in selection order.
                    List<Servo> servos = _manager._SelectedSlave.Where(_manager.ServoList.ContainsKey).Select(k => _manager.ServoList[k]).ToList();
                    // Progress is counted in words: two drives with WordCount 100 and 50 give
                    // Maximum 150. Math.Max keeps it at least 1 when nothing is selected.
                    Invoke((MethodInvoker)(() => pgbProgress.Maximum = Math.Max(1, servos.Sum(s => s.WordCount))));
                    foreach (Servo servo in servos)
                    {
                        Invoke((MethodInvoker)(() => lblInfo.Text = InteractiveInterface.DomesticConversionToOverseas2(servo.SlaveName)));
                        // BeginInvoke lets the read continue without waiting for the bar to
                        // repaint; the lambda passes the cancel flag for the read to poll.
                        string error = servo.ReadParameters(n => BeginInvoke((MethodInvoker)(() => pgbProgress.Increment(n))), () => _isCancelled);
                        errors += error == "" ? "" : error + "\r\n";
                    }
                    break;
                case ProgressType.FileDownload:
                    byte[] firmware = File.ReadAllBytes(_firmwareFile);
                    Invoke((MethodInvoker)(() => pgbProgress.Maximum = Math.Max(1, _manager.ServoList.Count)));
                    // TakeWhile checks the flag before each drive, so a transfer already running
                    // finishes. Every drive on the network gets the file, not just the selected
                    // ones.
                    foreach (Servo servo in _manager.ServoList.Values.TakeWhile(s => !_isCancelled))
                    {
                        Invoke((MethodInvoker)(() => lblInfo.Text = InteractiveInterface.DomesticConversionToOverseas2(servo.SlaveName)));
                        ErrorCode result = (ErrorCode)DllFunc.ec_foe_write(servo.Station, Path.GetFileName(_firmwareFile), firmware, firmware.Length);
                        errors += result == ErrorCode.Success ? "" : string.Format("{0}：{1}\r\n", servo.SlaveName, MultiLanguage.Tr(result));
                        BeginInvoke((MethodInvoker)(() => pgbProgress.Increment(1)));
                    }
                    break;
                case ProgressType.UpdateEeprom:
                    Invoke((MethodInvoker)(() => lblInfo.Text = _manager.UpdateEepromInfo.SlaveName));
                    ErrorCode code = _manager.UpdateEeprom();
                    // The EEPROM update runs as one call with no cancel checks, and its error
                    // replaces rather than appends.
                    errors = code == ErrorCode.Success ? "" : MultiLanguage.Tr(code);
                    break;
            }
            // Finish is posted to the UI thread because it sets DialogResult and may show a
            // message box.
            BeginInvoke((MethodInvoker)(() => Finish(errors)));
        }

        private void Finish(string errors)
        {
            if (_type == ProgressType.ReadData)
            {
                // Only a read passes its cancel state to the manager; the other jobs leave
                // IsCancelAndRestore untouched.
                _manager.IsCancelAndRestore = _isCancelled;
            }
            if (_isCancelled)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // EEPROM errors show no message box here; the dialog still ends with Cancel.
            if (errors != "" && _type != ProgressType.UpdateEeprom)
            {
                Util.ShowErrMsg(errors);
            }
            DialogResult = errors == "" ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
