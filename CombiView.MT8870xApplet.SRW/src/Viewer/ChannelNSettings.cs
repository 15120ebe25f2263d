/*
 * Presents a capture segment's frequency as a ChannelN enum value for a bindable settings view
 * that reports validation errors. The Channel getter maps the segment's FrequencyMHz to an enum
 * member by walking fixed frequency grids. The setter parses the chosen member's name back into a
 * frequency and writes it to the segment. Validation errors come straight from the segment, and
 * each FrequencyMHz change is relayed as a Channel change until Dispose detaches the handler.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class ChannelNSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// Supplied by the caller; every read and write of Channel goes through its FrequencyMHz.
        /// </summary>
        private CaptureSegment captureSegment;
        private bool disposed;
        /// <summary>
        /// Subscribes at once, so captureSegment must not be null; the subscription lasts until
        /// Dispose.
        /// </summary>
        public ChannelNSettings(CaptureSegment captureSegment)
        {
            this.captureSegment = captureSegment;
            this.captureSegment.PropertyChanged += this.CaptureSegmentPropertyChanged;
        }

        [ReNaming(DisplayedText = "Channel")]
        [NumericEntry(0, 1d, true)]
        public ChannelN Channel
        {
            get
            {
                // Running enum index: each grid entry that misses adds one, so the result relies
                // on ChannelN's members being numbered in the same order as these loops. Example:
                // 5200 MHz passes all 13 entries of the 2.4 GHz grid (index 13), misses 5180 (14)
                // and matches 5200, returning 14.
                int Channel = 0;
                for (int i = 2412; i <= 2472; i += 5)
                {
                    // The frequency is compared after a cast to int, so only its whole-number part
                    // has to match a grid entry.
                    if (i == (int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }
                for (int i = 5180; i <= 5320; i += 20)
                {
                    if (i == (int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }
                for (int i = 5500; i <= 5700; i += 20)
                {
                    if (i == (int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }
                for (int i = 5745; i <= 5825; i += 20)
                {
                    if(i==(int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }

                // The 40 MHz grids restart counting at FourtyMHz1 instead of continuing the 20 MHz
                // count, so 2427 MHz gives FourtyMHz1 + 1.
                Channel = (int)ChannelN.FourtyMHz1;

                for (int i = 2422; i <= 2462; i+=5)
                {
                    if (i == (int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }
                for (int i = 5190; i <= 5310; i += 40)
                {
                    if (i == (int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }
                for (int i = 5510; i <= 5670; i += 40)
                {
                    if (i == (int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }
                for (int i = 5755; i <= 5795; i += 40)
                {
                    if (i == (int)this.captureSegment.FrequencyMHz)
                        return (ChannelN)Channel;
                    else
                        Channel++;
                }
                // A frequency on none of the grids yields NA.
                return ChannelN.NA;
            }
            set
            {
                // The enum member's name is parsed, not its numeric value; NA leaves the frequency
                // unchanged.
                string Channel = value.ToString();
                if (!Channel.Equals("NA"))
                {
                    if (Channel.Contains("Channel"))
                    {
                        Channel = Channel.Replace("Channel", string.Empty);
                        // Convert.ToInt16 throws FormatException if the stripped name is not a
                        // number; numbers outside the four ranges below leave FrequencyMHz
                        // untouched.
                        int Temp = Convert.ToInt16(Channel);
                        if (Temp < 14 && Temp > 0)
                        {
                            Temp--;
                            Temp = 2412 + (5 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                        else if (Temp >= 36 && Temp <= 64)
                        {
                            // Integer division by 4 places channel numbers on the 20 MHz grid:
                            // Channel44 gives (44 - 36) / 4 = 2, so 5180 + 40 = 5220 MHz.
                            Temp = (Temp - 36) / 4;
                            Temp = 5180 + (20 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                        else if (Temp >= 100 && Temp <= 140)
                        {
                            Temp = (Temp - 100) / 4;
                            Temp = 5500 + (20 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                        else if (Temp >= 149 && Temp <= 165)
                        {
                            // Channel157 gives (157 - 149) / 4 = 2, so 5745 + 40 = 5785 MHz.
                            Temp = (Temp - 149) / 4;
                            Temp = 5745 + (20 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                    }
                        
                    else
                    {
                        Channel = Channel.Replace("FourtyMHz", string.Empty);
                        int Temp = Convert.ToInt16(Channel);
                        if (Temp >= 0 && Temp <= 9)
                        {
                            // The 2.4 GHz 40 MHz entries count from 1: FourtyMHz1 becomes 0 and so
                            // 2422 MHz, and FourtyMHz9 gives 2462 MHz.
                            Temp--;
                            Temp = 2422 + (5 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                        else if (Temp >= 10 && Temp <= 13)
                        {
                            Temp = Temp - 10;
                            // FourtyMHz12 gives 5190 + 40 * 2 = 5270 MHz.
                            Temp = 5190 + (40 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                        else if (Temp >= 14 && Temp <= 18)
                        {
                            Temp = Temp - 14;
                            Temp = 5510 + (40 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                        else if (Temp >= 19 && Temp <= 20)
                        {
                            Temp = Temp - 19;
                            Temp = 5755 + (40 * Temp);
                            this.captureSegment.FrequencyMHz = Temp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validation is delegated to the segment, and the indexer passes the property name through
        /// unchanged.
        /// </summary>
        [DoNotDisplay]
        public string Error { get { return this.captureSegment.Error; } }

        [DoNotDisplay]
        public string this[string propertyName] { get { return this.captureSegment[ propertyName ]; } }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing; removing the handler stops the
        /// segment's event from holding a reference to this object and ends Channel notifications.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.captureSegment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
                this.disposed = true;
            }
        }

        #endregion

        #region event handlers
        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only FrequencyMHz changes are relayed, since Channel is computed from that value
            // alone.
            if (e.PropertyName == "FrequencyMHz")
                this.OnPropertyChanged(() => this.Channel);
        }
        #endregion
    }
}
