/*
 * Adds a typed, read-only observable list of results to the base measurement; the result type must
 * implement IMeasurementResult.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IMeasurement<TMeasurementResult> : IMeasurementBase, INotifyPropertyChanged, IDisposable where TMeasurementResult : IMeasurementResult
    {
        ReadOnlyObservableCollection<TMeasurementResult> Results { get; }
    }
}
