/*
 * Acts as a shared event hub: components subscribe to its events, and any holder of the same
 * instance raises them through the matching public method. Each raising method checks for
 * subscribers first, so a call with none attached does nothing instead of throwing. Handlers run
 * synchronously on the caller's thread, in subscription order.
 */
using System;

namespace Utility.ServoDataStructure
{
    public class NotifyEvent
    {
        public event EventHandler OnEvent;
		public event Action ERefreshUI;
		public event EventHandler MouseClick;
		public event EventHandler BlankeLabel;
		public event EventHandler CloseTimer;
		public event EventHandler OpenTimer;
        public event EventHandler ChangeRTControlsState;
        public event Action<string> ShowFilePath;

		/// <summary>
		/// sender and args default to null here and in Close_Timer and Open_Timer, so handlers of
		/// those events must accept null arguments.
		/// </summary>
		public void Notify(object sender = null, EventArgs e = null)
		{
			if (OnEvent != null)
			{
				OnEvent(sender, e);
			}
		}
		public void Mouse_Click(object sender, EventArgs e)
		{
			if (MouseClick != null)
			{
				MouseClick(sender, e);
			}
		}
        public void Change_RTControlsState(object sender, EventArgs e)
        {
            if (ChangeRTControlsState != null)
            {
                ChangeRTControlsState(sender, e);
            }
        }
		public void Blanking_Label(object sender, EventArgs e)
		{
			if (BlankeLabel != null)
			{
				BlankeLabel(sender, e);
			}
		}
		public void Close_Timer(object sender = null, EventArgs e = null)
		{
			if (CloseTimer != null)
			{
				CloseTimer(sender, e);
			}
		}
		public void Open_Timer(object sender = null, EventArgs e = null)
		{
			if (OpenTimer != null)
			{
				OpenTimer(sender, e);
			}
		}
        public void Show_FilePath(string filepath)
        {
            if (ShowFilePath != null)
            {
                ShowFilePath(filepath);
            }
        }
		public void RefreshUI()
		{
			if (ERefreshUI != null)
			{
				ERefreshUI();
			}
		}
    }
}
