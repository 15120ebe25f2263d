/*
 * Presents a capture segment's frequency as a Bluetooth channel for display and editing. The
 * Channel property maps between the segment's FrequencyMHz and a ChannelBT value, one channel per
 * MHz starting at 2402, and passes the segment's validation messages through unchanged. The
 * constructor subscribes to the segment's property changes so that a frequency change is announced
 * as a Channel change, and Dispose removes that subscription.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class ChannelBTSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        #region Constructor

        public ChannelBTSettings(CaptureSegment captureSegment)
        {
            this.captureSegment = captureSegment;
            this.captureSegment.PropertyChanged += this.CaptureSegmentPropertyChanged;
        }

        #endregion Constructor

        #region Properties

        [ReNaming(DisplayedText = "Channel")]
        [NumericEntry(0, 1, true)]
        public ChannelBT Channel
        {
            get
            {
                int btChannelCounter = 0;
                // The counter holds the offset from 2402 MHz, so a frequency of 2410 MHz returns
                // (ChannelBT)8; any frequency outside 2402 to 2480 returns NA.
                for (int btChannel = 2402; btChannel <= 2480; btChannel++)
                {
                    if (btChannel == (int)this.captureSegment.FrequencyMHz)
                    {
                        return (ChannelBT)btChannelCounter;
                    }

                    btChannelCounter++;
                }

                return ChannelBT.NA;
            }

            set
            {
                string channelText = value.ToString();
                if (!channelText.Equals(@"NA"))
                {
                    // Takes the number from the value's name, so a name such as Channel5 yields 5
                    // and sets the frequency to 2407 MHz; NA, or an index outside 0 to 78, leaves
                    // the frequency unchanged.
                    channelText = channelText.Replace(@"Channel", string.Empty);
                    int index = Convert.ToInt16(channelText);
                    if (index <= 78 && index >= 0)
                    {
                        index = 2402 + index;
                        this.captureSegment.FrequencyMHz = index;
                    }
                }
            }
        }

        [DoNotDisplay]
        public string Error
        {
            get
            {
                return this.captureSegment.Error;
            }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                return this.captureSegment[propertyName];
            }
        }

        #endregion Properties

        #region Methods

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls unsubscribe only once.
            if (!this.disposed)
            {
                this.captureSegment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
                this.disposed = true;
            }
        }

        #endregion Methods

        #region EventHandling

        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Channel is derived from FrequencyMHz, so bound views must also be told that Channel
            // changed.
            if (e.PropertyName == "FrequencyMHz")
            {
                this.OnPropertyChanged(() => this.Channel);
            }
        }

        #endregion EventHandling

        #region Private Variables

        private CaptureSegment captureSegment;
        private bool disposed;

        #endregion Private Variables
    }
}
