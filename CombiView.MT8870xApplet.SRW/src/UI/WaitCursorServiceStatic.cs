using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Static class to set the busy state.
    /// </summary>
    /// <remarks>
    /// This cursor will remain until the application becomes idle.
    /// This class does not deal with the busy state being set on/off by multiple threads,
    /// </remarks>
    public static class WaitCursorServiceStatic
    {
        /// <summary>
        /// Plain static flag with no locking, so calls must come from the UI thread.
        /// </summary>
        static private bool isBusy;

        /// <summary>
        /// Set the busy state to busy (true).
        /// </summary>
        public static void SetBusyState()
        {
            SetBusyState(true);
        }

        /// <summary>
        /// Set the busy state (true) or not busy (false).
        /// </summary>
        private static void SetBusyState(bool busy)
        {
            // Repeated calls while already busy do nothing, so only one idle timer exists at a
            // time.
            if (busy != isBusy)
            {
                isBusy = busy;
                // OverrideCursor applies to the whole application, not a single window; null
                // restores normal cursors.
                Mouse.OverrideCursor = busy ? Cursors.Wait : null;

                // The timer starts on construction and, at ApplicationIdle priority, ticks only
                // after all queued work has run, clearing the busy state then.
                if (isBusy)
                {
                    //  setup a Dispatch timer that fires once the application is idle.
                    new DispatcherTimer(TimeSpan.FromSeconds(0), DispatcherPriority.ApplicationIdle, DispatcherTimerTickHandler, Dispatcher.CurrentDispatcher);
                }
            }
        }

        /// <summary>
        /// Called when the application is idle.
        /// </summary>
        /// <remarks>
        /// Remove the busy state.
        /// </remarks>
        static private void DispatcherTimerTickHandler(object sender, EventArgs e)
        {
            var dt = sender as DispatcherTimer;
            if (dt != null)
            {
                SetBusyState(false);
                // Stopped on the first tick so the timer fires once and can be released.
                dt.Stop();
            }
        }
    }
}
