/*
 * Presents a BleSegment for editing. Most properties read and write straight through to the
 * segment and raise a change notification only when the value differs. Packet type and payload
 * type are held in ConfigurableEnum objects. Their choices are trimmed by the segment's Mt8870x
 * option flags and by a version value. Their CurrentValue changes are copied back to the segment
 * by two event handlers. A packet type change also refreshes the coding-scheme enablement,
 * rebuilds the payload choices and shows or hides the CTE fields. Validation comes from the
 * segment's error members, and Dispose detaches both handlers.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BleSegmentSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        private BleSegment bleSegment;
        private bool disposed;
        /// <summary>
        /// Both CTE flags start true, so the CTE fields stay hidden until
        /// HandlePacketTypePropertyChanged sees a B1LEC or B2LEC packet type.
        /// </summary>
        private bool bleCTETypeIsHidden = true;
        private bool bleCTELengthIsHidden = true;

        public BleSegmentSettings(BleSegment bleSegment)
        {
            this.bleSegment = bleSegment;

            PacketType = new ConfigurableEnum<BlePacketType>();
            // The handlers are subscribed before the Configure calls below, so any CurrentValue
            // notification raised while configuring is already handled.
            PacketType.PropertyChanged += HandlePacketTypePropertyChanged;

            PayloadType = new ConfigurableEnum<BluetoothPayloadType>();
            PayloadType.PropertyChanged += HandlePayloadTypePropertyChanged;

            // Packet type is configured first because ConfigurePayloadTypeProperty reads
            // PacketType.CurrentValue to choose its branch.
            ConfigurePacketTypeProperty();
            ConfigurePayloadTypeProperty();
        }

        #region configurable properties
        public BluetoothMode Mode
        {
            get => bleSegment.Mode;
            set
            {
                // Writing only on a real change keeps listeners from getting notifications for
                // values that did not change.
                if (bleSegment.Mode != value)
                {
                    bleSegment.Mode = value;
                    OnPropertyChanged(() => Mode);
                }
            }
        }

        public ConfigurableEnum<BluetoothPayloadType> PayloadType { get; set; }

        public ConfigurableEnum<BlePacketType> PacketType { get; set; }

        /// <summary>
        /// Enabled when the 2LE option, the long-range option or both are on.
        /// </summary>
        [DoNotDisplay]
        public bool PacketType_IsEnabled_ => bleSegment.Mt8870xOptions.BluetoothLowEnergy2LEOn ||
                                             bleSegment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn;

        public int PayloadLength
        {
            get => bleSegment.PayloadLength;
            set
            {
                if (bleSegment.PayloadLength != value)
                {
                    bleSegment.PayloadLength = value;
                    OnPropertyChanged(() => PayloadLength);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Scheme")]
        public BleLRCodingScheme BlrCodingScheme
        {
            get => bleSegment.BlrCodingScheme;
            set
            {
                if (bleSegment.BlrCodingScheme != value)
                {
                    bleSegment.BlrCodingScheme = value;
                    OnPropertyChanged(() => BlrCodingScheme);
                }
            }
        }

        [DoNotDisplay]
        public bool BlrCodingScheme_IsHidden_ => !bleSegment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn;

        /// <summary>
        /// This value has no setter and is computed from PacketType, so
        /// HandlePacketTypePropertyChanged raises its notification after every packet type change.
        /// </summary>
        [DoNotDisplay]
        public bool BlrCodingScheme_IsEnabled_ => PacketType.CurrentValue == BlePacketType.BLR;

        /// <summary>
        /// Kept out of XML serialization because the flag is recomputed from the packet type, not
        /// stored.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool BleCTEType_IsHidden_
        {
            get => bleCTETypeIsHidden;
            set
            {
                if (value != bleCTETypeIsHidden)
                {
                    bleCTETypeIsHidden = value;
                    OnPropertyChanged(() => BleCTEType_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "CTE Type")]
        public BleCTEType BleCTEType
        {
            get => bleSegment.BleCTEType;
            set
            {
                if (bleSegment.BleCTEType != value)
                {
                    bleSegment.BleCTEType = value;
                    OnPropertyChanged(() => BleCTEType);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool BleCTELength_IsHidden_
        {
            get => bleCTELengthIsHidden;
            set
            {
                if (value != bleCTELengthIsHidden)
                {
                    bleCTELengthIsHidden = value;
                    OnPropertyChanged(() => BleCTELength_IsHidden_);
                }
            }
        }

        [NumericEntry(0, 1d, false)]
        [ReNaming(DisplayedText = "CTE Length")]
        public int BleCTELength
        {
            get => bleSegment.BleCTELength;
            set
            {
                if (bleSegment.BleCTELength != value)
                {
                    bleSegment.BleCTELength = value;
                    OnPropertyChanged(() => BleCTELength);
                }
            }
        }
        #endregion

        #region IDataErrorInfo
        /// <summary>
        /// Error text comes from the segment, so the validation rules live there and not in this
        /// class.
        /// </summary>
        [DoNotDisplay] public string Error => bleSegment.Error;

        [DoNotDisplay] public string this[string propertyName] => bleSegment[propertyName];
        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose call do nothing; with disposing false, only
            // the flag is set.
            if (!disposed)
            {
                if (disposing)
                {
                    PacketType.PropertyChanged -= HandlePacketTypePropertyChanged;
                    PayloadType.PropertyChanged -= HandlePayloadTypePropertyChanged;
                }

                disposed = true;
            }
        }
        #endregion


        private void ConfigurePacketTypeProperty()
        {
            // && binds tighter than ||, so this reads as (B2LE without the 2LE option) or (BLR
            // without the long-range option). For example, a segment holding BLR with long range
            // off is shown as B1LE.
            if (bleSegment.PacketType == BlePacketType.B2LE && !bleSegment.Mt8870xOptions.BluetoothLowEnergy2LEOn ||
                bleSegment.PacketType == BlePacketType.BLR && !bleSegment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
            {
                PacketType.CurrentValue = BlePacketType.B1LE;
            }
            else
            {
                PacketType.CurrentValue = bleSegment.PacketType;
            }

            // The current value is settled before choices are removed, so the value shown is never
            // one of the removed entries.
            if (!bleSegment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
            {
                PacketType.Remove(BlePacketType.B2LE);
            }

            if (!bleSegment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
            {
                PacketType.Remove(BlePacketType.BLR);
            }

            // CTE Packet is not available until Ver 20.06
            var optionVers = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // Below 20060 both CTE packet types are removed, and a current CTE value falls back to
            // B1LE. For example, a version of 20050 with B1LEC selected ends as B1LE.
            if (optionVers < 20060)
            {
                if (PacketType.CurrentValue == BlePacketType.B1LEC || PacketType.CurrentValue == BlePacketType.B2LEC)
                {
                    PacketType.CurrentValue = BlePacketType.B1LE;
                }

                PacketType.Remove(BlePacketType.B1LEC);
                PacketType.Remove(BlePacketType.B2LEC);
            }
        }

        private void HandlePacketTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ConfigurableEnum<BlePacketType>.CurrentValue))
            {
                // The segment is updated first so that ConfigurePayloadTypeProperty and the switch
                // below see the new packet type.
                bleSegment.PacketType = PacketType.CurrentValue;
                OnPropertyChanged(() => BlrCodingScheme_IsEnabled_);
                ConfigurePayloadTypeProperty();
                // Non-CTE types hide both CTE fields and CTE types show them; any other value
                // leaves the flags as they are.
                switch (bleSegment.PacketType)
                {
                    case BlePacketType.B1LE:
                    case BlePacketType.B2LE:
                    case BlePacketType.BLR:
                        BleCTELength_IsHidden_ = true;
                        BleCTEType_IsHidden_ = true;
                        break;
                    case BlePacketType.B1LEC:
                    case BlePacketType.B2LEC:
                        BleCTELength_IsHidden_ = false;
                        BleCTEType_IsHidden_ = false;
                        break;
                }
            }
        }

        private void ConfigurePayloadTypeProperty()
        {
            // Every call starts from the full list and then drops Zeros, so Zeros is never
            // offered. Ones stays offered only when the long-range option is on and the packet
            // type is BLR.
            PayloadType.RestoreAll();
            PayloadType.Remove(BluetoothPayloadType.Zeros);
            if (!bleSegment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
            {
                // Without the long-range option, the segment's payload is used unless it is Zeros
                // or Ones. For example, a stored Ones becomes Prbs9.
                if (bleSegment.PayloadType == BluetoothPayloadType.Zeros ||
                    bleSegment.PayloadType == BluetoothPayloadType.Ones)
                {
                    PayloadType.CurrentValue = BluetoothPayloadType.Prbs9;
                }
                else
                {
                    PayloadType.CurrentValue = bleSegment.PayloadType;
                }

                PayloadType.Remove(BluetoothPayloadType.Ones);
            }
            else if (PacketType.CurrentValue != BlePacketType.BLR)
            {
                // Unlike the branch above, this test reads the enum's own current value. Only the
                // else path copies the segment's payload.
                if (PayloadType.CurrentValue == BluetoothPayloadType.Zeros ||
                    PayloadType.CurrentValue == BluetoothPayloadType.Ones)
                {
                    PayloadType.CurrentValue = BluetoothPayloadType.Prbs9;
                }
                else
                {
                    PayloadType.CurrentValue = bleSegment.PayloadType;
                }
                PayloadType.Remove(BluetoothPayloadType.Ones);
            }
            else
            {
                // When both LE and LongRange options are enabled, remains PacketType Long Range
                PayloadType.CurrentValue = bleSegment.PayloadType;
            }
        }

        private void HandlePayloadTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ConfigurableEnum<BluetoothPayloadType>.CurrentValue))
            {
                // Only CurrentValue changes are written to the segment. Other notifications from
                // the enum, such as changes to its choice list, are ignored.
                bleSegment.PayloadType = PayloadType.CurrentValue;
            }
        }

    }
}
