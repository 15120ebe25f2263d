// Stand-in for the outside Rendalor.SELNOVAN.UIControls library: only the members CombiView calls.
using System.Windows;

namespace Rendalor.SELNOVAN.UIControls
{
    /// <summary>
    /// Holds the one splash window of the application and shows or closes it.
    /// </summary>
    public static class Splasher
    {
        /// <summary>
        /// Gets or sets the splash window.
        /// </summary>
        public static Window Splash { get; set; }

        /// <summary>
        /// Shows the splash window, if one is set.
        /// </summary>
        public static void ShowSplash()
        {
            if (Splash != null)
            {
                Splash.Show();
            }
        }

        /// <summary>
        /// Closes the splash window. The window stays set, so its Visibility can still be read.
        /// </summary>
        public static void CloseSplash()
        {
            if (Splash != null)
            {
                Splash.Visibility = Visibility.Collapsed;
                Splash.Close();
            }
        }
    }
}
