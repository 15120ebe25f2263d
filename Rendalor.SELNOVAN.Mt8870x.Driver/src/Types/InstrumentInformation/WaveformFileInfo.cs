using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types.InstrumentInformation
{
    /// <summary>
    /// Data structure representing the waveform file information.
    /// </summary>
    [Serializable]
    public class WaveformFileInfo
    {
        /// <summary>
        /// The waveform file relative path.
        /// </summary>
        private string relativeFilePath;

        /// <summary>
        /// The waveform file name.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Construct an instance of the WaveformFileInfo class.
        /// </summary>
        /// <param name="relativeFilePath">Waveform file relative path.</param>
        /// <param name="fileName">Waveform file name.</param>
        internal WaveformFileInfo(
            string relativeFilePath,
            string fileName)
        {
            // Both values are kept exactly as passed, with no null check and no path
            // normalisation. A null passed in is returned unchanged by the properties.
            this.relativeFilePath = relativeFilePath;
            this.fileName = fileName;
        }

        /// <summary>
        /// Waveform file relative path.
        /// </summary>
        public string RelativeFilePath
        {
            get
            {
                // This returns the path part as stored; no combining with FileName is done here.
                return this.relativeFilePath;
            }
        }

        /// <summary>
        /// Waveform file name.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }
    }
}
