using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The ARB waveform memory and files of the VSG (ARB).
    /// </summary>
    public class VsgArb : RemoteCommandBranch
    {
        private VsgArbWaveform waveform;
        private VsgArbFile file;
        private VsgArbFileLoadCommand fileLoadCommand;
        private QueryCommand<string> fileVersionQuery;
        private QueryCommand<WaveformFileStatus> fileLoadStatusQuery;
        private EnumParamCommand<VsgOnOff> noiseStateCommand;

        internal VsgArb(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "ARB")
        {
            this.waveform = new VsgArbWaveform(this);
            this.file = new VsgArbFile(this);
            this.fileLoadCommand = new VsgArbFileLoadCommand(this);
            this.fileVersionQuery = new QueryCommand<string>(this, "FILE:VERS");
            this.fileLoadStatusQuery = new QueryCommand<WaveformFileStatus>(this, "FILE:LOAD");
            this.noiseStateCommand = new EnumParamCommand<VsgOnOff>(this, "NOIS:STAT")
                .Map("ON", VsgOnOff.On)
                .Map("OFF", VsgOnOff.Off);
        }

        public VsgArbWaveform Waveform
        {
            get { return this.waveform; }
        }

        public VsgArbFile File
        {
            get { return this.file; }
        }

        /// <summary>
        /// Whether noise is added to the ARB output.
        /// </summary>
        public VsgOnOff NoiseState
        {
            get { return this.noiseStateCommand.GetValue(); }
            set { this.noiseStateCommand.SetValue(value); }
        }

        /// <summary>
        /// Loads a waveform file into the ARB memory and waits until the instrument has done so.
        /// </summary>
        public void LoadFile(string fileName)
        {
            this.fileLoadCommand.SetValue("'" + fileName + "'");
        }

        /// <summary>
        /// Starts loading a waveform file into the ARB memory; File.LoadingStatus tells when it is done.
        /// </summary>
        public void LoadFileAsynchronously(string fileName)
        {
            this.fileLoadCommand.SetValueAsync("'" + fileName + "'");
        }

        /// <summary>
        /// The version text of a waveform file; the caller quotes the file name.
        /// </summary>
        public string GetFileVersion(string fileName)
        {
            return this.fileVersionQuery.Query(fileName);
        }

        /// <summary>
        /// Whether a waveform file can be loaded, is loaded already, or is missing.
        /// </summary>
        public WaveformFileStatus GetLoadFileStatus(string fileName)
        {
            return this.fileLoadStatusQuery.Query("'" + fileName + "'");
        }
    }
}
