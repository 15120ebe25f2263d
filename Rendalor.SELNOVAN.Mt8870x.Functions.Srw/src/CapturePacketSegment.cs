/*
 * Holds the packet-capture settings shared by segment types and moves them between the object and
 * the instrument's SRWireless configuration. The settings are number of packets, packets to skip,
 * minimum packet length, packet detector threshold, packet sync and downconversion method. Each
 * setting has a value field, a changed flag set by its setter, and a protected IsApplied switch
 * that derived classes can turn off. ReadSettings copies values from the configuration and then
 * clears the flags. ApplySettings writes each applied setting that changed or is forced, then
 * clears the flags. Error and the string indexer report range violations for the four numeric
 * settings, skipping any whose switch is off.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System;
    using System.Xml.Serialization;

    public abstract class CapturePacketSegment : CaptureSegment
    {
        /// <summary>
        /// All six switches start true. When a switch is off, ApplySettings skips writing that
        /// setting, and Error and the indexer skip its range check where it has one.
        /// </summary>
        private bool numberOfPacketsIsApplied = true;
        private bool numberOfPacketsToSkipIsApplied = true;
        private bool minimumPacketLengthMicrosecondsIsApplied = true;
        private bool packetDetectorThresholdIsApplied = true;
        private bool settlingTimePacketSyncApplied = true;
        private bool downconversionMethodIsApplied = true;
        /// <summary>
        /// Range limits and defaults. SetDefaultValues and the Validate methods repeat these
        /// numbers as literals rather than using the constants, so any change here must be made
        /// there too.
        /// </summary>
        private const int NumberOfPacketsLowerLimit = 1;
        private const int NumberOfPacketsUpperLimit = 1000;
        private const int DefaultNumberOfPackets = 1;
        private const int NumberOfPacketsToSkipLowerLimit = 0;
        private const int NumberOfPacketsToSkipUpperLimit = 1000;
        private const int DefaultNumberOfPacketsToSkip = 0;
        private const int MinimumPacketLengthMicrosecondsLowerLimit = 20;
        private const int MinimumPacketLengthMicrosecondsUpperLimit = 200;
        private const int DefaultMinimumPacketLengthMicroseconds = 20;
        private const int PacketDetectorThresholdLowerLimit = -60;
        private const int PacketDetectorThresholdUpperLimit = -1;
        private const int DefaultPacketDetectorThreshold = -20;
        private const SettlingTimePacketSyncMode DefaultSettlingTimePacketSync = SettlingTimePacketSyncMode.On;
        private const DownconversionMethod DefaultDownconversionMethod = DownconversionMethod.Automatic;
        /// <summary>
        /// Current values. The minimum packet length is held in whole microseconds, while the
        /// configuration holds seconds.
        /// </summary>
        private int numberOfPackets;
        private int numberOfPacketsToSkip;
        private int minimumPacketLengthMicroseconds;
        private double packetDetectorThreshold;
        private SettlingTimePacketSyncMode settlingTimePacketSync;
        private DownconversionMethod downconversionMethod;
        /// <summary>
        /// Set by each property setter when its value changes and cleared by
        /// ResetSettingsChangedFlags. ApplySettings writes a setting only when its flag is set or
        /// the update is forced.
        /// </summary>
        private bool numberOfPacketsChanged;
        private bool numberOfPacketsToSkipChanged;
        private bool minimumPacketLengthMicrosecondsChanged;
        private bool packetDetectorThresholdChanged;
        private bool settlingTimePacketSyncChanged;
        private bool downconversionMethodChanged;

        internal CapturePacketSegment()
        {
            // Flags are cleared and defaults are written straight to the fields, bypassing the
            // setters. Construction therefore raises no property-change events and leaves nothing
            // pending for ApplySettings.
            this.ResetSettingsChangedFlags();
            this.SetDefaultValues();
        }

        protected CapturePacketSegment(Rendalor.SELNOVAN.Mt8870x.Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container, bool addGates) : base(mt8870xSrw, mt8870xOptions, container, addGates)
        {
            // Same setup as the parameterless constructor, run after the base constructor has
            // received addGates.
            this.ResetSettingsChangedFlags();
            this.SetDefaultValues();
        }

        [ReNaming(DisplayedText="Number of Packets"), NumericEntry(0, (double) 1, true)]
        public int NumberOfPackets
        {
            get
            {
                return this.numberOfPackets;
            }
            set
            {
                if (this.numberOfPackets != value)
                {
                    // Values below 1 are dropped without a flag or event, so the old value stays:
                    // setting 0 after 5 leaves 5. Values above 1000 are stored, and Error reports
                    // them instead.
                    if (value < 1)
                    {
                        return;
                    }
                    this.numberOfPackets = value;
                    this.numberOfPacketsChanged = true;
                    base.OnPropertyChanged<int>(() => this.NumberOfPackets);
                }
            }
        }

        [ReNaming(DisplayedText="Packets To Skip"), NumericEntry(0, (double) 1, true)]
        public int NumberOfPacketsToSkip
        {
            get
            {
                return this.numberOfPacketsToSkip;
            }
            set
            {
                if (this.numberOfPacketsToSkip != value)
                {
                    // No range check here. Values outside 0 to 1000 are kept and reported by
                    // ValidateNumberOfPacketsToSkip.
                    this.numberOfPacketsToSkip = value;
                    this.numberOfPacketsToSkipChanged = true;
                    base.OnPropertyChanged<int>(() => this.NumberOfPacketsToSkip);
                }
            }
        }

        [ReNaming(DisplayedText="Minimum Packet Length (µs)"), NumericEntry(0, (double) 1, true)]
        public int MinimumPacketLengthMicroseconds
        {
            get
            {
                return this.minimumPacketLengthMicroseconds;
            }
            set
            {
                if (this.minimumPacketLengthMicroseconds != value)
                {
                    // Stored as given. The 20 to 200 µs range is checked only by
                    // ValidateMinimumPacketLength.
                    this.minimumPacketLengthMicroseconds = value;
                    this.minimumPacketLengthMicrosecondsChanged = true;
                    base.OnPropertyChanged<int>(() => this.MinimumPacketLengthMicroseconds);
                }
            }
        }

        [ReNaming(DisplayedText="PD Threshold (dB)"), NumericEntry(0, (double) 1, false)]
        public double PacketDetectorThreshold
        {
            get
            {
                return this.packetDetectorThreshold;
            }
            set
            {
                // Exact double comparison, so any different value, however small the difference,
                // counts as a change.
                if (this.packetDetectorThreshold != value)
                {
                    this.packetDetectorThreshold = value;
                    this.packetDetectorThresholdChanged = true;
                    base.OnPropertyChanged<double>(() => this.PacketDetectorThreshold);
                }
            }
        }

        /// <summary>
        /// This setting and DownconversionMethod have no range check and no entry in Error or the
        /// indexer.
        /// </summary>
        [ReNaming(DisplayedText="Packet Sync")]
        public Rendalor.SELNOVAN.SRWireless.Common.SettlingTimePacketSyncMode SettlingTimePacketSync
        {
            get
            {
                return this.settlingTimePacketSync;
            }
            set
            {
                if (this.settlingTimePacketSync != value)
                {
                    this.settlingTimePacketSync = value;
                    this.settlingTimePacketSyncChanged = true;
                    base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.SettlingTimePacketSyncMode>(() => this.SettlingTimePacketSync);
                }
            }
        }

        /// <summary>
        /// Marked XmlIgnore, so XML serialization skips this setting while it includes the other
        /// public settings here.
        /// </summary>
        [ReNaming(DisplayedText="Downconversion Method"), XmlIgnore]
        public Rendalor.SELNOVAN.SRWireless.Common.DownconversionMethod DownconversionMethod
        {
            get
            {
                return this.downconversionMethod;
            }
            set
            {
                if (this.downconversionMethod != value)
                {
                    this.downconversionMethod = value;
                    this.downconversionMethodChanged = true;
                    base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.DownconversionMethod>(() => this.DownconversionMethod);
                }
            }
        }

        [DoNotDisplay]
        public override string Error
        {
            get
            {
                // Collects the base error and each validator message, each followed by "\r\n",
                // then trims the trailing line breaks. For example, 1500 packets with a threshold
                // of 0 give two messages separated by one "\r\n".
                string str = string.Empty;
                string str2 = base.Error;
                if (!string.IsNullOrEmpty(str2))
                {
                    object obj2 = str;
                    str = string.Concat(new object[] { obj2, str2, "\r\n" });
                }
                str2 = this.ValidateNumberOfPackets();
                if (!string.IsNullOrEmpty(str2))
                {
                    object obj3 = str;
                    str = string.Concat(new object[] { obj3, str2, "\r\n" });
                }
                str2 = this.ValidateNumberOfPacketsToSkip();
                if (!string.IsNullOrEmpty(str2))
                {
                    object obj4 = str;
                    str = string.Concat(new object[] { obj4, str2, "\r\n" });
                }
                str2 = this.ValidateMinimumPacketLength();
                if (!string.IsNullOrEmpty(str2))
                {
                    object obj5 = str;
                    str = string.Concat(new object[] { obj5, str2, "\r\n" });
                }
                str2 = this.ValidatePacketDetectorThreshold();
                if (!string.IsNullOrEmpty(str2))
                {
                    object obj6 = str;
                    str = string.Concat(new object[] { obj6, str2, "\r\n" });
                }
                return str.TrimEnd(new char[] { '\r', '\n' });
            }
        }

        /// <summary>
        /// Derived classes set this to false to stop both validation and writing of
        /// NumberOfPackets. The IsApplied properties below work the same way for their own
        /// settings, except that the last two only control writing.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        protected bool NumberOfPacketsIsApplied
        {
            get
            {
                return this.numberOfPacketsIsApplied;
            }
            set
            {
                this.numberOfPacketsIsApplied = value;
            }
        }

        [XmlIgnore, DoNotDisplay]
        protected bool NumberOfPacketsToSkipIsApplied
        {
            get
            {
                return this.numberOfPacketsToSkipIsApplied;
            }
            set
            {
                this.numberOfPacketsToSkipIsApplied = value;
            }
        }

        [DoNotDisplay, XmlIgnore]
        protected bool MinimumPacketLengthMicrosecondsIsApplied
        {
            get
            {
                return this.minimumPacketLengthMicrosecondsIsApplied;
            }
            set
            {
                this.minimumPacketLengthMicrosecondsIsApplied = value;
            }
        }

        [DoNotDisplay, XmlIgnore]
        protected bool PacketDetectorThresholdIsApplied
        {
            get
            {
                return this.packetDetectorThresholdIsApplied;
            }
            set
            {
                this.packetDetectorThresholdIsApplied = value;
            }
        }

        [DoNotDisplay, XmlIgnore]
        protected bool SettlingTimePacketSyncIsApplied
        {
            get
            {
                return this.settlingTimePacketSyncApplied;
            }
            set
            {
                this.settlingTimePacketSyncApplied = value;
            }
        }

        [DoNotDisplay, XmlIgnore]
        protected bool DownconversionMethodIsApplied
        {
            get
            {
                return this.downconversionMethodIsApplied;
            }
            set
            {
                this.downconversionMethodIsApplied = value;
            }
        }

        [DoNotDisplay]
        public override string this[string propertyName]
        {
            get
            {
                // A non-empty message from the base takes precedence over the checks here.
                string str = base[propertyName];
                if (!string.IsNullOrEmpty(str))
                {
                    return str;
                }
                if (propertyName == "NumberOfPackets")
                {
                    return this.ValidateNumberOfPackets();
                }
                if (propertyName == "NumberOfPacketsToSkip")
                {
                    return this.ValidateNumberOfPacketsToSkip();
                }
                // This key is "MinimumPacketLength", the name under which the viewer's
                // CapturePacketSegmentSettings shows this value and asks for its error.
                if (propertyName == "MinimumPacketLength")
                {
                    return this.ValidateMinimumPacketLength();
                }
                if (propertyName == "PacketDetectorThreshold")
                {
                    return this.ValidatePacketDetectorThreshold();
                }
                // Any other property name, including SettlingTimePacketSync and
                // DownconversionMethod, reports no error here.
                return string.Empty;
            }
        }

        public override void ReadSettings()
        {
            base.ReadSettings();
            Rendalor.SELNOVAN.Mt8870x.Driver.Srw.SRWirelessConfig sRWireless = base.Mt8870xSrw.Config.SRWireless;
            // Values go through the setters, so listeners are notified. An instrument value below
            // 1 is ignored by the NumberOfPackets setter, and the previous value is kept.
            this.NumberOfPackets = sRWireless.NumberOfPackets;
            this.NumberOfPacketsToSkip = sRWireless.NumberOfPacketsToSkip;
            // The instrument holds seconds and this property holds whole microseconds; the value
            // is rounded to the nearest microsecond, so 2.04e-5 s becomes 20 µs.
            this.MinimumPacketLengthMicroseconds = (int)Math.Round(sRWireless.PacketDetector.MinimumPacketLength * 1000000.0);
            this.PacketDetectorThreshold = sRWireless.PacketDetectorThreshold;
            this.SettlingTimePacketSync = sRWireless.SettlingTimePacketSync;
            this.DownconversionMethod = sRWireless.DownconversionMethod;
            // Clears the flags set by the assignments above, so values just read are not written
            // back on the next ApplySettings unless it is forced.
            this.ResetSettingsChangedFlags();
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // Base settings are applied first. Each setting here is then written only if its
            // IsApplied switch is on and it either changed or forceUpdate is true.
            base.ApplySettings(forceUpdate);
            Rendalor.SELNOVAN.Mt8870x.Driver.Srw.SRWirelessConfig sRWireless = base.Mt8870xSrw.Config.SRWireless;
            if (this.NumberOfPacketsIsApplied && (this.numberOfPacketsChanged || forceUpdate))
            {
                sRWireless.NumberOfPackets = this.NumberOfPackets;
            }
            if (this.NumberOfPacketsToSkipIsApplied && (this.numberOfPacketsToSkipChanged || forceUpdate))
            {
                sRWireless.NumberOfPacketsToSkip = this.NumberOfPacketsToSkip;
            }
            if (this.MinimumPacketLengthMicrosecondsIsApplied && (this.minimumPacketLengthMicrosecondsChanged || forceUpdate))
            {
                // Converts whole microseconds back to seconds: 20 becomes 2e-5 s.
                sRWireless.PacketDetector.MinimumPacketLength = this.MinimumPacketLengthMicroseconds / 1000000.0;
            }
            if (this.PacketDetectorThresholdIsApplied && (this.packetDetectorThresholdChanged || forceUpdate))
            {
                sRWireless.PacketDetectorThreshold = this.PacketDetectorThreshold;
            }
            if (this.SettlingTimePacketSyncIsApplied && (this.settlingTimePacketSyncChanged || forceUpdate))
            {
                sRWireless.SettlingTimePacketSync = this.SettlingTimePacketSync;
            }
            if (this.DownconversionMethodIsApplied && (this.downconversionMethodChanged || forceUpdate))
            {
                sRWireless.DownconversionMethod = this.DownconversionMethod;
            }
            // Clears every flag, including those of settings skipped because their switch is off.
            // A change made while switched off is therefore not written later unless a forced
            // update follows.
            this.ResetSettingsChangedFlags();
        }

        private void ResetSettingsChangedFlags()
        {
            this.numberOfPacketsChanged = false;
            this.numberOfPacketsToSkipChanged = false;
            this.minimumPacketLengthMicrosecondsChanged = false;
            this.packetDetectorThresholdChanged = false;
            this.settlingTimePacketSyncChanged = false;
            this.downconversionMethodChanged = false;
        }

        private void SetDefaultValues()
        {
            this.numberOfPackets = 1;
            this.numberOfPacketsToSkip = 0;
            this.minimumPacketLengthMicroseconds = 20;
            this.packetDetectorThreshold = -20.0;
            this.settlingTimePacketSync = SettlingTimePacketSyncMode.On;
            this.downconversionMethod = DownconversionMethod.Automatic;
        }

        private string ValidateMinimumPacketLength()
        {
            // Skipped entirely when the setting is switched off. The {0:F6} format prints the
            // bound with six decimals, as in "20.000000 µs".
            if (this.minimumPacketLengthMicrosecondsIsApplied)
            {
                if (this.MinimumPacketLengthMicroseconds < 20)
                {
                    return string.Format("The minimum packet length must be greater than or equal to {0:F6} µs", (double) 20.0);
                }
                if (this.MinimumPacketLengthMicroseconds > 200)
                {
                    return string.Format("The minimum packet length must be less than or equal to {0:F6} µs", (double) 200.0);
                }
            }
            return string.Empty;
        }

        private string ValidateNumberOfPackets()
        {
            if (this.NumberOfPacketsIsApplied)
            {
                // Both bounds are inclusive: 1 and 1000 pass, while 1001 gives the upper-limit
                // message.
                if (this.NumberOfPackets < 1)
                {
                    return string.Format("Number of Packets must be greater than or equal to {0}", (object) 1);
                }
                if (this.NumberOfPackets > 1000)
                {
                    return string.Format("Number of Packets must be less than or equal to {0}", (object) 1000);
                }
            }
            return string.Empty;
        }

        private string ValidateNumberOfPacketsToSkip()
        {
            if (this.numberOfPacketsToSkipIsApplied)
            {
                // The setter accepts any int, so either message can appear; 0 and 1000 pass, while
                // -1 gives the lower-limit message.
                if (this.NumberOfPacketsToSkip < 0)
                {
                    return string.Format("The number of packets to skip must be greater than or equal to {0}", (object) 0);
                }
                if (this.NumberOfPacketsToSkip > 1000)
                {
                    return string.Format("The number of packets to skip must be less than or equal to {0}", (object) 1000);
                }
            }
            return string.Empty;
        }

        private string ValidatePacketDetectorThreshold()
        {
            if (this.packetDetectorThresholdIsApplied)
            {
                // Bounds are inclusive: -60 and -1 pass, while -0.5 gives the upper-limit message
                // and -61 the lower-limit one.
                if (this.PacketDetectorThreshold < -60.0)
                {
                    return string.Format("Packet Detector Threshold must be greater than or equal to {0}", -60);
                }
                if (this.PacketDetectorThreshold > -1.0)
                {
                    return string.Format("Packet Detector Threshold must be less than or equal to {0}", -1);
                }
            }
            return string.Empty;
        }
    }
}
