/*
 * Wraps a CaptureSegment as a bindable settings object whose displayed properties read and write
 * straight through to the segment, with validation messages taken from the segment's indexer. The
 * segment's PropertyChanged events are relayed as this object's own notifications for trigger
 * enablement, trigger visibility, power and frequency. Setting TriggerDelay or TriggerLevel first
 * saves the segment's current value, and the Trigger setter uses that saved value when switching
 * to Level mode while the property reports an error. Dispose removes the handler that the
 * constructor attaches.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class CaptureSegmentSettings : BindableObject, IDataErrorInfo, IDisposable
    {
		private CaptureSegment captureSegment;

		/// <summary>
		/// Trigger delay before shifting to "Segment", used to preserve preset value.
		/// </summary>
		private double previousTriggerDelay;

		/// <summary>
		/// Trigger level before shifting to "Segment", used to preserve preset value.
		/// </summary>
		private double previousTriggerLevel;

		/// <summary>
		/// Indicator to hide all the trigger related settings, like trigger mode, trigger delay, and trigger level.
		/// </summary>
		private bool triggerSettingsHidden;

		/// <summary>
		/// Flag to determine if we have already been disposed.
		/// </summary>
		private bool disposed;

		public CaptureSegmentSettings(CaptureSegment captureSegment)
        {
			this.captureSegment = captureSegment;
            // This subscription keeps this object reachable from the segment's event until Dispose
            // removes it.
            this.captureSegment.PropertyChanged += CaptureSegmentPropertyChanged;
            this.triggerSettingsHidden = false;
        }

        [ReNaming(DisplayedText = "Frequency (MHz)")]
        [NumericEntry(0, 1, true)]
        public double FrequencyMHz
        {
            get { return this.captureSegment.FrequencyMHz; }
            set { this.captureSegment.FrequencyMHz = value; }
        }

        [NumericEntry(0, 1)]
        [ReNaming(DisplayedText = "Power Level (dBm)")]
        public double PowerdBm
        {
            get { return this.captureSegment.PowerdBm; }
            set { this.captureSegment.PowerdBm = value; }
        }

        [NumericEntry(3, 1, true)]
        [ReNaming(DisplayedText = "Duration (ms)")]
        public double DurationMilliSeconds
        {
            get { return this.captureSegment.DurationMilliSeconds; }
            set { this.captureSegment.DurationMilliSeconds = value; }
        }

        [ReNaming(DisplayedText = "Settling (µs)")]
        [NumericEntry(0, 1, true)]
        public double Settling
        {
            get { return this.captureSegment.Settling; }
            set { this.captureSegment.Settling = value; }
        }

        [ReNaming(DisplayedText = "Trigger Mode")]
        public SegmentTrigger Trigger
        {
            get { return this.captureSegment.Trigger; }
            set
            {
				/* If we are switching from periodic to trigger update our properties 
				 * to the preset ones, this will get the values in synch with what 
				 * they were in the captureSegment. (since we are setting back to 
				 * "trigger") */
				if (value == SegmentTrigger.Level && !string.IsNullOrEmpty(this["TriggerDelay"]))
				{
					this.TriggerDelay = this.previousTriggerDelay;
				}
				if (value == SegmentTrigger.Level && !string.IsNullOrEmpty(this["TriggerLevel"]))
				{
					this.TriggerLevel = this.previousTriggerLevel;
				}

				// The setter raises no notifications itself; the _IsEnabled_ flags are refreshed
				// only when the segment reports a "Trigger" change to
				// CaptureSegmentPropertyChanged.
				this.captureSegment.Trigger = value;
			}
		}

		[DoNotDisplay]
		public bool TriggerSettingsHidden
        {
			get { return this.triggerSettingsHidden; }
			set
            {
				// The guard avoids redundant notifications. All three _IsHidden_ properties read
				// this one field, so each of them is re-announced.
				if (value != this.triggerSettingsHidden)
				{
					this.triggerSettingsHidden = value;
					this.OnPropertyChanged(() => this.Trigger_IsHidden_);
					this.OnPropertyChanged(() => this.TriggerDelay_IsHidden_);
					this.OnPropertyChanged(() => this.TriggerLevel_IsHidden_);
				}
			}
		}

		[DoNotDisplay]
		public bool Trigger_IsHidden_
		{
			get { return this.TriggerSettingsHidden; }
		}

        [ReNaming(DisplayedText = "Trigger Delay (ms)")]
        [NumericEntry(3, 1)]
        public double TriggerDelay
        {
			get { return this.captureSegment.TriggerDelay; }
            set
            {
				// The value is captured before the segment is overwritten; it is the only source
				// the Trigger setter can restore from.
				this.previousTriggerDelay = this.captureSegment.TriggerDelay;
				this.captureSegment.TriggerDelay = value;
				this.OnPropertyChanged(() => this.TriggerDelay);
            }
        }

		[DoNotDisplay]
		public bool TriggerDelay_IsEnabled_ { get { return this.Trigger == SegmentTrigger.Level; } }

		[DoNotDisplay]
		public bool TriggerDelay_IsHidden_
		{
			get { return this.TriggerSettingsHidden; }
		}

        [NumericEntry(0, 1)]
        [ReNaming(DisplayedText = "Trigger Level (dB)")]
        public double TriggerLevel
        {
			get { return this.captureSegment.TriggerLevel; }
            set
            {
				// The same pattern as TriggerDelay applies: the prior segment value is saved for
				// restoration by the Trigger setter.
				this.previousTriggerLevel = this.captureSegment.TriggerLevel;
				this.captureSegment.TriggerLevel = value;
				this.OnPropertyChanged(() => this.TriggerLevel);
            }
        }

		[DoNotDisplay]
		public bool TriggerLevel_IsEnabled_ { get { return this.Trigger == SegmentTrigger.Level; } }

		[DoNotDisplay]
		public bool TriggerLevel_IsHidden_
		{
			get { return this.TriggerSettingsHidden; }
		}

		[DoNotDisplay]
		public string Error
        {
            get { return this.captureSegment.Error;}
        }

		[DoNotDisplay]
		public string this[string propertyName]
		{
			// Returns the segment's message for the named property. The Trigger setter treats any
			// non-empty result as an error.
			get { return this.captureSegment[propertyName]; }
        }

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposing argument is not consulted; the unsubscription always runs once, and the
		/// flag makes later calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			/* If we're not already disposed, unsubscribe
			from the capture segment events. */
			if (!this.disposed)
			{
				this.captureSegment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
				this.disposed = true;
			}
		}

		/// <summary>
		/// Maps segment property names to this object's notifications, and each matched name
		/// returns early. A "TriggerSettingsHidden" event re-announces the _IsHidden_ properties,
		/// but those still read this object's own field, not the segment. Other names, such as
		/// "TriggerDelay" or "Settling", are not relayed here; the TriggerDelay and TriggerLevel
		/// setters raise their own notifications.
		/// </summary>
		private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
			if (e.PropertyName == "Trigger")
			{
				this.OnPropertyChanged(() => this.TriggerDelay_IsEnabled_);
				this.OnPropertyChanged(() => this.TriggerLevel_IsEnabled_);
				return;
			}
			if(e.PropertyName == "TriggerSettingsHidden")
            {
				this.OnPropertyChanged(() => this.Trigger_IsHidden_);
				this.OnPropertyChanged(() => this.TriggerDelay_IsHidden_);
				this.OnPropertyChanged(() => this.TriggerLevel_IsHidden_);
				return;
			}
            if (e.PropertyName == "PowerdBm")
            {
                this.OnPropertyChanged(() => this.PowerdBm);
                return;
            }
            if (e.PropertyName == "FrequencyMHz")
            {
                this.OnPropertyChanged(() => this.FrequencyMHz);
            }
        }
    }
}
