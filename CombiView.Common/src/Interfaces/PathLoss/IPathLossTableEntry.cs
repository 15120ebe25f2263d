/*
 * One frequency row of a path-loss table, holding per-port losses, units and accuracy. It
 * validates through IDataErrorInfo, can be flagged as a duplicate frequency, and has an event for
 * loss value changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss
{
    public interface IPathLossTableEntry : INotifyPropertyChanged, IDataErrorInfo
    {
        event EventHandler EntryLossValueChanged;

        double Frequency { get; set; }

        bool IsSingleLoss { get; }

        string FrequencyUnits { get; }

        int FrequencyAccuracy { get; }

        bool IsDuplicateFrequency { get; set; }

        ReadOnlyObservableCollection<IPortLoss> Losses { get; }
    }
}
