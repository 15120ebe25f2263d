using System;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    /// <summary>
    /// Interface used for managing child windows (not results windows)
    /// </summary>
    public interface IChildWindowManagement
    {
        /// <summary>
        /// Raised to ask the host to show a non-modal child window.
        /// </summary>
        event EventHandler<ChildWindowShowEventArgs> RequestShowChild;
        /// <summary>
        /// Raised to ask the host to show a child window modally.
        /// </summary>
        event EventHandler<ChildWindowShowDialogEventArgs> RequestShowChildDialog;
    }
}
