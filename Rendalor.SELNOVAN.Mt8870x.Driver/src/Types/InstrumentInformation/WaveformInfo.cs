using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types.InstrumentInformation
{
    /// <summary>
    /// Data structure representing the Waveform Information.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(WaveformInfoTypeConverter))]
    public sealed class WaveformInfo
    {
        /// <summary>
        /// The default waveform file information.
        /// </summary>
        private List<WaveformFileInfo> waveformFileInfoList;

        /// <summary>
        /// Construct a default instance of the WaveformInfo class.
        /// </summary>
        public WaveformInfo()
        {
            // The list starts empty, never null, so WaveformFiles can be read before any file is
            // added.
            this.waveformFileInfoList = new List<WaveformFileInfo>();
        }

        /// <summary>
        /// Waveform file information.
        /// </summary>
        public ReadOnlyCollection<WaveformFileInfo> WaveformFiles
        {
            get
            {
                // The wrapper is a live view of the list, so later AddWaveformFile calls show
                // through a collection a caller already holds.
                return new ReadOnlyCollection<WaveformFileInfo>(this.waveformFileInfoList);
            }
        }

        /// <summary>
        /// Add a WaveformFileInfo obj to WaveformInfo instance.
        /// </summary>
        internal void AddWaveformFile(WaveformFileInfo waveformFile)
        {
            // Null and duplicate entries are accepted as given, and files keep the order in which
            // they were added.
            this.waveformFileInfoList.Add(waveformFile);
        }
    }
}
