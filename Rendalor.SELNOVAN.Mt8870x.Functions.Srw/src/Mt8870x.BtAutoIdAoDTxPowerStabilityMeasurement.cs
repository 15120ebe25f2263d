using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/**
	 * @addtogroup Main
	 * @{ */
	/**
	 * @addtogroup Functions
	 * @{ */
	/**********************************************************************/
	/**
	 * @brief This class contains a BR/EDR or BLE AoD Tx Power Stability result
	 * for an Auto-ID segment
	 * @file Mt8870x.BtAutoIdAoDTxPowerStabilityMeasurement.cs
	 **********************************************************************/
	public class BtAutoIdAoDTxPowerStabilityMeasurement : SegmentMeasurement
	{
		#region Private Fields
		// BLE AoD Tx Power Stability measurement object
		private BleAoDTxPowerStabilityMeasurement bleAoDTxPowerStabilityMeasurement;

		// Measurement results
		[NonSerialized]
		private BleAoDTxPowerStabilityResult bleAoDTxPowerStabilityResult;

		// Flag indicating whether this object has been disposed of
		private bool disposed;

		#endregion // Private Fields

		#region ctors

		/** Constructor */
		internal BtAutoIdAoDTxPowerStabilityMeasurement()
		{
		}

		/// <summary>
		/// Builds the inner measurement and then runs the same initialization used after
		/// deserialization. CreateLimits and InitializeLimits each subscribe
		/// ConfigLimitPropertyChanged, so on this path the handler is attached twice and every
		/// inner property change is forwarded twice.
		/// </summary>
		internal BtAutoIdAoDTxPowerStabilityMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment)
		{
			// Create UI configuration limits
			CreateLimits(mt8870xSrw, segment);
			// InitializeLimits relies on CreateLimits having assigned the inner measurement first,
			// so swapping these two calls would dereference null.
			InitializeLimits(mt8870xSrw, segment);

			// Register an event handler for the property change event raised when
			// properties of the segment change
			Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
		}

		#endregion ctors

		#region Public Properties

		/// <summary>
		/// Gets or sets the BLE TX Power Stability Measurement - AoD User Interface.
		/// </summary>
		public BleAoDTxPowerStabilityMeasurement BleAoDTxPowerStabilityMeasurement
		{
			get
			{
				return bleAoDTxPowerStabilityMeasurement;
			}
			set
			{
				bleAoDTxPowerStabilityMeasurement = value;
				OnPropertyChanged(() => BleAoDTxPowerStabilityMeasurement);
			}
		}

		/// <summary>
		/// Gets the result of the BLE AoD Tx Power Stability measurement.
		/// </summary>
		[XmlIgnore, DoNotDisplay]
		public BleAoDTxPowerStabilityResult BleAoDTxPowerStabilityResult
		{
			get
			{
				return (bleAoDTxPowerStabilityResult);
			}

			private set
			{
				bleAoDTxPowerStabilityResult = value;
				OnPropertyChanged(() => BleAoDTxPowerStabilityResult);
			}
		}

		/// <summary>
		/// Handler for UI limit enable
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit TxPowerStabilityREFLimit
		{
			get
			{
				// Delegates to the inner measurement, so this throws if the object was built with
				// the parameterless constructor and never deserialized into a populated field.
				return bleAoDTxPowerStabilityMeasurement.TxPowerStabilityREFLimit;
			}
		}

		[DoNotDisplay]
		public MeasurementLimit TxPowerStabilityNLimit
		{
			get
			{
				return bleAoDTxPowerStabilityMeasurement.TxPowerStabilityNLimit;
			}
		}

		#endregion Public Properties

		#region UI Properties
		/// <summary>
		/// Gets or sets the AoD Tx Power Stability Measurement UI configuration Limit configuration.
		/// </summary>
		[XmlIgnore, DoNotDisplay]
		public ConfigLimitsAll AoDTxPowerStabilityLimitsConfig
		{
			get
			{
				// Returns a fresh collection on every get, holding only the first entry of the
				// inner measurement's limit list. It throws if that list is empty, and later
				// entries are never shown.
				ConfigLimitsAll limitConfig = new ConfigLimitsAll();
				ConfigLimitsAll cllList = null;
				cllList = this.bleAoDTxPowerStabilityMeasurement.AoDTxPowerStabilityLimitsConfig;
				limitConfig.Add(cllList[0]);
				// The tab name follows the segment's current standard at the moment of the get, so
				// re-reading after a standard change can select a different tab.
				limitConfig.InitialTabName = GetCurrentTabName();
				return limitConfig;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Reads the settings from the instrument
		/// </summary>
		public override void ReadSettings()
		{
			// Call the BLE Tx Power Stability Measurement object
			bleAoDTxPowerStabilityMeasurement.ReadSettings();

			// Mirrors the instrument-side enable state into this wrapper. The two branches
			// together cover every bool value.
			bool temp = bleAoDTxPowerStabilityMeasurement.Enabled;

			if (temp == true)
			{
				this.Enabled = true;
			}
			else if (temp == false)
			{
				this.Enabled = false;
			}

			// A value just read from the instrument counts as unchanged, so the enable flag is
			// cleared after syncing.
			EnabledChanged = false;

		}

		/// <summary>
		/// Writes the settings to the instrument
		/// </summary>
		/// <param name="forceUpdate">Always update setting</param>
		public override void ApplySettings(bool forceUpdate)
		{
			// The wrapper's enable flags must be pushed to the inner measurement before its
			// ApplySettings runs, or the instrument would receive the old values.
			bleAoDTxPowerStabilityMeasurement.Enabled = this.Enabled;
			bleAoDTxPowerStabilityMeasurement.ShareEnabled = this.ShareEnabled;

			// Call the BLE AoD Tx Power Stability measurement objects
			bleAoDTxPowerStabilityMeasurement.ApplySettings(forceUpdate);

			// After a write, the instrument and the wrapper agree, so the change flag is reset.
			EnabledChanged = false;

		}

		/// <summary>
		/// Reads the results from the instrument
		/// </summary>
		public override void ReadSummaryResults()
		{
			int segmentNumber = Segment.SegmentNumber;
			// The standard index is always 0 here. Only the BLE standard produces a result; for
			// any other standard the previous result is left in place.
			int currentStandardIndex = 0;

			if (Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
			{
				BleAoDTxPowerStabilityResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Ble.CTE.TPST(segmentNumber, currentStandardIndex);
			}
		}

		/// <summary>
		/// Read a packet result
		/// </summary>
		/// <param name="packetIndex">1-10000</param>
		public override void ReadPacketResult(int packetIndex)
		{
			// Get the segment number
			int segmentNumber = Segment.SegmentNumber;
			int currentStandardIndex = 0;
			// Get the measurement type
			if (Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
			{
				// packetIndex is passed through unchecked; the documented range is 1 to 10000.
				BleAoDTxPowerStabilityResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Ble.CTE.TPST(segmentNumber, packetIndex, currentStandardIndex);
			}
		}

		/// <summary>
		/// Initializes the segment measurement object. This is called following
		/// deserialization to initialize properties that are not deserialized.
		/// </summary>
		/// <param name="mt8870xSrw">Reference to the instrument on which the
		/// measurement will be created</param>
		/// <param name="segment">The segment that owns the measurement.</param>
		internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
		{
			// Call base class
			base.Initialize(mt8870xSrw, segment);

			// Call initializer for AoD Tx power stability measurement
			InitializeLimits(mt8870xSrw, segment);

			// Register an event handler for the property change event raised when
			// properties of the segment change
			Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
		}

		/// <summary>
		/// Releases all resources used by this Segment Measurement class
		/// </summary>
		/// <param name="disposing">
		/// Varies depending on whether the call is to dispose the object
		/// directly or as a result of garbage collection; "True" if the user
		/// called the method; "False" if the destructor called the method.</param>
		protected override void Dispose(Boolean disposing)
		{
			// Release resources only once regardless of the number of times the
			// destructor and the Dispose method are called
			if (!this.disposed)
			{
				// Unregister the event handler for the property change event raised when
				// properties of the segment change.
				Segment.PropertyChanged -= new PropertyChangedEventHandler(SegmentPropertyChanged);

				// Unregister TX power stability from property change event
				if (this.bleAoDTxPowerStabilityMeasurement != null)
				{
					// This removes a single subscription. On the constructor path two were added,
					// so one forwarding handler remains attached after disposal.
					this.bleAoDTxPowerStabilityMeasurement.PropertyChanged -= new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
				}

				// Call the base class' version of this method
				base.Dispose(disposing);
				// The flag is set only after the base dispose returns, so if the base throws, a
				// later call will try the unsubscription again.
				this.disposed = true;
			}
		}

		/// <summary>
		/// Gets the current WirelessStandard segment.
		/// </summary>
		/// <returns>Returns the current segment</returns>
		private string GetCurrentTabName()
		{
			// Standards other than Bluetooth and BLE map to "None", which then becomes the initial
			// tab name.
			string segment = "";
			switch (Segment.CurrentStandard)
			{
				case WirelessStandard.Bluetooth:
					segment = "BR/EDR";
					break;
				case WirelessStandard.BluetoothLowEnergy:
					segment = "BLE";
					break;
				default:
					segment = "None";
					break;
			}
			return segment;
		}

		/// <summary>
		/// Create the user interface configuration limits
		/// </summary>
		private void CreateLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
		{
			// Create the TX Power trans measurement
			bleAoDTxPowerStabilityMeasurement = new BleAoDTxPowerStabilityMeasurement(mt8870xSrw, segment);
			// Register configuration limit property change event
			bleAoDTxPowerStabilityMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
		}

		/// <summary>
		/// Initialize the user interface configuration limits
		/// </summary>
		private void InitializeLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
		{
			// Initialize the TX Power trans measurement limits configuration
			bleAoDTxPowerStabilityMeasurement.Initialize(mt8870xSrw, segment);
			// Register configuration limit property change event
			bleAoDTxPowerStabilityMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
		}

		/// <summary>
		/// Called when the TX Power configuration limits change
		/// </summary>
		/// <param name="sender">The object that watches the configuration
		/// property</param>
		/// <param name="e">A PropertyChangedEventArgs object  that contains the
		/// event data; includes the name of the property that changed.</param>
		private void ConfigLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The inner measurement's property names are re-raised unchanged as this object's own
			// change notifications.
			OnPropertyChanged(e.PropertyName);
		}

		/// <summary>
		/// Called when the segment changes
		/// </summary>
		/// <param name="sender">Object that raised the event</param>
		/// <param name="e">Event data</param>
		private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		#endregion Public Methods
	}
	/**@} */
	/**@} */
}
