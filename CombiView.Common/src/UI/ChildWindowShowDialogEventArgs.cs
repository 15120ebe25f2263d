using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Event data asking the host to show a child window modally; the host puts the window's
    /// result in DialogResult.
    /// </summary>
    public class ChildWindowShowDialogEventArgs : ChildWindowShowEventArgs
    {
        public ChildWindowShowDialogEventArgs(Window child)
            : base(child)
        {
        }

        public bool? DialogResult { get; set; }
    }
}
