using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary> Holds and controls the BleInBandEmissions UI data and settings
    /// Represents the BleInBandEmissions Measurement Settings UI card. 
    /// </summary>
    public class BleInBandEmissionsMeasurement : SegmentMeasurement
    {
        // Display 1Mbps Hardware Summary Number 1 (TotalPower)
        private const int ExtensionCode = 1;

        /// <summary>
        /// Positions of the 1Mbps and 2Mbps limits in the MeasurementLimits collection.
        /// These use the enumeration IxIbeLimits to access all the limits.
        /// </summary>
        private enum IxIbeLimits
        {
            /// <summary>
            /// These indices must match the order CreateLimits and Create2LELimits add limits: two
            /// 1Mbps limits, then three 2Mbps limits.
            /// </summary>
            ixIbe1MbpsChannel2Limit = 0,
            ixIbe1MbpsChannel345Limit = 1,
            ixIbe2MbpsChannel4Limit = 2,
            ixIbe2MbpsChannel5Limit = 3,
            ixIbe2MbpsChannel678Limit = 4
        }

        private const string B1LELimitsName = "BLE";
        private const string B2LELimitsName = "2LE";

        // The device data members
        [NonSerialized]
        private BleInBandEmissionsResult bleInBandEmissionsResult = null;   // The Numeric Result

        // Backing field for public message device data members
        [NonSerialized] 
        private BleInBandEmissionsLimits ble1MbpsInBandEmissionsLimits = null;     // The 1MBps Limit Table
        [NonSerialized] 
        private Ble2LeInBandEmissionsLimits ble2MbpsInBandEmissionsLimits = null;   // The 2Mbps Limit Table

        // Backing field for public message device data members
        [NonSerialized] 
        private ConfigLimitsStdBlePacketType ble1MbpsInBandEmissionsLimitsConfigStd = null;     // The 1MBps Limit Table
        [NonSerialized] 
        private ConfigLimitsStdBlePacketType ble2MbpsInBandEmissionsLimitsConfigStd = null;     // The 2MBps Limit Table

        private bool disposed = false;


        // Work around designer errors that cause Bind to fail if user
        // does not select Bluetooth Low Energy tab before opening dialog box.
        [NonSerialized]
        private string initialLimitsTabName = B1LELimitsName;

        internal BleInBandEmissionsMeasurement()
        {
        }

        internal BleInBandEmissionsMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // The base constructor already received the device and segment; Initialize is called
            // again here so the limit setup and event hook follow one path.
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
            // Unhooked in Dispose; without that the segment would keep this card alive.
            Segment.PropertyChanged += SegmentPropertyChanged;
        }

        [XmlIgnore]
        [DoNotDisplay]
        public BleInBandEmissionsResult BleInBandEmissionsResult
        {
            get { return bleInBandEmissionsResult; }
            private set
            {
                bleInBandEmissionsResult = value;
                OnPropertyChanged(() => BleInBandEmissionsResult);
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public ConfigLimitsAll InBandEmissionsLimitsConfig
        {
            get
            {
                var ia = new ConfigLimitsAll();
                ia.Add(ble1MbpsInBandEmissionsLimitsConfigStd);
                // The 2Mbps tab is offered only when the option is installed, because its config
                // object exists only then.
                if(Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
                    ia.Add(ble2MbpsInBandEmissionsLimitsConfigStd);
                ia.InitialTabName = initialLimitsTabName;
                return ia;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit PowerChannel2UpperLimit
        {
            get
            {
                return MeasurementLimits[0];
            }
        }

        [DoNotDisplay]
        public MeasurementLimit PowerChannel345UpperLimit
        {
            get
            {
                return MeasurementLimits[1];
            }
        }

        [DoNotDisplay]
        public MeasurementLimit Power2MbpsChannel4UpperLimit
        {
            get
            {
                // Returns null rather than indexing, since limits 2 to 4 exist only with the 2Mbps
                // option.
                if (!Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
                {
                    return null;
                }
                return MeasurementLimits[(int) (IxIbeLimits.ixIbe2MbpsChannel4Limit)];
            }
        }

        [DoNotDisplay]
        public MeasurementLimit Power2MbpsChannel5UpperLimit
        {
            get
            {
                if (!Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
                {
                    return null;
                }
                return MeasurementLimits[(int) (IxIbeLimits.ixIbe2MbpsChannel5Limit)];
            }
        }

        [DoNotDisplay]
        public MeasurementLimit Power2MbpsChannel678UpperLimit
        {
            get
            {
                if (!Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
                {
                    return null;
                }
                return MeasurementLimits[(int)(IxIbeLimits.ixIbe2MbpsChannel678Limit)];
            }
        }

        /// <summary>
        /// Read this card's results from the device
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentIndex = Segment.SegmentNumber;   // Fetch.Summary paramaters must be 1-based

            BleInBandEmissionsResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.InBandEmissions(segmentIndex, ExtensionCode);
        }

        /// <summary>
        /// Read this card's results from the device
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentIndex = Segment.SegmentNumber;   // Fetch.PacketResults paramaters must be 1-based

            BleInBandEmissionsResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.InBandEmissions(segmentIndex, packetIndex, ExtensionCode);
        }

        /// <summary> Read and store this card's Settings from the device</summary>
        /// <remarks>
        /// Segment cannot be null when this method is invoked so there is no reason to check that it is not null.
        /// </remarks>
        public override void ReadSettings()
        {
            // Limit tables are read before base.ReadSettings, since the limit getters read from
            // these tables.
            ble1MbpsInBandEmissionsLimits = Mt8870xSrw.Config.SRWireless.Ble.InBandEmissions.Limits;
            if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
            {
                ble2MbpsInBandEmissionsLimits = Mt8870xSrw.Config.SRWireless.Ble.B2le.InBandEmissions.Limits;
            }

            // Read Segment on/off status 
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Ble.InBandEmissions;

            base.ReadSettings();

            // Clear the EnabledChanged flag set in the Read base method
            EnabledChanged = false;
        }

        /// <summary> Apply this card's Settings to the device </summary>
        /// <remarks> Note: Push all or only changed values down, depending on forceUpdate.
        ///           Don't push values that did not change.
        /// </remarks>
        /// <param name="forceUpdate">true to apply all settings</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Read the limit tables from the device if they have not been loaded yet.
            if(ble1MbpsInBandEmissionsLimits == null)
            {
                ble1MbpsInBandEmissionsLimits = Mt8870xSrw.Config.SRWireless.Ble.InBandEmissions.Limits;
            }

            if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn && ble2MbpsInBandEmissionsLimits == null)
            {
                ble2MbpsInBandEmissionsLimits = Mt8870xSrw.Config.SRWireless.Ble.B2le.InBandEmissions.Limits;
            }

            // Check Limits change and then store values because they will change later via base call.
            // Check limits first before setting EnabledChanged to false so that we don't update the state twice
            bool limitsChanged = LimitsValueChanged();

            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Ble.InBandEmissions = Enabled;
            }

            // Pass data along to the device.
            base.ApplySettings(forceUpdate);

            // Pass Limits down ONLY if the values have been changed; the 2Mbps limits only if the hardware has the B2LE Option installed.
            if (limitsChanged)
            {
                // Whole tables are written back, so one changed limit re-sends every value for
                // that rate.
                Mt8870xSrw.Config.SRWireless.Ble.InBandEmissions.Limits = ble1MbpsInBandEmissionsLimits;
                if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
                {
                    Mt8870xSrw.Config.SRWireless.Ble.B2le.InBandEmissions.Limits = ble2MbpsInBandEmissionsLimits;
                }
            }

            // Clear the EnabledChanged flag
            EnabledChanged = false;
        }

        /// <summary> Form segment-specific instantiation that has not already occurred </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
            Segment.PropertyChanged += SegmentPropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The disposed flag makes a second Dispose call a no-op, so the handler is removed
                // once.
                Segment.PropertyChanged -= SegmentPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        #region Private Methods

        /// <summary>
        /// Instantiate the named limit fields in the base class MeasurementLimits collection
        /// </summary>
        private void CreateLimits()
        {
            // If the number of defined limits is zero, add the required limits
            // to the MeasurementLimits collection with their default values.
            if (MeasurementLimits.Count == 0)
            {
                // Create and add the in-band emissions limits in the required order, with their default paramaters
                AddLimit(new MeasurementLimit("Channel +/- 2 Power Upper Limit", "dBm"));
                AddLimit(new MeasurementLimit("Channel +/- 3, 4, 5 Power Upper Limit", "dBm"));

                // A new collection gets five limits with the option and two without, in the
                // IxIbeLimits order.
                if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
                    Create2LELimits();
            }
            else // The collection has preexisting limits
            {
                // A restored collection is resized to match the option: two missing 2Mbps limits
                // are added, or the trailing three are removed.
                if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn && MeasurementLimits.Count == 2)
                {
                    Create2LELimits();
                }
                else if(Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn == false && MeasurementLimits.Count > 2)
                {
                    // Assumes the 2Mbps limits are the last three entries; removing from the end
                    // keeps the 1Mbps limits at indices 0 and 1.
                    for(int x=0;x<3;x++)
                        MeasurementLimits.RemoveAt(MeasurementLimits.Count - 1);
                }
            }
        }

        private void Create2LELimits()
        {
            AddLimit(new MeasurementLimit("Channel +/- 4 Power Upper Limit", "dBm"));
            AddLimit(new MeasurementLimit("Channel +/- 5 Power Upper Limit", "dBm"));
            AddLimit(new MeasurementLimit("Channel +/- 6, 7, 8 Power Upper Limit", "dBm"));
        }

        /// <summary> Instantiate the named limit fields in the base class MeasurementLimits collection</summary>
        /// <remarks>The required limits in the MeasurementLimits collection have already been defined </remarks>
        private void InitializeLimits()
        {
            // Scale 1.0 means dBm values pass to the UI unchanged; the last argument is the
            // default, -20 dBm here and -30 dBm for the wider channel groups.
            MeasurementLimits[0].Initialize(
                1.0,
                () => ble1MbpsInBandEmissionsLimits.Channel2,
                x => ble1MbpsInBandEmissionsLimits.Channel2 = x,
                1,
                20.0,
                -100,
                -20);

            MeasurementLimits[1].Initialize(
                1.0,
                () => ble1MbpsInBandEmissionsLimits.Channel345,
                x => ble1MbpsInBandEmissionsLimits.Channel345 = x,
                1,
                20.0,
                -100,
                -30);

            // A new tab config is built on each initialize, so the tab list always reflects the
            // current limit objects.
            ble1MbpsInBandEmissionsLimitsConfigStd = new ConfigLimitsStdBlePacketType(B1LELimitsName, BlePacketType.B1LE);
            ble1MbpsInBandEmissionsLimitsConfigStd.Add(MeasurementLimits[0]);
            ble1MbpsInBandEmissionsLimitsConfigStd.Add(MeasurementLimits[1]);

            if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
            {
                MeasurementLimits[(int)(IxIbeLimits.ixIbe2MbpsChannel4Limit)].Initialize(
                    1.0,
                    () => ble2MbpsInBandEmissionsLimits.Channel4,
                    x => ble2MbpsInBandEmissionsLimits.Channel4 = x,
                    1,
                    20.0,
                    -100,
                    -20);

                MeasurementLimits[(int)(IxIbeLimits.ixIbe2MbpsChannel5Limit)].Initialize(
                    1.0,
                    () => ble2MbpsInBandEmissionsLimits.Channel5,
                    x => ble2MbpsInBandEmissionsLimits.Channel5 = x,
                    1,
                    20.0,
                    -100,
                    -20);

                MeasurementLimits[(int)(IxIbeLimits.ixIbe2MbpsChannel678Limit)].Initialize(
                    1.0,
                    () => ble2MbpsInBandEmissionsLimits.Channel678,
                    x => ble2MbpsInBandEmissionsLimits.Channel678 = x,
                    1,
                    20.0,
                    -100,
                    -30);

                ble2MbpsInBandEmissionsLimitsConfigStd = new ConfigLimitsStdBlePacketType(B2LELimitsName, BlePacketType.B2LE);
                ble2MbpsInBandEmissionsLimitsConfigStd.Add(MeasurementLimits[(int)(IxIbeLimits.ixIbe2MbpsChannel4Limit)]);
                ble2MbpsInBandEmissionsLimitsConfigStd.Add(MeasurementLimits[(int)(IxIbeLimits.ixIbe2MbpsChannel5Limit)]);
                ble2MbpsInBandEmissionsLimitsConfigStd.Add(MeasurementLimits[(int)(IxIbeLimits.ixIbe2MbpsChannel678Limit)]);
            }
        }

        /// <summary> Check the state of the changed flag on all IBE limits entities</summary>
        /// <returns>True if one or more limits has been changed since IBE settings were last applied</returns>
        private bool LimitsValueChanged()
        {
            for (int j = 0; j < MeasurementLimits.Count; j++)
            {
                // Any changed limit, from either rate, causes both tables to be written.
                if (MeasurementLimits[j].ValueChanged)
                {
                    return true;
                } 
            }
            return false;
        }

        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(sender as BleSegment != null)
            {
                // The property name is compared as text, so renaming PacketType on the segment
                // silently stops tab updates.
                if(e.PropertyName == "PacketType")
                {
                    UpdateInitialLimitsTabName();
                    return;
                }
            } 
            else if (sender as BluetoothAutoIdentifySegment != null)
            {
                if(e.PropertyName == "BlePacketType")
                {
                    UpdateInitialLimitsTabName();
                }
            }
        }

        private void UpdateInitialLimitsTabName()
        {
            // Only BLE-capable segment types set the tab; any other segment type leaves the
            // current tab name unchanged.
            var ble = Segment as BleSegment;
            var bleauto = Segment as BluetoothAutoIdentifySegment;

            WlanSTATSRWVERS.OptionCheckTB_160MHz();
            BlePacketType type;
            if(ble != null)
            {
                type = ble.PacketType;
            } 
            else if(bleauto != null)
            {
                type = bleauto.BlePacketType;
            }
            else
            {
                return;
            }

            switch (type)
            {
                // Both 2Mbps packet types open the 2LE tab; every other type falls back to the
                // 1Mbps tab.
                case BlePacketType.B2LE:
                case BlePacketType.B2LEC:
                    initialLimitsTabName = B2LELimitsName;
                    break;
                default:
                    initialLimitsTabName = B1LELimitsName;
                    break;
            }

        }
    }
    #endregion Private Methods
}
