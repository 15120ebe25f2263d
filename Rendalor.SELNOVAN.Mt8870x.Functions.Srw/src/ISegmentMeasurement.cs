using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    ///     Used to register individual segment measurements with the
    ///     master timing measurement class
    /// </summary>
    public interface ISegmentMeasurement : IReadApplySettings, INotifyPropertyChanged, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// Stable identity used to match a measurement to its segment.
        /// </summary>
        Guid UniqueIdentity { get; }

        /// <summary>
        /// True when Enabled was changed since the last read or apply; implementations clear it
        /// afterwards.
        /// </summary>
        bool EnabledChanged { get; }
        bool Enabled { get; set; }

        /// <summary>
        /// Reads the segment specific result
        /// and any common results that should be calculated
        /// or pulled from the analyzer
        /// </summary>
        void ReadSummaryResults();

        /// <summary>
        /// Reads the segment specific packet result 
        /// for the specified packet number
        /// </summary>
        /// <param name="packetIndex">packet #</param>
        void ReadPacketResult(int packetIndex);
    }
}
