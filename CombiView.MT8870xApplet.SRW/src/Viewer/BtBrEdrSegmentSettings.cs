/*
 * Wraps a BtBrEdrSegment so a UI can bind to and edit its Bluetooth BR/EDR settings. Most
 * properties read and write straight through to the segment and raise a change notification only
 * when the value really changes. PayloadType is a ConfigurableEnum that is filled from the segment
 * once at construction, and its CurrentValue is written back to the segment whenever it changes.
 * When the segment reports a PacketType change, the two enabled flags are re-announced. Validation
 * comes from the segment, and Dispose detaches both event handlers.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtBrEdrSegmentSettings : BindableObject, System.ComponentModel.IDataErrorInfo, IDisposable
    {
        #region Protected Constructors and Destructors
        /// <summary>
        /// Holds all the edited state. This wrapper keeps no copies of values except the
        /// PayloadType enum.
        /// </summary>
        private BtBrEdrSegment btBrEdrSegment;
        private bool disposed = false;

        public BtBrEdrSegmentSettings(BtBrEdrSegment btBrEdrSegment)
        {
            this.btBrEdrSegment = btBrEdrSegment;
            // The handler is attached here so that PacketType changes made through any path
            // refresh the enabled flags.
            this.btBrEdrSegment.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(BtBrEdrSegmentPropertyChanged);

            PayloadType = new ConfigurableEnum<BluetoothPayloadType>();
            PayloadType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(HandlePayloadTypePropertyChanged);
            // The PayloadType handler is attached before the value is copied in. If
            // ConfigurableEnum raises CurrentValue on this set, the same value is written back to
            // the segment.
            ConfigurePayloadTypeProperty();
        }
        #endregion
        #region Public Properties

        public string BluetoothAddress
        {
            get
            {
                return btBrEdrSegment.BluetoothAddress;
            }
            set
            {
                // Comparing first means that setting the same address twice writes once and raises
                // one event. The same pattern holds in every setter below.
                if (btBrEdrSegment.BluetoothAddress != value)
                {
                    btBrEdrSegment.BluetoothAddress = value;
                    OnPropertyChanged(() => BluetoothAddress);
                }
            }
        }

        public BluetoothMode Mode
        {
            get
            {
                return btBrEdrSegment.Mode;
            }
            set
            {
                if (btBrEdrSegment.Mode != value)
                {
                    btBrEdrSegment.Mode = value;
                    OnPropertyChanged(() => Mode);
                }
            }
        }

        public ConfigurableEnum<BluetoothPayloadType> PayloadType { get; set; }

        [DoNotDisplay]
        public bool PayloadType_IsEnabled_
        {
            // Read live from the segment on each get, so its value follows the segment's current
            // PacketType.
            get => btBrEdrSegment.PayloadType_IsEnabled_;
        }

        public SRWireless.Common.BluetoothPacketType PacketType
        {
            get
            {
                return btBrEdrSegment.PacketType;
            }
            set
            {
                if (btBrEdrSegment.PacketType != value)
                {
                    btBrEdrSegment.PacketType = value;
                    OnPropertyChanged(() => PacketType);
                }
            }
        }

        public int PayloadLength
        {
            get
            {
                return btBrEdrSegment.PayloadLength;
            }
            set
            {
                if (btBrEdrSegment.PayloadLength != value)
                {
                    btBrEdrSegment.PayloadLength = value;
                    OnPropertyChanged(() => PayloadLength);
                }
            }
        }

        [DoNotDisplay]
        public bool PayloadLength_IsEnabled_
        { get => btBrEdrSegment.PayloadLength_IsEnabled_; }

        #region IDataErrorInfo Members

        [DoNotDisplay]
        public string Error
        {
            // Validation belongs entirely to the segment. This wrapper adds no rules of its own.
            get { return btBrEdrSegment.Error; }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get { return btBrEdrSegment[propertyName]; }
        }

        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            // After the first call, later calls do nothing. When disposing is false, no handlers
            // are removed.
            if (!disposed)
            {
                if (disposing)
                {
                    PayloadType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(HandlePayloadTypePropertyChanged);
                    this.btBrEdrSegment.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(BtBrEdrSegmentPropertyChanged);
                }
            }
            disposed = true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs only from the constructor. Later changes to the segment's PayloadType are not
        /// copied into the enum by this class.
        /// </summary>
        private void ConfigurePayloadTypeProperty()
        {
            PayloadType.CurrentValue = btBrEdrSegment.PayloadType;
        }
        
        private void BtBrEdrSegmentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Matches by the literal property name. For example, changing PacketType raises two
            // notifications so bound controls re-check whether the payload type and length can be
            // edited.
            if (e.PropertyName == "PacketType")
            {
                OnPropertyChanged(() => PayloadType_IsEnabled_);
                OnPropertyChanged(() => PayloadLength_IsEnabled_);
            }
        }

        private void HandlePayloadTypePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only CurrentValue is pushed to the segment. Other notifications from the enum are
            // ignored.
            if (e.PropertyName == "CurrentValue")
            {
                btBrEdrSegment.PayloadType = PayloadType.CurrentValue;
            }
        }
        #endregion
    }
}
