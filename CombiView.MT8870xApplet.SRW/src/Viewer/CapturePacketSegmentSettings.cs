namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System.ComponentModel;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Viewer class for the capture packet segment.
    /// </summary>
    public class CapturePacketSegmentSettings : CaptureSegmentSettings
    {
        /// <summary>
        /// Used to store the capture packet segment.
        /// </summary>
        private CapturePacketSegment capturePacketSegment;

        /// <summary>
        /// Used to store the frequency visibility.
        /// </summary>
        private bool frequencyMHzIsHidden;

        /// <summary>
        /// Used to store the Ip address visibility.
        /// </summary>
        private bool ipAddressIsHidden = true;

        /// <summary>
        /// Used to store the capture visibility.
        /// </summary>
        private bool captureIsHidden;

        /// <summary>
        /// Used to store the duration milli second visibility.
        /// </summary>
        private bool durationMilliSecondsIsHidden;

        /// <summary>
        /// Used to store the number of packets visibility.
        /// </summary>
        private bool numberOfPacketsIsHidden;

        /// <summary>
        /// Used to store the number of packets skip visibility.
        /// </summary>
        private bool numberOfPacketsToSkipIsHidden;

        /// <summary>
        /// Used to store the minimum packet length visibility.
        /// </summary>
        private bool minimumPacketLengthIsHidden;

        /// <summary>
        /// Used to store the settling visibility.
        /// </summary>
        private bool settlingIsHidden;

        /// <summary>
        /// Used to store the trigger visibility.
        /// </summary>
        private bool triggerIsHidden;

        /// <summary>
        /// Used to store the trigger delay visibility.
        /// </summary>
        private bool triggerDelayIsHidden;

        /// <summary>
        /// Used to store the trigger level visibility.
        /// </summary>
        private bool triggerLevelIsHidden;

        /// <summary>
        /// Used to store the packet detector threshold visibility.
        /// </summary>
        private bool packetDetectorThresholdIsHidden;

        /// <summary>
        /// Used to store the downconversion method visibility.
        /// </summary>
        private bool downconversionMethodIsHidden = true;

        /// <summary>
        /// Used to store the settling time packet sync visibility.
        /// </summary>
        private bool settlingTimePacketSyncIsHidden;

        /// <summary>
        /// Set to true when the object is disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the capture packet segment class.
        /// </summary>
        /// <param name="capturePacketSegment">The capture packet segment that this viewer represents.</param>
        public CapturePacketSegmentSettings(CapturePacketSegment capturePacketSegment)
            : base(capturePacketSegment)
        {
            this.capturePacketSegment = capturePacketSegment;
            // Subscribing to the model lets edits made elsewhere, such as a trigger change,
            // refresh the dependent enable flags and displayed values here. The handler is removed
            // in Dispose, so the model does not keep this viewer alive after it is disposed.
            this.capturePacketSegment.PropertyChanged += this.CaptureSegmentPropertyChanged;
        }

        /// <summary>
        /// Gets or sets the FrequencyMHz of the capture segment.
        /// </summary>
        [ReNaming(DisplayedText = "Frequency (MHz)")]
        public double FrequencyMHz
        {
            get
            {
                return this.capturePacketSegment.FrequencyMHz;
            }

            set
            {
                this.capturePacketSegment.FrequencyMHz = value;
            }
        }

        /// <summary>
        /// Gets the flag that indicates FrequencyMHz_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool FrequencyMHz_IsHidden_
        {
            get
            {
                return this.frequencyMHzIsHidden;
            }

            set
            {
                this.frequencyMHzIsHidden = value;
                this.OnPropertyChanged(() => this.FrequencyMHz_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the power dBm.
        /// </summary>
        [ReNaming(DisplayedText = "Power Level (dBm)")]
        public new double PowerdBm
        {
            get
            {
                return this.capturePacketSegment.PowerdBm;
            }

            set
            {
                this.capturePacketSegment.PowerdBm = value;
            }
        }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        [ReNaming(DisplayedText = "IP Address")]
        public string IpAddress
        {
            get
            {
                return this.capturePacketSegment.IpAddress;
            }

            set
            {
                // The equality check means assigning the same address raises no notification. This
                // setter raises its own change because the model handler does not forward
                // IpAddress.
                if (this.capturePacketSegment.IpAddress != value)
                {
                    this.capturePacketSegment.IpAddress = value;
                    this.OnPropertyChanged(() => this.IpAddress);
                }
            }
        }

        /// <summary>
        /// Gets the flag that indicates IpAddress_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool IpAddress_IsHidden_
        {
            get
            {
                return this.ipAddressIsHidden;
            }

            set
            {
                this.ipAddressIsHidden = value;
                this.OnPropertyChanged(() => this.IpAddress_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the capture mode.
        /// </summary>
        [ReNaming(DisplayedText = "Capture Mode")]
        public CaptureModeSettings Capture
        {
            get
            {
                return this.capturePacketSegment.Capture;
            }

            set
            {
                // No notification is raised here. The grid learns of the change through the
                // model's "Capture" event, which is handled in CaptureSegmentPropertyChanged.
                if (this.capturePacketSegment.Capture != value)
                {
                    this.capturePacketSegment.Capture = value;
                }
            }
        }

        /// <summary>
        /// Gets the flag that indicates Capture_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool Capture_IsHidden_
        {
            get
            {
                return this.captureIsHidden;
            }

            set
            {
                this.captureIsHidden = value;
                this.OnPropertyChanged(() => this.Capture_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the duration in milli seconds.
        /// </summary>
        [ReNaming(DisplayedText = "Duration (ms)")]
        [NumericEntry(3, 1, true)]
        public double DurationMilliSeconds
        {
            get
            {
                return this.capturePacketSegment.DurationMilliSeconds;
            }

            set
            {
                this.capturePacketSegment.DurationMilliSeconds = value;
            }
        }

        /// <summary>
        /// Gets the flag that indicates DurationMilliSeconds_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool DurationMilliSeconds_IsHidden_
        {
            get
            {
                return this.durationMilliSecondsIsHidden;
            }

            set
            {
                this.durationMilliSecondsIsHidden = value;
                this.OnPropertyChanged(() => this.DurationMilliSeconds_IsHidden_);
            }
        }

        /// <summary>
        /// Gets the flag that indicates DurationMilliSeconds_IsEnabled.
        /// </summary>
        [DoNotDisplay]
        public bool DurationMilliSeconds_IsEnabled_
        {
            // Duration is only editable in Duration capture mode. It refreshes when the model
            // reports a "Capture" change.
            get { return this.Capture == CaptureModeSettings.Time; }
        }

        /// <summary>
        /// Gets or sets the number of packets.
        /// </summary>
        [ReNaming(DisplayedText = "Number of Packets")]
        [NumericEntry(0, 1, true)]
        public int NumberOfPackets
        {
            get
            {
                return this.capturePacketSegment.NumberOfPackets;
            }

            set
            {
                this.capturePacketSegment.NumberOfPackets = value;
            }
        }

        /// <summary>
        /// Gets the flag that indicates NumberOfPackets_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfPackets_IsHidden_
        {
            get
            {
                return this.numberOfPacketsIsHidden;
            }

            set
            {
                this.numberOfPacketsIsHidden = value;
                this.OnPropertyChanged(() => this.NumberOfPackets_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the number of packets to skip.
        /// </summary>
        [NumericEntry(0, 1, true)]
        [ReNaming(DisplayedText = "Packets to Skip")]
        public int NumberOfPacketsToSkip
        {
            get { return this.capturePacketSegment.NumberOfPacketsToSkip; }
            set { this.capturePacketSegment.NumberOfPacketsToSkip = value; }
        }

        /// <summary>
        /// Gets the flag that indicates NumberOfPacketsToSkip_IsEnabled.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfPacketsToSkip_IsEnabled_
        {
            // Packets to skip only applies in PacketSync capture mode. It refreshes when the model
            // reports a "Capture" change.
            get { return this.Capture == CaptureModeSettings.Packet; }
        }

        /// <summary>
        /// Gets the flag that indicates NumberOfPacketsToSkip_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfPacketsToSkip_IsHidden_
        {
            get
            {
                return this.numberOfPacketsToSkipIsHidden;
            }

            set
            {
                this.numberOfPacketsToSkipIsHidden = value;
                this.OnPropertyChanged(() => this.NumberOfPacketsToSkip_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the minimum packet length.
        /// </summary>
        [NumericEntry(0, 1, true)]
        [ReNaming(DisplayedText = "Min Packet Length (µs)")]
        public int MinimumPacketLength
        {
            // The model property is MinimumPacketLengthMicroseconds, but the handler listens for
            // "MinimumPacketLength". A model change only refreshes this value if the model raises
            // that exact name.
            get { return this.capturePacketSegment.MinimumPacketLengthMicroseconds; }
            set { this.capturePacketSegment.MinimumPacketLengthMicroseconds = value; }
        }

        /// <summary>
        /// Gets the flag that indicates MinimumPacketLength_IsEnabled.
        /// </summary>
        [DoNotDisplay]
        public bool MinimumPacketLength_IsEnabled_
        {
            // Same rule as packets to skip: it is editable only in PacketSync capture mode.
            get { return this.Capture == CaptureModeSettings.Packet; }
        }

        /// <summary>
        /// Gets the flag that indicates MinimumPacketLength_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool MinimumPacketLength_IsHidden_
        {
            get
            {
                return this.minimumPacketLengthIsHidden;
            }

            set
            {
                this.minimumPacketLengthIsHidden = value;
                this.OnPropertyChanged(() => this.MinimumPacketLength_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the settling.
        /// </summary>
        [NumericEntry(0, 1, true)]
        [ReNaming(DisplayedText = "Settling (µs)")]
        public double Settling
        {
            get
            {
                return this.capturePacketSegment.Settling;
            }

            set
            {
                this.capturePacketSegment.Settling = value;
            }
        }

        /// <summary>
        /// Gets the flag that indicates Settling_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool Settling_IsHidden_
        {
            get
            {
                return this.settlingIsHidden;
            }

            set
            {
                this.settlingIsHidden = value;
                this.OnPropertyChanged(() => this.Settling_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the settling time packet sync.
        /// </summary>
        [ReNaming(DisplayedText = "After Settling")]
        public SettlingTimePacketSyncMode SettlingTimePacketSync
        {
            get
            {
                return this.capturePacketSegment.SettlingTimePacketSync;
            }

            set
            {
                // The equality check suppresses repeat notifications when the same mode is
                // assigned again.
                if (this.capturePacketSegment.SettlingTimePacketSync != value)
                {
                    this.capturePacketSegment.SettlingTimePacketSync = value;
                    this.OnPropertyChanged(() => this.SettlingTimePacketSync);
                }
            }
        }

        /// <summary>
        /// Gets the flag that indicates SettlingTimePacketSync_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool SettlingTimePacketSync_IsHidden_
        {
            get
            {
                return this.settlingTimePacketSyncIsHidden;
            }

            set
            {
                this.settlingTimePacketSyncIsHidden = value;
                this.OnPropertyChanged(() => this.SettlingTimePacketSync_IsHidden_);
            }
        }

        /// <summary>
        /// Gets the flag that indicates SettlingTimePacketSync_IsEnabled.
        /// </summary>
        [DoNotDisplay]
        public bool SettlingTimePacketSync_IsEnabled_
        {
            // All three conditions must hold. For example, Duration mode with Settling 10 and an
            // Immediate trigger enables it, while Settling 0 disables it. The handler therefore
            // refreshes it on Capture, Settling and Trigger changes.
            get { return this.Capture == CaptureModeSettings.Time && this.Settling != 0 && this.Trigger == SegmentTrigger.Immediate; }
        }

        /// <summary>
        /// Gets or sets the trigger mode.
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Mode")]
        public SegmentTrigger Trigger
        {
            get
            {
                return this.capturePacketSegment.Trigger;
            }

            set
            {
                this.capturePacketSegment.Trigger = value;
            }
        }

        /// <summary>
        /// Gets the flag that indicates Trigger_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool Trigger_IsHidden_
        {
            get
            {
                return this.triggerIsHidden;
            }

            set
            {
                this.triggerIsHidden = value;
                this.OnPropertyChanged(() => this.Trigger_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the trigger delay.
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Delay (ms)")]
        [NumericEntry(3, 1, false)]
        public double TriggerDelay
        {
            get
            {
                return this.capturePacketSegment.TriggerDelay;
            }

            set
            {
                this.capturePacketSegment.TriggerDelay = value;
                // These setters notify directly because the model handler has no case for
                // TriggerDelay. TriggerLevel and DownconversionMethod are in the same position.
                this.OnPropertyChanged(() => this.TriggerDelay);
            }
        }

        /// <summary>
        /// Gets the flag that indicates TriggerDelay_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool TriggerDelay_IsHidden_
        {
            get
            {
                return this.triggerDelayIsHidden;
            }

            set
            {
                this.triggerDelayIsHidden = value;
                this.OnPropertyChanged(() => this.TriggerDelay_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the trigger level.
        /// </summary>
        [NumericEntry(0, 1, false)]
        [ReNaming(DisplayedText = "Trigger Level (dB)")]
        public double TriggerLevel
        {
            get
            {
                return this.capturePacketSegment.TriggerLevel;
            }

            set
            {
                this.capturePacketSegment.TriggerLevel = value;
                this.OnPropertyChanged(() => this.TriggerLevel);
            }
        }

        /// <summary>
        /// Gets the flag that indicates TriggerLevel_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool TriggerLevel_IsHidden_
        {
            get
            {
                return this.triggerLevelIsHidden;
            }

            set
            {
                this.triggerLevelIsHidden = value;
                this.OnPropertyChanged(() => this.TriggerLevel_IsHidden_);
            }
        }

        /// <summary>
        /// Gets the flag that indicates TriggerLevel_IsEnabled.
        /// </summary>
        [DoNotDisplay]
        public bool TriggerLevel_IsEnabled_
        {
            // Level and delay only matter for an RF burst trigger. They refresh on the model's
            // "Trigger" event.
            get { return this.Trigger == SegmentTrigger.Level; }
        }

        /// <summary>
        /// Gets the flag that indicates TriggerDelay_IsEnabled.
        /// </summary>
        [DoNotDisplay]
        public bool TriggerDelay_IsEnabled_
        {
            get { return this.Trigger == SegmentTrigger.Level; }
        }

        /// <summary>
        /// Gets or sets the packet detector threshold.
        /// </summary>
        [ReNaming(DisplayedText = "PD Threshold (dB)")]
        [NumericEntry(0, 1, false)]
        public double PacketDetectorThreshold
        {
            get
            {
                return this.capturePacketSegment.PacketDetectorThreshold;
            }

            set
            {
                this.capturePacketSegment.PacketDetectorThreshold = value;
                this.OnPropertyChanged(() => this.PacketDetectorThreshold);
            }
        }

        /// <summary>
        /// Gets the flag that indicates PacketDetectorThreshold_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool PacketDetectorThreshold_IsHidden_
        {
            get
            {
                return this.packetDetectorThresholdIsHidden;
            }

            set
            {
                this.packetDetectorThresholdIsHidden = value;
                this.OnPropertyChanged(() => this.PacketDetectorThreshold_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the downconversion method.
        /// </summary>
        [ReNaming(DisplayedText = "Downconversion Method")]
        public DownconversionMethod DownconversionMethod
        {
            get
            {
                return this.capturePacketSegment.DownconversionMethod;
            }

            set
            {
                this.capturePacketSegment.DownconversionMethod = value;
                this.OnPropertyChanged(() => this.DownconversionMethod);
            }
        }

        /// <summary>
        /// Gets the flag that indicates DownconversionMethod_IsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool DownconversionMethod_IsHidden_
        {
            get
            {
                return this.downconversionMethodIsHidden;
            }

            set
            {
                this.downconversionMethodIsHidden = value;
                this.OnPropertyChanged(() => this.DownconversionMethod_IsHidden_);
            }
        }

        /// <summary>
        /// Disposes of the object
        /// </summary>
        /// <param name="disposing">Dispose managed objects when true.</param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls harmless. Without it, a second call would
            // unsubscribe again and dispose the base twice.
            if (!this.disposed)
            {
                this.capturePacketSegment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Called when the capture segment property changes so that other values can be desensitized
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Arguments describing the property that has changed</param>
        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The strings must match the model's property names exactly. A renamed model property
            // silently stops the matching refresh.
            if (e.PropertyName == "Trigger")
            {
                this.OnPropertyChanged(() => this.TriggerDelay_IsEnabled_);
                this.OnPropertyChanged(() => this.TriggerLevel_IsEnabled_);
                this.OnPropertyChanged(() => this.SettlingTimePacketSync_IsEnabled_);
            }
            else if (e.PropertyName == "PowerdBm")
            {
                this.OnPropertyChanged(() => this.PowerdBm);
            }
            else if (e.PropertyName == "NumberOfPackets")
            {
                this.OnPropertyChanged(() => this.NumberOfPackets);
            }
            else if (e.PropertyName == "NumberOfPacketsToSkip")
            {
                this.OnPropertyChanged(() => this.NumberOfPacketsToSkip);
            }
            else if (e.PropertyName == "MinimumPacketLength")
            {
                this.OnPropertyChanged(() => this.MinimumPacketLength);
            }
            else if (e.PropertyName == "Settling")
            {
                // Settling itself is not re-notified here, only the flag that depends on it being
                // non-zero.
                this.OnPropertyChanged(() => this.SettlingTimePacketSync_IsEnabled_);
            }
            else if (e.PropertyName == "PacketDetectorThreshold")
            {
                this.OnPropertyChanged(() => this.PacketDetectorThreshold);
            }
            else if (e.PropertyName == "Capture")
            {
                // This raises the name of the model's Capture property, which matches this
                // viewer's Capture name, so the mode shown in the grid refreshes. The enable flags
                // after it all depend on the mode.
                this.OnPropertyChanged(() => this.capturePacketSegment.Capture);
                this.OnPropertyChanged(() => this.DurationMilliSeconds_IsEnabled_);
                this.OnPropertyChanged(() => this.NumberOfPacketsToSkip_IsEnabled_);
                this.OnPropertyChanged(() => this.MinimumPacketLength_IsEnabled_);
                this.OnPropertyChanged(() => this.SettlingTimePacketSync_IsEnabled_);
            }
            else if (e.PropertyName == "FrequencyMHz")
            {
                this.OnPropertyChanged(() => this.FrequencyMHz);
            }
            else if (e.PropertyName == "HideSegmentSettings")
            {
                // Only the trigger level hide flag is re-notified. No setter for it runs here, so
                // the raised value is whatever the flag currently holds.
                this.OnPropertyChanged(() => this.TriggerLevel_IsHidden_);
            }
        }
    }
}
