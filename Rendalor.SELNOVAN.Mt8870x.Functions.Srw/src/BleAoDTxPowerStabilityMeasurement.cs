/*
 * Fetches BLE AoD transmit power stability results and exposes two limits, REF and N, bound to the
 * instrument's TPSR and TPSN limit settings. The instrument constructor and Initialize both run
 * CreateLimits before InitializeLimits, which configures the objects CreateLimits assigns.
 * ReadSettings and ApplySettings move the enabled state between this object and the instrument's
 * BLE transmit power selection. Each fetch replaces the single result property and raises a change
 * notification. Both limits are grouped under the "BLE" tab in a standard limits configuration.
 */
using System;

using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BleAoDTxPowerStabilityMeasurement : SegmentMeasurement
    {
        #region Private fields

        [NonSerialized]
        private BleAoDTxPowerStabilityResult bleAoDTxPowerStabilityResult;
 
        readonly string limitsTabName = "BLE";

        [NonSerialized]
        private ConfigLimitsStd aoDTxPowerStabilityLimitsConfigStd;

        private MeasurementLimit txPowerStabilityREFLimit;
        private MeasurementLimit txPowerStabilityNLimit;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates no limits; they are only set up once Initialize runs.
        /// </summary>
        internal BleAoDTxPowerStabilityMeasurement()
        {
        }

        internal BleAoDTxPowerStabilityMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) :
            base(mt8870xSrw, segment)
        {
            CreateLimits();
            InitializeLimits();
        }

        #endregion

        #region Public Properties

        [System.Xml.Serialization.XmlIgnore]
        [CombiView.UI.DoNotDisplay]
        public string LimitsTabName
        {
            get { return limitsTabName; }
        }


        [CombiView.UI.DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public BleAoDTxPowerStabilityResult BleAoDTxPowerStabilityResult
        {
            get { return bleAoDTxPowerStabilityResult; }
            private set
            {
                bleAoDTxPowerStabilityResult = value;
                OnPropertyChanged<BleAoDTxPowerStabilityResult>(() => BleAoDTxPowerStabilityResult);
            }
        }

        /// <summary>
        /// Gets the measurement limit for the Tx power stability REF.
        /// </summary>
        [CombiView.UI.DoNotDisplay]
        public MeasurementLimit TxPowerStabilityREFLimit { get { return txPowerStabilityREFLimit; } }

        /// <summary>
        /// Gets the measurement limit for the Tx power stability N.
        /// </summary>
        [CombiView.UI.DoNotDisplay]
        public MeasurementLimit TxPowerStabilityNLimit { get { return txPowerStabilityNLimit; } }

        [CombiView.UI.DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public ConfigLimitsAll AoDTxPowerStabilityLimitsConfig
        {
            get
            {
                // Builds a new collection on every get, so each caller receives a fresh wrapper
                // around the same standard configuration object.
                return new ConfigLimitsAll { aoDTxPowerStabilityLimitsConfigStd };
            }
        }

        #endregion


        #region Public Methods

        public override void ReadSummaryResults()
        {
            var segmentNumber = Segment.SegmentNumber;
            var extensionCode = 0;
            BleAoDTxPowerStabilityResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.CTE.TPST(segmentNumber, extensionCode);
           
        }

        public override void ReadPacketResult(int packetIndex)
        {
            var segmentNumber = Segment.SegmentNumber;
            var extensionCode = 0;
            BleAoDTxPowerStabilityResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.CTE.TPST(segmentNumber, packetIndex, extensionCode);
        }


        /// <summary>
        /// Reads in the settings.
        /// </summary>
        public override void ReadSettings()
        {
            // Enabled is taken from the instrument's BLE transmit power selection before the base
            // settings are read.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Ble.TransmitPower;

            //Read in the base class settings.
            base.ReadSettings();

            // Cleared after loading so that values just read from the instrument are not treated
            // as pending changes by the next ApplySettings.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            if (EnabledChanged || forceUpdate)
            {
                // The instrument is written only when its selection differs, which avoids a
                // redundant write even when forceUpdate is set.
                if (Mt8870xSrw.Config.SRWireless.Select.Ble.TransmitPower != ShareEnabled)
                {
                    Mt8870xSrw.Config.SRWireless.Select.Ble.TransmitPower = ShareEnabled;
                }
            }

            base.ApplySettings(forceUpdate);

            EnabledChanged = false;
        }


        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
        }

        #endregion

        #region Private Methods

        private void GateConfigurationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void CreateLimits()
        {
            // On a fresh instance both limits are created and added in the order REF then N; the
            // reuse branch below relies on that order.
            if (MeasurementLimits.Count == 0)
            {
                txPowerStabilityREFLimit = new MeasurementLimit("Tx Power Stability REF Limit", "");
                txPowerStabilityNLimit = new MeasurementLimit("Tx Power Stability N Limit", "");

                AddLimit(txPowerStabilityREFLimit);
                AddLimit(txPowerStabilityNLimit);
                return;
            }

            // Existing limits are reused by position: index 0 is REF and index 1 is N, matching
            // the order in which they were added.
            txPowerStabilityREFLimit = MeasurementLimits[0];
            txPowerStabilityNLimit = MeasurementLimits[1];
        }

        private void InitializeLimits()
        {
            // The limits are bound and grouped only when the returned value is at least 20060;
            // otherwise both limits stay unbound and the standard configuration field is not
            // assigned here.
            var sysVersion = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (sysVersion >= 20060)
            {
                // Each limit is handed a getter and a setter lambda over the instrument's TPSR or
                // TPSN limit setting respectively.
                txPowerStabilityREFLimit.Initialize(1.0, () => Mt8870xSrw.Config.SRWireless.Ble.Blec.TPSR.Limit, x => Mt8870xSrw.Config.SRWireless.Ble.Blec.TPSR.Limit = x, 2, 1.0, 0.0, 0.25);
                txPowerStabilityNLimit.Initialize(1.0, () => Mt8870xSrw.Config.SRWireless.Ble.Blec.TPSN.Limit, x => Mt8870xSrw.Config.SRWireless.Ble.Blec.TPSN.Limit = x, 2, 1.0, 0.0, 0.25);
                
                // Groups both limits under the "BLE" tab for Bluetooth Low Energy with no
                // bandwidth split, in REF then N order.
                aoDTxPowerStabilityLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.BluetoothLowEnergy, LimitBandwidth.None);
                aoDTxPowerStabilityLimitsConfigStd.Add(txPowerStabilityREFLimit);
                aoDTxPowerStabilityLimitsConfigStd.Add(txPowerStabilityNLimit);
            }
        }
        #endregion
    }
}
