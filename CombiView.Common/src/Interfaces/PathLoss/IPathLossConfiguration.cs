/*
 * Configures path-loss correction with a read-only observable list of tables, a selected table
 * known by identity and by index, and a switch for applying correction. Commands load, save,
 * transfer and restore tables. Two events are exposed: RequestDialog, paired with OnRequestDialog,
 * and TablesCollectionChanged for changes to the table list.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Collections.Specialized;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss
{
    public interface IPathLossConfiguration : INotifyPropertyChanged
    {
        event EventHandler RequestDialog;

        event NotifyCollectionChangedEventHandler TablesCollectionChanged;

        void OnRequestDialog(object sender);

        ICommand LoadTableFromFileCommand { get; }

        ICommand SaveTableToFileCommand { get; }

        ICommand TransferSelectedTableCommand { get; }

        ICommand RestoreSelectedTableCommand { get; }

        ReadOnlyObservableCollection<IPathLossTable> Tables { get; }

        bool CorrectionApplied { get; set; }

        string SelectedTableIdentity { get; set; }

        string DefaultFileExtension { get; }

        int IndexOfSelectedTable { get; }
    }
}
