/*
 * Starts the servo configuration program. It may relaunch itself elevated and keeps any
 * command-line arguments as a file path for MainForm. It installs handlers for UI-thread and other
 * unhandled exceptions and picks the UI language from the setup INI. It then initializes
 * ServoProject and ServoGainAdjustmentConfig and runs MainForm.Instance. The UI-thread handler
 * turns known communication and configuration exceptions into short messages, and both handlers
 * send anything else to SystemExceptionForm with a report built by GetExceptionMsg.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Servo.Communication;
using Servo.ServoPara;
using Utility;
using Utility.ServoDataStructure;
using System.Globalization;
using System.Security.Principal;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace Servo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Runs before anything else, so that when an elevated copy was launched this process
            // returns at once without creating any window.
            if (ApplyForAdmin(args)) return;
            // All arguments are joined with single spaces and trimmed, so a path split into
            // several arguments comes back as one string.
            if (args != null && args.Length != 0)
                MainForm.StartFilePath = string.Join(" ", args).Trim();
            //应用程序异常的统一处理
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // CatchException, set on the previous line before any control exists, sends UI-thread
            // exceptions to this handler instead of ending the process.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Catches exceptions from other threads; this event reports the exception but does not
            // stop the runtime from ending the process when the exception is terminating.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            #region 初始化语言相关
            // Any stored language starting with "zh" (ordinal, case-sensitive) selects zh-CHS,
            // while an empty, missing or other value selects en. The culture is set before any
            // form is built, so resource lookups on forms created later use it.
            Lang.Nation = ServoConfig.ReadString("General", "language", "", ServoProject.SoftSetupIniPath).StartsWith("zh", StringComparison.Ordinal) ? "zh-CHS" : "en";
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Lang.Nation);
            #endregion

            // Both initializers run before MainForm.Instance is first used by Application.Run.
            ServoProject.Init();
            ServoGainAdjustmentConfig.Init();
            Application.Run(MainForm.Instance);
        }

        /// <summary>
        /// 处理用户界面线程异常
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Checks run in order and the first match wins. Each GetType() comparison is exact, so
            // subclasses of the listed types fall through to the general dialog. A message equal
            // to the Lang.Tr port-closed text and an UnauthorizedAccessException both report the
            // port as closed.
            if (e.Exception.Message == Lang.Tr("端口被关闭。") || e.Exception.GetType() == typeof(UnauthorizedAccessException))
            {
                Util.ShowErrMsg(Lang.Tr("端口被关闭。"));
                return;
            }
            // Configuration-file exceptions are shown with their own message text.
            if (e.Exception.Message == Lang.Tr("没有找到该机型的配置文件！") || e.Exception.Message.Contains(Lang.Tr("找不到参数：")))
            {
                Util.ShowErrMsg(e.Exception.Message);
                return;
            }
            if (e.Exception.GetType() == typeof(IOException))
            {
                Util.ShowErrMsg(Lang.Tr("端口被关闭。"));
                return;
            }
            if (e.Exception.GetType() == typeof(TimeoutException))
            {
                Util.ShowErrMsg(Lang.Tr("通讯超时。"));
                return;
            }
            if (e.Exception.GetType() == typeof(IllegalException))
            {
                // The control state is changed before the message box, which blocks until it is
                // dismissed.
                MainForm.Instance.ChangeControlState();
                Util.ShowErrMsg(((IllegalException)e.Exception).ErrMsg);
                return;
            }
            // A disposed object whose message mentions a Safe Handle leads to
            // SerialComm.ReInitComPort, with no message shown.
            if (e.Exception.GetType() == typeof(ObjectDisposedException) && e.Exception.Message.Contains("Safe Handle"))
            {
                SerialComm.ReInitComPort();
                return;
            }
            // Anything not matched above is shown in SystemExceptionForm as a modal dialog, with
            // the exception message and a full report.
            string msg = GetExceptionMsg(e.Exception, e.ToString());

            SystemExceptionForm systemForm = new SystemExceptionForm(e.Exception.Message, msg);
            systemForm.ShowDialog();
        }

        /// <summary>
        /// 处理捕获非用户界面线程异常
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; in that case nothing is shown.
            System.Exception ex = e.ExceptionObject as System.Exception;
            if (ex == null) return;
            string msg = GetExceptionMsg(ex, e.ToString());

            SystemExceptionForm systemForm = new SystemExceptionForm(ex.Message, msg);
            systemForm.ShowDialog();
        }

        /// <summary>
        /// 请求管理员权限
        /// </summary>
        private static bool ApplyForAdmin(string[] args)
        {
            string root = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar); // Mono gives "" for System, whose root would throw
            // Prefixes are built on the system drive's root; for example, C:\ gives C:\Program
            // Files, C:\Program Files (x86) and C:\Windows.
            string[] specialPaths = new string[] { 
                root + "Program Files", 
                root + "Program Files (x86)", 
                root + "Windows" };

            // 是否需要判断位于特殊目录下
            bool specialpath = false;
            foreach (var item in specialPaths)
            {
                // This is a case-sensitive substring test on the startup folder, not a check of
                // how the path starts.
                if (Application.StartupPath.Contains(item))
                {
                    specialpath = true;
                    break;
                }
            }

            if (!specialpath) return false;
            // There is no relaunch when the program is outside those folders or already runs as
            // Administrator; false lets Main carry on.
            if (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator)) return false;

            // The runas verb with shell execute asks Windows to start the same executable
            // elevated, with the same arguments joined by spaces.
            var startInfo = new ProcessStartInfo()
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = Application.ExecutablePath,
                Arguments = string.Join(" ", args),
                Verb = "runas"
            };

            try
            {
                Process.Start(startInfo);
            }
            catch
            {
                // If the start fails, for example when the elevation prompt is declined, this
                // process continues unelevated.
                return false;
            }

            // Returning true makes Main stop before the message loop, leaving the elevated copy to
            // take over.
            Application.Exit();
            return true;
        }

        /// <summary>
        /// Builds the report with a timestamp in invariant culture. It writes the type, message and
        /// stack trace, and uses backStr only when ex is null.
        /// </summary>
        private static string GetExceptionMsg(Exception ex, string backStr)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("****************************异常文本****************************");
            sb.AppendLine("【出现时间】：" + DateTime.Now.ToString(CultureInfo.InvariantCulture));
            if (ex != null)
            {
                sb.AppendLine("【异常类型】：" + ex.GetType().Name);
                sb.AppendLine("【异常信息】：" + ex.Message);
                sb.AppendLine("【堆栈调用】：" + ex.StackTrace);
            }
            else
            {
                sb.AppendLine("【未处理异常】：" + backStr);
            }
            sb.AppendLine("***************************************************************");
            return sb.ToString();
        }


    }
}
