/*
 * Builds the configuration tree of the active segment under the "SRW" branch. The constructor
 * creates every child branch and every leaf command once, each with this as parent. The properties
 * hand out the children, or pass reads and writes to the leaf commands without keeping a value.
 * Enum settings are translated through token maps set up at construction. The standard is
 * read-only and parsed by StandardCommand. supportAx4096Qam is the only value held in this object
 * rather than passed through a command.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> CONFIGURE: the settings of the active segment and its measurements
    /// </summary>
    public class SRWirelessConfig : RemoteCommandBranch
    {
        /// <summary>
        /// Child branches and groups; each is created once, and its getter always returns that same
        /// instance.
        /// </summary>
        private SegmentConfig segment;
        private Select select;
        private PacketDetector packetDetector;
        private SpectrumConfig spectrum;
        private SrwConfIq iq;
        private TransmitPowerLimitConfig transmitPower;
        private PowerProfileLimitsConfig powerProfileLimits;
        private TrueMimoConfig trueMimo;
        private WlanConfig wlan;
        private WlanDsssConfig dsss;
        private WlanDsssEvmConfig wlanDsssEvm;
        private WlanOfdmEvmConfig wlanOfdmEvm;
        private Wlan80211aConfig wlan80211a;
        private Wlan80211bConfig wlan80211b;
        private Wlan80211gConfig wlan80211g;
        private Wlan80211nConfig wlan80211n;
        private Wlan80211acConfig wlan80211ac;
        private Wlan80211axConfig wlan80211ax;
        private Wlan80211beConfig wlan80211be;
        private Wlan80211pConfig wlan80211p;
        private BtConfig bt;
        private BleGenericConfig ble;
        private CwConfig cw;
        private GateConfigCommandGroup gate;
        private TriggerConfig trigger;

        /// <summary>
        /// Leaf commands behind the scalar properties below; their node names are set in the
        /// constructor.
        /// </summary>
        private StandardCommand standardCommand;
        private ValueParamCommand<int> numberOfPacketsCommand;
        private ValueParamCommand<int> numberOfPacketsToSkipCommand;
        private ValueParamCommand<double> packetDetectorThresholdCommand;
        private EnumParamCommand<SettlingTimePacketSyncMode> settlingTimePacketSyncCommand;
        private EnumParamCommand<DownconversionMethod> downconversionMethodCommand;
        private ValueParamCommand<double> frequencyCommand;
        private ValueParamCommand<double> powerCommand;
        private EnumParamCommand<CaptureModeSettings> captureModeCommand;
        private ValueParamCommand<double> captureTimeCommand;
        private SettlingCommand settlingCommand;
        private AutoLevelTimeCommand autoLevelTimeCommand;

        internal SRWirelessConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SRW")
        {
            this.segment = new SegmentConfig(this);
            this.select = new Select(this);
            this.packetDetector = new PacketDetector(this);
            this.spectrum = new SpectrumConfig(this);
            this.iq = new SrwConfIq(this);
            this.transmitPower = new TransmitPowerLimitConfig(this);
            this.powerProfileLimits = new PowerProfileLimitsConfig(this);
            this.trueMimo = new TrueMimoConfig(this);
            this.wlan = new WlanConfig(this);
            this.dsss = new WlanDsssConfig(this);
            this.wlanDsssEvm = new WlanDsssEvmConfig(this);
            this.wlanOfdmEvm = new WlanOfdmEvmConfig(this);
            this.wlan80211a = new Wlan80211aConfig(this);
            this.wlan80211b = new Wlan80211bConfig(this);
            this.wlan80211g = new Wlan80211gConfig(this);
            this.wlan80211n = new Wlan80211nConfig(this);
            this.wlan80211ac = new Wlan80211acConfig(this);
            this.wlan80211ax = new Wlan80211axConfig(this);
            this.wlan80211be = new Wlan80211beConfig(this);
            this.wlan80211p = new Wlan80211pConfig(this);
            this.bt = new BtConfig(this);
            this.ble = new BleGenericConfig(this);
            this.cw = new CwConfig(this);
            this.gate = new GateConfigCommandGroup(this);
            this.trigger = new TriggerConfig(this);

            // The standard reply is "token,segment name"; only the token is mapped, see StandardCommand.
            this.standardCommand = new StandardCommand(this);
            // A node name may hold a colon, as in "PACK:SKIP" and "CAPT:MODE", to reach a deeper
            // node that has no branch object of its own.
            this.numberOfPacketsCommand = new ValueParamCommand<int>(this, "PACK");
            this.numberOfPacketsToSkipCommand = new ValueParamCommand<int>(this, "PACK:SKIP");
            this.packetDetectorThresholdCommand = new ValueParamCommand<double>(this, "PDTH");
            // Map pairs an instrument token with an enum value and returns the command, so the
            // whole chain ends in the field.
            this.settlingTimePacketSyncCommand = new EnumParamCommand<SettlingTimePacketSyncMode>(this, "STPS")
                .Map("0", SettlingTimePacketSyncMode.On)
                .Map("1", SettlingTimePacketSyncMode.Off);
            this.downconversionMethodCommand = new EnumParamCommand<DownconversionMethod>(this, "DCON")
                .Map("AUTOMATIC", DownconversionMethod.Automatic)
                .Map("LOLOWER", DownconversionMethod.LOLower)
                .Map("LOUPPER", DownconversionMethod.LOUpper);
            this.frequencyCommand = new ValueParamCommand<double>(this, "FREQ");
            this.powerCommand = new ValueParamCommand<double>(this, "POW");
            this.captureModeCommand = new EnumParamCommand<CaptureModeSettings>(this, "CAPT:MODE")
                .Map("TIME", CaptureModeSettings.Time)
                .Map("PACKET", CaptureModeSettings.Packet);
            this.captureTimeCommand = new ValueParamCommand<double>(this, "CAPT:TIME");
            // Settling and auto level time use their own command classes, so their node names and
            // conversions live there.
            this.settlingCommand = new SettlingCommand(this);
            this.autoLevelTimeCommand = new AutoLevelTimeCommand(this);
        }

        /// <summary>
        /// The getters only return the instances made in the constructor, so none of them is null
        /// once construction has finished.
        /// </summary>
        public SegmentConfig Segment { get { return this.segment; } }

        public Select Select { get { return this.select; } }

        public PacketDetector PacketDetector { get { return this.packetDetector; } }

        public SpectrumConfig Spectrum { get { return this.spectrum; } }

        public SrwConfIq Iq { get { return this.iq; } }

        public TransmitPowerLimitConfig TransmitPower { get { return this.transmitPower; } }

        public PowerProfileLimitsConfig PowerProfileLimits { get { return this.powerProfileLimits; } }

        public TrueMimoConfig TrueMimo { get { return this.trueMimo; } }

        public WlanConfig Wlan { get { return this.wlan; } }

        public WlanDsssConfig Dsss { get { return this.dsss; } }

        public WlanDsssEvmConfig WlanDsssEvm { get { return this.wlanDsssEvm; } }

        public WlanOfdmEvmConfig WlanOfdmEvm { get { return this.wlanOfdmEvm; } }

        public Wlan80211aConfig Wlan80211a { get { return this.wlan80211a; } }

        public Wlan80211bConfig Wlan80211b { get { return this.wlan80211b; } }

        public Wlan80211gConfig Wlan80211g { get { return this.wlan80211g; } }

        public Wlan80211nConfig Wlan80211n { get { return this.wlan80211n; } }

        public Wlan80211acConfig Wlan80211ac { get { return this.wlan80211ac; } }

        public Wlan80211axConfig Wlan80211ax { get { return this.wlan80211ax; } }

        public Wlan80211beConfig Wlan80211be { get { return this.wlan80211be; } }

        public Wlan80211pConfig Wlan80211p { get { return this.wlan80211p; } }

        public BtConfig Bt { get { return this.bt; } }

        public BleGenericConfig Ble { get { return this.ble; } }

        public CwConfig Cw { get { return this.cw; } }

        public GateConfigCommandGroup Gate { get { return this.gate; } }

        public TriggerConfig Trigger { get { return this.trigger; } }

        /// <summary>
        /// The frequency of the active segment, in Hz.
        /// </summary>
        public double Frequency
        {
            // Like every scalar property here, the value is not stored in this object; each read
            // and each write goes through the leaf command.
            get { return this.frequencyCommand.GetValue(); }
            set { this.frequencyCommand.SetValue(value); }
        }

        /// <summary>
        /// The expected power of the active segment, in dBm.
        /// </summary>
        public double Power
        {
            get { return this.powerCommand.GetValue(); }
            set { this.powerCommand.SetValue(value); }
        }

        public CaptureModeSettings CaptureMode
        {
            get { return this.captureModeCommand.GetValue(); }
            set { this.captureModeCommand.SetValue(value); }
        }

        /// <summary>
        /// The capture time of the active segment, in seconds.
        /// </summary>
        public double CaptureTime
        {
            get { return this.captureTimeCommand.GetValue(); }
            set { this.captureTimeCommand.SetValue(value); }
        }

        /// <summary>
        /// The settling time of the active segment, in seconds.
        /// </summary>
        public double Settling
        {
            get { return this.settlingCommand.GetValue(); }
            set { this.settlingCommand.SetValue(value); }
        }

        /// <summary>
        /// The time the automatic level setting measures, in seconds.
        /// </summary>
        public double AutoLevelTime
        {
            get { return this.autoLevelTimeCommand.GetValue(); }
            set { this.autoLevelTimeCommand.SetValue(value); }
        }

        /// <summary>
        /// The standard of the active segment.
        /// </summary>
        public WirelessStandard Standard
        {
            // No setter is offered, so the standard cannot be changed through this property.
            get { return this.standardCommand.GetValue(); }
        }

        public int NumberOfPackets
        {
            get { return this.numberOfPacketsCommand.GetValue(); }
            set { this.numberOfPacketsCommand.SetValue(value); }
        }

        public int NumberOfPacketsToSkip
        {
            get { return this.numberOfPacketsToSkipCommand.GetValue(); }
            set { this.numberOfPacketsToSkipCommand.SetValue(value); }
        }

        public double PacketDetectorThreshold
        {
            get { return this.packetDetectorThresholdCommand.GetValue(); }
            set { this.packetDetectorThresholdCommand.SetValue(value); }
        }

        /// <summary>
        /// The getter returns the enum value that the token map set up in the constructor assigns
        /// to the instrument's token.
        /// </summary>
        public SettlingTimePacketSyncMode SettlingTimePacketSync
        {
            get { return this.settlingTimePacketSyncCommand.GetValue(); }
            set { this.settlingTimePacketSyncCommand.SetValue(value); }
        }

        public DownconversionMethod DownconversionMethod
        {
            get { return this.downconversionMethodCommand.GetValue(); }
            set { this.downconversionMethodCommand.SetValue(value); }
        }

        /// <summary>
        /// Whether the instrument takes the 802.11ax EVM limits of 4096QAM (14 limits); the 802.11ax and 802.11be EVM
        /// measurements set it from the number of limits the instrument returns.
        /// </summary>
        public bool supportAx4096Qam { get; set; }
    }

    /// <summary>
    /// STAN: the standard of the active segment, returned as "token,segment name".
    /// </summary>
    internal class StandardCommand : AppendCommand
    {
        /// <summary>
        /// Reads the STAN node under the branch it is given; only the conversion of the reply is
        /// changed here.
        /// </summary>
        internal StandardCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "STAN")
        {
        }

        /// <summary>
        /// Splits on every comma and keeps the first piece, so a reply "A,Seg 1" passes only "A"
        /// on. A segment name that itself holds commas cannot affect the token, and a reply without
        /// a comma is passed on whole.
        /// </summary>
        protected override WirelessStandard ConvertFromResponse(string response)
        {
            return base.ConvertFromResponse(response.Split(',')[0]);
        }
    }
}
