/*
 * Abstract base for Bluetooth capture segments that hides the abstract Mode and PayloadType from
 * display and starts every instance with a 136 µs minimum packet length and a 2402.0 MHz default
 * frequency.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	public abstract class BluetoothSegment : CapturePacketSegment
	{
		private const int defaultBluetoothMinimumPacketLengthMicroseconds = 136;
		private const double defaultFrequencyMHz = 2402.0;

		[DoNotDisplay]
		public abstract BluetoothMode Mode { get; set; }

		[DoNotDisplay]
		public abstract BluetoothPayloadType PayloadType { get; set; }

		internal BluetoothSegment()
		{
			MinimumPacketLengthMicroseconds = defaultBluetoothMinimumPacketLengthMicroseconds;
			DefaultFrequencyMHz = defaultFrequencyMHz;
		}

		/// <summary>
		/// Sets the same two defaults as the parameterless constructor, after the base constructor
		/// has run with the given instrument, options and container.
		/// </summary>
		internal BluetoothSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
			: base(mt8870xSrw, mt8870xOptions, container, false)
		{
			MinimumPacketLengthMicroseconds = defaultBluetoothMinimumPacketLengthMicroseconds;
			DefaultFrequencyMHz = defaultFrequencyMHz;
		}
	}
}
