namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    using System;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.Instrument;

    /// <summary>
    /// This class holds all the functions that are required to showup a viewer window.
    /// This will be used by the CombiView SDK is needed.
    /// <remarks>
    /// The first parameter is the IAppleInfo interface object. This is directly available by the developer
    /// as and when a viewer object is initialized by the developer. This parameter is used by CombiView for identification
    /// process.
    /// The other parameter, it the instrument object for which the viewer needs to be displayed.
    /// An identity object needs to be initialized with the right instrument ID to retrieve the right instrument.
    /// Please do not use the existing CombiView instrument object. This will lead to lock down process of the 
    /// instrument with CombiView.
    /// </remarks>
    /// </summary>
    public class Launcher : IDisposable
    {
        private IAppletInfo appletInfo;
        private IViewer viewer;
        private ViewerWindow viewWindow;

        /// <summary>
        /// Constructor for the Launcher class. The passed variable needs the initialized IAppletInfo pointer.
        /// This will be used by CombiView to identify the "Type of" the viewer that the developer wants to initialized.
        /// </summary>
        /// <param name="appletInfo">An initialized object of type IAppleInfo</param>
        public Launcher(IAppletInfo appletInfo)
        {
            this.appletInfo = appletInfo;
        }

        /// <summary>
        /// The developer needs to use the ViewerKey parameter (output param to this function) so that
        /// the developer can prevent multiple/duplicate instances of the viewer window being shown at the same time.
        /// The ViewerKey is used to identify if the same viewer window is already active and hence it is not
        /// required to show up another duplicate viewer window.
        /// </summary>
        /// <param name="instrument">An initialized identity object with the right instrument ID</param>
        /// <param name="key">A reference to your newly created ViewerKey object</param>
        /// <returns>The opened viewer window, or null if no viewer is available for the instrument.</returns>
        /// <remarks>This method takes just one parameter which is of type Identity. Please initialize
        /// an identity object with the right instrument ID before calling this method.
        /// Please DO NOT use the instrument object from CombiView as this will lead to instrument lock down.
        /// </remarks>
        [CLSCompliant(false)]
        public System.Windows.Window LaunchViewer(Identity instrument, out ViewerKey key)
        {
            // Each call replaces the stored viewer, and a successful call replaces the stored
            // window, so Dispose reaches only the window from the latest successful launch.
            viewer = appletInfo.GetViewer(instrument);
            if (viewer == null)
            {
                // With no viewer for the instrument, no window is created and the caller gets a
                // null key, so a null key means nothing was opened.
                key = null;
                return null;
            }

            // Must run first because it assigns viewWindow, which the next line uses. The window
            // is already visible before its instrument is set.
            CreateAndOpenViewer();
            viewWindow.SetAppletInstrument(instrument);
            // Built from the same applet and instrument, so callers can compare it with the keys
            // of windows that are already open.
            key = new ViewerKey(appletInfo, instrument);

            return viewWindow;
        }

        #region IDisposable Members
        /// <summary>
        /// This method will only dispose an managed assets that it holds.
        /// You need not separately call Dispose on any object that you have used
        /// with this class.
        /// But, you will have to call Dispose on this class object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared here; this call keeps finalization skipped for derived
            // classes that add one.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This will dispose all the objects that it creates (which is of course the viewer itself).
        /// </summary>
        /// <param name="disposing">If true, then sweep all managed references</param>
        protected virtual void Dispose(bool disposing)
        {
            // Nothing is released when called with false, since the window is a managed object.
            if (disposing && viewWindow != null)
            {
                viewWindow.Dispose();
            }
        }
        #endregion

        void CreateAndOpenViewer()
        {
            viewWindow = new ViewerWindow(viewer);
            viewWindow.Show();
        }
    }
}
