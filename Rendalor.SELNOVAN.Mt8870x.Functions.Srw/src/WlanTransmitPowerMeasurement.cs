/*
 * Configures and reads a transmit power and crest factor measurement for one capture segment of an
 * Mt8870xSrw instrument, keeping local settings, change flags and limits that are copied to and
 * from the instrument configuration. ReadSettings loads the enable state, gate assignments, power
 * class and the two power class limit objects and then clears the change flags, while
 * ApplySettings writes back only what is flagged as changed unless forceUpdate is set. Limits take
 * one of two layouts chosen by segmentSupports80211pPowerClass: two generic upper and lower
 * limits, or ten limits in TxPowerLimitsIndex order grouped into five tabs, from which UpperLimit
 * and LowerLimit select by PowerClass. Results are fetched as a summary or per packet into
 * WlanTransmitPowerResult.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanTransmitPowerMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Passed as the second argument of the summary fetch in ReadSummaryResults.
        /// </summary>
        public const int ExtensionCode0 = 1;

        private const string TransmitPowerStateName = "TransmitPower";
        private const string CrestFactorStateName = "CrestFactor";
        private const Wlan80211pPowerClass DefaultPowerClass = Wlan80211pPowerClass.Off;

        /// <summary>
        /// Both limit objects stay null until ReadSettings or ApplySettings loads them from the
        /// instrument, and the power class limit lambdas in Initialize80211pLimits read and write
        /// them.
        /// </summary>
        private Wlan80211pTxPowerLimits upperPowerClassLimits;
        private Wlan80211pTxPowerLimits lowerPowerClassLimits;
        private ConfigLimitsStd noPowerClassLimitsConfigStd;
        private ConfigLimitsStd powerClassALimitsConfigStd;
        private ConfigLimitsStd powerClassBLimitsConfigStd;
        private ConfigLimitsStd powerClassCLimitsConfigStd;
        private ConfigLimitsStd powerClassDLimitsConfigStd;
        private readonly string noPowerClassLimitsTabName = "No Power Class";
        private readonly string powerClassALimitsTabName = "802.11p" + Environment.NewLine + "(Power Class A)";
        private readonly string powerClassBLimitsTabName = "802.11p" + Environment.NewLine + "(Power Class B)";
        private readonly string powerClassCLimitsTabName = "802.11p" + Environment.NewLine + "(Power Class C)";
        private readonly string powerClassDLimitsTabName = "802.11p" + Environment.NewLine + "(Power Class D)";
        private string initialLimitsTabName;
        /// <summary>
        /// The order must match the order of AddLimit calls in Create80211pLimits, upper then lower
        /// for each class, so each member's value is its position in MeasurementLimits; for example
        /// PowerClassBLower is 5.
        /// </summary>
        private enum TxPowerLimitsIndex
        {
            NoPowerClassUpper = 0, NoPowerClassLower,
            PowerClassAUpper, PowerClassALower,
            PowerClassBUpper, PowerClassBLower,
            PowerClassCUpper, PowerClassCLower,
            PowerClassDUpper, PowerClassDLower
        }

        private Wlan80211pPowerClass powerClass;
        /// <summary>
        /// Set by the PowerClass setter and cleared by ResetSettingsChangedFlags; ApplySettings
        /// writes the power class to the instrument only when this is true or forceUpdate is set.
        /// </summary>
        private bool powerClassChanged;
        private WlanTransmitPowerResult wlanTransmitPowerResult;
        private MeasurementGateConfiguration measurementGateConfiguration;
        private MeasurementLimit upperLimit;
        private MeasurementLimit lowerLimit;
        /// <summary>
        /// Decides which limit layout is used and whether the power class tabs exist; it is
        /// computed in the main constructor and again in Initialize.
        /// </summary>
        private bool segmentSupports80211pPowerClass;

        private bool disposed;

        /// <summary>
        /// Creates only the measurement states and defaults; no gate configuration or limits exist
        /// until Initialize runs.
        /// </summary>
        internal WlanTransmitPowerMeasurement()
        {
            AddMeasurementStates();

            ResetSettingsChangedFlags();
            SetDefaultValues();
        }

        internal WlanTransmitPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // Power class support needs all three conditions: the segment implements
            // IWlan80211pConfig, the instrument option is on, and the segment's standard is not
            // one of the 80+80 standards listed in SegmentIs80_80.
            segmentSupports80211pPowerClass = (segment is IWlan80211pConfig) &&
                Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn && !SegmentIs80_80();

            // The gate configuration and limits need the instrument and segment, so they are built
            // after the base constructor and before the defaults are set.
            CreateGateConfiguration();
            CreateLimits();
            InitializeLimits();
            AddMeasurementStates();

            ResetSettingsChangedFlags();
            SetDefaultValues();

            // This subscription keeps initialLimitsTabName in step with later PowerClass changes.
            PropertyChanged += new PropertyChangedEventHandler(PropertyChangedHandler);
        }

        [XmlIgnore]
        [DoNotDisplay]
        public WlanTransmitPowerResult WlanTransmitPowerResult
        {
            get
            {
                return wlanTransmitPowerResult;
            }
            private set
            {
                wlanTransmitPowerResult = value;
                OnPropertyChanged(() => WlanTransmitPowerResult);
            }
        }

        [DoNotDisplay]
        public MeasurementGateConfiguration GateConfiguration { get { return measurementGateConfiguration; } set { measurementGateConfiguration = value; } }

        [DoNotDisplay]
        public MeasurementLimit UpperLimit
        {
            get
            {
                MeasurementLimit rtnUpperLimit = upperLimit;
                // Without power class support the generic upperLimit is returned; with support the
                // generic field is never assigned and the limit is chosen from the ten-entry list
                // instead.
                if (segmentSupports80211pPowerClass)
                {
                    Wlan80211pPowerClass segPowerClass;
                    segPowerClass = PowerClass;

                    // For an auto-identified OFDM segment the power class counts only when the
                    // identified standard is WLan_P; any other standard falls back to Off, so
                    // PowerClass C with a non-P standard returns index 0, NoPowerClassUpper.
                    if (Segment is WlanOfdmAutoIdentifySegment)
                    {
                        var wlanOfdmAutoSegment = Segment as WlanOfdmAutoIdentifySegment;
                        //If StndA50 is selected, PowerClass should be StndA.Upper, otherwise unspecified
                        if (wlanOfdmAutoSegment.AutoIdWirelessStandard != WirelessStandard.WLan_P)
                            segPowerClass = Wlan80211pPowerClass.Off;
                    }

                    switch (segPowerClass)
                    {
                        case Wlan80211pPowerClass.A:
                            rtnUpperLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassAUpper];
                            break;
                        case Wlan80211pPowerClass.B:
                            rtnUpperLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassBUpper];
                            break;
                        case Wlan80211pPowerClass.C:
                            rtnUpperLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassCUpper];
                            break;
                        case Wlan80211pPowerClass.D:
                            rtnUpperLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassDUpper];
                            break;
                        case Wlan80211pPowerClass.Off:
                        default:
                            rtnUpperLimit = MeasurementLimits[(int)TxPowerLimitsIndex.NoPowerClassUpper];
                            break;
                    }
                }
                return rtnUpperLimit;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit LowerLimit
        {
            get
            {
                // Mirrors UpperLimit with the lower entries; for PowerClass D this returns index
                // 9, PowerClassDLower.
                MeasurementLimit rtnLowerLimit = lowerLimit;
                if (segmentSupports80211pPowerClass)
                {
                    Wlan80211pPowerClass segPowerClass;
                    segPowerClass = PowerClass;

                    if (Segment is WlanOfdmAutoIdentifySegment)
                    {
                        var wlanOfdmAutoSegment = Segment as WlanOfdmAutoIdentifySegment;
                        //If StndA50 is selected, PowerClass should be StndA.Upper, otherwise unspecified
                        if (wlanOfdmAutoSegment.AutoIdWirelessStandard != WirelessStandard.WLan_P)
                            segPowerClass = Wlan80211pPowerClass.Off;
                    }

                    switch (segPowerClass)
                    {
                        case Wlan80211pPowerClass.A:
                            rtnLowerLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassALower];
                            break;
                        case Wlan80211pPowerClass.B:
                            rtnLowerLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassBLower];
                            break;
                        case Wlan80211pPowerClass.C:
                            rtnLowerLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassCLower];
                            break;
                        case Wlan80211pPowerClass.D:
                            rtnLowerLimit = MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassDLower];
                            break;
                        case Wlan80211pPowerClass.Off:
                        default:
                            rtnLowerLimit = MeasurementLimits[(int)TxPowerLimitsIndex.NoPowerClassLower];
                            break;
                    }
                }
                return rtnLowerLimit;
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public ConfigLimitsAll TxPowerLimitsConfig
        {
            get
            {
                // Returns null without power class support; otherwise a new collection is built on
                // each read, holding the five tabs in fixed order with InitialTabName set to the
                // tab of the current PowerClass.
                ConfigLimitsAll txPowerLimitsConfig = null;
                if (segmentSupports80211pPowerClass)
                {
                    txPowerLimitsConfig = new ConfigLimitsAll();
                    txPowerLimitsConfig.Add(noPowerClassLimitsConfigStd);
                    txPowerLimitsConfig.Add(powerClassALimitsConfigStd);
                    txPowerLimitsConfig.Add(powerClassBLimitsConfigStd);
                    txPowerLimitsConfig.Add(powerClassCLimitsConfigStd);
                    txPowerLimitsConfig.Add(powerClassDLimitsConfigStd);
                    txPowerLimitsConfig.InitialTabName = initialLimitsTabName;
                }
                return txPowerLimitsConfig;
            }
        }

        [DoNotDisplay]
        public bool TransmitPowerEnabled { get { return MeasurementStates[TransmitPowerStateName]; } set { MeasurementStates[TransmitPowerStateName] = value; } }

        [DoNotDisplay]
        public bool CrestFactorEnabled { get { return MeasurementStates[CrestFactorStateName]; } set { MeasurementStates[CrestFactorStateName] = value; } }

        [DoNotDisplay]
        public Wlan80211pPowerClass PowerClass
        {
            get { return powerClass; }
            set
            {
                // Assigning the same class is a no-op, so neither the change flag nor
                // PropertyChanged fires.
                if (powerClass != value)
                {
                    powerClass = value;
                    powerClassChanged = true;
                    OnPropertyChanged(() => PowerClass);
                }
            }
        }

        public override void ReadSummaryResults()
        {
            int segmentNumber = Segment.SegmentNumber;

            // Replaces the whole result object and raises PropertyChanged for it, just as
            // ReadPacketResult does for one packet.
            WlanTransmitPowerResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.TransmitPower(segmentNumber, ExtensionCode0);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;

            WlanTransmitPowerResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.TransmitPower(segmentNumber, packetIndex);
        }

        public override void ReadSettings()
        {
            // The single instrument selection switch drives both sub-measurements, so transmit
            // power and crest factor are always enabled or disabled together here.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitPower;
            TransmitPowerEnabled = Enabled;
            CrestFactorEnabled = Enabled;

            GateConfiguration.ReadSettings();

            // Assigning PowerClass sets powerClassChanged, but the reset at the end of this method
            // clears it, so values loaded from the instrument are not treated as pending changes.
            PowerClass = Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.PowerClass;
            upperPowerClassLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.UpperLimits;
            lowerPowerClassLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.LowerLimits;

            base.ReadSettings();

            // Cleared after base.ReadSettings so the load itself does not mark the enable state as
            // changed.
            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // Loads the power class limit objects if ReadSettings has not run yet, so the
            // write-back below never sends null.
            if (upperPowerClassLimits == null)
                upperPowerClassLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.UpperLimits;
            if (lowerPowerClassLimits == null)
                lowerPowerClassLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.LowerLimits;

            // Only the A to D tabs are checked because their limits write into the power class
            // limit objects; the No Power Class tab's limits read and write the instrument's
            // TransmitPower limits directly. The tabs are null without power class support, which
            // leaves this false.
            bool powerClassLimitsChanged = (powerClassALimitsConfigStd != null && powerClassALimitsConfigStd.Changed)
                || (powerClassBLimitsConfigStd != null && powerClassBLimitsConfigStd.Changed)
                || (powerClassCLimitsConfigStd != null && powerClassCLimitsConfigStd.Changed)
                || (powerClassDLimitsConfigStd != null && powerClassDLimitsConfigStd.Changed);

            // Writes go in a fixed order: enable state, gate assignments, base settings, power
            // class, then the two limit objects.
            if (EnabledChanged || forceUpdate)
                Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitPower = Enabled;

            GateConfiguration.ApplySettings(forceUpdate);

            base.ApplySettings(forceUpdate);

            if (powerClassChanged || forceUpdate)
                Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.PowerClass = PowerClass;
            // A change in any one of the four tabs writes back both whole objects, upper and
            // lower.
            if (powerClassLimitsChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.UpperLimits = upperPowerClassLimits;
                Mt8870xSrw.Config.SRWireless.Wlan80211p.Power.LowerLimits = lowerPowerClassLimits;
            }

            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            // Recomputed because the segment passed in here may differ from the one used at
            // construction.
            segmentSupports80211pPowerClass = (segment is IWlan80211pConfig) &&
                Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn && !SegmentIs80_80();

            // Calls Initialize on the existing gate configuration rather than creating one, so
            // GateConfiguration must already hold an object when this runs.
            InitializeGateConfiguration();
            CreateLimits();
            InitializeLimits();
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls unsubscribe and call base.Dispose only once.
            if (!disposed)
            {
                // Removing a newly created delegate works because delegates compare equal by
                // target and method.
                PropertyChanged -= new PropertyChangedEventHandler(PropertyChangedHandler);
                if (measurementGateConfiguration != null)
                {
                    measurementGateConfiguration.PropertyChanged -= GateConfigurationPropertyChanged;
                }
                base.Dispose(disposing);

                disposed = true;
            }
        }

        protected void CreateLimits()
        {
            if (segmentSupports80211pPowerClass)
            {
                // Existing limits are kept as they are; the ten entries are created only into an
                // empty list.
                if (MeasurementLimits.Count == 0)
                    Create80211pLimits();
            }
            else
                CreateGenericLimits();
        }

        protected void CreateGenericLimits()
        {
            // An empty list gets two new limits; otherwise the first two existing entries are
            // taken as upper and lower.
            if (MeasurementLimits.Count == 0)
            {
                upperLimit = new MeasurementLimit("Transmit Power Upper Limit", "dBm");
                lowerLimit = new MeasurementLimit("Transmit Power Lower Limit", "dBm");

                AddLimit(upperLimit);
                AddLimit(lowerLimit);
            }
            else
            {
                upperLimit = MeasurementLimits[0];
                lowerLimit = MeasurementLimits[1];
            }
        }

        /// <summary>
        /// Adds ten limits as five upper and lower pairs; the names repeat because the tabs, not
        /// the names, tell the classes apart.
        /// </summary>
        protected void Create80211pLimits()
        {
            AddLimit(new MeasurementLimit("Transmit Power Upper Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Lower Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Upper Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Lower Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Upper Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Lower Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Upper Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Lower Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Upper Limit", "dBm"));
            AddLimit(new MeasurementLimit("Transmit Power Lower Limit", "dBm"));
        }

        protected void InitializeLimits()
        {
            if (segmentSupports80211pPowerClass)
            {
                // Creates the ten entries if the list is empty so the indexing below finds them; a
                // non-empty list is assumed to hold ten entries in enum order.
                if (MeasurementLimits.Count == 0)
                    Create80211pLimits();
                Initialize80211pLimits();
            }
            else
                InitializeGenericLimits();
        }

        protected void InitializeGenericLimits()
        {
            // Binds each limit to the instrument's TransmitPower limits through a getter and
            // setter pair; the same bindings and arguments are used for the No Power Class pair in
            // Initialize80211pLimits.
            upperLimit.Initialize(1,
                                  () => Mt8870xSrw.Config.SRWireless.TransmitPower.UpperLimit,
                                  x => Mt8870xSrw.Config.SRWireless.TransmitPower.UpperLimit = x,
                                  2, 100, -100, 30);

            lowerLimit.Initialize(1,
                                  () => Mt8870xSrw.Config.SRWireless.TransmitPower.LowerLimit,
                                  x => Mt8870xSrw.Config.SRWireless.TransmitPower.LowerLimit = x,
                                  2, 100, -100, -10);
        }

        protected void Initialize80211pLimits()
        {
            MeasurementLimits[(int)TxPowerLimitsIndex.NoPowerClassUpper].Initialize(1,
                                  () => Mt8870xSrw.Config.SRWireless.TransmitPower.UpperLimit,
                                  x => Mt8870xSrw.Config.SRWireless.TransmitPower.UpperLimit = x,
                                  2, 100, -100, 30);
            MeasurementLimits[(int)TxPowerLimitsIndex.NoPowerClassLower].Initialize(1,
                                  () => Mt8870xSrw.Config.SRWireless.TransmitPower.LowerLimit,
                                  x => Mt8870xSrw.Config.SRWireless.TransmitPower.LowerLimit = x,
                                  2, 100, -100, -10);
            // The lambdas read upperPowerClassLimits and lowerPowerClassLimits when invoked, not
            // when created, so they always act on the objects most recently loaded by ReadSettings
            // or ApplySettings.
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassAUpper].Initialize(1,
                                  () => upperPowerClassLimits.PowerClassALimit,
                                  x => upperPowerClassLimits.PowerClassALimit = x,
                                  2, 100, -100, 0);
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassALower].Initialize(1,
                                  () => lowerPowerClassLimits.PowerClassALimit,
                                  x => lowerPowerClassLimits.PowerClassALimit = x,
                                  2, 100, -100, -10);
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassBUpper].Initialize(1,
                                  () => upperPowerClassLimits.PowerClassBLimit,
                                  x => upperPowerClassLimits.PowerClassBLimit = x,
                                  2, 100, -100, 0);
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassBLower].Initialize(1,
                                  () => lowerPowerClassLimits.PowerClassBLimit,
                                  x => lowerPowerClassLimits.PowerClassBLimit = x,
                                  2, 100, -100, -10);
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassCUpper].Initialize(1,
                                  () => upperPowerClassLimits.PowerClassCLimit,
                                  x => upperPowerClassLimits.PowerClassCLimit = x,
                                  2, 100, -100, 0);
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassCLower].Initialize(1,
                                  () => lowerPowerClassLimits.PowerClassCLimit,
                                  x => lowerPowerClassLimits.PowerClassCLimit = x,
                                  2, 100, -100, -10);
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassDUpper].Initialize(1,
                                  () => upperPowerClassLimits.PowerClassDLimit,
                                  x => upperPowerClassLimits.PowerClassDLimit = x,
                                  2, 100, -100, 0);
            MeasurementLimits[(int)TxPowerLimitsIndex.PowerClassDLower].Initialize(1,
                                  () => lowerPowerClassLimits.PowerClassDLimit,
                                  x => lowerPowerClassLimits.PowerClassDLimit = x,
                                  2, 100, -100, -10);

            // Each tab takes the two entries of its class by literal index, 0 and 1 for no class
            // up to 8 and 9 for class D, which must stay aligned with TxPowerLimitsIndex.
            noPowerClassLimitsConfigStd = new ConfigLimitsStd80211pPowerClass(noPowerClassLimitsTabName, LimitBandwidth.None,
                Wlan80211pPowerClass.Off);
            noPowerClassLimitsConfigStd.Add(MeasurementLimits[0]);
            noPowerClassLimitsConfigStd.Add(MeasurementLimits[1]);
            powerClassALimitsConfigStd = new ConfigLimitsStd80211pPowerClass(powerClassALimitsTabName, LimitBandwidth.None,
                Wlan80211pPowerClass.A);
            powerClassALimitsConfigStd.Add(MeasurementLimits[2]);
            powerClassALimitsConfigStd.Add(MeasurementLimits[3]);
            powerClassBLimitsConfigStd = new ConfigLimitsStd80211pPowerClass(powerClassBLimitsTabName, LimitBandwidth.None,
                Wlan80211pPowerClass.B);
            powerClassBLimitsConfigStd.Add(MeasurementLimits[4]);
            powerClassBLimitsConfigStd.Add(MeasurementLimits[5]);
            powerClassCLimitsConfigStd = new ConfigLimitsStd80211pPowerClass(powerClassCLimitsTabName, LimitBandwidth.None,
                Wlan80211pPowerClass.C);
            powerClassCLimitsConfigStd.Add(MeasurementLimits[6]);
            powerClassCLimitsConfigStd.Add(MeasurementLimits[7]);
            powerClassDLimitsConfigStd = new ConfigLimitsStd80211pPowerClass(powerClassDLimitsTabName, LimitBandwidth.None,
                Wlan80211pPowerClass.D);
            powerClassDLimitsConfigStd.Add(MeasurementLimits[8]);
            powerClassDLimitsConfigStd.Add(MeasurementLimits[9]);
        }

        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises the gate configuration's property name from this measurement so that
            // listeners bound here also see gate changes.
            OnPropertyChanged(e.PropertyName);
        }

        private void CreateGateConfiguration()
        {
            measurementGateConfiguration = new MeasurementGateConfiguration(this,
                Mt8870xSrw.Config.SRWireless.Wlan.TransmitPower.GateAssignments,
                Segment.MeasurementGates,
                "Gate Configuration for Transmit Power and Crest Factor Measurements");
            measurementGateConfiguration.PropertyChanged += GateConfigurationPropertyChanged;
        }

        private void InitializeGateConfiguration()
        {
            measurementGateConfiguration.Initialize(this,
                Mt8870xSrw.Config.SRWireless.Wlan.TransmitPower.GateAssignments,
                Segment.MeasurementGates,
                "Gate Configuration for Transmit Power and Crest Factor Measurements");
            measurementGateConfiguration.PropertyChanged += GateConfigurationPropertyChanged;
        }

        private void AddMeasurementStates()
        {
            MeasurementStates.Add(TransmitPowerStateName);
            MeasurementStates.Add(CrestFactorStateName);
        }

        private void ResetSettingsChangedFlags()
        {
            powerClassChanged = false;
        }

        private void SetDefaultValues()
        {
            // Assigns the field directly, bypassing the setter, so setting the default neither
            // marks a change nor raises PropertyChanged; the tab name is therefore updated
            // explicitly next.
            powerClass = DefaultPowerClass;
            UpdateInitialLimitsTabName();
        }

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only PowerClass changes affect the initial tab; other property names, including
            // those forwarded from the gate configuration, are ignored.
            if (e.PropertyName == "PowerClass")
                UpdateInitialLimitsTabName();
        }

        private void UpdateInitialLimitsTabName()
        {
            // Any value other than A to D, including Off, selects the No Power Class tab.
            switch (PowerClass)
            {
                case Wlan80211pPowerClass.A:
                    initialLimitsTabName = powerClassALimitsTabName;
                    break;
                case Wlan80211pPowerClass.B:
                    initialLimitsTabName = powerClassBLimitsTabName;
                    break;
                case Wlan80211pPowerClass.C:
                    initialLimitsTabName = powerClassCLimitsTabName;
                    break;
                case Wlan80211pPowerClass.D:
                    initialLimitsTabName = powerClassDLimitsTabName;
                    break;
                case Wlan80211pPowerClass.Off:
                default:
                    initialLimitsTabName = noPowerClassLimitsTabName;
                    break;
            }
        }


        /// <summary>
        /// Matches seven 80+80 standards, sequential or concurrent, SISO or true MIMO, and these
        /// segments get only the generic limits.
        /// </summary>
        private bool SegmentIs80_80()
        {
            return (Segment.Standard == WirelessStandard.Wlan_Seq_80_80_Siso) ||
                   (Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_M) ||
                   (Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_S) ||
                   (Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_M) ||
                   (Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_S) ||
                   (Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M) ||
                   (Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S);
        }
    }
}
