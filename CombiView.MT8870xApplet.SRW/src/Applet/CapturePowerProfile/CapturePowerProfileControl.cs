/*
 * Builds a power-versus-sample profile of the latest instrument capture for display, reducing long
 * captures so no more than the instrument's maximum number of points is requested at once.
 * Activate reads the capture and IQ information and marks the capture valid when the configured
 * segment count matches the captured one. Every assignment to CaptureIsValid raises
 * PropertyChanged, which this control handles itself: a valid capture rereads the whole profile
 * and an invalid one clears it, and both then raise CapturePowerProfileUpdated. While active, a
 * completed capture marks it valid and a configuration change marks it invalid;
 * GetPowerProfileBetween rereads a sub-range without raising the update event.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.CapturePowerProfile
{
    public class CapturePowerProfileControl : IDisposable
    {
        #region: Members

        private Mt8870xSrw mt8870xSrw;
        private CaptureConfig captureConfig;
        private CaptureControl captureControl;
        /// <summary>
        /// Backing list for the profile; it is cleared and refilled in place on every read so the
        /// read-only wrapper handed out by CapturePowerProfile always shows the current points.
        /// </summary>
        private List<CapturePowerProfileDatum> capturePowerProfileData = new List<CapturePowerProfileDatum>();

        private bool isActive;
        private bool captureIsValid;
        private bool captureIsRunning;

        private CaptureInfoExtended captureInfo;
        private IqInfo captureIQInfo;
        private ReadOnlyCollection<CapturePowerProfileDatum> capturePowerProfile;

        /// <summary>
        /// Both event fields start as empty handlers, so the private raise methods invoke them
        /// without a null check.
        /// </summary>
        private EventHandler<CapturePowerProfileUpdatedEventArgs> CapturePowerProfileUpdatedEvent = (s, e) => { };
        private PropertyChangedEventHandler PropertyChangedEvent = (s, e) => { };

        #endregion

        #region: Constructors

        public CapturePowerProfileControl(Mt8870xSrw mt8870xSrw, CaptureConfig captureConfig, CaptureControl captureControl)
        {
            this.mt8870xSrw = mt8870xSrw;
            this.captureConfig = captureConfig;
            this.captureControl = captureControl;

            // ReadOnlyCollection wraps the list rather than copying it, so later Clear and Add
            // calls show through this one instance.
            this.capturePowerProfile = new ReadOnlyCollection<CapturePowerProfileDatum>(this.capturePowerProfileData);

            this.isActive = false;

            // Subscribing to its own PropertyChanged here, before any outside subscriber can
            // attach, means the profile is refreshed before external handlers see the
            // CaptureIsValid change.
            this.PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanged);
            this.captureControl.PropertyChanged += new PropertyChangedEventHandler(HandleCaptureControlPropertyChanged);
            this.captureConfig.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(HandleCaptureConfigurationCollectionChanged);
            this.captureControl.CaptureComplete += new EventHandler<CaptureCompleteEventArgs>(HandleCaptureComplete);
        }

        #endregion

        #region: Events

        public event EventHandler<CapturePowerProfileUpdatedEventArgs> CapturePowerProfileUpdated
        {
            add
            {
                if (this.CapturePowerProfileUpdatedEvent == null)
                {
                    this.CapturePowerProfileUpdatedEvent = value;
                }
                else
                {
                    this.CapturePowerProfileUpdatedEvent += value;
                }
            }

            remove { this.CapturePowerProfileUpdatedEvent -= value; }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (this.PropertyChangedEvent == null)
                {
                    this.PropertyChangedEvent = value;
                }
                else
                {
                    this.PropertyChangedEvent += value;
                }
            }

            remove { this.PropertyChangedEvent -= value; }
        }

        #endregion

        #region: Public Properties

        public CaptureInfoExtended CaptureInfo
        {
            get
            {
                return this.captureInfo;
            }
        }

        public IqInfo CaptureIQInfo
        {
            get
            {
                return this.captureIQInfo;
            }
        }

        public ReadOnlyCollection<CapturePowerProfileDatum> CapturePowerProfile
        {
            get
            {
                return this.capturePowerProfile;
            }
        }

        public bool CaptureIsValid
        {
            get
            {
                return this.captureIsValid;
            }

            // Raises PropertyChanged on every assignment, even when the value is unchanged, so
            // each Activate or completed capture triggers a fresh profile read.
            private set
            {
                this.captureIsValid = value;
                OnPropertyChanged("CaptureIsValid");
            }
        }

        public bool CaptureIsRunning
        {
            get
            {
                return this.captureIsRunning;
            }

            private set
            {
                if(value != this.captureIsRunning)
                {
                    this.captureIsRunning = value;
                    OnPropertyChanged("CaptureIsRunning");
                }
            }
        }

        /// <summary>
        /// Set to 1 and the total sample count after a full read, and to -1 when the capture
        /// becomes invalid.
        /// </summary>
        public int FirstSample { get; private set; }

        public int LastSample { get; private set; }

        #endregion

        #region: Public Method

        public void Activate()
        {
            this.isActive = true;
            UpdateCaptureInfo();
            // Valid only when at least one segment is configured and the capture reports the same
            // nonzero segment count, e.g. 3 configured entries and 3 captured segments.
            this.CaptureIsValid = (this.captureConfig.Count > 0) && (this.captureInfo.NumberOfSegments > 0) && (this.captureInfo.NumberOfSegments == this.captureConfig.Count);
            this.CaptureIsRunning = this.captureControl.Running;
        }

        public void Deactivate()
        {
            this.isActive = false;
            this.CaptureIsValid = false;
        }

        /// <summary>
        /// The range is inclusive: start 10 and end 19 read 10 samples. FirstSample and LastSample
        /// are left unchanged and no update event is raised, so callers reread CapturePowerProfile
        /// themselves.
        /// </summary>
        public void GetPowerProfileBetween(int startSample, int endSample)
        {
            int numberOfSamples = endSample - startSample + 1;

            ReadCapturePowerProfileData(startSample, numberOfSamples);
        }

        #endregion

        #region: Dispose

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Removal works with fresh delegate instances because delegates with the same target and
        /// method compare equal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.PropertyChanged -= new PropertyChangedEventHandler(HandlePropertyChanged);
                this.captureControl.PropertyChanged -= new PropertyChangedEventHandler(HandleCaptureControlPropertyChanged);
                this.captureConfig.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(HandleCaptureConfigurationCollectionChanged);
                this.captureControl.CaptureComplete -= new EventHandler<CaptureCompleteEventArgs>(HandleCaptureComplete);
            }
        }

        #endregion

        #region: Private Methods

        // Helpers to get Capture Information from IQ Info
        private void UpdateCaptureInfo()
        {
            // Fetched outside the try block, so a failure here propagates to the caller.
            this.captureIQInfo = mt8870xSrw.Fetch.SRWireless.IqInfo();

            try
            {
                this.captureInfo = mt8870xSrw.Fetch.SRWireless.CaptureInfoExtended();
            }
            catch (Exception)
            {
                // Need this for Compatibility with OTA Link Test Station application.
                // CaptureInfoExtended is only supported on 820 SW R11.6.2/830 SW R12.5.1 and above; this enables backwards compatibility.

                var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(CaptureInfoExtended));
                // Any exception from the extended fetch falls back to a fixed value built through
                // the type's converter.
                this.captureInfo = (CaptureInfoExtended)converter.ConvertFromInvariantString(@"0,1,0");
            }
        }

        private void UpdateCapturePowerProfile()
        {
            UpdateCaptureInfo();

            // Obtain the total number of samples so that we know the first and last sample
            int numberOfSamples = 0;

            // Total sample count is the sum of segment widths; widths 1000 and 500 give LastSample
            // 1500.
            foreach (SegmentIqInfo si in this.captureIQInfo.SegmentIqInfo)
            {
                numberOfSamples += si.Width;
            }

            FirstSample = 1;
            LastSample = numberOfSamples;

            ReadCapturePowerProfileData(FirstSample, numberOfSamples);
        }

        private void ReadCapturePowerProfileData(int startSample, int numberOfSamples)
        {
            this.capturePowerProfileData.Clear();

            // As an example, with a maximum of 1000 points and 2500 samples, the decimation factor
            // is 2, the first request covers 2000 samples, and each returned point is labelled two
            // samples apart; the remaining 500 are fetched and averaged separately.
            if (numberOfSamples > CapturePowerProfileData.MaxNumberOfPoints)
            {
                // Intervals that are above the maximum number available on the instrument
                var decimationfactor = numberOfSamples / CapturePowerProfileData.MaxNumberOfPoints;
                // Integer division makes this the largest multiple of the maximum not above the
                // count, so the tail left over is always smaller than the maximum.
                var numberOfSamplesToSkip = CapturePowerProfileData.MaxNumberOfPoints * decimationfactor;

                var capturePowerProfileData = GetcapturePowerProfileData(startSample, numberOfSamplesToSkip);

                var sampleNumber = startSample;

                foreach (float wPower in capturePowerProfileData.PowerData)
                {
                    float currentPower = wPower;
                    this.capturePowerProfileData.Add(new CapturePowerProfileDatum(currentPower, sampleNumber, GetSampleTime(sampleNumber)));
                    sampleNumber += decimationfactor;
                }

                var remainingSamples = numberOfSamples - numberOfSamplesToSkip;
                if (remainingSamples > 0)
                {
                    var firstSampleOfLastChunk = startSample + numberOfSamplesToSkip;
                    var powerProfileData = GetcapturePowerProfileData(firstSampleOfLastChunk, remainingSamples);

                    sampleNumber = firstSampleOfLastChunk;
                    // A factor of 1 occurs when the count is above the maximum but below twice it;
                    // the tail is then added one point per sample.
                    if (decimationfactor == 1)
                    {
                        // This is the case where we have exactly one chunk left
                        foreach (float wPower in powerProfileData.PowerData)
                        {
                            float currentPower = wPower;
                            this.capturePowerProfileData.Add(new CapturePowerProfileDatum(currentPower, sampleNumber, GetSampleTime(sampleNumber)));
                            sampleNumber += 1;
                        }
                    }
                    else
                    {
                        float[] dBmPower = powerProfileData.PowerData;
                        // Averaging is done in linear milliwatts and converted back, because
                        // averaging dBm values directly would give a geometric rather than a power
                        // mean.
                        var mWPower = dBmPower.Select(p => dBmTomW(p)).ToArray();

                        // To decimate, we create 'dummny' bins whose average is displayed. 'dummny' bins are required to fix the statistical error.
                        List<float> dummyBins = new List<float>();

                        int firstSampleNumber = 0;

                        // Groups the tail into bins of decimationfactor samples, with a shorter
                        // final bin for any leftover: 5 samples with factor 2 give bins of 2, 2
                        // and 1.
                        while (remainingSamples > 0)
                        {
                            if (remainingSamples >= decimationfactor)
                            {
                                dummyBins.Add(mWPower.Skip(firstSampleNumber).Take(decimationfactor).Average());
                                firstSampleNumber += decimationfactor;
                                remainingSamples -= decimationfactor;
                            }
                            else
                            {
                                dummyBins.Add(mWPower.Skip(firstSampleNumber).Take(remainingSamples).Average());
                                remainingSamples = 0;
                            }
                        }

                        var decimatedPower = dummyBins.Select(p => mWTodBm(p)).ToArray();

                        // Offset so that the last sample in a chunk is shown. This is to avoid the x-axis spilling over the max sample number of the capture
                        var firstSampleOfNextChunk = startSample + (numberOfSamples - 1);

                        for (int i = 0; i < decimatedPower.Length; i++)
                        {
                            // The last point is labelled with the final sample of the requested
                            // range, start + count − 1, so with start 1 and 2500 samples the axis
                            // ends exactly at 2500.
                            if (i == decimatedPower.Length - 1)
                            {
                                // Last sample in a chunk
                                sampleNumber = firstSampleOfNextChunk;
                            }

                            this.capturePowerProfileData.Add(new CapturePowerProfileDatum(decimatedPower[i], sampleNumber, GetSampleTime(sampleNumber)));
                            sampleNumber += decimationfactor;
                        }
                    }
                }
            }
            else
            {
                // Within the limit one request is enough and each returned value maps to
                // consecutive sample numbers.
                var capturePowerProfileData = GetcapturePowerProfileData(startSample, numberOfSamples);

                var sampleNumber = startSample;

                foreach (float wPower in capturePowerProfileData.PowerData)
                {
                    float currentPower = wPower;
                    this.capturePowerProfileData.Add(new CapturePowerProfileDatum(currentPower, sampleNumber, GetSampleTime(sampleNumber)));
                    sampleNumber += 1;
                }
            }

        }

        // Get the capture offset time from the sample number. Takes into account the variable sampling rate within a chunk
        private double GetSampleTime(int sampleNumber)
        {
            double sampleTime = 0.0;
            double hzSR;

            // Walks the segments in order, subtracting each full segment's width and adding its
            // duration. With widths 100 and 200, sample 150 gives 100/rate1 + 50/rate2, each rate
            // scaled by 1e3. A sample equal to a segment's width stays in that segment.
            foreach (SegmentIqInfo si in this.captureIQInfo.SegmentIqInfo)
            {
                hzSR = si.SamplingRate * 1e3;
                if (sampleNumber > si.Width)
                {
                    // Current Chunk > current Sample Number -> 
                    // Increment sample time and decrement sample number by number of samples in the current chunk
                    sampleTime += si.Width / hzSR;
                    sampleNumber -= si.Width;
                }
                else
                {
                    // Current Chunk < current Sample Number -> Add the remaining samples using given sampling rate

                    sampleTime += sampleNumber / hzSR;
                    break;
                }
            }

            // A sample number beyond all segments yields the duration of the whole capture.
            return sampleTime;
        }

        private float dBmTomW(float powerIndBm)
        {
            return (float)Math.Pow(10, powerIndBm / 10);
        }

        private float mWTodBm(float powerInmW)
        {
            // A zero input gives negative infinity from Log10.
            return (float)(10 * Math.Log10(powerInmW));
        }

        private CapturePowerProfileData GetcapturePowerProfileData(int startSample, int numberOfSamples)
        {
            //Capture offset  = Sample Number - 1 but important to note that this does not get the per chunk offset for that sample.
            return mt8870xSrw.Fetch.SRWireless.GetCapturePowerProfileData(startSample- 1, numberOfSamples);
        }

        private void OnCapturePowerProfileUpdated()
        {
            this.CapturePowerProfileUpdatedEvent(this, CapturePowerProfileUpdatedEventArgs.Empty);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only CaptureIsValid is acted on; either branch is followed by the update event
                // so listeners redraw after both a refresh and a clear.
                case "CaptureIsValid":
                    if (CaptureIsValid)
                    {
                        UpdateCapturePowerProfile();
                    }
                    else
                    {
                        this.capturePowerProfileData.Clear();
                        // -1 marks that no profile data is held.
                        FirstSample = -1;
                        LastSample = -1;
                    }
                    OnCapturePowerProfileUpdated();
                    break;
            }
        }

        private void HandleCaptureControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Running")
            {
                // Mirrors the capture control's Running flag; the setter only raises
                // PropertyChanged when the value actually changes.
                this.CaptureIsRunning = this.captureControl.Running;
            }
        }

        private void HandleCaptureConfigurationCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Configuration changes are ignored while inactive; Activate re-evaluates validity
            // anyway.
            if (!this.isActive)
            {
                return;
            }

            this.CaptureIsValid = false;
        }

        private void HandleCaptureComplete(object sender, CaptureCompleteEventArgs e)
        {
            // Completed captures are ignored while inactive, so no profile read happens until
            // Activate.
            if (!this.isActive)
            {
                return;
            }

            this.CaptureIsValid = true;
        }

        #endregion
    }
}
