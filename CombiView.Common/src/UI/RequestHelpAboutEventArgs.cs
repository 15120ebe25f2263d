/*
 * Carries the applet node information for a help-about request to event handlers; the value is set
 * once in the constructor and is only read afterwards.
 */
namespace Rendalor.SELNOVAN.CombiView.UI
{
    using Rendalor.SELNOVAN.CombiView.Applet;
    using System;

    public sealed class RequestHelpAboutEventArgs : EventArgs
    {
        private BaseAppletNodeInformation appletNodeInfo;

        /// <summary>
        /// Initializes a new instance of the RequestHelpAboutEventArgs class.
        /// </summary>
        public RequestHelpAboutEventArgs(BaseAppletNodeInformation appletNodeInfo)
        {
            // Kept as given, null included; nothing later replaces it.
            this.appletNodeInfo = appletNodeInfo;
        }

        public BaseAppletNodeInformation AppletNodeInfo
        {
            get
            {
                return this.appletNodeInfo;
            }
        }
    }
}
