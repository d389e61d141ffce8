/*
 * Shared clipboard helper that copies text and, when created with a positive delay, clears the
 * clipboard once that many milliseconds have passed. CreateTimedClipboard builds a single instance
 * on its first call. Copy restarts the timer for each new copy, and the timer's Tick calls
 * ResetClipboard, which stops the timer and copies an empty string.
 */
using System;
using System.Windows.Forms;
using AxsUtils.Win32;
namespace Paloma
{
    #region Class: TimedClipboard
    class TimedClipboard
    {
        #region Constructor
        private TimedClipboard(int millisecDelay)
        {
            //set up timer
            ticker=new Timer();
            delay=millisecDelay;
            // With a delay of zero or less, no Tick handler is attached, so copied text is never
            // cleared.
            if (millisecDelay>0)
            {
                delay=millisecDelay;
                ticker.Interval=delay;
                ticker.Tick+= new EventHandler(this.ResetClipboard);
            }
        }
        #endregion
    
        #region Public
        public void Copy(string data)
        {
            //if delay >0 start timer
            if (delay>0)
            {
                if (ticker.Enabled)
                {
                    // Stopping before Start makes the countdown begin again from this copy.
                    ticker.Stop();
                }
                ticker.Start();
            }

            ClipboardUtils.Copy(data);
        }

        public static TimedClipboard CreateTimedClipboard(int milliSecs)
        {
            if (instance==null)
            {
                // Only the first call's delay is used. Later calls ignore milliSecs and, when a
                // delay is set, clear the clipboard at once.
                instance=new TimedClipboard(milliSecs);
            }
            else
            {
                instance.ResetClipboard(null, null);
            }
            return instance;
        }
        #endregion

        #region Private
        private void ResetClipboard(object myObject, EventArgs myEventArgs)
        {
            if (delay>0)
            {
                if (ticker.Enabled)
                {
                    // Stopping here makes each copy clear the clipboard once, not on every
                    // interval.
                    ticker.Stop();
                }
                ClipboardUtils.Copy(string.Empty);
            }
        }
        #endregion

        #region Private Members
        private static TimedClipboard instance;
        private Timer ticker;
        private int delay;
        #endregion
    }
    #endregion
}
