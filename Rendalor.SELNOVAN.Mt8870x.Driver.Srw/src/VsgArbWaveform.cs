using System.Globalization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The waveforms loaded in the ARB memory (WAV).
    /// </summary>
    public class VsgArbWaveform : RemoteCommandBranch
    {
        private QueryCommand<int> countQuery;
        private VsgArbWaveformNameQuery nameQuery;
        private VsgArbWaveformSamplingRateCommand samplingRateTextQuery;
        private VsgArbWaveformSamplingRateQuery samplingRateQuery;
        private VsgArbPatternNumberSelectCommand patternSelectCommand;
        private VsgArbWaveformPatternSelectQuery patternSelectQuery;
        private VsgArbWaveformPatternCountCommand patternCountQuery;
        private VsgArbWaveformPatternNameCommand patternNameQuery;
        private QueryCommand<int> patternNumberQuery;
        private ExecuteCommand deleteAllCommand;
        private ValueParamCommand<string> subsectionSwitchCommand;
        private ValueParamCommand<string> zeroWaveformCommand;
        private VsgArbWaveformSync sync;

        internal VsgArbWaveform(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WAV")
        {
            this.countQuery = new QueryCommand<int>(this, "COUN");
            this.nameQuery = new VsgArbWaveformNameQuery(this);
            this.samplingRateTextQuery = new VsgArbWaveformSamplingRateCommand(this);
            this.samplingRateQuery = new VsgArbWaveformSamplingRateQuery(this);
            this.patternSelectCommand = new VsgArbPatternNumberSelectCommand(this);
            this.patternSelectQuery = new VsgArbWaveformPatternSelectQuery(this);
            this.patternCountQuery = new VsgArbWaveformPatternCountCommand(this);
            this.patternNameQuery = new VsgArbWaveformPatternNameCommand(this);
            this.patternNumberQuery = new QueryCommand<int>(this, "PATT:NUMB");
            this.deleteAllCommand = new ExecuteCommand(this, "DEL:ALL");
            this.subsectionSwitchCommand = new ValueParamCommand<string>(this, "SUBS:SWIT");
            this.zeroWaveformCommand = new ValueParamCommand<string>(this, "GEN:ZVSP");
            this.sync = new VsgArbWaveformSync(this);
        }

        public VsgArbWaveformSync Sync
        {
            get { return this.sync; }
        }

        /// <summary>
        /// The number of waveforms in the ARB memory.
        /// </summary>
        public int Count()
        {
            return this.countQuery.Query();
        }

        /// <summary>
        /// The file name of a waveform in the ARB memory, by its (1-based) index.
        /// </summary>
        public string Name(int index)
        {
            return this.nameQuery.Query(index);
        }

        /// <summary>
        /// The sampling rate of the selected waveform, in Hz.
        /// </summary>
        public double SamplingRate
        {
            get { return this.samplingRateQuery.Query(); }
        }

        /// <summary>
        /// The sampling rate of the selected waveform as the instrument returns it.
        /// </summary>
        public string GetSamplingRate()
        {
            return this.samplingRateTextQuery.Query();
        }

        /// <summary>
        /// The selected waveform and pattern.
        /// </summary>
        public ArbWaveformPatternInfo SelectedPattern
        {
            get { return this.patternSelectQuery.Query(); }
        }

        /// <summary>
        /// Selects a pattern (group) of a waveform in the ARB memory for output.
        /// </summary>
        public void SelectPattern(string fileName, int patternNumber)
        {
            this.patternSelectCommand.SetValue("\"" + fileName + "\"", patternNumber.ToString(CultureInfo.InvariantCulture));
        }

        public string PatternCount(string fileName)
        {
            return this.patternCountQuery.Query(fileName);
        }

        public string PatternName(string fileName, int patternNumber)
        {
            return this.patternNameQuery.Query(fileName, patternNumber);
        }

        public int PatternNumber(string fileName, int patternIndex)
        {
            return this.patternNumberQuery.Query(fileName, patternIndex);
        }

        /// <summary>
        /// Removes all waveforms from the ARB memory.
        /// </summary>
        public void DeleteAll()
        {
            this.deleteAllCommand.Execute();
        }

        /// <summary>
        /// How the output switches between subsections of the waveform.
        /// </summary>
        public VsgSubsectionSwitch SubsectionSwitch
        {
            set { this.subsectionSwitchCommand.SetValue(value.Method.ToString().ToUpperInvariant(), value.SubsectionNumber.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Creates a waveform file of zeros with the given sampling rate (Hz) and number of samples.
        /// </summary>
        public void GenerateZeroWaveform(string fileName, int samplingRate, int numberOfSamples)
        {
            this.zeroWaveformCommand.SetValue("'" + fileName + "'", samplingRate.ToString(CultureInfo.InvariantCulture) + "HZ", numberOfSamples.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// The synchronized output of a pattern between modules (SYNC).
    /// </summary>
    public class VsgArbWaveformSync : RemoteCommandBranch
    {
        private ValueParamCommand<string> patternSelectCommand;
        private ExecuteCommand cancelCommand;

        internal VsgArbWaveformSync(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SYNC")
        {
            this.patternSelectCommand = new ValueParamCommand<string>(this, "PATT:SEL");
            this.cancelCommand = new ExecuteCommand(this, "CANC");
        }

        /// <summary>
        /// Selects a pattern of a waveform for synchronized output in the given role.
        /// </summary>
        public void SelectPattern(ArbWaveformSyncMode syncMode, string fileName, int patternNumber)
        {
            this.patternSelectCommand.SetValue(syncMode.ToString().ToUpperInvariant(), "\"" + fileName + "\"", patternNumber.ToString(CultureInfo.InvariantCulture));
        }

        public void Cancel()
        {
            this.cancelCommand.Execute();
        }
    }
}
