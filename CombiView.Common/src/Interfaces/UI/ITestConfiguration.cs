using System;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.Viewer;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    /// <summary>
    /// A named test with its measurements, shown inside a hosting panel; must be disposed.
    /// </summary>
    public interface ITestConfiguration : INotifyPropertyChanged, ICombiViewPanel, IDisposable
    {
        /// <summary>
        /// The Configuration's name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// A unique identifier for this TestConfiguration
        /// </summary>
        Guid UniqueIdentity { get; }

        /// <summary>
        ///Is currently active in CommProduct.  
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Has any of the measurements produced results
        /// </summary>
        bool MeasurementsHaveResults { get; }

        /// <summary>
        /// The test measurements defined within the configuration
        /// </summary>
        ReadOnlyObservableCollection<IMeasurementBase> Measurements { get; }
    }
}
