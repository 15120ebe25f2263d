/*
 * Maps the 802.11be settings and limit tables onto typed properties under the "WLBE" branch. It
 * follows the same pattern as the other WLAN configs: one command object per setting, created in
 * the constructor with this branch as parent, and properties that forward get and set to it. RU
 * allocation is split out: a single RUAllocationSubfieldCommand serves both the set-only per-width
 * properties and the string-returning query methods. A nested Wlan80211beMUConfig branch holds the
 * multi-user RU list, ES length and MCS result. The helper commands at the end format query texts,
 * turn RU type names into size strings and trim the spectral flatness table before it is sent.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// 802.11be settings and limits
    /// </summary>
    public class Wlan80211beConfig : RemoteCommandBranch
    {
        private EnumParamCommand<Wlan80211beGuardInterval> guardIntervalCommand;
        private Wlan80211beMcsIndexCommand mcsIndexCommand;
        private EnumParamCommand<Wlan80211bePpduType> ppduTypeCommand;
        private EnumParamCommand<Wlan80211bePpduFormat> ppduFormatCommand;
        private EnumParamCommand<Wlan80211beLtfSize> ltfSizeCommand;
        /// <summary>
        /// Same enum and tokens as ltfSizeCommand but under the name "TB:LTFS"; its property offers
        /// only a getter.
        /// </summary>
        private EnumParamCommand<Wlan80211beLtfSize> ltfSizeTBCommand;
        private EnumParamCommand<Wlan80211beEvmLimitsMode> evmLimitsModeCommand;
        private Wlan80211beRUAllocationSideCommand rUAllocationSideCommand;
        private LimitsTableCommand<Wlan80211beEvmLimits> evmLimitsCommand;
        private LimitsTableCommand<Wlan80211beEvmLimitsLess> evmLimitsLessCommand;
        private LimitsTableCommand<Wlan80211beEvmLimitsLarger> evmLimitsLargerCommand;
        private LimitsTableCommand<Wlan80211beTcflLimits> tcflLimitsCommand;
        private LimitsTableCommand<Wlan80211beSpectralMaskLimits> spectralMaskLimitsCommand;
        private Wlan80211beSpectralFlatnessLimitsCommand spectralFlatnessLimitsCommand;
        private SingleLimitConfig centerFrequencyTolerance;
        private SingleLimitConfig symbolClockFrequencyTolerance;
        /// <summary>
        /// Child branch built with this as parent and exposed through MU2.
        /// </summary>
        private Wlan80211beMUConfig mU2;
        /// <summary>
        /// One instance serves all widths: on a query the width text is passed per call, and on a
        /// set it comes from the value's PpduType.
        /// </summary>
        private RUAllocationSubfieldCommand ruAllocationSubfieldCommand;

        /// <summary>
        /// Internal. Every command and the MU branch take this as parent, so they are created only
        /// after the base constructor has taken the parent and "WLBE".
        /// </summary>
        internal Wlan80211beConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLBE")
        {
            // The tokens contain a dot ("0.8US" and so on) and are fixed strings, so they are not
            // built from numbers in the current culture.
            this.guardIntervalCommand = new EnumParamCommand<Wlan80211beGuardInterval>(this, "GINT")
                .Map("0.8US", Wlan80211beGuardInterval.Gi08us)
                .Map("1.6US", Wlan80211beGuardInterval.Gi16us)
                .Map("3.2US", Wlan80211beGuardInterval.Gi32us);
            this.mcsIndexCommand = new Wlan80211beMcsIndexCommand(this);
            // The PTYP tokens start with "HE", while the RU allocation queries further down pass
            // texts that start with "EHT"; the two sets are written differently.
            this.ppduTypeCommand = new EnumParamCommand<Wlan80211bePpduType>(this, "PTYP")
                .Map("HE20", Wlan80211bePpduType.Ppdu20MHz)
                .Map("HE40", Wlan80211bePpduType.Ppdu40MHz)
                .Map("HE80", Wlan80211bePpduType.Ppdu80MHz)
                .Map("HE160", Wlan80211bePpduType.Ppdu160MHz)
                .Map("HE320", Wlan80211bePpduType.Ppdu320MHz);
            // Only two tokens are mapped, and "MU" pairs with the member PpduTypeMUNONOFDMA.
            this.ppduFormatCommand = new EnumParamCommand<Wlan80211bePpduFormat>(this, "PFOR")
                .Map("MU", Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
                .Map("TB", Wlan80211bePpduFormat.PpduTypeTB);
            this.ltfSizeCommand = new EnumParamCommand<Wlan80211beLtfSize>(this, "LTFS")
                .Map("X1", Wlan80211beLtfSize.LtfSizeX1)
                .Map("X2", Wlan80211beLtfSize.LtfSizeX2)
                .Map("X4", Wlan80211beLtfSize.LtfSizeX4);
            this.ltfSizeTBCommand = new EnumParamCommand<Wlan80211beLtfSize>(this, "TB:LTFS").Map("X1", Wlan80211beLtfSize.LtfSizeX1).Map("X2", Wlan80211beLtfSize.LtfSizeX2).Map("X4", Wlan80211beLtfSize.LtfSizeX4);
            // The tokens LESS and LARGER match the name endings of evmLimitsLessCommand and
            // evmLimitsLargerCommand below, which are separate tables under "TB:EVM:ULIM".
            this.evmLimitsModeCommand = new EnumParamCommand<Wlan80211beEvmLimitsMode>(this, "TB:EVM:ULIM:MODE")
                .Map("LESS", Wlan80211beEvmLimitsMode.Mode_Less)
                .Map("LARGER", Wlan80211beEvmLimitsMode.Mode_Larger);
            this.rUAllocationSideCommand = new Wlan80211beRUAllocationSideCommand(this);
            // The non-TB EVM table uses "EVM:ULIM" without the "TB:" prefix that the two tables
            // after it carry.
            this.evmLimitsCommand = new LimitsTableCommand<Wlan80211beEvmLimits>(this, "EVM:ULIM");
            this.evmLimitsLessCommand = new LimitsTableCommand<Wlan80211beEvmLimitsLess>(this, "TB:EVM:ULIM:LESS");
            this.evmLimitsLargerCommand = new LimitsTableCommand<Wlan80211beEvmLimitsLarger>(this, "TB:EVM:ULIM:LARGER");
            this.tcflLimitsCommand = new LimitsTableCommand<Wlan80211beTcflLimits>(this, "TCFL:ULIM");
            this.spectralMaskLimitsCommand = new LimitsTableCommand<Wlan80211beSpectralMaskLimits>(this, "SMAS:ULIM");
            // A custom command: it sends only the first 36 values of the flatness table (see its
            // ConvertToCommandText).
            this.spectralFlatnessLimitsCommand = new Wlan80211beSpectralFlatnessLimitsCommand(this);
            this.centerFrequencyTolerance = new SingleLimitConfig(this, "TCFT");
            this.symbolClockFrequencyTolerance = new SingleLimitConfig(this, "SCFT");
            this.mU2 = new Wlan80211beMUConfig(this);
            this.ruAllocationSubfieldCommand = new RUAllocationSubfieldCommand(this);
        }

        public Wlan80211beGuardInterval GuardInterval
        {
            get { return this.guardIntervalCommand.GetValue(); }
            set { this.guardIntervalCommand.SetValue(value); }
        }

        public Wlan80211beMcsIndex McsIndex
        {
            get { return this.mcsIndexCommand.GetValue(); }
            set { this.mcsIndexCommand.SetValue(value); }
        }

        public Wlan80211bePpduType PpduType
        {
            get { return this.ppduTypeCommand.GetValue(); }
            set { this.ppduTypeCommand.SetValue(value); }
        }

        public Wlan80211bePpduFormat PpduFormat
        {
            get { return this.ppduFormatCommand.GetValue(); }
            set { this.ppduFormatCommand.SetValue(value); }
        }

        public Wlan80211beLtfSize LtfSize
        {
            get { return this.ltfSizeCommand.GetValue(); }
            set { this.ltfSizeCommand.SetValue(value); }
        }

        /// <summary>
        /// Read-only here, so the TB LTF size can only be read through this class and not set.
        /// </summary>
        public Wlan80211beLtfSize LtfSizeTB
        {
            get { return this.ltfSizeTBCommand.GetValue(); }
        }

        public Wlan80211beEvmLimitsMode EvmLimitsMode
        {
            get { return this.evmLimitsModeCommand.GetValue(); }
            set { this.evmLimitsModeCommand.SetValue(value); }
        }

        /// <summary>
        /// Uses a dedicated command class instead of an EnumParamCommand, so its text conversion
        /// lives in Wlan80211beRUAllocationSideCommand.
        /// </summary>
        public Wlan80211beRUAllocationSide RUAllocationSide
        {
            get { return this.rUAllocationSideCommand.GetValue(); }
            set { this.rUAllocationSideCommand.SetValue(value); }
        }

        public Wlan80211beEvmLimits EvmLimits
        {
            get { return this.evmLimitsCommand.GetValue(); }
            set { this.evmLimitsCommand.SetValue(value); }
        }

        public Wlan80211beEvmLimitsLess EvmLimitsLess
        {
            get { return this.evmLimitsLessCommand.GetValue(); }
            set { this.evmLimitsLessCommand.SetValue(value); }
        }

        public Wlan80211beEvmLimitsLarger EvmLimitsLarger
        {
            get { return this.evmLimitsLargerCommand.GetValue(); }
            set { this.evmLimitsLargerCommand.SetValue(value); }
        }

        public Wlan80211beTcflLimits TcflLimits
        {
            get { return this.tcflLimitsCommand.GetValue(); }
            set { this.tcflLimitsCommand.SetValue(value); }
        }

        public Wlan80211beSpectralMaskLimits SpectralMaskLimits
        {
            get { return this.spectralMaskLimitsCommand.GetValue(); }
            set { this.spectralMaskLimitsCommand.SetValue(value); }
        }

        /// <summary>
        /// Writes go through the 36-value trimming in Wlan80211beSpectralFlatnessLimitsCommand, not
        /// through the generic LimitsTableCommand used by the other tables.
        /// </summary>
        public Wlan80211beEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.spectralFlatnessLimitsCommand.GetValue(); }
            set { this.spectralFlatnessLimitsCommand.SetValue(value); }
        }

        /// <summary>
        /// Like SymbolClockFrequencyTolerance and MU2, this returns the instance made in the
        /// constructor on every call.
        /// </summary>
        public SingleLimitConfig CenterFrequencyTolerance
        {
            get { return this.centerFrequencyTolerance; }
        }

        public SingleLimitConfig SymbolClockFrequencyTolerance
        {
            get { return this.symbolClockFrequencyTolerance; }
        }

        public Wlan80211beMUConfig MU2
        {
            get { return this.mU2; }
        }

        /// <summary>
        /// Holds the limits the instrument has no command for (the 802.11be limits of the "less" table that the EVM measurement edits); it is not sent.
        /// </summary>
        public double Reserve_Dummy { get; set; }

        /// <summary>
        /// Returns the reply "RU size,RU index" of the EHT20 RU allocation.
        /// </summary>
        public string RUAllocation20_query()
        {
            // The width text is the query argument, and the result is the parsed reply as one
            // string; callers split the size and index themselves.
            return this.ruAllocationSubfieldCommand.Query("EHT20");
        }

        public VsgRUAllocationBE20 RUAllocation20
        {
            // Set-only. It passes the PPDU type, the RU size text from RuSize (for example "52+26"
            // for an RU52P26MRU type) and the index formatted with the invariant culture, so the
            // number text does not follow the thread's locale. A RuType whose name is shorter than
            // two characters makes RuSize throw. The value set here is read back through
            // RUAllocation20_query.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, RUAllocationSubfieldCommand.RuSize(value.RuType), value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Returns the reply "RU size,RU index" of the EHT40 RU allocation.
        /// </summary>
        public string RUAllocation40_query()
        {
            return this.ruAllocationSubfieldCommand.Query("EHT40");
        }

        public VsgRUAllocationBE40 RUAllocation40
        {
            // Same as RUAllocation20, but for the 40 MHz value type; read back through
            // RUAllocation40_query.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, RUAllocationSubfieldCommand.RuSize(value.RuType), value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Returns the reply "RU size,RU index" of the EHT80 RU allocation.
        /// </summary>
        public string RUAllocation80_query()
        {
            return this.ruAllocationSubfieldCommand.Query("EHT80");
        }

        public VsgRUAllocationBE80 RUAllocation80
        {
            // Same as RUAllocation20, but for the 80 MHz value type; read back through
            // RUAllocation80_query.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, RUAllocationSubfieldCommand.RuSize(value.RuType), value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Returns the reply "RU size,RU index" of the EHT160 RU allocation.
        /// </summary>
        public string RUAllocation160_query()
        {
            return this.ruAllocationSubfieldCommand.Query("EHT160");
        }

        public VsgRUAllocationBE160 RUAllocation160
        {
            // Same as RUAllocation20, but for the 160 MHz value type; read back through
            // RUAllocation160_query.
            set { this.ruAllocationSubfieldCommand.SetValue(value.PpduType, RUAllocationSubfieldCommand.RuSize(value.RuType), value.ru_index.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Returns the reply "RU size,RU index" of the EHT320 RU allocation.
        /// </summary>
        public string RUAllocation320_query()
        {
            return this.ruAllocationSubfieldCommand.Query("EHT320");
        }
    }

    /// <summary>
    /// 802.11be multi-user (MU) settings
    /// </summary>
    public class Wlan80211beMUConfig : RemoteCommandBranch
    {
        private ESLengthCommand eSLengthCommand;
        private RuAllocationListCommand ruAllocationCommand;
        /// <summary>
        /// A query-only command named "MCS"; this branch offers no way to set it.
        /// </summary>
        private QueryCommand<Wlan80211beMUMcsIndexResult> mcsQuery;

        /// <summary>
        /// Created by Wlan80211beConfig, which passes itself as parent. This branch is named "MU",
        /// and its three commands take this as their parent.
        /// </summary>
        internal Wlan80211beMUConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "MU")
        {
            this.eSLengthCommand = new ESLengthCommand(this);
            this.ruAllocationCommand = new RuAllocationListCommand(this);
            this.mcsQuery = new QueryCommand<Wlan80211beMUMcsIndexResult>(this, "MCS");
        }

        /// <summary>
        /// Forwards to ESLengthCommand; any range check on the value is up to that command, and
        /// none happens here.
        /// </summary>
        public int ESLength
        {
            get { return this.eSLengthCommand.GetValue(); }
            set { this.eSLengthCommand.SetValue(value); }
        }

        /// <summary>
        /// Returns the RU allocation list of the EHT20 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationEHT20_query()
        {
            // The width goes out as the query argument in the form ":" + CommandName + "? EHT20";
            // the other four methods differ only in that text.
            return this.ruAllocationCommand.Query("EHT20");
        }

        /// <summary>
        /// Returns the RU allocation list of the EHT40 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationEHT40_query()
        {
            return this.ruAllocationCommand.Query("EHT40");
        }

        /// <summary>
        /// Returns the RU allocation list of the EHT80 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationEHT80_query()
        {
            return this.ruAllocationCommand.Query("EHT80");
        }

        /// <summary>
        /// Returns the RU allocation list of the EHT160 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationEHT160_query()
        {
            return this.ruAllocationCommand.Query("EHT160");
        }

        /// <summary>
        /// Returns the RU allocation list of the EHT320 PPDU, for example "208,208,115,115".
        /// </summary>
        public string RUAllocationEHT320_query()
        {
            return this.ruAllocationCommand.Query("EHT320");
        }

        /// <summary>
        /// Sends the RU allocation list: the PPDU type text first, then one value per 20 MHz subchannel.
        /// </summary>
        public void SetRUAllocation(string[] parameters)
        {
            // The array is passed on unchanged; its length, order and null are not checked here,
            // so a wrong count reaches the command as it is.
            this.ruAllocationCommand.SetValue(parameters);
        }

        public Wlan80211beMUMcsIndexResult MUMcsIndexResult()
        {
            // Runs the query through mcsQuery on every call; this class stores no result.
            return this.mcsQuery.Query();
        }
    }

    /// <summary>
    /// TB:RUAL:SUBF: the RU allocation subfield of one PPDU type, for example "TB:RUAL:SUBF HE20,3".
    /// </summary>
    internal class RUAllocationSubfieldCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Named "TB:RUAL:SUBF" and parented to the WLBE branch that creates it.
        /// </summary>
        internal RUAllocationSubfieldCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "TB:RUAL:SUBF")
        {
        }

        internal string Query(string ppduType)
        {
            // Builds ":" + CommandName + "? " + the width with the invariant culture, so "EHT40"
            // gives a text ending in "? EHT40". It returns whatever GetAndParseResponse parses
            // from the reply.
            return GetAndParseResponse(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":{0}? {1}", CommandName, ppduType));
        }

        /// <summary>
        /// The RU size of an 802.11be RU type name, for example "26" for RU26toneRU and "52+26" for RU52P26MRU.
        /// </summary>
        internal static string RuSize(object ruType)
        {
            // ToString gives an enum member's name; a null ruType throws here before any trimming.
            string name = ruType.ToString();
            // Trace for RU52P26MRU: Substring(2) drops the first two characters, leaving
            // "52P26MRU". Removing "toneRU" changes nothing, removing "MRU" leaves "52P26", and P
            // becomes "+", giving "52+26". For RU26toneRU the same steps give "26". A name shorter
            // than two characters throws ArgumentOutOfRangeException.
            return name.Substring(2).Replace("toneRU", string.Empty).Replace("MRU", string.Empty).Replace("P", "+");
        }
    }

    /// <summary>
    /// MU:RUAL: the RU allocation list of the MU PPDU of one PPDU type.
    /// </summary>
    internal class RuAllocationListCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Named "RUAL" and parented to the MU branch, which is the only creator shown.
        /// </summary>
        internal RuAllocationListCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "RUAL")
        {
        }

        internal string Query(string ppduType)
        {
            // The same query format as RUAllocationSubfieldCommand.Query, built from this
            // command's own name.
            return GetAndParseResponse(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":{0}? {1}", CommandName, ppduType));
        }
    }

    /// <summary>
    /// SFL:LIM of 802.11be: the 20, 40, 80 and 160 MHz limits the instrument holds (the 320 MHz ones are fixed).
    /// </summary>
    internal class Wlan80211beSpectralFlatnessLimitsCommand : RemoteValueParamCommand<Wlan80211beEvmSpectralFlatnessLimits>
    {
        /// <summary>
        /// Named "SFL:LIM"; only the send side is overridden, and reading is left to the base
        /// class.
        /// </summary>
        internal Wlan80211beSpectralFlatnessLimitsCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SFL:LIM")
        {
        }

        /// <summary>
        /// Values returns the table as a list. GetRange(0, 36) keeps its first 36 entries and drops
        /// any after them, and it throws ArgumentException if the list holds fewer than 36. The
        /// kept values are joined with plain commas and no spaces.
        /// </summary>
        protected override string ConvertToCommandText(Wlan80211beEvmSpectralFlatnessLimits value)
        {
            // The base table has 8 values and the 802.11be part reads 28 more (40, 80 and 160 MHz).
            return string.Join(",", LimitsTableCommand<Wlan80211beEvmSpectralFlatnessLimits>.Values(value).GetRange(0, 36));
        }
    }
}
