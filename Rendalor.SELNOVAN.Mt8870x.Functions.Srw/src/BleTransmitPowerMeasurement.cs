/*
 * Runs one capture segment's BLE transmit power measurement: it switches the instrument's transmit
 * power selection, fetches summary or per-packet results into BleTransmitPowerResult, and keeps
 * six measurement limits bound to instrument configuration values. The constructor and Initialize
 * both run CreateLimits before InitializeLimits, because InitializeLimits calls Initialize on the
 * limit fields that CreateLimits fills. Three limits form the BLE group and three the CTE group.
 * The CTE group is bound and offered only when WlanSTATSRWVERS.OptionCheckTB_160MHz returns at
 * least 20060. A segment PropertyChanged subscription keeps the initial limits tab in step with
 * the segment's BLE packet type, and Dispose removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BleTransmitPowerMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Holds whichever result ReadSummaryResults or ReadPacketResult fetched last, and is left
        /// out of serialization.
        /// </summary>
        [NonSerialized]
        private BleTransmitPowerResult bleTransmitPowerResult;
        /// <summary>
        /// Groups the three BLE limits under the BLE tab; InitializeLimits replaces it with a new
        /// group each time it runs.
        /// </summary>
        [NonSerialized]
        private ConfigLimitsStd transmitPowerLimitsConfigStd;
        /// <summary>
        /// Groups the three CTE limits, and is assigned only when InitializeLimits sees an option
        /// value of at least 20060.
        /// </summary>
        [NonSerialized]
        private ConfigLimitsStd transmitPowerCTELimitsConfigStd;

        /// <summary>
        /// These fields refer to the same objects as entries in the base MeasurementLimits list,
        /// because CreateLimits either registers them there or reads them back from it.
        /// </summary>
        private MeasurementLimit crestFactorUpperLimit;
        private MeasurementLimit averagePowerUpperLimit;
        private MeasurementLimit averagePowerLowerLimit;

        private MeasurementLimit cteCrestFactorUpperLimit;
        private MeasurementLimit cteAveragePowerUpperLimit;
        private MeasurementLimit cteAveragePowerLowerLimit;

        /// <summary>
        /// LimitsTabName reports limitsTabName, and TransmitPowerLimitsConfig opens on
        /// initialLimitsTabName; both start as BLE, and UpdateInitialLimitsTabName sets both to the
        /// same value.
        /// </summary>
        private string limitsTabName = BLELimitsName;
        private string initialLimitsTabName = BLELimitsName;

        private const string BLELimitsName = "BLE";
        private const string CTELimitsName = "CTE";

        /// <summary>
        /// Lets Dispose detach the segment handler and run base disposal once, even when Dispose is
        /// called more than once.
        /// </summary>
        private bool disposed = false;

        internal BleTransmitPowerMeasurement()
        { }

        /// <summary>
        /// The tab name is not worked out here, so it stays BLE until the segment raises a packet
        /// type change.
        /// </summary>
        internal BleTransmitPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            CreateLimits();
            InitializeLimits();
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
        }

        [DoNotDisplay]
        [XmlIgnore]
        public string LimitsTabName
        {
            get { return limitsTabName; }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public BleTransmitPowerResult BleTransmitPowerResult
        {
            get { return bleTransmitPowerResult; }
            private set
            {
                bleTransmitPowerResult = value;
                // Raising the change on every assignment lets listeners see each new fetch, even
                // when the new result equals the old one.
                OnPropertyChanged(() => BleTransmitPowerResult);
            }
        }

        #region MeasurementLimits

        [DoNotDisplay]
        public MeasurementLimit AveragePowerUpperLimit
        {
            get { return averagePowerUpperLimit; }
        }
        [DoNotDisplay]
        public MeasurementLimit AveragePowerLowerLimit
        {
            get { return averagePowerLowerLimit; }
        }
        [DoNotDisplay]
        public MeasurementLimit CrestFactorUpperLimit
        {
            get { return crestFactorUpperLimit; }
        }

        [DoNotDisplay]
        public MeasurementLimit CTEAveragePowerUpperLimit
        {
            get { return cteAveragePowerUpperLimit; }
        }
        [DoNotDisplay]
        public MeasurementLimit CTEAveragePowerLowerLimit
        {
            get { return cteAveragePowerLowerLimit; }
        }
        [DoNotDisplay]
        public MeasurementLimit CTECrestFactorUpperLimit
        {
            get { return cteCrestFactorUpperLimit; }
        }




        [DoNotDisplay]
        [XmlIgnore]
        public ConfigLimitsAll TransmitPowerLimitsConfig
        {
            get
            {
                // A new ConfigLimitsAll is built on each read. The BLE group comes first, and the
                // CTE group follows only when the option value is 20060 or more. For example,
                // 20059 yields a single BLE group.
                ConfigLimitsAll configLimitsAll = new ConfigLimitsAll();
                configLimitsAll.Add(transmitPowerLimitsConfigStd);
                int option = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (option >= 20060)
                {
                    configLimitsAll.Add(transmitPowerCTELimitsConfigStd);
                }
                configLimitsAll.InitialTabName = initialLimitsTabName;
                return configLimitsAll;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Uses the segment's number to fetch the aggregated result; the private setter then raises
        /// the change notification.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segment = Segment.SegmentNumber;
            BleTransmitPowerResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.TransmitPower(segment);
        }

        /// <summary>
        /// Same as ReadSummaryResults but fetches one packet, passing packetIndex through
        /// unchanged.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segment = Segment.SegmentNumber;
            BleTransmitPowerResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.TransmitPower(segment, packetIndex);
        }

        /// <summary>
        /// Enabled is copied from the instrument before base.ReadSettings runs. EnabledChanged is
        /// then cleared, so a later ApplySettings does not treat the value just read as a user
        /// change.
        /// </summary>
        public override void ReadSettings()
        {
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Ble.TransmitPower;
            base.ReadSettings();
            EnabledChanged = false;
        }

        /// <summary>
        /// The instrument is written only when three things hold: the option value is at least
        /// 20060, Enabled changed or forceUpdate is set, and the instrument value differs from
        /// ShareEnabled. For example, ShareEnabled true with the instrument already true skips the
        /// write. base.ApplySettings runs in every case.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            int valueCheckTB = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (valueCheckTB >= 20060)
            {
                if ((EnabledChanged) || (forceUpdate))
                {
                    if (Mt8870xSrw.Config.SRWireless.Select.Ble.TransmitPower != ShareEnabled)
                    {
                        Mt8870xSrw.Config.SRWireless.Select.Ble.TransmitPower = ShareEnabled;
                    }
                }
            }
            base.ApplySettings(forceUpdate);
            EnabledChanged = false;
        }

        #endregion

        /// <summary>
        /// Rebinds an existing object. After base initialization, CreateLimits reuses any limits
        /// already in MeasurementLimits by position rather than adding duplicates, and
        /// InitializeLimits attaches new instrument getters and setters.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
        }

        /// <summary>
        /// Removing a newly built delegate works because delegate equality compares the target and
        /// the method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                Segment.PropertyChanged -= new PropertyChangedEventHandler(SegmentPropertyChanged);
                base.Dispose(disposing);
                disposed = true;
            }
        }

        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        #region Methods

        /// <summary>
        /// The existing limit count decides which path runs. Zero means a fresh object, so all six
        /// limits are created and registered. Three means only the BLE limits exist, so those are
        /// reused and the CTE objects are created and registered with AddLimit. Any other count
        /// is read by position, so indexes 0 to 5 must keep this order: crest factor, average
        /// upper, average lower, then the same three for CTE.
        /// </summary>
        private void CreateLimits()
        {
            if (MeasurementLimits.Count == 0)
            {
                crestFactorUpperLimit = new MeasurementLimit("Crest Factor Upper Limit", "dBm");
                averagePowerUpperLimit = new MeasurementLimit("Average Power Upper Limit", "dBm");
                averagePowerLowerLimit = new MeasurementLimit("Average Power Lower Limit", "dBm");
                cteCrestFactorUpperLimit = new MeasurementLimit("Crest Factor Upper Limit", "dBm");
                cteAveragePowerUpperLimit = new MeasurementLimit("Average Power Upper Limit", "dBm");
                cteAveragePowerLowerLimit = new MeasurementLimit("Average Power Lower Limit", "dBm");
                AddLimit(crestFactorUpperLimit);
                AddLimit(averagePowerUpperLimit);
                AddLimit(averagePowerLowerLimit);
                AddLimit(cteCrestFactorUpperLimit);
                AddLimit(cteAveragePowerUpperLimit);
                AddLimit(cteAveragePowerLowerLimit);
            }
            else if (MeasurementLimits.Count == 3)
            {
                crestFactorUpperLimit = MeasurementLimits[0];
                averagePowerUpperLimit = MeasurementLimits[1];
                averagePowerLowerLimit = MeasurementLimits[2];
                cteCrestFactorUpperLimit = new MeasurementLimit("Crest Factor Upper Limit", "dBm");
                cteAveragePowerUpperLimit = new MeasurementLimit("Average Power Upper Limit", "dBm");
                cteAveragePowerLowerLimit = new MeasurementLimit("Average Power Lower Limit", "dBm");
                AddLimit(cteCrestFactorUpperLimit);
                AddLimit(cteAveragePowerUpperLimit);
                AddLimit(cteAveragePowerLowerLimit);
            }
            else
            {
                crestFactorUpperLimit = MeasurementLimits[0];
                averagePowerUpperLimit = MeasurementLimits[1];
                averagePowerLowerLimit = MeasurementLimits[2];
                cteCrestFactorUpperLimit = MeasurementLimits[3];
                cteAveragePowerUpperLimit = MeasurementLimits[4];
                cteAveragePowerLowerLimit = MeasurementLimits[5];
            }
        }

        private void InitializeLimits()
        {
            // Each lambda reads Mt8870xSrw when it runs, not when this call runs, so the limits
            // follow whatever instrument object the measurement holds at that time. The final
            // argument differs per limit: 3, 10 and -20 here.
            crestFactorUpperLimit.Initialize(1, () => Mt8870xSrw.Config.SRWireless.Ble.CrestFactor.UpperLimit,
                x => Mt8870xSrw.Config.SRWireless.Ble.CrestFactor.UpperLimit = x, 2, 100, -100, 3);

            averagePowerUpperLimit.Initialize(1, () => Mt8870xSrw.Config.SRWireless.Ble.AveragePower.UpperLimit,
                x => Mt8870xSrw.Config.SRWireless.Ble.AveragePower.UpperLimit = x, 2, 100, -100, 10);

            averagePowerLowerLimit.Initialize(1, () => Mt8870xSrw.Config.SRWireless.Ble.AveragePower.LowerLimit,
                x => Mt8870xSrw.Config.SRWireless.Ble.AveragePower.LowerLimit = x, 2, 100, -100, -20);

            // A new BLE group tied to packet type B1LE is created on every call and filled in
            // limit index order.
            transmitPowerLimitsConfigStd = new ConfigLimitsStdBlePacketType(BLELimitsName, BlePacketType.B1LE);
            transmitPowerLimitsConfigStd.Add(crestFactorUpperLimit);
            transmitPowerLimitsConfigStd.Add(averagePowerUpperLimit);
            transmitPowerLimitsConfigStd.Add(averagePowerLowerLimit);

            // Below 20060 the three CTE limit objects still sit in MeasurementLimits, but they get
            // no Initialize call here and no group.
            int valueCheckTB = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (valueCheckTB >= 20060)
            {

                cteCrestFactorUpperLimit.Initialize(1, () => Mt8870xSrw.Config.SRWireless.Ble.Blec.CrestFactor.UpperLimit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.Blec.CrestFactor.UpperLimit = x, 2, 100, -100, 3);

                cteAveragePowerUpperLimit.Initialize(1, () => Mt8870xSrw.Config.SRWireless.Ble.Blec.AveragePower.UpperLimit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.Blec.AveragePower.UpperLimit = x, 2, 100, -100, 20);

                cteAveragePowerLowerLimit.Initialize(1, () => Mt8870xSrw.Config.SRWireless.Ble.Blec.AveragePower.LowerLimit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.Blec.AveragePower.LowerLimit = x, 2, 100, -100, -20);

                transmitPowerCTELimitsConfigStd = new ConfigLimitsStdBlePacketType(CTELimitsName, BlePacketType.B1LEC);
                transmitPowerCTELimitsConfigStd.Add(cteCrestFactorUpperLimit);
                transmitPowerCTELimitsConfigStd.Add(cteAveragePowerUpperLimit);
                transmitPowerCTELimitsConfigStd.Add(cteAveragePowerLowerLimit);
            }
        }

        /// <summary>
        /// The two segment kinds name the packet type property differently: PacketType on
        /// BleSegment and BlePacketType on BluetoothAutoIdentifySegment. Any other sender or
        /// property name is ignored.
        /// </summary>
        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {          
            if (sender is BleSegment)
            {
                if (e.PropertyName == "PacketType")
                {
                    UpdateInitialLimitsTabName();
                }
            }
            else if (sender is BluetoothAutoIdentifySegment && (e.PropertyName == "BlePacketType")) 
            {
                UpdateInitialLimitsTabName();
            }
        }

        /// <summary>
        /// Reads the packet type from whichever of the two segment kinds Segment is. For any other
        /// kind it returns without changing either name.
        /// </summary>
        private void UpdateInitialLimitsTabName()
        {
            BleSegment bleSegment = Segment as BleSegment;
            BluetoothAutoIdentifySegment idSegment = Segment as BluetoothAutoIdentifySegment;
            BlePacketType bleType;
            if (bleSegment != null)
            {
                bleType = bleSegment.PacketType;
            }
            else if (idSegment != null)
            {
                bleType = idSegment.BlePacketType;
            }
            else
            {
                return;
            }

            // B1LEC and B2LEC select the CTE tab, while B1LE, B2LE, BLR and any unlisted value
            // select BLE. For example, switching a BleSegment to B2LEC sets both tab names to CTE.
            switch (bleType)
            {
                case BlePacketType.B1LE:
                case BlePacketType.B2LE:
                case BlePacketType.BLR:
                default:
                    initialLimitsTabName = BLELimitsName;
                    break;
                case BlePacketType.B1LEC:
                case BlePacketType.B2LEC:
                    initialLimitsTabName = CTELimitsName;
                    break;
            }
            limitsTabName = initialLimitsTabName;
        }
        #endregion
    }
}
