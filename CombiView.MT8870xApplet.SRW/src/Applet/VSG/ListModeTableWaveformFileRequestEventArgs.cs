using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    /// <summary>
    /// Asks for the waveform file of a list mode table entry by its name (the relative file path);
    /// the handler sets the file and whether it exists.
    /// </summary>
    public class ListModeTableWaveformFileRequestEventArgs : EventArgs
    {
        public ListModeTableWaveformFileRequestEventArgs(string waveformFileName)
        {
            WaveformFileName = waveformFileName;
        }

        /// <summary>
        /// Name of the requested waveform file.
        /// </summary>
        public string WaveformFileName { get; private set; }

        /// <summary>
        /// True if the instrument holds the waveform file, otherwise false.
        /// </summary>
        public bool WaveformIsValid { get; set; }

        /// <summary>
        /// The waveform file, or null when it does not exist.
        /// </summary>
        public WaveformFile WaveformFile { get; set; }
    }
}
