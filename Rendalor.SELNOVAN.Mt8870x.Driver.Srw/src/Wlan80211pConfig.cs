/*
 * Exposes the 802.11p settings as typed properties under a "WLP" branch, each one backed by a
 * command object that turns reads and writes into remote commands. The constructor builds every
 * command once and passes this branch as the parent, so no field is ever null after construction.
 * Transmit power settings sit one level lower in Wlan80211pTxPowerConfig under "POW", reached
 * through the Power property. Power-class spectral mask limits are keyed by class and bandwidth,
 * so they are written and read through a method pair that formats both keys the same way.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// 802.11p settings and limits
    /// </summary>
    public class Wlan80211pConfig : RemoteCommandBranch
    {
        private Wlan80211pDataRateCommand dataRateCommand;
        private LimitsTableCommand<Wlan80211pEvmLimits> evmLimitsCommand;
        private LimitsTableCommand<Wlan80211pTcftLimits> tcftLimitsCommand;
        private Wlan80211pScftLimitsCommand scftLimitsCommand;
        private LimitsTableCommand<Wlan80211pTcflLimits> tcflLimitsCommand;
        private LimitsTableCommand<Wlan80211pSpectralMaskLimits> spectralMaskLimitsCommand;
        private LimitsTableCommand<WlanOfdmEvmSpectralFlatnessLimits> spectralFlatnessLimitsCommand;
        private EnumParamCommand<Wlan80211pPowerClass> spectralMaskPowerClassCommand;
        private Wlan80211pTxPowerConfig power;
        private Wlan80211pSetPowerClassSpectralMaskLimitsCommand powerClassSpectralMaskLimitsCommand;
        private QueryCommand<Wlan80211pPowerClassSpectralMaskLimits> powerClassSpectralMaskLimitsQuery;

        /// <summary>
        /// Every field is set here and never reassigned anywhere in the class.
        /// </summary>
        internal Wlan80211pConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLP")
        {
            this.dataRateCommand = new Wlan80211pDataRateCommand(this);
            // Most limit tables share the generic LimitsTableCommand and differ only in result
            // type and name, while data rate and SCFT limits use their own command classes, which
            // are built with the parent only.
            this.evmLimitsCommand = new LimitsTableCommand<Wlan80211pEvmLimits>(this, "EVM:ULIM");
            this.tcftLimitsCommand = new LimitsTableCommand<Wlan80211pTcftLimits>(this, "TCFT:LIM");
            this.scftLimitsCommand = new Wlan80211pScftLimitsCommand(this);
            this.tcflLimitsCommand = new LimitsTableCommand<Wlan80211pTcflLimits>(this, "TCFL:ULIM");
            this.spectralMaskLimitsCommand = new LimitsTableCommand<Wlan80211pSpectralMaskLimits>(this, "SMAS:ULIM");
            this.spectralFlatnessLimitsCommand = new LimitsTableCommand<WlanOfdmEvmSpectralFlatnessLimits>(this, "SFL:LIM");
            // The text on the left is what the command exchanges, and the enum value on the right
            // is what callers see. Wlan80211pTxPowerConfig builds the same table for its PCL
            // command, so a new power class must be added to both.
            this.spectralMaskPowerClassCommand = new EnumParamCommand<Wlan80211pPowerClass>(this, "SMAS:PCL")
                .Map("OFF", Wlan80211pPowerClass.Off)
                .Map("A", Wlan80211pPowerClass.A)
                .Map("B", Wlan80211pPowerClass.B)
                .Map("C", Wlan80211pPowerClass.C)
                .Map("D", Wlan80211pPowerClass.D);
            this.power = new Wlan80211pTxPowerConfig(this);
            this.powerClassSpectralMaskLimitsCommand = new Wlan80211pSetPowerClassSpectralMaskLimitsCommand(this);
            // Reads go through this generic query and writes through the dedicated command above,
            // and both receive the class and bandwidth keys in the same order.
            this.powerClassSpectralMaskLimitsQuery = new QueryCommand<Wlan80211pPowerClassSpectralMaskLimits>(this, "SMAS:PCL:ULIM");
        }

        /// <summary>
        /// Each getter asks its command for the value and each setter hands the value straight on.
        /// Nothing is cached here, so two reads in a row make two GetValue calls.
        /// </summary>
        public Wlan80211pBandwidthDataRate DataRate
        {
            get { return this.dataRateCommand.GetValue(); }
            set { this.dataRateCommand.SetValue(value); }
        }

        public Wlan80211pEvmLimits EvmLimits
        {
            get { return this.evmLimitsCommand.GetValue(); }
            set { this.evmLimitsCommand.SetValue(value); }
        }

        public Wlan80211pTcftLimits TcftLimits
        {
            get { return this.tcftLimitsCommand.GetValue(); }
            set { this.tcftLimitsCommand.SetValue(value); }
        }

        public Wlan80211pScftLimits ScftLimits
        {
            get { return this.scftLimitsCommand.GetValue(); }
            set { this.scftLimitsCommand.SetValue(value); }
        }

        public Wlan80211pTcflLimits TcflLimits
        {
            get { return this.tcflLimitsCommand.GetValue(); }
            set { this.tcflLimitsCommand.SetValue(value); }
        }

        public Wlan80211pSpectralMaskLimits SpectralMaskLimits
        {
            get { return this.spectralMaskLimitsCommand.GetValue(); }
            set { this.spectralMaskLimitsCommand.SetValue(value); }
        }

        public WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.spectralFlatnessLimitsCommand.GetValue(); }
            set { this.spectralFlatnessLimitsCommand.SetValue(value); }
        }

        public Wlan80211pPowerClass SpectralMaskPowerClass
        {
            get { return this.spectralMaskPowerClassCommand.GetValue(); }
            set { this.spectralMaskPowerClassCommand.SetValue(value); }
        }

        /// <summary>
        /// Returns the sub-branch built in the constructor. There is no setter, so callers change
        /// power settings through its own properties.
        /// </summary>
        public Wlan80211pTxPowerConfig Power
        {
            get { return this.power; }
        }

        /// <summary>
        /// Sends the spectral mask limits of one power class and bandwidth: "SMAS:PCL:ULIM A,10,L1U1,L2U2,L3U3,L4U4".
        /// </summary>
        public void SetPowerClassSpectralMaskLimits(Wlan80211pPowerClassSpectralMaskLimits limits)
        {
            // The six arguments go out in a fixed order: class, bandwidth, then the limits L1U1 to
            // L4U4. Numbers use InvariantCulture so the decimal separator is always a period;
            // under a culture that writes 2.5 as "2,5", the value would otherwise split into two
            // comma-separated fields.
            this.powerClassSpectralMaskLimitsCommand.SetValue(
                limits.PowerClass.ToString(),
                PowerClassBandwidthToken(limits.Bandwidth),
                limits.UpperLimitMaskL1U1.ToString(System.Globalization.CultureInfo.InvariantCulture),
                limits.UpperLimitMaskL2U2.ToString(System.Globalization.CultureInfo.InvariantCulture),
                limits.UpperLimitMaskL3U3.ToString(System.Globalization.CultureInfo.InvariantCulture),
                limits.UpperLimitMaskL4U4.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sends the same two keys as the setter, so limits written for (A, TenMHz) are read back
        /// by passing (A, TenMHz).
        /// </summary>
        public Wlan80211pPowerClassSpectralMaskLimits GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass powerClass, Wlan80211pBandwidth bandwidth)
        {
            return this.powerClassSpectralMaskLimitsQuery.Query(powerClass.ToString(), PowerClassBandwidthToken(bandwidth));
        }

        /// <summary>
        /// FiveMHz gives "5", TenMHz gives "10", and every other value gives "20".
        /// </summary>
        private static string PowerClassBandwidthToken(Wlan80211pBandwidth bandwidth)
        {
            return bandwidth == Wlan80211pBandwidth.FiveMHz ? "5" : bandwidth == Wlan80211pBandwidth.TenMHz ? "10" : "20";
        }
    }

    /// <summary>
    /// 802.11p transmit power class and limits
    /// </summary>
    public class Wlan80211pTxPowerConfig : RemoteCommandBranch
    {
        private EnumParamCommand<Wlan80211pPowerClass> powerClassCommand;
        private Wlan80211pTxPowerLimitCommand upperLimitsCommand;
        private Wlan80211pTxPowerLowerLimitCommand lowerLimitsCommand;

        internal Wlan80211pTxPowerConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "POW")
        {
            this.powerClassCommand = new EnumParamCommand<Wlan80211pPowerClass>(this, "PCL")
                .Map("OFF", Wlan80211pPowerClass.Off)
                .Map("A", Wlan80211pPowerClass.A)
                .Map("B", Wlan80211pPowerClass.B)
                .Map("C", Wlan80211pPowerClass.C)
                .Map("D", Wlan80211pPowerClass.D);
            // Upper limits use the name-taking class below, while lower limits use a separate
            // class built with the parent only.
            this.upperLimitsCommand = new Wlan80211pTxPowerLimitCommand(this, "ULIM");
            this.lowerLimitsCommand = new Wlan80211pTxPowerLowerLimitCommand(this);
        }

        public Wlan80211pPowerClass PowerClass
        {
            get { return this.powerClassCommand.GetValue(); }
            set { this.powerClassCommand.SetValue(value); }
        }

        public Wlan80211pTxPowerLimits UpperLimits
        {
            get { return this.upperLimitsCommand.GetValue(); }
            set { this.upperLimitsCommand.SetValue(value); }
        }

        public Wlan80211pTxPowerLimits LowerLimits
        {
            get { return this.lowerLimitsCommand.GetValue(); }
            set { this.lowerLimitsCommand.SetValue(value); }
        }
    }

    /// <summary>
    /// The transmit power limits of the four 802.11p power classes (A, B, C, D).
    /// </summary>
    internal class Wlan80211pTxPowerLimitCommand : LimitsTableCommand<Wlan80211pTxPowerLimits>
    {
        /// <summary>
        /// Adds nothing to LimitsTableCommand beyond fixing the result type to
        /// Wlan80211pTxPowerLimits, so the caller picks the command name, as "ULIM" does above.
        /// </summary>
        internal Wlan80211pTxPowerLimitCommand(IRemoteCommandBranch remoteCommandParentBranch, string commandName)
            : base(remoteCommandParentBranch, commandName)
        {
        }
    }
}
