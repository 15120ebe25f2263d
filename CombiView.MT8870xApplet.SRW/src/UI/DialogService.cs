/*
 * Keeps a lookup from view-model objects to the windows that present them, and shows a mapped
 * window modally over the owner with that view model as its data context.
 */
using System.Collections.Generic;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Shows the dialog windows mapped to view models, owned by the window given at construction.
    /// </summary>
    public class DialogService : IDialogService
    {
        private readonly Window owner;
        private readonly Dictionary<object, Window> dialogs = new Dictionary<object, Window>();

        public DialogService(Window owner)
        {
            this.owner = owner;
        }

        public void Map(Window dialog, object dialogViewModel)
        {
            // The indexer replaces any window already mapped to an equal view model rather than
            // throwing.
            dialogs[dialogViewModel] = dialog;
        }

        public void Unmap(object dialogViewModel)
        {
            dialogs.Remove(dialogViewModel);
        }

        public bool? ShowDialog(object dialogViewModel)
        {
            // Throws KeyNotFoundException when the view model was never mapped or has been
            // unmapped.
            Window dialog = dialogs[dialogViewModel];
            dialog.DataContext = dialogViewModel;
            dialog.Owner = owner;
            return dialog.ShowDialog();
        }
    }
}
