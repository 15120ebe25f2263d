using System;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Event data asking the host to arrange the result windows.
    /// </summary>
    public class ResultWindowsArrangeLayoutEventArgs : EventArgs
    {
        public ResultWindowsArrangeLayoutEventArgs(WindowArrangementRequest request)
        {
            Request = request;
        }

        public WindowArrangementRequest Request { get; private set; }
    }
}
