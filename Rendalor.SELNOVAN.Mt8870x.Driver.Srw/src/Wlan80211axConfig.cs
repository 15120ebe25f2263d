/*
 * Maps the WLAX branch and its MU sub-branch. Wlan80211axConfig exposes the guard interval, MCS,
 * PPDU type and format, LTF sizes, EVM limits mode, RU allocation side and six limit tables as
 * properties forwarding to commands built once in its constructor. It also offers per-bandwidth RU
 * allocation pairs: a query method that parses the reply as an integer enum, and a write-only
 * property. Wlan80211axMUConfig, built as a child of the WLAX branch, reads and writes the
 * multi-user RU allocation list and the per-RU MCS list as text arrays.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// 802.11ax settings and limits
    /// </summary>
    public class Wlan80211axConfig : RemoteCommandBranch
    {
        private EnumParamCommand<Wlan80211axGuardInterval> guardIntervalCommand;
        private EnumParamCommand<Wlan80211axMcsIndex> mcsIndexCommand;
        private EnumParamCommand<Wlan80211axPpduType> ppduTypeCommand;
        private EnumParamCommand<Wlan80211axPpduFormat> ppduFormatCommand;
        private EnumParamCommand<Wlan80211axLtfSize> ltfSizeCommand;
        /// <summary>
        /// A second LTF size command, under the TB:LTFS header. It is only read, through LtfSizeTB.
        /// </summary>
        private EnumParamCommand<Wlan80211axLtfSize> ltfSizeTBCommand;
        private Wlan80211axEvmLimitsModeCommand evmLimitsModeCommand;
        private Wlan80211axRUAllocationSideCommand rUAllocationSideCommand;
        /// <summary>
        /// Three EVM tables: the general one and two TB tables whose headers end in LESS and
        /// LARGER.
        /// </summary>
        private LimitsTableCommand<Wlan80211axEvmLimits> evmLimitsCommand;
        private LimitsTableCommand<Wlan80211axEvmLimitsLess> evmLimitsLessCommand;
        private LimitsTableCommand<Wlan80211axEvmLimitsLarger> evmLimitsLargerCommand;
        private LimitsTableCommand<Wlan80211axTcflLimits> tcflLimitsCommand;
        private LimitsTableCommand<Wlan80211axSpectralMaskLimits> spectralMaskLimitsCommand;
        private LimitsTableCommand<Wlan80211axEvmSpectralFlatnessLimits> spectralFlatnessLimitsCommand;
        private SingleLimitConfig centerFrequencyTolerance;
        private SingleLimitConfig symbolClockFrequencyTolerance;
        private Wlan80211axMUConfig mU;
        /// <summary>
        /// Serves both the RU allocation query methods and the write-only properties. The PPDU type
        /// token passed in selects the bandwidth.
        /// </summary>
        private RUAllocationSubfieldCommand ruAllocationSubfieldCommand;

        internal Wlan80211axConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLAX")
        {
            // The tokens carry the unit and decimal point, so Gi08us goes over as 0.8US and Gi32us
            // as 3.2US.
            this.guardIntervalCommand = new EnumParamCommand<Wlan80211axGuardInterval>(this, "GINT")
                .Map("0.8US", Wlan80211axGuardInterval.Gi08us)
                .Map("1.6US", Wlan80211axGuardInterval.Gi16us)
                .Map("3.2US", Wlan80211axGuardInterval.Gi32us);
            // Fourteen tokens, MCS0 to MCS13. MCS10 to MCS13 exist here but not in the 802.11ac
            // mapping.
            this.mcsIndexCommand = new EnumParamCommand<Wlan80211axMcsIndex>(this, "MCS")
                .Map("MCS0", Wlan80211axMcsIndex.Mcs0)
                .Map("MCS1", Wlan80211axMcsIndex.Mcs1)
                .Map("MCS2", Wlan80211axMcsIndex.Mcs2)
                .Map("MCS3", Wlan80211axMcsIndex.Mcs3)
                .Map("MCS4", Wlan80211axMcsIndex.Mcs4)
                .Map("MCS5", Wlan80211axMcsIndex.Mcs5)
                .Map("MCS6", Wlan80211axMcsIndex.Mcs6)
                .Map("MCS7", Wlan80211axMcsIndex.Mcs7)
                .Map("MCS8", Wlan80211axMcsIndex.Mcs8)
                .Map("MCS9", Wlan80211axMcsIndex.Mcs9)
                .Map("MCS10", Wlan80211axMcsIndex.Mcs10)
                .Map("MCS11", Wlan80211axMcsIndex.Mcs11)
                .Map("MCS12", Wlan80211axMcsIndex.Mcs12)
                .Map("MCS13", Wlan80211axMcsIndex.Mcs13);
            // HE tokens per bandwidth mirror the VHT ones under WLAC. The same strings are passed
            // to the RU allocation query methods below.
            this.ppduTypeCommand = new EnumParamCommand<Wlan80211axPpduType>(this, "PTYP")
                .Map("HE20", Wlan80211axPpduType.Ppdu20MHz)
                .Map("HE40", Wlan80211axPpduType.Ppdu40MHz)
                .Map("HE80", Wlan80211axPpduType.Ppdu80MHz)
                .Map("HE160", Wlan80211axPpduType.Ppdu160MHz);
            // Only SU, TB and MU are mapped as PPDU formats.
            this.ppduFormatCommand = new EnumParamCommand<Wlan80211axPpduFormat>(this, "PFOR")
                .Map("SU", Wlan80211axPpduFormat.PpduTypeSU)
                .Map("TB", Wlan80211axPpduFormat.PpduTypeTB)
                .Map("MU", Wlan80211axPpduFormat.PpduTypeMU);
            // X1, X2 and X4 are the only LTF sizes mapped.
            this.ltfSizeCommand = new EnumParamCommand<Wlan80211axLtfSize>(this, "LTFS")
                .Map("X1", Wlan80211axLtfSize.LtfSizeX1)
                .Map("X2", Wlan80211axLtfSize.LtfSizeX2)
                .Map("X4", Wlan80211axLtfSize.LtfSizeX4);
            // Same three tokens as LtfSize, but under TB:LTFS. Written on one line, it builds the
            // same chained mapping as above.
            this.ltfSizeTBCommand = new EnumParamCommand<Wlan80211axLtfSize>(this, "TB:LTFS").Map("X1", Wlan80211axLtfSize.LtfSizeX1).Map("X2", Wlan80211axLtfSize.LtfSizeX2).Map("X4", Wlan80211axLtfSize.LtfSizeX4);
            this.evmLimitsModeCommand = new Wlan80211axEvmLimitsModeCommand(this);
            this.rUAllocationSideCommand = new Wlan80211axRUAllocationSideCommand(this);
            // The general EVM table sits at EVM:ULIM. The two TB tables below sit under
            // TB:EVM:ULIM with LESS and LARGER appended.
            this.evmLimitsCommand = new LimitsTableCommand<Wlan80211axEvmLimits>(this, "EVM:ULIM");
            this.evmLimitsLessCommand = new LimitsTableCommand<Wlan80211axEvmLimitsLess>(this, "TB:EVM:ULIM:LESS");
            this.evmLimitsLargerCommand = new LimitsTableCommand<Wlan80211axEvmLimitsLarger>(this, "TB:EVM:ULIM:LARGER");
            this.tcflLimitsCommand = new LimitsTableCommand<Wlan80211axTcflLimits>(this, "TCFL:ULIM");
            this.spectralMaskLimitsCommand = new LimitsTableCommand<Wlan80211axSpectralMaskLimits>(this, "SMAS:ULIM");
            this.spectralFlatnessLimitsCommand = new LimitsTableCommand<Wlan80211axEvmSpectralFlatnessLimits>(this, "SFL:LIM");
            this.centerFrequencyTolerance = new SingleLimitConfig(this, "TCFT");
            this.symbolClockFrequencyTolerance = new SingleLimitConfig(this, "SCFT");
            // The MU branch is built with this branch as parent, so its MU header lands under
            // WLAX.
            this.mU = new Wlan80211axMUConfig(this);
            this.ruAllocationSubfieldCommand = new RUAllocationSubfieldCommand(this);
        }

        public Wlan80211axGuardInterval GuardInterval
        {
            get { return this.guardIntervalCommand.GetValue(); }
            set { this.guardIntervalCommand.SetValue(value); }
        }

        public Wlan80211axMcsIndex McsIndex
        {
            get { return this.mcsIndexCommand.GetValue(); }
            set { this.mcsIndexCommand.SetValue(value); }
        }

        public Wlan80211axPpduType PpduType
        {
            get { return this.ppduTypeCommand.GetValue(); }
            set { this.ppduTypeCommand.SetValue(value); }
        }

        public Wlan80211axPpduFormat PpduFormat
        {
            get { return this.ppduFormatCommand.GetValue(); }
            set { this.ppduFormatCommand.SetValue(value); }
        }

        public Wlan80211axLtfSize LtfSize
        {
            get { return this.ltfSizeCommand.GetValue(); }
            set { this.ltfSizeCommand.SetValue(value); }
        }

        /// <summary>
        /// Only a getter is defined, so the TB LTF size can be read but not set through this class.
        /// </summary>
        public Wlan80211axLtfSize LtfSizeTB
        {
            get { return this.ltfSizeTBCommand.GetValue(); }
        }

        /// <summary>
        /// The mode has its own command type. Reads and writes pass through it with no check
        /// against the EVM tables.
        /// </summary>
        public Wlan80211axEvmLimitsMode EvmLimitsMode
        {
            get { return this.evmLimitsModeCommand.GetValue(); }
            set { this.evmLimitsModeCommand.SetValue(value); }
        }

        public Wlan80211axRUAllocationSide RUAllocationSide
        {
            get { return this.rUAllocationSideCommand.GetValue(); }
            set { this.rUAllocationSideCommand.SetValue(value); }
        }

        public Wlan80211axEvmLimits EvmLimits
        {
            get { return this.evmLimitsCommand.GetValue(); }
            set { this.evmLimitsCommand.SetValue(value); }
        }

        public Wlan80211axEvmLimitsLess EvmLimitsLess
        {
            get { return this.evmLimitsLessCommand.GetValue(); }
            set { this.evmLimitsLessCommand.SetValue(value); }
        }

        public Wlan80211axEvmLimitsLarger EvmLimitsLarger
        {
            get { return this.evmLimitsLargerCommand.GetValue(); }
            set { this.evmLimitsLargerCommand.SetValue(value); }
        }

        public Wlan80211axTcflLimits TcflLimits
        {
            get { return this.tcflLimitsCommand.GetValue(); }
            set { this.tcflLimitsCommand.SetValue(value); }
        }

        public Wlan80211axSpectralMaskLimits SpectralMaskLimits
        {
            get { return this.spectralMaskLimitsCommand.GetValue(); }
            set { this.spectralMaskLimitsCommand.SetValue(value); }
        }

        public Wlan80211axEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.spectralFlatnessLimitsCommand.GetValue(); }
            set { this.spectralFlatnessLimitsCommand.SetValue(value); }
        }

        public SingleLimitConfig CenterFrequencyTolerance
        {
            get { return this.centerFrequencyTolerance; }
        }

        public SingleLimitConfig SymbolClockFrequencyTolerance
        {
            get { return this.symbolClockFrequencyTolerance; }
        }

        public Wlan80211axMUConfig MU
        {
            get { return this.mU; }
        }

        /// <summary>
        /// Holds the limits the instrument has no command for (the 802.11ax limits of the "less" table that the EVM measurement edits); it is not sent.
        /// </summary>
        public double Reserve_Dummy { get; set; }

        /// <summary>
        /// Sends the query with the HE20 token, parses the reply as an integer in the invariant
        /// culture and casts it to the enum. A non-numeric reply makes int.Parse throw
        /// FormatException, and an integer with no named member still comes back as that cast
        /// value.
        /// </summary>
        public Wlan80211axRUAllocation20 RUAllocation20_query()
        {
            return (Wlan80211axRUAllocation20)int.Parse(this.ruAllocationSubfieldCommand.Query("HE20"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public VsgRUAllocation20 RUAllocation20
        {
            // Write-only. The value's PpduType is passed first, then its ru_index formatted in the
            // invariant culture, so a negative index always keeps a plain minus sign whatever the
            // machine culture.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public Wlan80211axRUAllocation40 RUAllocation40_query()
        {
            // Same as RUAllocation20_query, with the HE40 token and the 40 MHz enum.
            return (Wlan80211axRUAllocation40)int.Parse(this.ruAllocationSubfieldCommand.Query("HE40"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public VsgRUAllocation40 RUAllocation40
        {
            // Same as the RUAllocation20 setter. The bandwidth sent is whatever PpduType the value
            // holds, not fixed by this property.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public Wlan80211axRUAllocation80 RUAllocation80_query()
        {
            // Same as RUAllocation20_query, with the HE80 token and the 80 MHz enum.
            return (Wlan80211axRUAllocation80)int.Parse(this.ruAllocationSubfieldCommand.Query("HE80"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public VsgRUAllocation80 RUAllocation80
        {
            // Same pattern: PpduType first, then ru_index as invariant-culture text.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        public Wlan80211axRUAllocation160 RUAllocation160_query()
        {
            // Same as RUAllocation20_query, with the HE160 token and the 160 MHz enum.
            return (Wlan80211axRUAllocation160)int.Parse(this.ruAllocationSubfieldCommand.Query("HE160"), System.Globalization.CultureInfo.InvariantCulture);
        }

        public VsgRUAllocation160 RUAllocation160
        {
            // Same pattern as the other RU allocation setters, using the 160 MHz value type.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }
    }

    /// <summary>
    /// 802.11ax multi-user (MU) settings
    /// </summary>
    public class Wlan80211axMUConfig : RemoteCommandBranch
    {
        private SBLengthCommand sBLengthCommand;
        private RuAllocationListCommand ruAllocationCommand;
        /// <summary>
        /// The query and the setter share the MCS header. One reads a typed result, the other
        /// writes a string list.
        /// </summary>
        private QueryCommand<Wlan80211axMUMcsIndexResult> mcsQuery;
        private ValueParamCommand<string> mcsCommand;

        /// <summary>
        /// All four commands are built here with this MU branch as parent.
        /// </summary>
        internal Wlan80211axMUConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "MU")
        {
            this.sBLengthCommand = new SBLengthCommand(this);
            this.ruAllocationCommand = new RuAllocationListCommand(this);
            this.mcsQuery = new QueryCommand<Wlan80211axMUMcsIndexResult>(this, "MCS");
            this.mcsCommand = new ValueParamCommand<string>(this, "MCS");
        }

        public int SBLength
        {
            get { return this.sBLengthCommand.GetValue(); }
            set { this.sBLengthCommand.SetValue(value); }
        }

        /// <summary>
        /// Returns the RU allocation list of the HE20 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationHE20_query()
        {
            // The HE20 token selects the list. The reply string is returned without parsing, so
            // splitting it on commas is up to the caller.
            return this.ruAllocationCommand.Query("HE20");
        }

        /// <summary>
        /// Returns the RU allocation list of the HE40 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationHE40_query()
        {
            // As RUAllocationHE20_query, with the HE40 token.
            return this.ruAllocationCommand.Query("HE40");
        }

        /// <summary>
        /// Returns the RU allocation list of the HE80 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationHE80_query()
        {
            // As RUAllocationHE20_query, with the HE80 token.
            return this.ruAllocationCommand.Query("HE80");
        }

        /// <summary>
        /// Returns the RU allocation list of the HE160 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationHE160_query()
        {
            // As RUAllocationHE20_query, with the HE160 token.
            return this.ruAllocationCommand.Query("HE160");
        }

        /// <summary>
        /// Sends the RU allocation list: the PPDU type text first, then one value per 20 MHz subchannel.
        /// </summary>
        public void SetRUAllocation(string[] parameters)
        {
            // The array is handed over unchanged. No check of its length, its order or the PPDU
            // text is made here.
            this.ruAllocationCommand.SetValue(parameters);
        }

        public Wlan80211axMUMcsIndexResult MUMcsIndexResult()
        {
            // Each call runs the MCS query anew and returns its typed result. Nothing is kept
            // between calls.
            return this.mcsQuery.Query();
        }

        /// <summary>
        /// Sends the MCS of the first numberOfRUs resource units: the MCS number, or OFF.
        /// </summary>
        public void SetMCS(int numberOfRUs, Wlan80211axMUMcsIndex[] mcsIndex)
        {
            // values has exactly numberOfRUs slots: zero gives an empty list and a negative count
            // throws OverflowException. mcsIndex must hold at least numberOfRUs entries or the
            // loop throws IndexOutOfRangeException. Any extra entries are ignored.
            string[] values = new string[numberOfRUs];
            for (int i = 0; i < numberOfRUs; i++)
            {
                // McsOff is sent as OFF, and every other entry as its enum's integer value in the
                // invariant culture. For example, entries McsOff and one whose value is 7 give OFF
                // and 7.
                values[i] = mcsIndex[i] == Wlan80211axMUMcsIndex.McsOff ? "OFF" : ((int)mcsIndex[i]).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // The whole list goes out in a single SetValue call on the MCS command, in RU order.
            this.mcsCommand.SetValue(values);
        }
    }
}
