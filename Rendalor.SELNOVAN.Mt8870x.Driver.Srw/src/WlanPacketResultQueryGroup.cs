/*
 * Reads WLAN measurement results per segment and packet and returns them as typed result objects.
 * WlanPacketResultQueryGroup, under "WLAN", holds the power, CCDF and power profile queries and
 * builds three child groups: OFDM, DSSS and transmitter spectrum. The OFDM group in turn holds the
 * EVM, phase error and frequency error queries, plus an AEVM group and three RU groups named POW,
 * IQIM and CONS. Every result method forwards its integer indices unchanged and in order to a
 * query object. Query returns parsed values, and QueryBinary returns the profile and constellation
 * data. The whole tree is built in the constructors, so child getters never return null.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// WLAN packet results
    /// </summary>
    public class WlanPacketResultQueryGroup : RemoteCommandBranch
    {
        private MeasurementResultQuery<WlanTransmitPowerResult> transmitPowerQuery;
        private MeasurementResultQuery<WlanCrossPowerResult> crossPowerQuery;
        private MeasurementResultQuery<WlanStreamPowerResult> streamPowerQuery;
        /// <summary>
        /// CCDF and the two power profiles are read through QueryBinary further down, while the
        /// three power queries above use Query.
        /// </summary>
        private MeasurementResultQuery<WlanCcdfProfileBinary> ccdfProfileBinaryQuery;
        /// <summary>
        /// Peak and average profiles share the WlanPowerProfileBinary type and differ only in name
        /// and label, so callers handle both results the same way.
        /// </summary>
        private MeasurementResultQuery<WlanPowerProfileBinary> peakPowerProfileQuery;
        private MeasurementResultQuery<WlanPowerProfileBinary> averagePowerProfileQuery;
        private WlanPacketOfdmResultQueryGroup ofdm;
        private WlanPacketDsssResultQueryGroup dsss;
        private WlanPacketSpectrumResultQueryGroup transmitterSpectrum;

        internal WlanPacketResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLAN")
        {
            this.transmitPowerQuery = new MeasurementResultQuery<WlanTransmitPowerResult>(this, "POW", "WLAN Transmit Power");
            this.crossPowerQuery = new MeasurementResultQuery<WlanCrossPowerResult>(this, "CPOW", "WLAN Cross Power");
            this.streamPowerQuery = new MeasurementResultQuery<WlanStreamPowerResult>(this, "SPOW", "WLAN Stream Power");
            this.ccdfProfileBinaryQuery = new MeasurementResultQuery<WlanCcdfProfileBinary>(this, "CCDF:BIN", "WLAN CCDF Profile");
            this.peakPowerProfileQuery = new MeasurementResultQuery<WlanPowerProfileBinary>(this, "PPR:PEAK:BIN", "Peak Power Profile");
            this.averagePowerProfileQuery = new MeasurementResultQuery<WlanPowerProfileBinary>(this, "PPR:AVER:BIN", "Average Power Profile");
            this.ofdm = new WlanPacketOfdmResultQueryGroup(this);
            this.dsss = new WlanPacketDsssResultQueryGroup(this);
            this.transmitterSpectrum = new WlanPacketSpectrumResultQueryGroup(this);
        }

        /// <summary>
        /// segmentIndex and packetIndex go to Query in that order. Both are plain ints, so swapping
        /// them selects a different result with no error raised here.
        /// </summary>
        public WlanTransmitPowerResult TransmitPower(int segmentIndex, int packetIndex)
        {
            return this.transmitPowerQuery.Query(segmentIndex, packetIndex);
        }

        /// <summary>
        /// extensionCode is passed third, after segment and packet, and this class neither checks
        /// nor interprets it.
        /// </summary>
        public WlanCrossPowerResult CrossPower(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.crossPowerQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        public WlanStreamPowerResult StreamPower(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.streamPowerQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// Uses QueryBinary rather than Query, as do the two profile methods below and
        /// EvmConstellation in the OFDM group.
        /// </summary>
        public WlanCcdfProfileBinary CcdfProfileBinary(int segmentIndex, int packetIndex)
        {
            return this.ccdfProfileBinaryQuery.QueryBinary(segmentIndex, packetIndex);
        }

        public WlanPowerProfileBinary PeakPowerProfile(int segmentIndex, int packetIndex)
        {
            return this.peakPowerProfileQuery.QueryBinary(segmentIndex, packetIndex);
        }

        public WlanPowerProfileBinary AveragePowerProfile(int segmentIndex, int packetIndex)
        {
            return this.averagePowerProfileQuery.QueryBinary(segmentIndex, packetIndex);
        }

        /// <summary>
        /// The child groups are fixed after construction, and callers reach the OFDM, DSSS and
        /// spectrum results through them.
        /// </summary>
        public WlanPacketOfdmResultQueryGroup Ofdm
        {
            get { return this.ofdm; }
        }

        public WlanPacketDsssResultQueryGroup Dsss
        {
            get { return this.dsss; }
        }

        public WlanPacketSpectrumResultQueryGroup TransmitterSpectrum
        {
            get { return this.transmitterSpectrum; }
        }
    }

    /// <summary>
    /// WLAN OFDM packet results
    /// </summary>
    public class WlanPacketOfdmResultQueryGroup : RemoteCommandBranch
    {
        private MeasurementResultQuery<WlanOfdmEvmResult> evmNumericQuery;
        private WlanOfdmEvmCombinedResultQuery evmCombinedNumericQuery;
        private WlanOfdmEvmAdvancedResultQuery evmAdvancedNumericQuery;
        private WlanOfdmSUBCarrierTYPEAdvancedResultQuery sUBCarrierTYPENumericQuery;
        private WlanOfdmUTERrorAdvancedResultQuery uTERrorNumericQuery;
        private WlanOfdmUTERrorULIMitAdvancedResultQuery uTERrorULIMitNumericQuery;
        private MeasurementResultQuery<WlanOfdmPhaseErrorVsSymbolResult> phaseErrorVsSymbolQuery;
        private WlanOfdmFrequencyErrorVsTimeQuery frequencyErrorVsTimeQuery;
        private MeasurementResultQuery<WlanEvmConstellationBinary> evmConstellationQuery;
        private WlanOfdmAevmQueryGroup aevm;
        private WlanOfdmRUResultQueryGroup power;
        private WlanOfdmRUResultQueryGroup iqim;
        private WlanOfdmRUResultQueryGroup constellation;

        internal WlanPacketOfdmResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "OFDM")
        {
            this.evmNumericQuery = new MeasurementResultQuery<WlanOfdmEvmResult>(this, "EVM", "OFDM EVM");
            // These five queries use dedicated classes built with the parent only, so no names are
            // given here. Their methods take segment and packet indices but no extension code.
            this.evmCombinedNumericQuery = new WlanOfdmEvmCombinedResultQuery(this);
            this.evmAdvancedNumericQuery = new WlanOfdmEvmAdvancedResultQuery(this);
            this.sUBCarrierTYPENumericQuery = new WlanOfdmSUBCarrierTYPEAdvancedResultQuery(this);
            this.uTERrorNumericQuery = new WlanOfdmUTERrorAdvancedResultQuery(this);
            this.uTERrorULIMitNumericQuery = new WlanOfdmUTERrorULIMitAdvancedResultQuery(this);
            this.phaseErrorVsSymbolQuery = new MeasurementResultQuery<WlanOfdmPhaseErrorVsSymbolResult>(this, "PERR", "OFDM Phase Error v Symbol");
            this.frequencyErrorVsTimeQuery = new WlanOfdmFrequencyErrorVsTimeQuery(this);
            // CONS:BIN here is a separate query from the RU group built below under "CONS".
            this.evmConstellationQuery = new MeasurementResultQuery<WlanEvmConstellationBinary>(this, "CONS:BIN", "OFDM EVM Constellation");
            this.aevm = new WlanOfdmAevmQueryGroup(this);
            // The same RU group class is created three times under different branch names. Each
            // instance builds all three of its queries, whatever its name.
            this.power = new WlanOfdmRUResultQueryGroup(this, "POW");
            this.iqim = new WlanOfdmRUResultQueryGroup(this, "IQIM");
            this.constellation = new WlanOfdmRUResultQueryGroup(this, "CONS");
        }

        /// <summary>
        /// In this group, only EvmNumeric and PhaseErrorVsSymbol take an extension code.
        /// </summary>
        public WlanOfdmEvmResult EvmNumeric(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.evmNumericQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        public WlanOfdmEvmCombinedResult EvmCombinedNumeric(int segmentIndex, int packetIndex)
        {
            return this.evmCombinedNumericQuery.Query(segmentIndex, packetIndex);
        }

        public WlanOfdmAdvancedEvmResult EvmAdvancedNumeric(int segmentIndex, int packetIndex)
        {
            return this.evmAdvancedNumericQuery.Query(segmentIndex, packetIndex);
        }

        public WlanOfdmAdvancedSUBCarrierTYPEResult SUBCarrierTYPENumeric(int segmentIndex, int packetIndex)
        {
            return this.sUBCarrierTYPENumericQuery.Query(segmentIndex, packetIndex);
        }

        public WlanOfdmAdvancedUTERrorResult UTERrorNumeric(int segmentIndex, int packetIndex)
        {
            return this.uTERrorNumericQuery.Query(segmentIndex, packetIndex);
        }

        public WlanOfdmAdvancedUTERrorULIMitResult UTERrorULIMitNumeric(int segmentIndex, int packetIndex)
        {
            return this.uTERrorULIMitNumericQuery.Query(segmentIndex, packetIndex);
        }

        public WlanOfdmPhaseErrorVsSymbolResult PhaseErrorVsSymbol(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.phaseErrorVsSymbolQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// The frequency error against time; the instrument returns the current result.
        /// </summary>
        public WlanOfdmFrequencyErrorVsTimeResult FrequencyErrorVsTime(int segmentIndex, int packetIndex, ResultType resultType)
        {
            return this.frequencyErrorVsTimeQuery.Query(segmentIndex, packetIndex);
        }

        /// <summary>
        /// Returns the binary constellation for one segment and packet, with no extension code.
        /// </summary>
        public WlanEvmConstellationBinary EvmConstellation(int segmentIndex, int packetIndex)
        {
            return this.evmConstellationQuery.QueryBinary(segmentIndex, packetIndex);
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
        /// The property is named Const but returns the group built under "CONS".
        /// </summary>
        public WlanOfdmRUResultQueryGroup Const
        {
            get { return this.constellation; }
        }
    }

    /// <summary>
    /// OFDM advanced EVM results per resource unit (RU)
    /// </summary>
    public class WlanOfdmAevmQueryGroup : RemoteCommandBranch
    {
        private MeasurementResultQuery<WlanOfdmEvmRUResult> evmVsRUNumericQuery;
        private WlanOfdmRUQueryGroup rU;

        internal WlanOfdmAevmQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "AEVM")
        {
            // The two EvmVsRUNumeric overloads below share this one query and differ only in how
            // many indices they send.
            this.evmVsRUNumericQuery = new MeasurementResultQuery<WlanOfdmEvmRUResult>(this, "RU", "EVM v RU");
            this.rU = new WlanOfdmRUQueryGroup(this);
        }

        /// <summary>
        /// This form sends only the segment and the extension code, so the code is second rather
        /// than third. For example, (0, 3) sends 0,3, while the three-argument form with packet 1
        /// sends 0,1,3.
        /// </summary>
        public WlanOfdmEvmRUResult EvmVsRUNumeric(int segmentIndex, int extensionCode)
        {
            return this.evmVsRUNumericQuery.Query(segmentIndex, extensionCode);
        }

        public WlanOfdmEvmRUResult EvmVsRUNumeric(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.evmVsRUNumericQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// RU returns a WlanOfdmRUQueryGroup, a different class from the WlanOfdmRUResultQueryGroup
        /// used for POW, IQIM and CONS.
        /// </summary>
        public WlanOfdmRUQueryGroup RU
        {
            get { return this.rU; }
        }
    }

    /// <summary>
    /// OFDM results per resource unit (RU): power, IQ imbalance and IQ constellation
    /// </summary>
    public class WlanOfdmRUResultQueryGroup : RemoteCommandBranch
    {
        private WlanOfdmPowerVsRUResultQuery powerQuery;
        private MeasurementResultQuery<WlanOfdmIqImbalanceRUResult> iqImbalanceQuery;
        private MeasurementResultQuery<WlanOfdmIqConstellationRUResult> iqConstellationQuery;

        /// <summary>
        /// measurementName becomes this branch's name. The queries inside keep fixed names, so the
        /// instances differ only by the branch they sit under.
        /// </summary>
        internal WlanOfdmRUResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent, string measurementName)
            : base(remoteCommandBranchParent, measurementName)
        {
            // Power uses a dedicated query class built with the parent only, while the other two
            // use the generic query named "RU".
            this.powerQuery = new WlanOfdmPowerVsRUResultQuery(this);
            this.iqImbalanceQuery = new MeasurementResultQuery<WlanOfdmIqImbalanceRUResult>(this, "RU", "IQ Imbalance v RU");
            this.iqConstellationQuery = new MeasurementResultQuery<WlanOfdmIqConstellationRUResult>(this, "RU", "IQ Constellation v RU");
        }

        /// <summary>
        /// As with the AEVM RU query, each pair of overloads differs only in whether packetIndex is
        /// sent between segment and extension code, e.g. (2, 5) versus (2, 0, 5).
        /// </summary>
        public WlanOfdmPowerRUResult PowerVsRUNumeric(int segmentIndex, int extensionCode)
        {
            return this.powerQuery.Query(segmentIndex, extensionCode);
        }

        public WlanOfdmPowerRUResult PowerVsRUNumeric(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.powerQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        public WlanOfdmIqImbalanceRUResult IqImalanceRUNumeric(int segmentIndex, int extensionCode)
        {
            return this.iqImbalanceQuery.Query(segmentIndex, extensionCode);
        }

        public WlanOfdmIqImbalanceRUResult IqImalanceRUNumeric(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.iqImbalanceQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// Takes ruIndex as its third argument where the other methods take extensionCode, and has
        /// no two-index overload.
        /// </summary>
        public WlanOfdmIqConstellationRUResult IqConstellationRUNumeric(int segmentIndex, int packetIndex, int ruIndex)
        {
            return this.iqConstellationQuery.Query(segmentIndex, packetIndex, ruIndex);
        }
    }

    /// <summary>
    /// Which result of a measurement is returned.
    /// </summary>
    public enum ResultType
    {
        Current
    }
}
