namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The waveform files of the ARB (FILE).
    /// </summary>
    public class VsgArbFile : RemoteCommandBranch
    {
        private VsgArbFilePatternCountCommand patternCountQuery;
        private VsgArbFilePatternNameCommand patternNameQuery;
        private QueryCommand<int> patternNumberQuery;
        private VsgArbFileLoadStatusQuery loadingStatusQuery;

        internal VsgArbFile(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "FILE")
        {
            this.patternCountQuery = new VsgArbFilePatternCountCommand(this);
            this.patternNameQuery = new VsgArbFilePatternNameCommand(this);
            this.patternNumberQuery = new QueryCommand<int>(this, "PATT:NUMB");
            this.loadingStatusQuery = new VsgArbFileLoadStatusQuery(this);
        }

        /// <summary>
        /// 1 while a waveform file is being loaded.
        /// </summary>
        public int LoadingStatus
        {
            get { return this.loadingStatusQuery.Query(); }
        }

        /// <summary>
        /// The number of patterns in a waveform file.
        /// </summary>
        public string PatternCount(string fileName)
        {
            return this.patternCountQuery.Query(fileName);
        }

        /// <summary>
        /// The name of a pattern of a waveform file, by its (1-based) index.
        /// </summary>
        public string PatternName(string fileName, int patternIndex)
        {
            return this.patternNameQuery.Query(fileName, patternIndex);
        }

        /// <summary>
        /// The pattern (group) number of a pattern of a waveform file, by its (1-based) index.
        /// </summary>
        public int PatternNumber(string fileName, int patternIndex)
        {
            return this.patternNumberQuery.Query(fileName, patternIndex);
        }
    }
}
