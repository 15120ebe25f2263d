using System;
using System.Diagnostics;
using Rendalor.SELNOVAN.UIControls;

namespace Rendalor.SELNOVAN.CombiView.Manager.WPFComponents
{
    /// <summary>
    /// Splash screen.
    /// </summary>
    public class SplashScreen
    {
        /// <summary>
        /// Stopwatch to measure elapsed time.
        /// </summary>
        private Stopwatch stopwatch;

        /// <summary>
        /// Minimum display time in seconds.
        /// </summary>
        private int minimumDisplayTimeSeconds;

        /// <summary>
        /// Old cursor.
        /// </summary>
        private System.Windows.Input.Cursor oldCursor;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="title">Title.</param>
        /// <param name="minimumDisplayTimeSeconds">Minimum display time in
        /// seconds.</param>
        public SplashScreen(string title, int minimumDisplayTimeSeconds)
        {
            Splasher.Splash = new Rendalor.SELNOVAN.UIControls.SplashScreen(title);
            this.minimumDisplayTimeSeconds = minimumDisplayTimeSeconds;
        }

        /// <summary>
        /// True if Splash is visible, otherwise false.
        /// </summary>
        public bool Visible
        {
            get
            {
                // Read on the splash thread: the callers include the plug-in worker threads.
                bool visible = false;
                RunOnOwnThread(() => visible = Splasher.Splash.Visibility == System.Windows.Visibility.Visible);
                return visible;
            }
        }

        /// <summary>
        /// Show splash.
        /// </summary>
        public void Show()
        {
            Splasher.ShowSplash();
            stopwatch = Stopwatch.StartNew();
            // The cursor is saved before being replaced so Close can put it back.
            oldCursor = Splasher.Splash.Cursor;
            Splasher.Splash.Cursor = System.Windows.Input.Cursors.Wait;
            // This runs synchronously on the splash dispatcher and sleeps 250 ms there, so Show
            // returns only after the message has been displayed.
            UpdateInfo("Initializing...");
        }

        /// <summary>
        /// Close splash.
        /// </summary>
        public void Close()
        {
            UpdateInfo("Finished.");
            // The wait is measured from Show, so if Show was never called the stopwatch is null
            // and this throws.
            WaitForPeriod(minimumDisplayTimeSeconds);
            ResetCursorOnOwnThread();
            // Gives the restored cursor a moment to show before the window closes.
            System.Threading.Thread.Sleep(250);
            CloseOnOwnThread();
        }

        /// <summary>
        /// Update the information shown on splash to <paramref name="info"/>.
        /// </summary>
        /// <param name="info">Information.</param>
        public void UpdateInfo(string info)
        {
            Action action = () =>
            {
                // The sleep runs inside the dispatcher call, so the calling thread is also held
                // for 250 ms on every update.
                DisplayAndWaitInformation(info, 250);
            };
            RunOnOwnThread(action);
        }

        /// <summary>
        /// Display <paramref name="info"/> information and wait 
        /// <paramref name="displayWaitTime"/> milliseconds.
        /// </summary>
        /// <remarks>A sleep is done to display information each update
        /// for a while, otherwise it flashes shortly and then disappears without
        /// letting the user to see the information.</remarks>
        /// <param name="info">Information to display.</param>
        /// <param name="displayWaitTime">Time in milliseconds to wait after
        /// the update.</param>
        private void DisplayAndWaitInformation(string info, int displayWaitTime)
        {
            MessageListener.Instance.ReceiveMessage(info);
            System.Threading.Thread.Sleep(displayWaitTime);
        }

        /// <summary>
        /// Reset cursor on own thread.
        /// </summary>
        private void ResetCursorOnOwnThread()
        {
            Action action = () =>
            {
                Splasher.Splash.Cursor = oldCursor;
            };
            RunOnOwnThread(action);
        }

        /// <summary>
        /// Close splash on own thread.
        /// </summary>
        private void CloseOnOwnThread()
        {
            Action action = () =>
            {
                Splasher.CloseSplash();
            };
            RunOnOwnThread(action);
        }

        /// <summary>
        /// Run <paramref name="action"/> on Splash dispatcher.
        /// This enables the realtime update of the splash message contents.
        /// </summary>
        /// <param name="action">Action to perform in splash thread.</param>
        private void RunOnOwnThread(Action action)
        {
            // Invoke is synchronous: the caller blocks until the action has finished on the splash
            // thread, which keeps updates in the order they were sent.
            MessageListener.Instance.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Wait for at least <paramref name="minimumDisplayTime"/> seconds.
        /// </summary>
        /// <param name="minimumDisplayTime">Time in seconds.</param>
        private void WaitForPeriod(int minimumDisplayTime)
        {
            // Polls every 250 ms, so the real wait can run up to about 250 ms past the minimum; a
            // value of zero or less returns at once.
            while (stopwatch.Elapsed.TotalSeconds < minimumDisplayTime)
            {
                System.Threading.Thread.Sleep(250);
            }
        }
    }
}
