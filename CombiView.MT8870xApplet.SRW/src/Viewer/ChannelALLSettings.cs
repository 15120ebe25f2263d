/*
 * Exposes a capture segment's frequency as a single ChannelALL choice for the viewer. The Channel
 * getter turns FrequencyMHz into a position in the enum by walking a fixed, ordered list of
 * frequency grids. The setter parses the enum member's name back into a frequency. Validation
 * errors are passed through from the segment via IDataErrorInfo. The constructor subscribes to the
 * segment's PropertyChanged and re-raises a Channel change whenever FrequencyMHz changes, so
 * Dispose is needed to drop that subscription.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System.ComponentModel;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using Rendalor.SELNOVAN.CombiView.UI;

    public class ChannelALLSettings : BindableObject, IDataErrorInfo, System.IDisposable
    {
        /// <summary>
        /// Every Channel read and write goes to this segment. Its PropertyChanged is subscribed
        /// from construction until Dispose.
        /// </summary>
        private CaptureSegment captureSegment;

        private bool disposed;

        public ChannelALLSettings(CaptureSegment captureSegment)
        {
            this.captureSegment = captureSegment;
            // A null segment throws here. The handler keeps this object reachable from the segment
            // until Dispose removes it.
            this.captureSegment.PropertyChanged += this.CaptureSegmentPropertyChanged;
        }

        [ReNamingAttribute(DisplayedText = "Channel")]
        [NumericEntryAttribute(0, 1, true)]
        public ChannelALL Channel
        {
            get
            {
                // The index counts every grid entry passed so far, so ChannelALL's member order
                // has to follow this exact sequence. Inserting or reordering a range shifts every
                // later channel.
                int index = 0;
                // These are 13 entries, 2412 to 2472 in 5 MHz steps, at positions 0 to 12.
                for (int i = 2412; i <= 2472; i += 5)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                // 2484 breaks the 5 MHz step, so it is checked alone at position 13. The index
                // still advances when it does not match.
                if (2484 == (int)captureSegment.FrequencyMHz)
                    return (ChannelALL)index;

                index++;

                // 5180–5320 gives positions 14–21, 5500–5700 gives 22–32 and 5745–5825 gives
                // 33–37, all in 20 MHz steps.
                for (int i = 5180; i <= 5320; i += 20)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                for (int i = 5500; i <= 5700; i += 20)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                for (int i = 5745; i <= 5825; i += 20)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                // 5850–5930 in 5 MHz steps fills positions 38–54.
                for (int i = 5850; i <= 5930; i += 5)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                // Next come 2422–2462 at 55–63, then 5190–5310 (64–67), 5510–5670 (68–72) and
                // 5755–5795 (73–74). A frequency already found in an earlier grid returns that
                // earlier position, so 2422 gives 2, not 55.
                for (int i = 2422; i <= 2462; i += 5)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                for (int i = 5190; i <= 5310; i += 40)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                for (int i = 5510; i <= 5670; i += 40)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                for (int i = 5755; i <= 5795; i += 40)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                // Every MHz from 2402 to 2480 fills positions 75–153. Values on earlier grids
                // never reach this loop, so 2412 returns 0 rather than 85.
                for (int i = 2402; i <= 2480; i++)
                {
                    if (i == (int)captureSegment.FrequencyMHz)
                    {
                        return (ChannelALL)index;
                    }
                    index++;
                }

                // No match yields 154, one past the last grid entry.
                return (ChannelALL)index;
            }

            set
            {
                // The setter works from the member's name, not its numeric value. The prefix picks
                // the grid and the remaining digits give the channel number. "NA" leaves the
                // frequency unchanged.
                string strTemp = value.ToString();
                if (!strTemp.Equals("NA"))
                {
                    if (strTemp.Contains("BT"))
                    {
                        strTemp = strTemp.Replace("BTChannel", string.Empty);
                        // BT channels sit 1 MHz apart from 2402, so BTChannel39 sets 2441.
                        int tmp = System.Convert.ToInt16(strTemp);
                        tmp = 2402 + tmp;
                        this.captureSegment.FrequencyMHz = tmp;
                    }
                    else if (strTemp.Contains("FourtyMHz"))
                    {
                        strTemp = strTemp.Replace("FourtyMHz", string.Empty);
                        int tmp = System.Convert.ToInt16(strTemp);

                        // Numbers 1–9 are 5 MHz apart from 2422, so FourtyMHz3 gives 2432. Numbers
                        // 10–13 and 14–18 step 40 MHz from 5190 and 5510.
                        if (tmp < 10 && tmp > 0)
                        {
                            tmp = tmp - 1;
                            tmp = 2422 + (5 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                        else if (tmp < 14 && tmp > 9)
                        {
                            tmp = tmp - 10;
                            tmp = 5190 + (40 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                        else if (tmp < 19 && tmp > 13)
                        {
                            tmp = tmp - 14;
                            tmp = 5510 + (40 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                        else
                        {
                            // Any number outside 1–18 lands here, so 19 gives 5755 and 20 gives
                            // 5795.
                            tmp = tmp - 19;
                            tmp = 5755 + (40 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                    }
                    else
                    {
                        // Numbers in none of the ranges below, such as 0 or 80, leave FrequencyMHz
                        // unchanged.
                        strTemp = strTemp.Replace("Channel", string.Empty);
                        int tmp = System.Convert.ToInt32(strTemp);

                        if (tmp < 14 && tmp > 0)
                        {
                            tmp = tmp - 1;
                            tmp = 2412 + (5 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                        else if (tmp == 14)
                        {
                            this.captureSegment.FrequencyMHz = 2484;
                        }
                        else if (tmp >= 170 && tmp <= 186)
                        {
                            // Numbers 170–186 are 5 MHz apart from 5850, so Channel172 gives 5860.
                            tmp = tmp - 170;
                            tmp = 5850 + (5 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                        else if (tmp >= 36 && tmp <= 64)
                        {
                            // Integer division by 4 maps channel numbers spaced four apart onto 20
                            // MHz steps. Channel44 gives (44-36)/4 = 2, which is 5220 MHz.
                            // Channel38 truncates to 0, which is 5180.
                            tmp = (tmp - 36) / 4;
                            tmp = 5180 + (20 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                        else if (tmp >= 100 && tmp <= 140)
                        {
                            // The same mapping applies here, so Channel108 gives 2 and 5540 MHz.
                            tmp = (tmp - 100) / 4;
                            tmp = 5500 + (20 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                        else if (tmp >= 149 && tmp <= 165)
                        {
                            // Channel165 gives (165-149)/4 = 4, which is 5825 MHz.
                            tmp = (tmp - 149) / 4;
                            tmp = 5745 + (20 * tmp);
                            this.captureSegment.FrequencyMHz = tmp;
                        }
                    }
                }
            }
        }

        [DoNotDisplayAttribute]
        public string Error
        {
            // Errors shown for this object are the segment's own.
            get { return this.captureSegment.Error; }
        }

        [DoNotDisplayAttribute]
        public string this[string propertyName]
        {
            // The property name is passed unchanged to the segment's indexer.
            get { return this.captureSegment[propertyName]; }
        }

        public void Dispose()
        {
            this.Dispose(true);

            // No finalizer is declared here, so this matters only for a derived type that adds
            // one.
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls unsubscribe only once.
            if (!disposed)
            {
                this.captureSegment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
                disposed = true;
            }
        }

        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only FrequencyMHz affects Channel, so other segment property changes are ignored.
            // When the segment raises this event, a Channel set (which writes FrequencyMHz) comes
            // back here and raises Channel's change.
            if (e.PropertyName == "FrequencyMHz")
            {
                OnPropertyChanged(() => this.Channel);
            }
        }

    }
}
