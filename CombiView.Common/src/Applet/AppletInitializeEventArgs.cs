using System;

namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// Event data naming the applet that is about to be initialized.
    /// </summary>
    public class AppletInitializeEventArgs : EventArgs
    {
        public AppletInitializeEventArgs(AppletEntryPoint applet)
        {
            Applet = applet;
        }

        public AppletEntryPoint Applet { get; private set; }
    }
}
