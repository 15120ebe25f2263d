/*
 * Keeps the two segments of an 80+80 pair in step, one as primary and one as secondary depending
 * on IsPrimary. A secondary listens to PropertyChanged on its partner, on the partner's
 * measurement gates and on its measurements. It copies packet, trigger, capture, gate, limit and
 * mask settings onto itself. A primary listens to its partner only for Enabled. This object
 * listens to its own changes of IsPrimary or PairedSegment, detaches the old subscriptions and
 * attaches new ones, while SetSettingsToApply picks the settings this segment applies itself.
 * Dispose detaches the subscriptions held for the current role.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    
    public abstract class Wlan80_80BaseSegment : WlanOfdmAutoIdentifySegment
    {
        #region Members

        /// <summary>
        /// True when this segment leads the pair; false makes it the secondary, which mirrors its
        /// partner's settings.
        /// </summary>
        private bool isPrimary;
        /// <summary>
        /// The other segment of the pair, null until assigned; the subscription routines below
        /// dereference it and are only reached after a null check.
        /// </summary>
        private Wlan80_80BaseSegment pairedSegment;
        /// <summary>
        /// Holds the segment replaced by the last PairedSegment change, so either role can
        /// unsubscribe from the partner it no longer pairs with.
        /// </summary>
        private Wlan80_80BaseSegment lastPairedSegment;
        /// <summary>
        /// Guards Dispose so handler removal and base disposal run at most once.
        /// </summary>
        private bool disposed;

        #endregion

        #region Constructor

        public Wlan80_80BaseSegment()
        {
            // Runs before the handler below is attached and while isPrimary is still false, so the
            // primary-only flags start false; a later change to IsPrimary rebuilds them through
            // PropertyChangedHandler.
            this.SetSettingsToApply();
            // Without this subscription, changing IsPrimary or PairedSegment would not rewire the
            // partner subscriptions or refresh the applied-settings flags.
            this.PropertyChanged += this.PropertyChangedHandler;
        }

        public Wlan80_80BaseSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container) :
            base(mt8870xSrw, mt8870xOptions, container)
        {
            // The base constructor runs before the role is set, and both roles add the same
            // combined measurements here, so the two segments' measurement lists line up by
            // position, which the index-based copying below relies on.
            this.AddMeasurement(new WlanOfdmCombinedEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumGraphicalCombinedMeasurement(mt8870xSrw, this));
            this.SetSettingsToApply();
            this.PropertyChanged += this.PropertyChangedHandler;
        }

        #endregion

        #region Properties

        [DoNotDisplay]
        public bool IsPrimary
        {
            get
            {
                return this.isPrimary;
            }

            set
            {
                // Only a real change raises the notification that makes PropertyChangedHandler
                // swap subscriptions and rebuild the applied-settings flags.
                if (value != this.isPrimary)
                {
                    this.isPrimary = value;
                    this.OnPropertyChanged(() => this.IsPrimary);
                }
            }
        }

        /// <summary>
        /// Inverse view of IsPrimary; XmlIgnore keeps it out of XML so only IsPrimary is
        /// serialized.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool IsSecondary
        {
            get 
            {
                return !this.isPrimary;
            }

            set 
            {
                // Writes the field directly without raising a change notification, so
                // PropertyChangedHandler does not run and subscriptions and applied-settings flags
                // stay as they were.
                this.isPrimary = !value;
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public Wlan80_80BaseSegment PairedSegment
        {
            get
            {
                return this.pairedSegment;
            }

            set
            {
                if (value != this.pairedSegment)
                {
                    // The outgoing partner is saved only when there was one, so
                    // PropertyChangedHandler can drop the subscriptions held on it.
                    if (this.pairedSegment != null)
                    {
                        this.lastPairedSegment = this.pairedSegment;
                    }

                    this.pairedSegment = value;
                    this.OnPropertyChanged(() => this.PairedSegment);
                }
            }
        }

        #endregion

        #region Methods
        
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Detaches only what the current role subscribed: a primary removes its Enabled
                // listener from the secondary, a secondary removes its listeners from the primary
                // and from the primary's gates and measurements.
                if (this.PairedSegment != null)
                {
                    if (this.IsPrimary)
                    {
                        this.RemoveSecondaryEventHandlers();
                    }
                    else
                    {
                        this.RemovePrimaryEventHandlers(this.PairedSegment);
                    }
                }

                base.Dispose(disposing);
                // Set after base disposal so a second call skips both the handler removal and
                // base.Dispose.
                this.disposed = true;
            }
        }
        
        /// <summary>
        /// Chooses the settings this segment applies itself: enable, port, frequency and power for
        /// both roles, IP address and downconversion method for neither, and duration, settling,
        /// trigger, capture, auto-level, measurement and packet settings only when primary. For
        /// example, a secondary gets TriggerIsApplied = false and takes Trigger from its partner
        /// instead.
        /// </summary>
        protected virtual void SetSettingsToApply()
        {
            this.EnabledIsApplied = true;
            this.PortNumberIsApplied = true;
            this.FrequencyIsApplied = true;
            this.PowerIsApplied = true;
            this.IpAddressIsApplied = false;
            this.DownconversionMethodIsApplied = false;
            // Each flag from here on follows IsPrimary, so this method must run again whenever
            // IsPrimary changes, as PropertyChangedHandler does.
            this.DurationIsApplied = this.IsPrimary;
            this.SettlingIsApplied = this.IsPrimary;
            this.TriggerIsApplied = this.IsPrimary;
            this.TriggerDelayIsApplied = this.IsPrimary;
            this.TriggerLevelIsApplied = this.IsPrimary;
            this.AutoLevelTimeIsApplied = this.IsPrimary;
            this.CaptureModeIsApplied = this.IsPrimary;
            this.MeasurementIsApplied = this.IsPrimary;
            this.NumberOfPacketsIsApplied = this.IsPrimary;
            this.NumberOfPacketsToSkipIsApplied = this.IsPrimary;
            this.MinimumPacketLengthMicrosecondsIsApplied = this.IsPrimary;
            this.PacketDetectorThresholdIsApplied = this.IsPrimary;
            this.SettlingTimePacketSyncIsApplied = this.IsPrimary;
        }

        /// <summary>
        /// Runs on a secondary when its primary partner raises PropertyChanged and copies the
        /// matching setting from PairedSegment onto this segment; property names not listed are
        /// ignored.
        /// </summary>
        protected virtual void PrimarySegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Enabled follows the partner's PendingEnabledState rather than its Enabled value.
                case "Enabled":
                    this.Enabled = this.PairedSegment.PendingEnabledState;
                    break;
                case "NumberOfPackets":
                    this.NumberOfPackets = this.PairedSegment.NumberOfPackets;
                    break;
                case "NumberOfPacketsToSkip":
                    this.NumberOfPacketsToSkip = this.PairedSegment.NumberOfPacketsToSkip;
                    break;
                case "MinimumPacketLength":
                    this.MinimumPacketLengthMicroseconds = this.PairedSegment.MinimumPacketLengthMicroseconds;
                    break;
                case "PacketDetectorThreshold":
                    this.PacketDetectorThreshold = this.PairedSegment.PacketDetectorThreshold;
                    break;
                case "AutoLevelTime":
                    this.AutoLevelTime = this.PairedSegment.AutoLevelTime;
                    break;
                case "Capture":
                    this.Capture = this.PairedSegment.Capture;
                    break;
                case "DurationMilliSeconds":
                    this.DurationMilliSeconds = this.PairedSegment.DurationMilliSeconds;
                    break;
                case "Settling":
                    this.Settling = this.PairedSegment.Settling;
                    break;
                case "Trigger":
                    this.Trigger = this.PairedSegment.Trigger;
                    break;
                case "TriggerDelay":
                    this.TriggerDelay = this.PairedSegment.TriggerDelay;
                    break;
                case "TriggerLevel":
                    this.TriggerLevel = this.PairedSegment.TriggerLevel;
                    break;
            }
        }

        /// <summary>
        /// Runs on a primary when its secondary partner raises PropertyChanged; only Enabled is
        /// mirrored, so with both directions subscribed an Enabled change on either side reaches
        /// the other.
        /// </summary>
        protected virtual void SecondarySegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enabled":
                    this.Enabled = this.PairedSegment.PendingEnabledState;
                    break;
            }
        }

        /// <summary>
        /// Handles this segment's own notifications, moving partner subscriptions to match a new
        /// role or a new partner.
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsPrimary":
                    if (this.PairedSegment != null)
                    {
                        // Switching from secondary to primary drops the listeners on the partner's
                        // settings, gates and measurements and then listens only for Enabled; the
                        // else branch does the reverse.
                        if (this.IsPrimary)
                        {
                            this.RemovePrimaryEventHandlers(this.PairedSegment);
                            this.ConfigureSecondaryEventHandlers();
                        }
                        else
                        {
                            this.RemoveSecondaryEventHandlers();
                            this.ConfigurePrimaryEventHandlers();
                        }
                    }

                    // Rebuilt even without a partner so the primary-only flags match the new role.
                    this.SetSettingsToApply();
                    break;

                case "PairedSegment":
                    if (this.IsPrimary)
                    {
                        // A primary holds only the Enabled listener, so that is all it removes
                        // from the previous partner before subscribing to the new one.
                        if (this.lastPairedSegment != null)
                        {
                            this.lastPairedSegment.PropertyChanged -= this.SecondarySegmentPropertyChanged;
                        }

                        if (this.PairedSegment != null)
                        {
                            this.ConfigureSecondaryEventHandlers();
                        }
                    }
                    else
                    {
                        // A secondary removes its full set of listeners from the previous partner.
                        if (this.lastPairedSegment != null)
                        {
                            this.RemovePrimaryEventHandlers(this.lastPairedSegment);
                        }

                        if (this.PairedSegment != null)
                        {
                            // Removing a possible Enabled listener first keeps the new partner
                            // from being subscribed to in both roles at once.
                            this.RemoveSecondaryEventHandlers();
                            this.ConfigurePrimaryEventHandlers();
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Subscribes a secondary to its primary, to each of the primary's measurement gates and to
        /// each of its measurements, covering only the gates and measurements present at the time
        /// of the call.
        /// </summary>
        private void ConfigurePrimaryEventHandlers()
        {
            this.PairedSegment.PropertyChanged += this.PrimarySegmentPropertyChanged;

            foreach (MeasurementGate gate in this.PairedSegment.MeasurementGates)
            {
                gate.PropertyChanged += this.PrimarySegmentGatePropertyChangedHandler;
            }

            foreach (SegmentMeasurement measurement in this.PairedSegment.Measurements)
            {
                measurement.PropertyChanged += this.PrimarySegmentMeasurementPropertyChangedHandler;
            }
        }

        /// <summary>
        /// Takes the segment as a parameter so it can detach from either the current partner or
        /// lastPairedSegment.
        /// </summary>
        private void RemovePrimaryEventHandlers(Wlan80_80BaseSegment primarySegment)
        {
            primarySegment.PropertyChanged -= this.PrimarySegmentPropertyChanged;

            foreach (MeasurementGate gate in primarySegment.MeasurementGates)
            {
                gate.PropertyChanged -= this.PrimarySegmentGatePropertyChangedHandler;
            }

            foreach (SegmentMeasurement measurement in primarySegment.Measurements)
            {
                measurement.PropertyChanged -= this.PrimarySegmentMeasurementPropertyChangedHandler;
            }
        }

        private void PrimarySegmentGatePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {      
            // Result-status notifications are not settings, so they are not mirrored.
            if (e.PropertyName == "HasResults" || e.PropertyName == "HasNumericResults")
            {
                return;
            }

            MeasurementGate primaryGate = sender as MeasurementGate;
            // Gate numbers are 1-based: the partner's gate 3 maps to MeasurementGates[2] here, so
            // both segments need the same gate numbering.
            int gateNumber = primaryGate.Number - 1;
            MeasurementGate gate = this.MeasurementGates[gateNumber];

            switch (e.PropertyName)
            {
                case "IsAssigned":
                    gate.IsAssigned = primaryGate.IsAssigned;
                    break;
                case "GateType":
                    gate.GateType = primaryGate.GateType;
                    break;
                case "Start":
                    gate.Start = primaryGate.Start;
                    break;
                case "Width":
                    gate.Width = primaryGate.Width;
                    break;
            }
        }

        /// <summary>
        /// Routes a primary measurement's change to the copier for limits, gate assignments or
        /// full-mask enable; any other property is ignored.
        /// </summary>
        private void PrimarySegmentMeasurementPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {            
            if (e.PropertyName == "HasResults" || e.PropertyName == "HasNumericResults")
            {
                return;
            }

            SegmentMeasurement updatedMeasurement = (SegmentMeasurement)sender;

            if (e.PropertyName == "MeasurementLimits")
            {
                this.UpdateSecondaryMeasurementMeasurementLimits(updatedMeasurement);
            }
            else if (e.PropertyName == "GateAssignments")
            {
                this.UpdateSecondaryMeasurementGateAssignments(updatedMeasurement);
            }
            else if (updatedMeasurement is WlanSpectrumGraphicalMeasurement && e.PropertyName == "FullMaskEnable")
            {
                this.UpdateSecondaryFullMaskEnable((WlanSpectrumGraphicalMeasurement)updatedMeasurement);
            }
        }

        /// <summary>
        /// Finds the changed measurement's position in the primary's list and copies each limit
        /// Value to the measurement at that position here. For example, if it is the third entry
        /// with two limits, Measurements[2].MeasurementLimits[0] and [1] receive the values. If
        /// IndexOf returns -1, nothing is copied.
        /// </summary>
        private void UpdateSecondaryMeasurementMeasurementLimits(SegmentMeasurement updatedMeasurement)
        {
            ObservableCollection<SegmentMeasurement> primaryMeasurements = this.PairedSegment.Measurements;
            ObservableCollection<SegmentMeasurement> secondaryMeasurements = this.Measurements;

            int measurementIndex = primaryMeasurements.IndexOf(updatedMeasurement);

            if (measurementIndex != -1)
            {
                for (int limitsIndex = 0; limitsIndex < updatedMeasurement.MeasurementLimits.Count; limitsIndex++)
                {
                    secondaryMeasurements[measurementIndex].MeasurementLimits[limitsIndex].Value = updatedMeasurement.MeasurementLimits[limitsIndex].Value;
                }
            }
        }

        /// <summary>
        /// Copies each gate's Assigned flag by gate index, only for transmit power, CCDF and
        /// numeric spectrum measurements; other measurement types keep their own gate assignments.
        /// </summary>
        private void UpdateSecondaryMeasurementGateAssignments(SegmentMeasurement updatedMeasurement)
        {
            ObservableCollection<SegmentMeasurement> primaryMeasurements = this.PairedSegment.Measurements;
            ObservableCollection<SegmentMeasurement> secondaryMeasurements = this.Measurements;

            int measurementIndex = primaryMeasurements.IndexOf(updatedMeasurement);

            if (measurementIndex != -1)
            {
                if (updatedMeasurement is WlanTransmitPowerMeasurement)
                {
                    WlanTransmitPowerMeasurement primaryMeasurement = primaryMeasurements[measurementIndex] as WlanTransmitPowerMeasurement;
                    WlanTransmitPowerMeasurement secondaryMeasurement = secondaryMeasurements[measurementIndex] as WlanTransmitPowerMeasurement;
                    for (int gateIndex = 0; gateIndex < primaryMeasurement.GateConfiguration.GateAssignments.Count; gateIndex++)
                    {
                        secondaryMeasurement.GateConfiguration.GateAssignments[gateIndex].Assigned = primaryMeasurement.GateConfiguration.GateAssignments[gateIndex].Assigned;
                    }
                }

                if (updatedMeasurement is WlanCcdfMeasurement)
                {
                    WlanCcdfMeasurement primaryMeasurement = primaryMeasurements[measurementIndex] as WlanCcdfMeasurement;
                    WlanCcdfMeasurement secondaryMeasurement = secondaryMeasurements[measurementIndex] as WlanCcdfMeasurement;
                    for (int gateIndex = 0; gateIndex < primaryMeasurement.GateConfiguration.GateAssignments.Count; gateIndex++)
                    {
                        secondaryMeasurement.GateConfiguration.GateAssignments[gateIndex].Assigned = primaryMeasurement.GateConfiguration.GateAssignments[gateIndex].Assigned;
                    }
                }

                if (updatedMeasurement is WlanSpectrumNumericMeasurement)
                {
                    WlanSpectrumNumericMeasurement primaryMeasurement = primaryMeasurements[measurementIndex] as WlanSpectrumNumericMeasurement;
                    WlanSpectrumNumericMeasurement secondaryMeasurement = secondaryMeasurements[measurementIndex] as WlanSpectrumNumericMeasurement;
                    for (int gateIndex = 0; gateIndex < primaryMeasurement.GateConfiguration.GateAssignments.Count; gateIndex++)
                    {
                        secondaryMeasurement.GateConfiguration.GateAssignments[gateIndex].Assigned = primaryMeasurement.GateConfiguration.GateAssignments[gateIndex].Assigned;
                    }
                }
            }
        }

        /// <summary>
        /// Copies FullMaskEnable to the measurement at the same position here.
        /// </summary>
        private void UpdateSecondaryFullMaskEnable(WlanSpectrumGraphicalMeasurement updatedMeasurement)
        {
            ObservableCollection<SegmentMeasurement> primaryMeasurements = this.PairedSegment.Measurements;
            ObservableCollection<SegmentMeasurement> secondaryMeasurements = this.Measurements;

            int measurementIndex = primaryMeasurements.IndexOf(updatedMeasurement);

            if (measurementIndex != -1)
            {
                WlanSpectrumGraphicalMeasurement secondaryMeasurement = secondaryMeasurements[measurementIndex] as WlanSpectrumGraphicalMeasurement;
                // The as-cast gives null when that entry is not a graphical spectrum measurement,
                // and the change is then skipped.
                if (secondaryMeasurement != null)
                {
                    secondaryMeasurement.FullMaskEnable = updatedMeasurement.FullMaskEnable;
                }
            }
        }

        /// <summary>
        /// Run by a primary, which listens to its secondary only for Enabled.
        /// </summary>
        private void ConfigureSecondaryEventHandlers()
        {
            this.PairedSegment.PropertyChanged += this.SecondarySegmentPropertyChanged;
        }

        private void RemoveSecondaryEventHandlers()
        {
            this.PairedSegment.PropertyChanged -= this.SecondarySegmentPropertyChanged;
        }

        #endregion
    }
}
