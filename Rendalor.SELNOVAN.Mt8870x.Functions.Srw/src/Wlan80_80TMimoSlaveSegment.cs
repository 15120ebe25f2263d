using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// 80+80 MHz T-Mimo Slave Segment Base Class.
	/// The Base class for the WLAN Normal 80+80 MHz T-MIMO Slave and the 
	/// WLAN Concurrent 80+80 MHz T-MIMO Slave.
	/// </summary>
	public abstract class Wlan80_80TMimoSlaveSegment : Wlan80_80BaseSegment
	{
		#region Fields

		/// <summary>
		/// Null until AddMasterSegment runs; Dispose checks for that before unsubscribing.
		/// </summary>
		private Wlan80_80TMimoMasterSegment masterSegment;
		/// <summary>
		/// Makes repeated Dispose calls do nothing after the first.
		/// </summary>
		private bool disposed;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor for de-serialization / reflection
		/// </summary>
		public Wlan80_80TMimoSlaveSegment()
		{

		}

		/// <summary>
		/// Constructor which takes extended objects
		/// </summary>
		/// <param name="mt8870xSrw">driver object</param>
		/// <param name="mt8870xOptions">options object</param>
		/// <param name="container">container with other segments in it</param>
		public Wlan80_80TMimoSlaveSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
			: base(mt8870xSrw, mt8870xOptions, container)
		{

		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the MasterSegment.
		/// </summary>
		protected Wlan80_80TMimoMasterSegment MasterSegment
		{
			get { return masterSegment; }
			private set
			{
				masterSegment = value;
			}
		}
		#endregion
		#region Methods

		/// <summary>
		/// Sets the Master segment and registers for change notification
		/// </summary>
		/// <param name="masterSegment">The master segment</param>
		public void AddMasterSegment(Wlan80_80TMimoMasterSegment masterSegment)
		{
			// Handlers are attached to the gates and measurements the master holds at this point.
			// Ones it adds later are not followed.
			MasterSegment = masterSegment;
			MasterSegment.PropertyChanged += MasterSegmentPropertyChangedHandler;
			foreach (MeasurementGate gate in MasterSegment.MeasurementGates)
			{
				gate.PropertyChanged += MasterSegmentGatePropertyChangedHandler;
			}
			foreach (SegmentMeasurement measurement in MasterSegment.Measurements)
			{
				measurement.PropertyChanged += MasterSegmentMeasurementPropertyChangedHandler;
			}
		}

		/// <summary>
		/// Sets the settings to apply, marking the IP address as already applied.
		/// </summary>
		protected override void SetSettingsToApply()
		{
			base.SetSettingsToApply();
			// Set after the base call, so this value stands once the settings are collected.
			IpAddressIsApplied = true;
		}

		/// <summary>
		/// Dispose method
		/// </summary>
		/// <param name="disposing">True if this was called by <see cref="Dispose"/>, false otherwise</param>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (MasterSegment != null)
				{
					// Unsubscribing stops the master's events from keeping this segment reachable
					// or writing into it after disposal.
					MasterSegment.PropertyChanged -= MasterSegmentPropertyChangedHandler;
					foreach (MeasurementGate gate in MasterSegment.MeasurementGates)
					{
						gate.PropertyChanged -= MasterSegmentGatePropertyChangedHandler;
					}
					foreach (SegmentMeasurement measurement in MasterSegment.Measurements)
					{
						measurement.PropertyChanged -= MasterSegmentMeasurementPropertyChangedHandler;
					}
				}

				// The flag is set only after the base disposal has run.
				base.Dispose(disposing);
				disposed = true;
			}
		}

		/// <summary>
		/// This handles property change events on the master segment, to keep primary and secondary in sync.
		/// </summary>
		/// <param name="sender">Should be the master segment</param>
		/// <param name="e">the change event</param>
		protected virtual void MasterSegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			// Master changes are copied only while IsPrimary is true. Otherwise they are ignored,
			// and names not listed below are never copied.
			if (IsPrimary)
			{
				switch (e.PropertyName)
				{

					case "Enabled":
						// Takes the master's pending enabled state, not its Enabled value.
						Enabled = MasterSegment.PendingEnabledState;
						break;

					case "NumberOfPackets":
						NumberOfPackets = MasterSegment.NumberOfPackets;
						break;

					case "NumberOfPacketsToSkip":
						NumberOfPacketsToSkip = MasterSegment.NumberOfPacketsToSkip;
						break;

					case "MinimumPacketLength":
						MinimumPacketLengthMicroseconds = MasterSegment.MinimumPacketLengthMicroseconds;
						break;

					case "PacketDetectorThreshold":
						PacketDetectorThreshold = MasterSegment.PacketDetectorThreshold;
						break;

					case "AutoLevelTime":
						AutoLevelTime = MasterSegment.AutoLevelTime;
						break;

					case "Capture":
						Capture = MasterSegment.Capture;
						break;

					case "DurationMilliSeconds":
						DurationMilliSeconds = MasterSegment.DurationMilliSeconds;
						break;

					case "Settling":
						Settling = MasterSegment.Settling;
						break;

					case "Trigger":
						Trigger = MasterSegment.Trigger;
						break;

					case "TriggerDelay":
						TriggerDelay = MasterSegment.TriggerDelay;
						break;

					case "TriggerLevel":
						TriggerLevel = MasterSegment.TriggerLevel;
						break;

				}
			}
		}

		/// <summary>
		/// This handles property change events on the gates in the master segment, to keep primary and secondary in sync.
		/// </summary>
		/// <param name="sender">the gate raising the event</param>
		/// <param name="e">the change event</param>
		private void MasterSegmentGatePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			// Result-state changes are not settings, so they are not copied to the secondary.
			if (e.PropertyName == "HasResults" || e.PropertyName == "HasNumericResults")
			{
				return;
			}

			MeasurementGate gate = sender as MeasurementGate;
			// Gate numbers are 1-based. The value goes to the secondary gate at the same position,
			// so both segments must hold matching gate lists. For example, master gate 3 writes to
			// MeasurementGates[2].
			int slaveGateIndex = gate.Number - 1;
			MeasurementGate slaveGate = MeasurementGates[slaveGateIndex];
			switch (e.PropertyName)
			{
				case "IsAssigned":
					slaveGate.IsAssigned = gate.IsAssigned;
					break;

				case "GateType":
					slaveGate.GateType = gate.GateType;
					break;

				case "Start":
					slaveGate.Start = gate.Start;
					break;

				case "Width":
					slaveGate.Width = gate.Width;
					break;
			}

		}

		/// <summary>
		/// This handles property change events on the measurements in the master segment, to keep primary and secondary in sync.
		/// </summary>
		/// <param name="sender">the measurement raising the event</param>
		/// <param name="e">the change event</param>
		private void MasterSegmentMeasurementPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "HasResults" || e.PropertyName == "HasNumericResults")
			{
				return;
			}

			// Measurements are matched by their position in each segment's list. Both lists must
			// keep the same order and types.
			SegmentMeasurement measurement = (SegmentMeasurement)sender;
			if (e.PropertyName == "MeasurementLimits")
			{
				UpdateSlaveMeasurementMeasurementLimits(measurement);
			}
			else if (e.PropertyName == "GateAssignments")
			{
				UpdateSlaveMeasurementGateAssignments(measurement);
			}
			else if (sender is WlanSpectrumGraphicalMeasurement && e.PropertyName == "FullMaskEnable")
			{
				UpdateSlaveFullMaskEnable((WlanSpectrumGraphicalMeasurement)sender);
			}
		}

		/// <summary>
		/// Handles the logic to keep the primary and secondary segments in sync up, when changes occur to the measurements.
		/// </summary>
		/// <param name="updatedMeasurement">The measurement that was updated</param>
		private void UpdateSlaveMeasurementMeasurementLimits(SegmentMeasurement updatedMeasurement)
		{
			var masterSegmentMeasurements = MasterSegment.Measurements;
			var measurements = Measurements;
			// A value of -1 means the sender is not in the master's list any more, and the change
			// is dropped.
			int index = masterSegmentMeasurements.IndexOf(updatedMeasurement);
			if (index != -1)
			{
				// Only the limit values are copied, pairing limits by index. The secondary
				// measurement needs at least as many limits as the master.
				for (int j = 0; j < updatedMeasurement.MeasurementLimits.Count; j++)
				{
					measurements[index].MeasurementLimits[j].Value = updatedMeasurement.MeasurementLimits[j].Value;
				}
			}
		}

		/// <summary>
		/// Handles the logic to keep the primary and secondary segments in sync up, when changes occur to the measurements.
		/// </summary>
		/// <param name="updatedMeasurement">The measurement that was updated</param>
		private void UpdateSlaveMeasurementGateAssignments(SegmentMeasurement updatedMeasurement)
		{
			var masterSegmentMeasurements = MasterSegment.Measurements;
			var measurements = Measurements;
			int index = masterSegmentMeasurements.IndexOf(updatedMeasurement);
			if (index != -1)
			{
				// Only transmit power and spectrum numeric measurements have their gate
				// assignments copied. Other types ignore GateAssignments changes.
				if (updatedMeasurement is WlanTransmitPowerMeasurement)
				{
					WlanTransmitPowerMeasurement masterMeasurement = masterSegmentMeasurements[index] as WlanTransmitPowerMeasurement;
					WlanTransmitPowerMeasurement slaveMeasurement = measurements[index] as WlanTransmitPowerMeasurement;
					// Only the Assigned flag is copied, with assignments paired by index.
					for (int j = 0; j < masterMeasurement.GateConfiguration.GateAssignments.Count; j++)
					{
						slaveMeasurement.GateConfiguration.GateAssignments[j].Assigned = masterMeasurement.GateConfiguration.GateAssignments[j].Assigned;
					}

				}

				if (updatedMeasurement is WlanSpectrumNumericMeasurement)
				{
					WlanSpectrumNumericMeasurement masterMeasurement = masterSegmentMeasurements[index] as WlanSpectrumNumericMeasurement;
					WlanSpectrumNumericMeasurement slaveMeasurement = measurements[index] as WlanSpectrumNumericMeasurement;

					// The Single spectrum numeric measurement has gates plus full mask.
					for (int j = 0; j < masterMeasurement.GateConfiguration.GateAssignments.Count; j++)
					{
						slaveMeasurement.GateConfiguration.GateAssignments[j].Assigned = masterMeasurement.GateConfiguration.GateAssignments[j].Assigned;
					}
				}

			}
		}

		/// <summary>
		/// Handles the logic to keep the primary and secondary segments in sync up, when changes occur to the measurements.
		/// </summary>
		/// <param name="updatedMeasurement">The measurement that was updated</param>
		private void UpdateSlaveFullMaskEnable(WlanSpectrumGraphicalMeasurement updatedMeasurement)
		{
			var masterSegmentMeasurements = MasterSegment.Measurements;
			var measurements = Measurements;
			int index = masterSegmentMeasurements.IndexOf(updatedMeasurement);
			if (index != -1)
			{
				WlanSpectrumGraphicalMeasurement slaveMeasurement = measurements[index] as WlanSpectrumGraphicalMeasurement;
				// Skipped when the secondary measurement at this position is not a spectrum
				// graphical one.
				if (slaveMeasurement != null)
				{
					slaveMeasurement.FullMaskEnable = updatedMeasurement.FullMaskEnable;
				}
			}
		}
		#endregion
	}

}
