using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    /// <summary>
    /// A measurement whose results are numeric, with flags for which numeric parts to show.
    /// </summary>
    public interface IMeasurement : IMeasurement<INumericResult>, IMeasurementBase, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Is this a numeric measurement
        /// </summary>
        bool HasNumericResults { get; }

        /// <summary>
        /// Which parts of the NumericResult are valid for UI display
        /// </summary>
        NumericResultPartType ValidNumericResultParts { get; set; }

        /// <summary>
        /// The numeric results the measurement has produced
        /// </summary>
        ReadOnlyObservableCollection<INumericResult> NumericResults { get; }
    }
}
