using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// BR / EDR segment
	/// </summary>
	[SegmentTypeInfo("Bluetooth BR/EDR", WirelessStandard.Bluetooth)]
	public class BtBrEdrSegment : BluetoothSegment
	{
		#region Constants

		/// <summary>
		/// Largest payload length, in bytes, accepted for each packet type; used both as the
		/// default length when the packet type changes and as the upper bound in validation.
		/// </summary>
		private const int MaxPayloadLengthDh1 = 27;
		private const int MaxPayloadLengthDh3 = 183;
		private const int MaxPayloadLengthDh5 = 339;
		private const int MaxPayloadLength2Dh1 = 54;
		private const int MaxPayloadLength2Dh3 = 367;
		private const int MaxPayloadLength2Dh5 = 679;
		private const int MaxPayloadLength3Dh1 = 83;
		private const int MaxPayloadLength3Dh3 = 552;
		private const int MaxPayloadLength3Dh5 = 1021;
		/// <summary>
		/// POLL and NULL packets carry no payload, so their only valid length is zero.
		/// </summary>
		private const int MaxPayloadLengthNullPoll = 0;
		private const string DefaultBluetoothAddress = "000000C6967E";
		private const BluetoothMode DefaultMode = BluetoothMode.Standard;
		private const BluetoothPayloadType DefaultPayloadType = BluetoothPayloadType.Prbs9;
		private const BluetoothPacketType DefaultPacketType = BluetoothPacketType.Dh1;
		/// <summary>
		/// Must stay equal to the maximum for DefaultPacketType, since both defaults are applied
		/// together.
		/// </summary>
		private const int DefaultPayloadLength = MaxPayloadLengthDh1;

		#endregion

		#region Members
		private string bluetoothAddress;
		private BluetoothMode mode;
		private BluetoothPayloadType payloadType;
		private BluetoothPacketType packetType;
		private int payloadLength;
		private bool payloadTypeIsEnabled;
		private bool payloadLengthIsEnabled;

		// The following flags are used to indicate when particular properties
		// have been updated by the user.
		private bool bluetoothAddressUpdated;
		private bool modeUpdated;
		private bool payloadTypeUpdated;
		private bool packetTypeUpdated;
		private bool payloadLengthUpdated;
		#endregion

		#region Constructors

		/// <summary>
		/// Called by XmlDeserializer
		/// </summary>
		public BtBrEdrSegment()
		{
			// Reset settings changed flags after setting default values.
			// SetDefaultValues sets the changed flags, which is not desirable.
			// Order matters: the reset must come last, otherwise the default values would look
			// like user edits and be pushed on the next non-forced ApplySettings.
			SetDefaultValues();
			ResetSettingsChangedFlags();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="mt8870xSrw"></param>
		/// <param name="mt8870xOptions"></param>
		/// <param name="container"></param>
		public BtBrEdrSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
			: base(mt8870xSrw, mt8870xOptions, container)
		{
			// Measurements are added in this order, which is the order they are registered with
			// the segment.
			AddMeasurement(new BtBrEdrTransmitPowerMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtPowerBurstProfileMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtBrModulationMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtCarrierDriftMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtIcftMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtFrequencyDeviationProfileMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtEyeDiagramMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtEdrRelativePowerMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtEdrModulationMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtEdrDifferentialPhaseEncodingMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtEdrConstellationMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtEdrDevmPerSymbolMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtEdrVectorDiagramMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtSpectralProfileMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtAdjacentChannelPowerMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtInBandSpuriousMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtBr20dBBandwidthMeasurement(mt8870xSrw, this));
			AddMeasurement(new BtFrequencyRangeMeasurement(mt8870xSrw, this));
			
			// Reset settings changed flags after setting default values.
			// SetDefaultValues sets the changed flags, which is not desirable.
			SetDefaultValues();
			ResetSettingsChangedFlags();
		}

		#endregion

		#region SegmentBase overrides
		/// <summary>
		/// Gets/sets the Bluetooth device address.
		/// </summary>
		public string BluetoothAddress
		{
			get
			{
				return bluetoothAddress;
			}
			set
			{
				if (bluetoothAddress != value)
				{
					bluetoothAddress = value;
					bluetoothAddressUpdated = true;
					OnPropertyChanged(() => BluetoothAddress);
				}
			}
		}

		/// <summary>
		/// Gets/sets the mode (burst interval period)
		/// </summary>
		public override BluetoothMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				if (mode != value)
				{
					mode = value;
					modeUpdated = true;
					OnPropertyChanged(() => Mode);
				}
			}
		}

		/// <summary>
		/// Gets to the modulation scheme (BDR or EDR) of the current packet type.
		/// </summary>
		/// <remarks>This property is xml ignored and not user visible</remarks>
		[XmlIgnore]
		[DoNotDisplay]
		public BluetoothModulationScheme ModulationScheme
		{
			get
			{
				return GetModulationScheme();
			}
		}

		/// <summary>
		/// Get/sets the packet payload type.
		/// </summary>
		public override BluetoothPayloadType PayloadType
		{
			get
			{
				return payloadType;
			}
			set
			{
				if (payloadType != value)
				{
					payloadType = value;
					payloadTypeUpdated = true;
					OnPropertyChanged(() => PayloadType);
				}
			}
		}

		/// <summary>
		/// Gets/sets whether the PayloadType field is enabled in the user interface.
		/// </summary>
		/// <remarks>This property is xml ignored and not user visible</remarks>
		[DoNotDisplay]
		[XmlIgnore]
		public bool PayloadType_IsEnabled_
		{
			get
			{
				// Computed from the packet type rather than the backing field, so the value read
				// here never lags behind PacketType.
				return (!IsPollNullPacket());
			}
			private set
			{
				if (value != payloadTypeIsEnabled)
				{
					payloadTypeIsEnabled = value;
					OnPropertyChanged(() => PayloadType_IsEnabled_);
				}
			}
		}

		/// <summary>
		/// Gets/sets the packet type.
		/// </summary>
		public BluetoothPacketType PacketType
		{
			get
			{
				return packetType;
			}
			set
			{
				if (packetType != value)
				{
					packetType = value;

					packetTypeUpdated = true;

					OnPropertyChanged(() => PacketType);

					// Set the payload length to the maximum for the selected packet type.
					PayloadLength = GetDefaultPacketlength(packetType);

					// The setter only raises a change notification; the getter itself depends on
					// PacketType alone.
					PayloadType_IsEnabled_ = (!IsPollNullPacket());

					// Enable/disable "Reference Payload Length" per PACKET TYPE SELECTION.					
					PayloadLength_IsEnabled_ = (!IsPollNullPacket());
				}
			}
		}

		/// <summary>
		/// Gets/sets the packet payload length.
		/// </summary>
		public int PayloadLength
		{
			get
			{
				return payloadLength;
			}
			set
			{
				if (payloadLength != value)
				{
					payloadLength = value;

					payloadLengthUpdated = true;

					OnPropertyChanged(() => PayloadLength);
				}
			}
		}

		/// <summary>
		/// Gets/sets whether the PayloadLength field is enabled in the user interface.
		/// </summary>
		/// <remarks>This property is xml ignored and not user visible</remarks>
		[DoNotDisplay]
		[XmlIgnore]
		public bool PayloadLength_IsEnabled_
		{
			get
			{
				return (!IsPollNullPacket());
			}
			private set
			{
				if (value != payloadLengthIsEnabled)
				{
					payloadLengthIsEnabled = value;
					OnPropertyChanged(() => PayloadLength_IsEnabled_);
				}
			}
		}

		/// <summary>
		/// Consolidates error messages from all properties
		/// </summary>
		/// <remarks>This property is xml ignored and not user visible</remarks>
		[XmlIgnore]
		[DoNotDisplay]
		public override string Error
		{
			get
			{
				// Messages are joined with CRLF after each one, so a non-empty result always ends
				// in a line break; an empty string means no errors.
				var error = string.Empty;
				var message = base.Error;

				// BaseSegment validation messages
				if (!string.IsNullOrEmpty(message))
				{
					error += string.Format("{0}\r\n", message);
				}

				message = ValidateBluetoothAddress();
				if (!string.IsNullOrEmpty(message))
				{
					error += string.Format("{0}\r\n", message);
				}

				message = ValidatePayloadLength();
				if (!string.IsNullOrEmpty(message))
				{
					error += string.Format("{0}\r\n", message);
				}

				return error;
			}
		}

		/// <summary>
		/// Data validation for the properties of this instance
		/// </summary>
		/// <remarks>This property is xml ignored and not user visible</remarks>
		[XmlIgnore]
		[DoNotDisplay]
		public override string this[string propertyName]
		{
			get
			{
				// Method implements IDataErrorInfo interface
				switch (propertyName)
				{
					case "PayloadLength":
						return ValidatePayloadLength();
					case "BluetoothAddress":
						return ValidateBluetoothAddress();
					default:
						// propertyName might be specific to a derived class of this class.
						// Let the base class attempt validation of propertyName before returning an error.
						return base[propertyName];
				}
			}
		}

		/// <summary>
		/// Apply default settings.
		/// </summary>
		public override void ApplyDefaultSettings()
		{
			// The context of this method is: User intentionally wants to load default settings
			// into both the SRW and this segment's UI properties.

			base.ApplyDefaultSettings();
		}

		/// <summary>
		/// Read the Mt8870xSrw settings and update the properties of this instance.
		/// </summary>
		public override void ReadSettings()
		{
			base.ReadSettings();

			SRWirelessConfig config = Mt8870xSrw.Config.SRWireless;			

			//Set BT properties			
			BluetoothAddress = config.Bt.Address;
			PacketType = config.Bt.PacketType;
			PayloadLength = config.Bt.PayloadLength;
			Mode = config.Bt.Mode;
			PayloadType = config.Bt.PayloadType;
						
			// Reset settings changed flags, which get set from changed properties
			// in the previous code block.
			ResetSettingsChangedFlags();
		}

		/// <summary>
		/// Apply current settings to the Mt8870xSrw
		/// </summary>
		/// <param name="forceUpdate">Apply the settings whether or not they have been changed</param>
		public override void ApplySettings(bool forceUpdate)
		{
			base.ApplySettings(forceUpdate);

			// Apply the configuration changes via the transceiver.

			SRWirelessConfig config = Mt8870xSrw.Config.SRWireless;
			// Bluetooth configuration
			// Only update config when value changed or calling applySettings with force.
			if (bluetoothAddressUpdated || forceUpdate)
			{
				config.Bt.Address = BluetoothAddress;
			}
			if (packetTypeUpdated || forceUpdate)
			{
				config.Bt.PacketType = PacketType;
			}
			if (payloadLengthUpdated || forceUpdate)
			{
				config.Bt.PayloadLength = PayloadLength;
			}
			if (modeUpdated || forceUpdate)
			{
				config.Bt.Mode = Mode;
			}
			if (payloadTypeUpdated || forceUpdate)
			{
				config.Bt.PayloadType = PayloadType;
			}

			// Reset settings changed flags after the config was applied.
			ResetSettingsChangedFlags();
		}
		#endregion

		#region Private

		/// <summary>
		/// Gets the maximum payload packet length for the current Packet Type setting.
		/// </summary>
		private static int GetDefaultPacketlength(BluetoothPacketType packetType)
		{
			switch (packetType)
			{
				case BluetoothPacketType.Dh1:
					return MaxPayloadLengthDh1;
				case BluetoothPacketType.Dh3:
					return MaxPayloadLengthDh3;
				case BluetoothPacketType.Dh5:
					return MaxPayloadLengthDh5;
				case BluetoothPacketType.Edr2dh1:
					return MaxPayloadLength2Dh1;
				case BluetoothPacketType.Edr2dh3:
					return MaxPayloadLength2Dh3;
				case BluetoothPacketType.Edr2dh5:
					return MaxPayloadLength2Dh5;
				case BluetoothPacketType.Edr3dh1:
					return MaxPayloadLength3Dh1;
				case BluetoothPacketType.Edr3dh3:
					return MaxPayloadLength3Dh3;
				case BluetoothPacketType.Edr3dh5:
					return MaxPayloadLength3Dh5;
				case BluetoothPacketType.Poll:
					return MaxPayloadLengthNullPoll;
				case BluetoothPacketType.Null:
					return MaxPayloadLengthNullPoll;
				// Unknown packet types fall back to the DH1 maximum, the same as the default
				// packet type.
				default:
					return MaxPayloadLengthDh1;
			}
		}

		/// <summary>
		/// Whether or not the packet type is POLL or NULL.
		/// </summary>
		/// <returns></returns>
		private bool IsPollNullPacket()
		{
			return ((PacketType == BluetoothPacketType.Null) || (PacketType == BluetoothPacketType.Poll));
		}

		/// <summary>
		/// Gets the modulation scheme for the current packet type.
		/// </summary>
		/// <returns></returns>
		private BluetoothModulationScheme GetModulationScheme()
		{
			// Reads the field directly; any packet type that is not 2-DHx or 3-DHx, including DHx,
			// POLL and NULL, counts as basic rate.
			switch (packetType)
			{
				case BluetoothPacketType.Edr3dh1:
				case BluetoothPacketType.Edr3dh3:
				case BluetoothPacketType.Edr3dh5:
					return BluetoothModulationScheme.EightDpsk;

				case BluetoothPacketType.Edr2dh1:
				case BluetoothPacketType.Edr2dh3:
				case BluetoothPacketType.Edr2dh5:
					return BluetoothModulationScheme.PiBy4;

				default:
					return BluetoothModulationScheme.Gfsk;
			}
		}

		private void ResetSettingsChangedFlags()
		{
			bluetoothAddressUpdated = false;
			modeUpdated = false;
			payloadTypeUpdated = false;
			packetTypeUpdated = false;
			payloadLengthUpdated = false;
		}

		private void SetDefaultValues()
		{
			// Order matters: PacketType is assigned before PayloadLength because its setter
			// replaces the length with the type maximum; the explicit length comes afterwards.
			BluetoothAddress = DefaultBluetoothAddress;
			Mode = DefaultMode;
			PayloadType = DefaultPayloadType;
			PacketType = DefaultPacketType;
			PayloadLength = DefaultPayloadLength;
			PayloadType_IsEnabled_ = (!IsPollNullPacket());
			PayloadLength_IsEnabled_ = (!IsPollNullPacket());
		}

		#region Property validation methods

		private string ValidatePayloadLength()
		{
			// Each length must lie between 0 and the packet type's maximum. POLL, NULL and unknown
			// types are not checked, because their length field is disabled.
			switch (packetType)
			{
				case BluetoothPacketType.Dh1:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLengthDh1, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Dh3:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLengthDh3, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Dh5:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLengthDh5, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Edr2dh1:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLength2Dh1, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Edr2dh3:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLength2Dh3, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Edr2dh5:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLength2Dh5, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Edr3dh1:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLength3Dh1, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Edr3dh3:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLength3Dh3, 0, "Payload Length", "bytes");
				case BluetoothPacketType.Edr3dh5:
					return CaptureSegment.ValidateSetting(PayloadLength, MaxPayloadLength3Dh5, 0, "Payload Length", "bytes");
				default:
					return string.Empty;
			}
		}

		private string ValidateBluetoothAddress()
		{
			// Only the start of the string is anchored, so at least 12 hex digits are required and
			// any characters after them are still accepted. A null address reaches Regex.Match,
			// which throws ArgumentNullException.
			var regEx = new Regex(@"^[0-9A-Fa-f]{12}");
			var match = regEx.Match(BluetoothAddress);
			if (!match.Success)
			{
				return "Bluetooth Address is invalid";
			}

			return string.Empty;
		}
		#endregion
		#endregion
	}
}
