/*
 * Raises ScrollEvent for scroll-bar, key-down and mouse-wheel messages, so that subscribers can
 * re-align anything laid over the rows.
 */
using System;
using System.Windows.Forms;

namespace SOM_Analyzer
{
    public class ListViewEx : System.Windows.Forms.ListView
    {
        public event EventHandler ScrollEvent;

        private const int WM_HSCROLL = 0x0114; //Horizontal scroll message
        private const int WM_VSCROLL = 0x0115; //Vertical scroll message
        private const int WM_KEYDOWN = 0x0100; //Keyboard key pressed message
        private const int WM_MOUSEWHEEL = 0x020A; //Mouse wheel scroll message

        protected override void WndProc(ref Message m)
        {
            // The event fires before base.WndProc handles the message, so handlers run before this
            // message's scroll is applied.
            if (m.Msg == WM_VSCROLL || m.Msg == WM_HSCROLL
                || m.Msg == WM_KEYDOWN || m.Msg == WM_MOUSEWHEEL)
            {
                if (ScrollEvent != null)
                    ScrollEvent(this, null);
            }
            base.WndProc(ref m);
        }
    }  
}
