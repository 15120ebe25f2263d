using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// Interaction Logic for ChannelGSettings
    /// </summary>
    public class ChannelGSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        #region Private variables
        private CaptureSegment captureSegment;
        private bool disposed = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ChannelGSettings class.
        /// </summary>
        /// <param name="captureSegment">Channel property</param>
        public ChannelGSettings(CaptureSegment captureSegment)
        {
            this.captureSegment = captureSegment;
            this.captureSegment.PropertyChanged += this.CaptureSegmentPropertyChanged;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        [DoNotDisplay]
        public string Error
        {
            get
            {
                return this.captureSegment.Error;
            }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                return this.captureSegment[propertyName];
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose all objects and executables pending where the objects resides
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose all objects and executables pending where the objects resides
        /// </summary>
        /// <param name="disposing">User flag</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.captureSegment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
                this.disposed = true;
            }
        }
        #endregion

        #region Events
        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FrequencyMHz")
            {
                // Channel has no backing field and its setter raises nothing itself. This handler
                // is what refreshes it after any frequency change.
                this.OnPropertyChanged(() => this.Channel);
            }
       }
        #endregion

        #region Channel Settings

        /// <summary>
        /// Gets or sets the channel
        /// </summary>
        [NumericEntry(0, 1, true)]
        [ReNaming(DisplayedText = "Channel")]
        public ChannelG Channel
        {
            get
            {
                int indexCounter = 0;

                // Look for the channel matching the frequency
                for (int channelFrequency = 2412; channelFrequency <= 2472; channelFrequency += 5)
                {
                    // The frequency is truncated to whole MHz before comparing. Anything that
                    // still falls off the grid returns NA.
                    if (channelFrequency == (int)this.captureSegment.FrequencyMHz)
                    {
                       return (ChannelG)indexCounter;
                    }
                    
                    indexCounter++;
                }

                // Return a default selection for a value out of the available selection range
                return ChannelG.NA;
            }

            set
            {
                string retVal = value.ToString();

                // The setter depends on ChannelG names of the form "Channel<n>". Getter and setter
                // agree only if the value at index k is named Channel k+1. NA leaves the frequency
                // unchanged.
                if (!retVal.Equals("NA"))
                {
                    retVal = retVal.Replace("Channel", string.Empty);
                    // Convert.ToInt16 throws FormatException if the remaining text is not a
                    // number.
                    int chValue = Convert.ToInt16(retVal);

                    // Only 1 to 13 are applied, and other numbers are ignored silently. For
                    // example, Channel6 gives 2412 + 5 × 5 = 2437 MHz.
                    if (chValue < 14 && chValue > 0)
                    {
                        chValue--;

                        chValue = 2412 + (5 * chValue);

                        this.captureSegment.FrequencyMHz = chValue;
                    }
                }
            }
        }

        #endregion

    }
}
