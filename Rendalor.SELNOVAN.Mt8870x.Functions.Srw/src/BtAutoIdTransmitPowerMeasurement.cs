namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Wraps a BR/EDR and a BLE transmit power function as one switch; the segment's current
    /// standard picks which child supplies limits and results.
    /// </summary>
    public class BtAutoIdTransmitPowerMeasurement : SegmentMeasurement
    {
        // These measurement functions are used for multi-standard testing.
        // Do not need to expose in the GUI
        private BtBrEdrTransmitPowerMeasurement btBrEdrTransmitPowerMeasurement;
        private BleTransmitPowerMeasurement bleTransmitPowerMeasurement;
        [NonSerialized]
        private BtTransmitPowerResult btTransmitPowerResult;
        [NonSerialized]
        private BleTransmitPowerResult bleTransmitPowerResult;

        private bool disposed;

        /// <summary>
        /// This constructor is required for re-creation of object through XML serialization.
        /// </summary>
        internal BtAutoIdTransmitPowerMeasurement() { }

        internal BtAutoIdTransmitPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            this.CreateLimits(mt8870xSrw, segment);
            this.InitializeLimits(mt8870xSrw, segment);
            this.Segment.PropertyChanged += this.SegmentPropertyChanged;
        }
        
        /// <summary>
        /// The measurements pertaining to the chip BR/EDR transmit power standard
        /// </summary>
        public BtBrEdrTransmitPowerMeasurement BtBrEdrTransmitPowerMeasurement
        {
            get
            {
                return this.btBrEdrTransmitPowerMeasurement;
            }

            set
            {
                this.btBrEdrTransmitPowerMeasurement = value;
                this.OnPropertyChanged<BtBrEdrTransmitPowerMeasurement>(() => this.BtBrEdrTransmitPowerMeasurement);
            }
        }

        /// <summary>
        /// The measurements pertaining to the chip BLE transmit power standard
        /// </summary>
        public BleTransmitPowerMeasurement BleTransmitPowerMeasurement
        {
            get
            {
                return this.bleTransmitPowerMeasurement;
            }

            set
            {
                this.bleTransmitPowerMeasurement = value;
                this.OnPropertyChanged<BleTransmitPowerMeasurement>(() => this.BleTransmitPowerMeasurement);
            }
        }

        /// <summary>
        /// Used for screen indication only.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public BtTransmitPowerResult BtTransmitPowerResult
        {
            get
            {
                return this.btTransmitPowerResult;
            }

            private set
            {
                this.btTransmitPowerResult = value;
                this.OnPropertyChanged<BtTransmitPowerResult>(() => this.BtTransmitPowerResult);
            }
        }

        /// <summary>
        /// Used for screen indication only.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public BleTransmitPowerResult BleTransmitPowerResult
        {
            get
            {
                return this.bleTransmitPowerResult;
            }

            private set
            {
                this.bleTransmitPowerResult = value;
                this.OnPropertyChanged<BleTransmitPowerResult>(() => this.BleTransmitPowerResult);
            }
        }

        /// <summary>
        /// Used as an internal limit only. No screen indication.
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit AveragePowerUpperLimit
        {
            get
            {
                // There is no BTDR measurement of average power, but it is useful to have
                // a limit to call for the use of pass/fail determination on a per packet basis.
                if (this.Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
                {
                    return this.bleTransmitPowerMeasurement.AveragePowerUpperLimit;
                }

                return this.btBrEdrTransmitPowerMeasurement.AveragePowerUpperLimit;
            }
        }

        /// <summary>
        /// Used as an internal limit only. No screen indication.
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit AveragePowerLowerLimit
        {
            get
            {
                // There is no BTDR measurement of average power, but it is useful to have
                // a limit to call for the use of pass/fail determination on a per packet basis.
                if (this.Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
                {
                    return this.bleTransmitPowerMeasurement.AveragePowerLowerLimit;
                }

                return this.btBrEdrTransmitPowerMeasurement.AveragePowerLowerLimit;
            }
        }

        /// <summary>
        /// Used as an internal limit only. No screen indication.
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit PeakPowerUpperLimit
        {
            get
            {
                // Always taken from the BR/EDR child, whatever the current standard is.
                return this.btBrEdrTransmitPowerMeasurement.PeakPowerUpperLimit;
            }
        }

        /// <summary>
        /// Used as an internal limit only. No screen indication.
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit CrestFactorUpperLimit
        {
            get
            {
                // There is no BTDR measurement of a crest factor, but it is useful to have
                // a limit to call for the use of pass/fail determination on a per packet basis.
                return this.bleTransmitPowerMeasurement.CrestFactorUpperLimit;
            }
        }

        /// <summary>
        /// The limits for this parent function.
        /// This is not used for screen indication.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public ConfigLimitsAll TransmitPowerLimitsConfig
        {
            get
            {
                ConfigLimitsAll all = new ConfigLimitsAll();
                // Only the first BR/EDR limits card is taken, while every BLE card is added, so
                // the BLE tabs follow the single BR/EDR tab.
                all.Add(this.btBrEdrTransmitPowerMeasurement.TransmitPowerLimitsConfig[0]);

                foreach (ConfigLimitsStd card in this.bleTransmitPowerMeasurement.TransmitPowerLimitsConfig)
                {
                    all.Add(card);
                }

                // Opens the limits view on the tab that matches the current standard.
                all.InitialTabName = this.GetCurrentTabName();
                return all;
            }
        }

        /// <summary>
        /// Read the settings from the instrument hardware.
        /// </summary>
        public override void ReadSettings()
        {
            this.btBrEdrTransmitPowerMeasurement.ReadSettings();
            this.bleTransmitPowerMeasurement.ReadSettings();

            // Instrument does not have combined mode
            // We must have both tests turned on or off
            bool isBtBrEdrEnabled = this.btBrEdrTransmitPowerMeasurement.Enabled;
            bool isBleEnabled = this.bleTransmitPowerMeasurement.Enabled;

            // Both children on means this function is on; both off means off.
            if (isBtBrEdrEnabled && isBleEnabled != false)
            {
                this.Enabled = true;
            }
            else if (!isBtBrEdrEnabled && !isBleEnabled)
            {
                this.Enabled = false;
            }
            else
            {
                // A mixed state cannot be shown as one switch, so both children are forced off and
                // the instrument keeps the mixed state until the next apply.
                this.btBrEdrTransmitPowerMeasurement.Enabled = false;
                this.bleTransmitPowerMeasurement.Enabled = false;
                this.Enabled = false;
            }

            // Settings just read from hardware are not a user change, so the next apply does not
            // treat them as pending.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Apply the settings to the instrument hardware.
        /// </summary>
        /// <param name="forceUpdate">Force update flag.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Both children always take this function's switch, which keeps the both-on or
            // both-off rule enforced in ReadSettings.
            this.btBrEdrTransmitPowerMeasurement.Enabled = this.Enabled;
            this.bleTransmitPowerMeasurement.Enabled = this.Enabled;

            // Push our own share setting to the child function
            // This needs to be done because share does not exist for BR/EDR
            this.bleTransmitPowerMeasurement.ShareEnabled = this.ShareEnabled;

            this.btBrEdrTransmitPowerMeasurement.ApplySettings(forceUpdate);
            this.bleTransmitPowerMeasurement.ApplySettings(forceUpdate);

            // Cleared after the children apply so a later apply only sends changes made after this
            // one.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Reads the summary results.
        /// </summary>
        public override void ReadSummaryResults()
        {
            // Only the result for the current standard is fetched; the other result keeps whatever
            // it last held.
            int currentSegment = this.Segment.SegmentNumber;

            if (this.Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
            {
                this.BleTransmitPowerResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Ble.TransmitPower(currentSegment);
            }
            else
            {
                this.BtTransmitPowerResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Bt.TransmitPower(currentSegment);
            }
        }

        /// <summary>
        /// Reads the packet level results.
        /// </summary>
        /// <param name="packetIndex">Packet number</param>
        public override void ReadPacketResult(int packetIndex)
        {
            // Same standard split as the summary read, for the packet at packetIndex in this
            // segment.
            int currentSegment = this.Segment.SegmentNumber;

            if (this.Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
            {
                this.BleTransmitPowerResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Ble.TransmitPower(currentSegment, packetIndex);
            }
            else
            {
                this.BtTransmitPowerResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.TransmitPower(currentSegment, packetIndex);
            }
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        /// <param name="mt8870xSrw">The instrument driver</param>
        /// <param name="segment">The containing segment</param>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            this.InitializeLimits(mt8870xSrw, segment);
            this.Segment.PropertyChanged += this.SegmentPropertyChanged;
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Unhooks from the segment and children before base disposal, so no handler runs
                // on a disposed instance.
                this.Segment.PropertyChanged -= this.SegmentPropertyChanged;

                if (this.btBrEdrTransmitPowerMeasurement != null)
                {
                    this.btBrEdrTransmitPowerMeasurement.PropertyChanged -= this.ConfigLimitPropertyChanged;
                }

                if (this.bleTransmitPowerMeasurement != null)
                {
                    this.bleTransmitPowerMeasurement.PropertyChanged -= this.ConfigLimitPropertyChanged;
                }

                // Always ensure the base class is disposed after this class
                base.Dispose(disposing);

                // Set last so a repeated Dispose call does nothing.
                this.disposed = true;
            }
        }

        /// <summary>
        /// This function is used to determine the limits based on standard
        /// </summary>
        /// <returns>The tab description</returns>
        private string GetCurrentTabName()
        {
            string tabName = string.Empty;

            switch (this.Segment.CurrentStandard)
            {
                case WirelessStandard.Bluetooth:
                    tabName = "BR/EDR";
                    break;
                case WirelessStandard.BluetoothLowEnergy:
                    tabName = this.bleTransmitPowerMeasurement.LimitsTabName;
                    break;
                default:
                    // Any standard other than Bt or Ble gets this placeholder tab name.
                    tabName = "None"; // should never happen
                    break;
            }

            return tabName;
        }

        /// <summary>
        /// Creates the common limits.
        /// </summary>
        /// <param name="mt8870xSrw">The instrument driver</param>
        /// <param name="segment">The containing segment</param>
        private void CreateLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            // Called only from the full constructor; the children built here are then initialized
            // by InitializeLimits.
            this.btBrEdrTransmitPowerMeasurement = new BtBrEdrTransmitPowerMeasurement(mt8870xSrw, segment);
            this.bleTransmitPowerMeasurement = new BleTransmitPowerMeasurement(mt8870xSrw, segment);
            this.btBrEdrTransmitPowerMeasurement.PropertyChanged += this.ConfigLimitPropertyChanged;
            this.bleTransmitPowerMeasurement.PropertyChanged += this.ConfigLimitPropertyChanged;
        }

        /// <summary>
        /// Initializes the limits.
        /// </summary>
        /// <param name="mt8870xSrw">The instrument driver</param>
        /// <param name="segment">The containing segment</param>
        private void InitializeLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            this.btBrEdrTransmitPowerMeasurement.Initialize(mt8870xSrw, segment);
            this.bleTransmitPowerMeasurement.Initialize(mt8870xSrw, segment);
            // After construction this runs right after CreateLimits, so the handler gets
            // subscribed twice and each child change is forwarded twice; Dispose removes only one
            // of them.
            this.btBrEdrTransmitPowerMeasurement.PropertyChanged += this.ConfigLimitPropertyChanged;
            this.bleTransmitPowerMeasurement.PropertyChanged += this.ConfigLimitPropertyChanged;
        }

        /// <summary>
        /// Configs the limit property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ConfigLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes child change notifications on under the same property name, so bindings on
            // this object refresh.
            this.OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Segments the property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
