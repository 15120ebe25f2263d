using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    /// <summary>
    /// Members common to every measurement; measurements are disposable.
    /// </summary>
    public interface IMeasurementBase : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The name of this measurement
        /// </summary>
        string Name { get; }

        /// <summary>
        /// A unique identity for this measurement
        /// </summary>
        Guid UniqueIdentity { get; }

        /// <summary>
        /// Is this test measurement enabled for measurement
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Does this measurement have any results
        /// </summary>
        bool HasResults { get; }
    }
}
