using System.Linq;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interface for a service that manages display of modal and modeless dialog windows.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Assigns a dialog window to a particular view model type.
        /// </summary>
        /// <param name="dialog">The dialog window.</param>
        /// <param name="dialogViewModel">The view model type to assign the window to.</param>
        void Map(Window dialog, object dialogViewModel);

        /// <summary>
        /// Unassigns a dialog window from a particular view model type.
        /// </summary>
        /// <param name="dialogViewModel">The view model type to unassign the window from.</param>
        void Unmap(object dialogViewModel);

        /// <summary>
        /// Shows a modal dialog window.
        /// </summary>
        /// <param name="dialogViewModel">View model will be supplied as DataContext to the dialog window.</param>
        /// <returns>A nullable boolean value that signifies how a window was closed by the user.</returns>
        bool? ShowDialog(object dialogViewModel);
    }
}
