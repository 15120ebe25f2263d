/*
 * Configures and reads the Bluetooth carrier frequency drift measurement for one capture segment
 * through the instrument driver. Four limits are created once in MeasurementLimits: DH1, DH3 and
 * DH5 drift, and drift rate. They are bound through getter and setter delegates to driver limit
 * values and grouped under one configuration tab. ReadSettings pulls the enable state and the
 * limit object from the driver, and ApplySettings writes them back when they have changed or an
 * update is forced. The drift limit reported to callers is chosen from the segment's packet type.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtCarrierDriftMeasurement : SegmentMeasurement
    {
        private const double LimitScaleFactor = 0.001; // limits in kHz, results in Hz

        /// <summary>
        /// These fields are excluded from serialization; InitializeLimits rebuilds the config
        /// group, and ReadSettings or ApplySettings fetch the driver limits again.
        /// </summary>
        [NonSerialized]
        private ConfigLimitsStd carrierDriftLimitsConfigStd;
        [NonSerialized]
        private BtFrequencyDriftLimits carrierDriftLimits;
        [NonSerialized]
        private BtCarrierDriftResult btCarrierDriftResult;
        readonly string limitsTabName = "BR/EDR";

        /// <summary>
        /// The enum values are used as list indexes in both MeasurementLimits and
        /// carrierDriftLimitsConfigStd. Member order must therefore match the AddLimit order in
        /// CreateLimits and the Add order in InitializeLimits.
        /// </summary>
        enum ixBtCarrierDriftLimits
        {
            ixLimitDriftDh1,
            ixLimitDriftDh3,
            ixLimitDriftDh5,
            ixLimitDriftRate,
        }

        /// <summary>
        /// Creates no limits, so Initialize must run before the limit properties or ApplySettings
        /// are used, since they read carrierDriftLimitsConfigStd.
        /// </summary>
        internal BtCarrierDriftMeasurement(): base()
        {
        }      

        internal BtCarrierDriftMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) : base(mt8870xSrw, segment)
        {
            CreateLimits();
            InitializeLimits();
        }

        #region properties...
        [XmlIgnore, DoNotDisplay]
        public string LimitsTabName
        {
            get { return limitsTabName; }
        }

        [XmlIgnore, DoNotDisplay]
        public BtCarrierDriftResult BtCarrierDriftResult
        {
            get { return btCarrierDriftResult; }
            private set { btCarrierDriftResult = value; OnPropertyChanged(() => BtCarrierDriftResult); }
        }

        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyDriftLimit
        {
            // The limit is recomputed on every read, so it follows changes to the segment's packet
            // type.
            get { return GetCurrentLimitForCurrentPacketType(); }
        }

        [XmlIgnore, DoNotDisplay]
        public ConfigLimitsAll CarrierDriftLimitsConfig
        {
            get
            {
                // Each read builds a new collection holding only the single standard group.
                ConfigLimitsAll list = new ConfigLimitsAll
                                           {
                                               carrierDriftLimitsConfigStd
                                           };
                return list;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyDriftRateLimit
        {
            get
            {
                // The drift rate limit does not depend on the packet type.
                return carrierDriftLimitsConfigStd[(int)ixBtCarrierDriftLimits.ixLimitDriftRate];
            }
        }
        #endregion

        #region public methods...
        public override void ReadSummaryResults()
        {
            var segment = Segment.SegmentNumber;
            // The whole result object is replaced on each fetch, and the setter raises a change
            // notification every time.
            BtCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.CarrierDrift(segment);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            var segment = Segment.SegmentNumber;
            BtCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.CarrierDrift(segment, packetIndex);
        }

        public override void ReadSettings()
        {
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.CarrierDrift;
            carrierDriftLimits = Mt8870xSrw.Config.SRWireless.Bt.CarrierDrift.Limits;
            base.ReadSettings();
            // Cleared after loading so that an enable state read from the instrument is not
            // treated as a pending change by the next ApplySettings.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // The limits object is fetched here too if ReadSettings has not run, because the DH
            // limit delegates read and write it.
            if (carrierDriftLimits == null)
            {
                carrierDriftLimits = Mt8870xSrw.Config.SRWireless.Bt.CarrierDrift.Limits;
            }

            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.CarrierDrift = Enabled;
            }

            // Captured before the base call, so the decision to write the limits uses the Changed
            // state from before base.ApplySettings runs.
            var limitsChanged = carrierDriftLimitsConfigStd.Changed;
            base.ApplySettings(forceUpdate);
            if (limitsChanged || forceUpdate)
            {
                // The whole limits object, already modified through the setter delegates, is
                // written back in one assignment; the drift rate limit's own delegate writes to
                // the driver directly instead.
                Mt8870xSrw.Config.SRWireless.Bt.CarrierDrift.Limits = carrierDriftLimits;
            }

            EnabledChanged = false;
        }

        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            // CreateLimits adds nothing when limits already exist, so repeated initialization only
            // rebinds the existing four limits and rebuilds the config group.
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
        }
        #endregion

        #region private methods...
        private MeasurementLimit GetCurrentLimitForCurrentPacketType()
        {
            // BR/EDR segments switch on the packet-type enum, while auto-identify segments switch
            // on an exact, case-sensitive string. Any unlisted type, including "dh1" in lower
            // case, falls through to the DH5 limit.
            if (Segment is BtBrEdrSegment)
            {
                var btBrEdrSegment = (Segment as BtBrEdrSegment);
                switch (btBrEdrSegment.PacketType)
                {
                    case BluetoothPacketType.Dh1:
                        return carrierDriftLimitsConfigStd[(int)ixBtCarrierDriftLimits.ixLimitDriftDh1];
                    case BluetoothPacketType.Dh3:
                        return carrierDriftLimitsConfigStd[(int)ixBtCarrierDriftLimits.ixLimitDriftDh3];
                    default:
                        return carrierDriftLimitsConfigStd[(int)ixBtCarrierDriftLimits.ixLimitDriftDh5];
                }
            }
            if (Segment is BluetoothAutoIdentifySegment)
            {
                var btAutoIdentifySegment = (Segment as BluetoothAutoIdentifySegment);
                switch (btAutoIdentifySegment.PacketType)
                {
                    case "DH1":
                        return carrierDriftLimitsConfigStd[(int)ixBtCarrierDriftLimits.ixLimitDriftDh1];
                    case "DH3":
                        return carrierDriftLimitsConfigStd[(int)ixBtCarrierDriftLimits.ixLimitDriftDh3];
                    default:
                        return carrierDriftLimitsConfigStd[(int)ixBtCarrierDriftLimits.ixLimitDriftDh5];
                }
            }
            // Any other segment type is rejected, which also makes CarrierFrequencyDriftLimit
            // throw for that segment.
            throw new InvalidOperationException(
                "BtCarrierDriftMeasurement object must be used with segment type BtBrEdrSegment or BluetoothAutoIdentifySegment");
        }

        void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void CreateLimits()
        {
            // Guards against duplicate limits when both the constructor and Initialize run, or
            // when Initialize runs more than once.
            if (MeasurementLimits.Count == 0)
            {
                AddLimit(new MeasurementLimit("Carrier Frequency Drift Limit (DH1)", "kHz"));
                AddLimit(new MeasurementLimit("Carrier Frequency Drift Limit (DH3)", "kHz"));
                AddLimit(new MeasurementLimit("Carrier Frequency Drift Limit (DH5)", "kHz"));
                AddLimit(new MeasurementLimit("Carrier Frequency Drift Rate Limit", "kHz"));
            }
        }

        private void InitializeLimits()
        {
            // The delegates read the carrierDriftLimits field when they are invoked, not when they
            // are bound, so they follow whatever object it holds then and fail if it is still
            // null.
            MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftDh1]
                .Initialize(LimitScaleFactor, () => carrierDriftLimits.LimitDh1,
                            x => carrierDriftLimits.LimitDh1 = x, 3, 200, 0, 25);

            MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftDh3]
                .Initialize(LimitScaleFactor, () => carrierDriftLimits.LimitDh3,
                            x => carrierDriftLimits.LimitDh3 = x, 3, 200, 0, 40);

            MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftDh5]
                .Initialize(LimitScaleFactor, () => carrierDriftLimits.LimitDh5,
                            x => carrierDriftLimits.LimitDh5 = x, 3, 200, 0, 40);

            // Unlike the three DH limits, the drift rate limit binds directly to the driver
            // configuration rather than to the carrierDriftLimits object.
            MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftRate]
                .Initialize(LimitScaleFactor, () => Mt8870xSrw.Config.SRWireless.Bt.CarrierDriftRate.Limit,
                            x => Mt8870xSrw.Config.SRWireless.Bt.CarrierDriftRate.Limit = x, 3, 200, 0, 20);

            // A new group is created on every call, replacing the previous group together with its
            // Changed state.
            carrierDriftLimitsConfigStd = new ConfigLimitsStd(limitsTabName,
                                                                WirelessStandard.Bluetooth,
                                                                LimitBandwidth.None);

            // The limits are added in enum order so that the same indexes work on this group in
            // the property getters.
            carrierDriftLimitsConfigStd.Add(MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftDh1]);
            carrierDriftLimitsConfigStd.Add(MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftDh3]);
            carrierDriftLimitsConfigStd.Add(MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftDh5]);
            carrierDriftLimitsConfigStd.Add(MeasurementLimits[(int)ixBtCarrierDriftLimits.ixLimitDriftRate]);
        }
        #endregion
    }
}
