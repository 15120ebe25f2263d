using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// Represents the BT or BLE auto id Power Burst Profile measurement
	/// result data.
	/// </summary>
	public class BtAutoIdPowerBurstProfileMeasurement : SegmentMeasurement
	{
		#region Fields

		/// <summary>
		/// Results are kept out of both binary and XML serialization, so saved settings never carry
		/// profile data.
		/// </summary>
		[NonSerialized]
		private BtPowerBurstProfileBinary btPowerBurstAverageProfile;
		[NonSerialized]
		private BtPowerBurstProfileBinary btPowerBurstPeakProfile;
		[NonSerialized]
		private BlePowerBurstProfileBinary blePowerBurstAverageProfile;
		[NonSerialized]
		private BlePowerBurstProfileBinary blePowerBurstPeakProfile;
		#endregion
		#region Constructors

		/// <summary>
		/// Required for deserialization
		/// </summary>
		internal BtAutoIdPowerBurstProfileMeasurement()
		{
		}

		/// <summary>
		/// Creates a new instance of the BtAutoIdPowerBurstProfileMeasurement.
		/// </summary>
		/// <param name="mt8870xSrw">The fetch/configure object.</param>
		/// <param name="segment">The download segment.</param>
		internal BtAutoIdPowerBurstProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment)
		{
		}
		#endregion
		// ReSharper disable UnusedMember.Local
		#region Properties

		/// <summary>
		/// Gets or sets the PowerBurstAverageProfile BT result.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
		public BtPowerBurstProfileBinary BtAverageGraphicalResult
		{
			get { return btPowerBurstAverageProfile; }

			private set
			{
				btPowerBurstAverageProfile = value;
				OnPropertyChanged(() => BtAverageGraphicalResult);
			}
		}

		/// <summary>
		/// Gets or sets the PowerBurstAverageProfile BLE result.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
		public BlePowerBurstProfileBinary BleAverageGraphicalResult
		{
			get { return blePowerBurstAverageProfile; }

			private set
			{
				blePowerBurstAverageProfile = value;
				OnPropertyChanged(() => BleAverageGraphicalResult);
			}
		}

		/// <summary>
		/// Gets or sets the PowerBurstPeakProfile BT result.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
		public BtPowerBurstProfileBinary BtPeakGraphicalResult
		{
			get { return btPowerBurstPeakProfile; }

			private set
			{
				btPowerBurstPeakProfile = value;
				OnPropertyChanged(() => BtPeakGraphicalResult);
			}
		}

		/// <summary>
		/// Gets or sets the PowerBurstPeakProfile BLE result.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
		public BlePowerBurstProfileBinary BlePeakGraphicalResult
		{
			get { return blePowerBurstPeakProfile; }

			private set
			{
				blePowerBurstPeakProfile = value;
				OnPropertyChanged(() => BlePeakGraphicalResult);
			}
		}
		#endregion
		// ReSharper restore UnusedMember.Local
		#region Methods

		/// <summary>
		/// Read the STA summary state results data from the test set.
		/// </summary>
		public override void ReadSummaryResults()
		{
			// The segment number picks which segment's results the instrument returns.
			int segmentIndex = Segment.SegmentNumber;

			// Only the pair for the current standard is updated. The other pair keeps whatever it
			// last held.
			if (Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
			{
				// Peak is set before average, and each setter raises its own change notification.
				BlePeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.PeakPowerBurstProfile(segmentIndex);
				BleAverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.AveragePowerBurstProfile(segmentIndex);
			}
			else
			{
				BtPeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.PeakPowerBurstProfile(segmentIndex);
				BtAverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.AveragePowerBurstProfile(segmentIndex);
			}
		}

		/// <summary>
		/// Read a indexed STA packet results data from the test set.
		/// </summary>
		/// <param name="packetIndex">The packet being assigned data.</param>
		public override void ReadPacketResult(int packetIndex)
		{
			int segmentIndex = Segment.SegmentNumber;

			if (Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
			{
				// Same as the summary read, but for one packet within the segment.
				BlePeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.PeakPowerBurstProfile(segmentIndex, packetIndex);
				BleAverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.AveragePowerBurstProfile(segmentIndex, packetIndex);
			}
			else
			{
				BtPeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.PeakPowerBurstProfile(segmentIndex, packetIndex);
				BtAverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.AveragePowerBurstProfile(segmentIndex, packetIndex);
			}
		}

		/// <summary>
		/// Initialize the constants from the test set device to save
		/// having to 'lookup' the same constants from the device over and over
		/// again.
		/// </summary>
		public override void ReadSettings()
		{
			// The Bt PowerProfile selection is read whatever the current standard is.
			Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.PowerProfile;

			base.ReadSettings();

			// Cleared after the read, so a value that came from the instrument is not treated as a
			// local change and written back.
			EnabledChanged = false;
		}

		/// <summary>
		/// Apply the measurement settings to the test set.
		/// </summary>
		/// <param name="forceUpdate">Force the method to perform updates even if the live settings have not been externally 
		/// modified.</param>
		public override void ApplySettings(bool forceUpdate)
		{
			// The instrument is written only when Enabled changed locally or an update is forced.
			if (EnabledChanged || forceUpdate)
			{
				Mt8870xSrw.Config.SRWireless.Select.Bt.PowerProfile = Enabled;
			}

			base.ApplySettings(forceUpdate);

			// Reset after the base apply, so the next apply skips the write until Enabled changes
			// again.
			EnabledChanged = false;
		}
		#endregion
	}
}
