namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    using System.Windows;
    using System.Windows.Forms.Integration;
    using ActiproSoftware.Windows.Controls.Docking;
    using ActiproSoftware.Windows.Controls.Docking.Primitives;

    /// <summary>
    /// Provides an extended version of the ActiproSoftware dock site for use by the viewer
    /// </summary>
    public class DockSiteEx : DockSite
    {
        /// <summary>
        /// Every floating window the dock site creates passes through here, so the minimum size and
        /// keyboard routing apply to all of them.
        /// </summary>
        protected override IRaftingWindow CreateRaftingWindow(RaftingHost raftingHost)
        {
            IRaftingWindow newWindow = base.CreateRaftingWindow(raftingHost);

            // If the window is a WPF window
            Window wpfWindow = newWindow as Window;
            // Only WPF windows get these settings; any other rafting window is returned untouched.
            if (wpfWindow != null)
            {
                // Enables modeless keyboard interop
                ElementHost.EnableModelessKeyboardInterop(wpfWindow);

                // Set the minimum height and width, this value is important for stopping 3D charts from infinitely zooming
                // down to a single pixel.
                wpfWindow.MinWidth = 500;
                // A floating window can never be resized below 500 by 400.
                wpfWindow.MinHeight = 400;
            }

            return newWindow;
        }
    }
}
