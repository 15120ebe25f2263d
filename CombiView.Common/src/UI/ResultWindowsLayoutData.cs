using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// The layout of the result windows, as the host hands it out to be saved with the applet's
    /// settings and hands it back to be restored.
    /// </summary>
    [Serializable]
    public class ResultWindowsLayoutData
    {
        public ResultWindowsLayoutData()
        {
            this.OpenWindows = new List<string>();
        }

        /// <summary>
        /// The result windows that were open, each named by the host.
        /// </summary>
        public List<string> OpenWindows { get; set; }
    }
}
