using System;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Event data asking the host how many result windows it shows; the host sets Count.
    /// </summary>
    public class ResultWindowsCountEventArgs : EventArgs
    {
        public int Count { get; set; }
    }
}
