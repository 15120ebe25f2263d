using System;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Event data asking the host to show a child window (not modal).
    /// </summary>
    public class ChildWindowShowEventArgs : EventArgs
    {
        public ChildWindowShowEventArgs(Window child)
        {
            Child = child;
        }

        public Window Child { get; private set; }
    }
}
