/*
 * Moves a WinForms MessageBox to a chosen spot when it appears. Each Show overload first calls
 * Lock, which installs a CBT hook on the calling thread, and then calls MessageBox.Show. When the
 * box is first activated, the hook callback moves it and removes the hook. The static ShowPosition
 * picks the placement: the system default, centred on the owner window, or at a point. A point
 * passed to a Show overload is held in a static field until the callback uses it. DockShow sets
 * the mode and the point from a panel's docking state, and ShowMessageBoxTimeout closes a box by
 * its caption from a pool thread after a delay.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Servo
{
    /// <summary>
    ///展示提示框MessageBox
    /// </summary>
    internal class MessageBoxEx
    {
        /// <summary>
        /// Callback shape SetWindowsHookEx expects. The delegate passed in Lock is kept in a static
        /// field, so the collector cannot free it while the native hook still calls it.
        /// </summary>
        public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        private static readonly HookProc _hookProc = CbtHookCallback;
        private const int WhCbt = 5;
        private const int HcbtActivate = 5;
        /// <summary>
        /// Only one hook handle is tracked. Each Lock overwrites it, and the callback both unhooks
        /// and chains with whatever value it holds at that moment.
        /// </summary>
        private static IntPtr _hookHandle = IntPtr.Zero;
        /// <summary>
        /// Point.Empty means no point was given, so the callback falls back to the current mouse
        /// position. Passing (0,0) also counts as empty, because it equals Point.Empty. The
        /// callback resets the field after using it.
        /// </summary>
        private static Point _popPos = Point.Empty;
        private const int GwOwner = 4;
        /// <summary>
        /// Shared by every Show call and reassigned by DockShow, so a mode stays in effect for
        /// later boxes until something changes it.
        /// </summary>
        private static MessageBoxShowPosition _showPosition = MessageBoxShowPosition.MbspDefault;
        /// <summary>
        /// 设置消息框显示位置
        /// </summary>
        public static MessageBoxShowPosition ShowPosition
        {
            get { return _showPosition; }
            set { _showPosition = value; }
        }
        /// <summary>
        /// 鼠标显示位置
        /// </summary>
        public enum MessageBoxShowPosition
        {
            MbspDefault,
            MbspCenterParent,
            MbspMousePosition
        }
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string lpModName);

        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhook, int code, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhook);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, ref Rect rect);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll")]
        static extern bool EndDialog(IntPtr hDlg, out IntPtr nResult);

        /// <summary>
        /// Returns the screen rectangle of the window that owns hWnd, which here is the message
        /// box, so the box can be centred on that owner.
        /// </summary>
        private static Rect GetOwnerRect(IntPtr hWnd)
        {
            Rect parentRect;
            parentRect = new Rect();
            GetWindowRect(GetWindow(hWnd, GwOwner), ref parentRect);
            return parentRect;
        }

        /// <summary>
        /// Runs for each CBT event on the hooked thread. Only the activate code does any work; for
        /// that code, wParam is the handle of the window being activated, which is the message box.
        /// </summary>
        private static IntPtr CbtHookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode == HcbtActivate)
            {
                if (_showPosition != MessageBoxShowPosition.MbspDefault)
                {
                    Rect dlgRECT;
                    dlgRECT = new Rect();
                    Rect ownerRECT = GetOwnerRect(wParam);
                    GetWindowRect(wParam, ref dlgRECT);

                    int dlgWidth = dlgRECT.Right - dlgRECT.Left;
                    int dlgHeight = dlgRECT.Bottom - dlgRECT.Top;

                    int ownerWidth = ownerRECT.Right - ownerRECT.Left;
                    int ownerHeigth = ownerRECT.Bottom - ownerRECT.Top;
                    // Centres the box on its owner and clamps it at 0 so it never starts left of
                    // or above the screen origin. Example: owner Left 100 and width 800, box width
                    // 300, gives x = 100 + (800-300)/2 = 350.
                    int x = Math.Max(ownerRECT.Left + ((ownerWidth - dlgWidth) / 2), 0);
                    int y = Math.Max(ownerRECT.Top + ((ownerHeigth - dlgHeight) / 2), 0);
                    // Mouse mode throws away the centred values. The stored or current point
                    // becomes the top-left corner of the box, not its centre.
                    if (_showPosition == MessageBoxShowPosition.MbspMousePosition)
                    {
                        if (_popPos == Point.Empty)
                        {
                            _popPos = Control.MousePosition;
                        }
                        x = _popPos.X;
                        y = _popPos.Y;
                        // Cleared so that a later box shown without a point uses the mouse
                        // position instead of this one. In the other modes this block is skipped,
                        // so a stored point stays until a later mouse-mode box uses it.
                        _popPos = Point.Empty;
                    }
                    // Keeps the measured size and only changes the position.
                    MoveWindow(wParam, x, y, dlgWidth, dlgHeight, false);
                }
                // The hook is removed on the first activation, so only the first window activated
                // after Lock is moved.
                UnhookWindowsHookEx(_hookHandle);
            }
            return CallNextHookEx(_hookHandle, nCode, wParam, lParam);
        }

        /// <summary>
        /// The hook is bound to the current thread id, so only windows created on the calling UI
        /// thread reach the callback. It must be installed before MessageBox.Show, because Show
        /// creates the box and blocks until it closes.
        /// </summary>
        private static void Lock()
        {
            IntPtr hInstance = GetModuleHandle(null);
            _hookHandle = SetWindowsHookEx(WhCbt, _hookProc, hInstance, GetCurrentThreadId());
            if (_hookHandle == IntPtr.Zero)
            {
                Marshal.GetLastWin32Error();
            }
        }

        public static DialogResult Show(string text, Point pt)
        {
            Lock();
            // The point is stored after Lock but before Show. The box only exists inside
            // MessageBox.Show, so the callback sees the point when it runs.
            _popPos = pt;
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text)
        {
            Lock();
            return MessageBox.Show(text);
        }
        /// <summary>
        /// 适应不通的窗口显示路径
        /// </summary>
        /// <param name="text"></param>
        /// <param name="dockstate"></param>
        /// <param name="formsize"></param>
        public static void DockShow(string text, DockState dockstate, Size formsize)
        {
            // The working-area size is used to place the box near the right or bottom edge for
            // docked panels. Example: working area 1920x1040, formsize 400x600 and DockRight give
            // the point (1920-200, 300) = (1720, 300). DockBottom gives (200, 1040-300) = (200,
            // 740).
            int width = SystemInformation.WorkingArea.Width;
            int height = SystemInformation.WorkingArea.Height;
            switch (dockstate)
            {
                // A floating panel centres the box on its owner, while a document panel leaves the
                // system placement. Every other state places the top-left corner at half the form
                // size.
                case DockState.Float:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspCenterParent;
                    // This overload discards the button result; the overload that also takes
                    // caption and buttons returns it.
                    Show(text);
                    break;
                case DockState.DockRight:
                case DockState.DockRightAutoHide:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspMousePosition;
                    Show(text, new Point(width - formsize.Width / 2, formsize.Height / 2));
                    break;
                case DockState.Document:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspDefault;
                    Show(text);
                    break;
                case DockState.DockBottom:
                case DockState.DockBottomAutoHide:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspMousePosition;
                    Show(text, new Point(formsize.Width / 2, height - formsize.Height / 2));
                    break;
                default:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspMousePosition;
                    Show(text, new Point(formsize.Width / 2, formsize.Height / 2));
                    break;
            }
        }

        /// <summary>
        /// The owner overloads hand the owner to MessageBox, which makes GetOwnerRect centre on
        /// that window in centre mode.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            Lock();
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(string text, string caption)
        {
            Lock();
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            Lock();
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, Point pt)
        {
            Lock();
            _popPos = pt;
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            Lock();
            return MessageBox.Show(text, caption, buttons);
        }
        /// <summary>
        /// 适应不通的窗口显示路径
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="dockstate"></param>
        /// <param name="formsize"></param>
        public static DialogResult DockShow(string text, string caption, MessageBoxButtons buttons, DockState dockstate, Size formsize)
        {
            int width = SystemInformation.WorkingArea.Width;
            int height = SystemInformation.WorkingArea.Height;
            switch (dockstate)
            {
                case DockState.Float:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspCenterParent;
                    return Show(text, caption, buttons);
                case DockState.DockRight:
                case DockState.DockRightAutoHide:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspMousePosition;
                    return Show(text, caption, buttons, new Point(width - formsize.Width / 2, formsize.Height / 2));
                case DockState.Document:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspDefault;
                    return Show(text, caption, buttons);
                case DockState.DockBottom:
                case DockState.DockBottomAutoHide:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspMousePosition;
                    return Show(text, caption, buttons, new Point(formsize.Width / 2, height - formsize.Height / 2));
                default:
                    ShowPosition = MessageBoxEx.MessageBoxShowPosition.MbspMousePosition;
                    return Show(text, caption, buttons, new Point(formsize.Width / 2, formsize.Height / 2));
            }
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            Lock();
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Lock();
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Lock();
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Lock();
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows the message box with a timeout.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        public static void ShowMessageBoxTimeout(string text, string caption, MessageBoxButtons buttons, int timeout)
        {
            // The close timer is queued before the box is shown, because MessageBox.Show blocks
            // this thread until the box closes. Lock is not called, so ShowPosition has no effect
            // on this box.
            ThreadPool.QueueUserWorkItem(CloseMessageBox, new CloseState(caption, timeout));
            MessageBox.Show(text, caption, buttons);
        }

        private static void CloseMessageBox(object state)
        {
            var statex = state as CloseState;
            // The pool thread sleeps for the full timeout, given in milliseconds, before it looks
            // for the box.
            Thread.Sleep(statex.Timeout);
            // Finds a top-level window by exact title, with any class, so the box can only be
            // found through its caption text. If nothing matches, the box is left open.
            IntPtr hWnd = FindWindow(null, statex.Caption);
            if (hWnd != IntPtr.Zero)
            {
                IntPtr result;
                EndDialog(hWnd, out result);
            }
        }
    }

    /// <summary>
    /// Immutable pair handed to the pool worker, because QueueUserWorkItem passes a single object
    /// as state.
    /// </summary>
    public class CloseState
    {
        private readonly int _timeout;
        private readonly string _caption;

        /// <summary>
        /// Gets the timeout.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
        }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
        }

        /// <summary>
        /// Constructs a new <see cref="CloseState"/>.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        public CloseState(string caption, int timeout)
        {
            _timeout = timeout;
            _caption = caption;
        }
    }
}
