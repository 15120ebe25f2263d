/*
 * Builds the read side of the WLAN summary results as a tree of command branches: a "WLAN" branch
 * holding query objects, with "OFDM", "DSSS" and "SPEC" sub-branches made as child groups of it.
 * Every public method is a one-line pass-through to one query object fixed in the constructor, and
 * every sub-group property returns the same instance on each call. Numeric results go through
 * Query with a segment index and, for most, an extension code. Profile results go through
 * QueryBinary with the segment index, plus further arguments for the combined spectrum profiles.
 * No argument is checked here, so range rules belong to the query objects.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// WLAN summary results
    /// </summary>
    public class WlanSummaryResultQueryGroup : RemoteCommandBranch
    {
        /// <summary>
        /// Each generic query takes a mnemonic and a display name, and its type parameter fixes
        /// what Query or QueryBinary returns.
        /// </summary>
        private MeasurementResultQuery<WlanTransmitPowerResult> transmitPowerQuery;
        private MeasurementResultQuery<WlanCrossPowerResult> crossPowerQuery;
        private MeasurementResultQuery<WlanStreamPowerResult> streamPowerQuery;
        private MeasurementResultQuery<WlanCcdfProfileBinary> ccdfProfileBinaryQuery;
        /// <summary>
        /// Peak and average power profile share WlanPowerProfileBinary and differ only by
        /// "PPR:PEAK:BIN" and "PPR:AVER:BIN", so the method called, not the result type, tells them
        /// apart.
        /// </summary>
        private MeasurementResultQuery<WlanPowerProfileBinary> peakPowerProfileQuery;
        private MeasurementResultQuery<WlanPowerProfileBinary> averagePowerProfileQuery;
        /// <summary>
        /// The three sub-groups are created after the direct queries, with this branch as parent,
        /// and are never replaced.
        /// </summary>
        private WlanSummaryOfdmResultQueryGroup ofdm;
        private WlanSummaryDsssResultQueryGroup dsss;
        private WlanSummarySpectrumResultQueryGroup transmitterSpectrum;

        internal WlanSummaryResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLAN")
        {
            this.transmitPowerQuery = new MeasurementResultQuery<WlanTransmitPowerResult>(this, "POW", "WLAN Transmit Power");
            this.crossPowerQuery = new MeasurementResultQuery<WlanCrossPowerResult>(this, "CPOW", "WLAN Cross Power");
            this.streamPowerQuery = new MeasurementResultQuery<WlanStreamPowerResult>(this, "SPOW", "WLAN Stream Power");
            this.ccdfProfileBinaryQuery = new MeasurementResultQuery<WlanCcdfProfileBinary>(this, "CCDF:BIN", "WLAN CCDF Profile");
            this.peakPowerProfileQuery = new MeasurementResultQuery<WlanPowerProfileBinary>(this, "PPR:PEAK:BIN", "Peak Power Profile");
            this.averagePowerProfileQuery = new MeasurementResultQuery<WlanPowerProfileBinary>(this, "PPR:AVER:BIN", "Average Power Profile");
            this.ofdm = new WlanSummaryOfdmResultQueryGroup(this);
            this.dsss = new WlanSummaryDsssResultQueryGroup(this);
            this.transmitterSpectrum = new WlanSummarySpectrumResultQueryGroup(this);
        }

        /// <summary>
        /// TransmitPower, CrossPower and StreamPower pass segmentIndex and extensionCode unchanged
        /// to the generic Query.
        /// </summary>
        public WlanTransmitPowerResult TransmitPower(int segmentIndex, int extensionCode)
        {
            return this.transmitPowerQuery.Query(segmentIndex, extensionCode);
        }

        public WlanCrossPowerResult CrossPower(int segmentIndex, int extensionCode)
        {
            return this.crossPowerQuery.Query(segmentIndex, extensionCode);
        }

        public WlanStreamPowerResult StreamPower(int segmentIndex, int extensionCode)
        {
            return this.streamPowerQuery.Query(segmentIndex, extensionCode);
        }

        /// <summary>
        /// The three profile methods take no extension code and call QueryBinary instead of Query.
        /// </summary>
        public WlanCcdfProfileBinary CcdfProfileBinary(int segmentIndex)
        {
            return this.ccdfProfileBinaryQuery.QueryBinary(segmentIndex);
        }

        public WlanPowerProfileBinary PeakPowerProfile(int segmentIndex)
        {
            return this.peakPowerProfileQuery.QueryBinary(segmentIndex);
        }

        public WlanPowerProfileBinary AveragePowerProfile(int segmentIndex)
        {
            return this.averagePowerProfileQuery.QueryBinary(segmentIndex);
        }

        /// <summary>
        /// These properties return the fields set in the constructor, which are not null after
        /// construction.
        /// </summary>
        public WlanSummaryOfdmResultQueryGroup Ofdm
        {
            get { return this.ofdm; }
        }

        public WlanSummaryDsssResultQueryGroup Dsss
        {
            get { return this.dsss; }
        }

        public WlanSummarySpectrumResultQueryGroup TransmitterSpectrum
        {
            get { return this.transmitterSpectrum; }
        }
    }

    /// <summary>
    /// WLAN OFDM summary results
    /// </summary>
    public class WlanSummaryOfdmResultQueryGroup : RemoteCommandBranch
    {
        /// <summary>
        /// Only EVM and phase error use the generic query with a mnemonic here; the other numeric
        /// queries are dedicated types built with just the parent, and their methods take only a
        /// segment index.
        /// </summary>
        private MeasurementResultQuery<WlanOfdmEvmResult> evmNumericQuery;
        private WlanOfdmEvmCombinedResultQuery evmCombinedNumericQuery;
        private WlanOfdmEvmAdvancedResultQuery evmAdvancedNumericQuery;
        private WlanOfdmSUBCarrierTYPEAdvancedResultQuery sUBCarrierTYPENumericQuery;
        private WlanOfdmUTERrorAdvancedResultQuery uTERrorNumericQuery;
        private WlanOfdmUTERrorULIMitAdvancedResultQuery uTERrorULIMitNumericQuery;
        private MeasurementResultQuery<WlanOfdmPhaseErrorVsSymbolResult> phaseErrorVsSymbolQuery;
        private WlanOfdmFrequencyErrorVsTimeQuery frequencyErrorVsTimeQuery;
        /// <summary>
        /// aevm is a further sub-group; power, iqim and constellation share
        /// WlanOfdmRUResultQueryGroup and differ only by "POW", "IQIM" and "CONS".
        /// </summary>
        private WlanOfdmAevmQueryGroup aevm;
        private WlanOfdmRUResultQueryGroup power;
        private WlanOfdmRUResultQueryGroup iqim;
        private WlanOfdmRUResultQueryGroup constellation;

        internal WlanSummaryOfdmResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "OFDM")
        {
            this.evmNumericQuery = new MeasurementResultQuery<WlanOfdmEvmResult>(this, "EVM", "OFDM EVM");
            this.evmCombinedNumericQuery = new WlanOfdmEvmCombinedResultQuery(this);
            this.evmAdvancedNumericQuery = new WlanOfdmEvmAdvancedResultQuery(this);
            this.sUBCarrierTYPENumericQuery = new WlanOfdmSUBCarrierTYPEAdvancedResultQuery(this);
            this.uTERrorNumericQuery = new WlanOfdmUTERrorAdvancedResultQuery(this);
            this.uTERrorULIMitNumericQuery = new WlanOfdmUTERrorULIMitAdvancedResultQuery(this);
            this.phaseErrorVsSymbolQuery = new MeasurementResultQuery<WlanOfdmPhaseErrorVsSymbolResult>(this, "PERR", "OFDM Phase Error v Symbol");
            this.frequencyErrorVsTimeQuery = new WlanOfdmFrequencyErrorVsTimeQuery(this);
            this.aevm = new WlanOfdmAevmQueryGroup(this);
            this.power = new WlanOfdmRUResultQueryGroup(this, "POW");
            this.iqim = new WlanOfdmRUResultQueryGroup(this, "IQIM");
            this.constellation = new WlanOfdmRUResultQueryGroup(this, "CONS");
        }

        public WlanOfdmEvmResult EvmNumeric(int segmentIndex, int extensionCode)
        {
            return this.evmNumericQuery.Query(segmentIndex, extensionCode);
        }

        /// <summary>
        /// The combined, advanced, subcarrier-type and the two UTERror methods pass only the
        /// segment index to their dedicated queries.
        /// </summary>
        public WlanOfdmEvmCombinedResult EvmCombinedNumeric(int segmentIndex)
        {
            return this.evmCombinedNumericQuery.Query(segmentIndex);
        }

        public WlanOfdmAdvancedEvmResult EvmAdvancedNumeric(int segmentIndex)
        {
            return this.evmAdvancedNumericQuery.Query(segmentIndex);
        }

        public WlanOfdmAdvancedSUBCarrierTYPEResult SUBCarrierTYPENumeric(int segmentIndex)
        {
            return this.sUBCarrierTYPENumericQuery.Query(segmentIndex);
        }

        public WlanOfdmAdvancedUTERrorResult UTERrorNumeric(int segmentIndex)
        {
            return this.uTERrorNumericQuery.Query(segmentIndex);
        }

        public WlanOfdmAdvancedUTERrorULIMitResult UTERrorULIMitNumeric(int segmentIndex)
        {
            return this.uTERrorULIMitNumericQuery.Query(segmentIndex);
        }

        public WlanOfdmPhaseErrorVsSymbolResult PhaseErrorVsSymbol(int segmentIndex, int extensionCode)
        {
            return this.phaseErrorVsSymbolQuery.Query(segmentIndex, extensionCode);
        }

        /// <summary>
        /// The frequency error against time; the instrument returns the current result.
        /// </summary>
        public WlanOfdmFrequencyErrorVsTimeResult FrequencyErrorVsTime(int segmentIndex, ResultType resultType)
        {
            return this.frequencyErrorVsTimeQuery.Query(segmentIndex);
        }

        public WlanOfdmAevmQueryGroup Aevm
        {
            get { return this.aevm; }
        }

        public WlanOfdmRUResultQueryGroup Power
        {
            get { return this.power; }
        }

        public WlanOfdmRUResultQueryGroup Iqim
        {
            get { return this.iqim; }
        }

        /// <summary>
        /// Const returns the group built with "CONS".
        /// </summary>
        public WlanOfdmRUResultQueryGroup Const
        {
            get { return this.constellation; }
        }
    }

    /// <summary>
    /// WLAN DSSS summary results
    /// </summary>
    public class WlanSummaryDsssResultQueryGroup : RemoteCommandBranch
    {
        /// <summary>
        /// Both DSSS queries are dedicated types built with only the parent; EVM takes an extension
        /// code, the power ramp does not.
        /// </summary>
        private WlanDsssEvmResultQuery evmNumericQuery;
        private WlanPowerProfileResultQuery transmitPowerRampQuery;

        internal WlanSummaryDsssResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "DSSS")
        {
            this.evmNumericQuery = new WlanDsssEvmResultQuery(this);
            this.transmitPowerRampQuery = new WlanPowerProfileResultQuery(this);
        }

        public WlanDsssEvmResult EvmNumeric(int segmentIndex, int extensionCode)
        {
            return this.evmNumericQuery.Query(segmentIndex, extensionCode);
        }

        /// <summary>
        /// The power ramp comes back through Query as a WlanPowerProfileResult, while the WLAN
        /// group's power profiles use QueryBinary.
        /// </summary>
        public WlanPowerProfileResult TransmitPowerRamp(int segmentIndex)
        {
            return this.transmitPowerRampQuery.Query(segmentIndex);
        }
    }

    /// <summary>
    /// WLAN transmit spectrum summary results
    /// </summary>
    public class WlanSummarySpectrumResultQueryGroup : RemoteCommandBranch
    {
        /// <summary>
        /// Numeric spectrum results use Query; the three profile queries use QueryBinary with one,
        /// two or three arguments.
        /// </summary>
        private WlanSpectrumResultQuery numericQuery;
        private WlanSpectralProfileBinaryQuery profileBinaryQuery;
        private WlanSpectralProfileCombinedBinaryQuery combinedProfileBinaryQuery;
        private WlanSpectralProfileCombinedMaskBinaryQuery combinedProfileMaskBinaryQuery;

        internal WlanSummarySpectrumResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SPEC")
        {
            this.numericQuery = new WlanSpectrumResultQuery(this);
            this.profileBinaryQuery = new WlanSpectralProfileBinaryQuery(this);
            this.combinedProfileBinaryQuery = new WlanSpectralProfileCombinedBinaryQuery(this);
            this.combinedProfileMaskBinaryQuery = new WlanSpectralProfileCombinedMaskBinaryQuery(this);
        }

        public WlanTransmitSpectrumResult Numeric(int segmentIndex, int extensionCode)
        {
            return this.numericQuery.Query(segmentIndex, extensionCode);
        }

        public WlanSpectralProfileBinary ProfileBinary(int segmentIndex)
        {
            return this.profileBinaryQuery.QueryBinary(segmentIndex);
        }

        public WlanSpectralProfileCombined CombinedProfileBinary(int segmentIndex, int extensionCode)
        {
            return this.combinedProfileBinaryQuery.QueryBinary(segmentIndex, extensionCode);
        }

        /// <summary>
        /// This is the only method here with a third argument; gateNumber is passed on together
        /// with the segment index and extension code.
        /// </summary>
        public WlanSpectralProfileCombinedMask CombinedProfileMaskBinary(int segmentIndex, int extensionCode, int gateNumber)
        {
            return this.combinedProfileMaskBinaryQuery.QueryBinary(segmentIndex, extensionCode, gateNumber);
        }
    }
}
