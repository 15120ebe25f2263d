/*
 * A named, uniquely identified analysis settings panel that can be hosted in a WPF panel and
 * disposed, and that holds a list of test configurations. Flags say which buttons it shows,
 * whether it is busy, and whether settings can be applied or results exist. ApplySettings returns
 * a bool outcome.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Interfaces.Viewer;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IAnalysisSettings : INotifyPropertyChanged, ICombiViewPanel, IDisposable
    {
        string Name { get; }

        Guid UniqueIdentity { get; }

        bool HasIndexNumber { get; set; }

        int IndexNumber { get; set; }

        ReadOnlyObservableCollection<ITestConfiguration> Tests { get; }

        bool IsEnabled { get; set; }

        bool HasApplyButton { get; }

        bool CanApplySettings { get; }

        bool IsBusy { get; }

        bool ApplySettings();

        bool HasDisplayResultsButton { get; }

        bool HasResults { get; }
    }
}
