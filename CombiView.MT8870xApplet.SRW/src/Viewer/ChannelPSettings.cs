/*
 * Presents a capture segment's frequency as a channel value for binding, mapping 5850–5930 MHz in
 * 5 MHz steps onto channel numbers and back. It subscribes to the segment's property changes so
 * that a frequency change raises a Channel notification. Validation errors are forwarded from the
 * segment, and Dispose removes the subscription.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class ChannelPSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        private const double LowerFrequency = 5850.0;
        private const double UpperFrequency = 5930.0;
        private const int ChannelSpacing = 5;

        private CaptureSegment captureSegment;

        public ChannelPSettings(CaptureSegment captureSegment)
        {
            this.captureSegment = captureSegment;
				((INotifyPropertyChanged)this.captureSegment).PropertyChanged += CaptureSegmentPropertyChanged;
        }

				[ReNaming(DisplayedText = "Channel")]
        public Rendalor.SELNOVAN.SRWireless.Common.ChannelP Channel
        {
            get
            {
                if ((captureSegment.FrequencyMHz < LowerFrequency) ||
                    (captureSegment.FrequencyMHz > UpperFrequency))
                {
                    return ChannelP.NA;
                }

                // Rejects a frequency whose first decimal digit is not zero; for example, 5860.5
                // gives 58605 % 10 = 5, so the result is NA.
                if ((((int)(captureSegment.FrequencyMHz * 10)) % 10) != 0)
                {
                    return ChannelP.NA;
                }

                if ((((int)captureSegment.FrequencyMHz) % ChannelSpacing) != 0)
                {
                    return ChannelP.NA;
                }

                // The offset from the lower edge is divided by the spacing; for example, 5860 MHz
                // gives (5860 - 5850) / 5 = 2.
                return (ChannelP)((int)(captureSegment.FrequencyMHz - LowerFrequency) / ChannelSpacing);
            }

            set
            {
                // NA has no frequency, so setting it leaves the segment unchanged.
                if (value == ChannelP.NA)
                {
                    return;
                }

                int enumValuesAsNumber = (int)value;

                // This is the inverse of the getter: a channel value of 2 gives 5850 + 2 * 5 =
                // 5860 MHz.
                captureSegment.FrequencyMHz = LowerFrequency + enumValuesAsNumber * ChannelSpacing;
            }
        }

        [DoNotDisplay]
        public string Error
        {
            get 
            {
                return captureSegment.Error;
            }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                return captureSegment[propertyName];
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // When disposing is false, nothing is detached.
            if (disposing && (captureSegment != null))
            {
                ((INotifyPropertyChanged)captureSegment).PropertyChanged -= CaptureSegmentPropertyChanged;
            }
        }

        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == CaptureSegment.FrequencyPropertyName)
            {
                // Channel is derived only from the frequency, so a frequency change made elsewhere
                // is re-announced as a Channel change so that bound views refresh.
                base.OnPropertyChanged(() => Channel);
            }
        }
    }
}
