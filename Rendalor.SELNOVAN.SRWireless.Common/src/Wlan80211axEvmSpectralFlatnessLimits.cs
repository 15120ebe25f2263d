/*
 * Extends the OFDM EVM spectral flatness limits with per-segment limits for 40, 80 and 160 MHz,
 * read in a fixed order from the same double array the base constructor consumes. Each segment
 * contributes an upper limit and then a lower limit, so every array position maps to exactly one
 * property. All properties are settable, so limits can be changed after parsing.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter( typeof( Wlan80211axEvmSpectralFlatnessLimitsTypeConverter ) )]
	public class Wlan80211axEvmSpectralFlatnessLimits : WlanOfdmEvmSpectralFlatnessLimits
    {
		internal Wlan80211axEvmSpectralFlatnessLimits( double[] values )
			: base( values )
		{
			// Entries before index 8 belong to the base class. This block reads indices 8 to 15
			// for 40 MHz in the order L2, L1, U1, U2, with upper before lower in each pair.
			int i = 8;
			this.L2UpperLimit40MHz = values[i++];
			this.L2LowerLimit40MHz = values[i++];
			this.L1UpperLimit40MHz = values[i++];
			this.L1LowerLimit40MHz = values[i++];
			this.U1UpperLimit40MHz = values[i++];
			this.U1LowerLimit40MHz = values[i++];
			this.U2UpperLimit40MHz = values[i++];
			this.U2LowerLimit40MHz = values[i++];

			// Indices 16 to 23 repeat the 40 MHz layout for 80 MHz; for example, L2UpperLimit80MHz
			// is values[16].
			this.L2UpperLimit80MHz = values[i++];
			this.L2LowerLimit80MHz = values[i++];
			this.L1UpperLimit80MHz = values[i++];
			this.L1LowerLimit80MHz = values[i++];
			this.U1UpperLimit80MHz = values[i++];
			this.U1LowerLimit80MHz = values[i++];
			this.U2UpperLimit80MHz = values[i++];
			this.U2LowerLimit80MHz = values[i++];

			// The 160 MHz block has eight segments, L4 down to L1 and then U1 up to U4, filling
			// indices 24 to 39. values must therefore hold at least 40 elements, or
			// IndexOutOfRangeException is thrown.
			this.L4UpperLimit160MHz = values[i++];
			this.L4LowerLimit160MHz = values[i++];
			this.L3UpperLimit160MHz = values[i++];
			this.L3LowerLimit160MHz = values[i++];
			this.L2UpperLimit160MHz = values[i++];
			this.L2LowerLimit160MHz = values[i++];
			this.L1UpperLimit160MHz = values[i++];
			this.L1LowerLimit160MHz = values[i++];
			this.U1UpperLimit160MHz = values[i++];
			this.U1LowerLimit160MHz = values[i++];
			this.U2UpperLimit160MHz = values[i++];
			this.U2LowerLimit160MHz = values[i++];
			this.U3UpperLimit160MHz = values[i++];
			this.U3LowerLimit160MHz = values[i++];
			this.U4UpperLimit160MHz = values[i++];
			this.U4LowerLimit160MHz = values[i++];
		}

		/// <summary>
		/// Properties are listed in the order they are read: the n-th property below, counting from
		/// zero, holds values[8 + n].
		/// </summary>
		public double L2UpperLimit40MHz { get; set; }
		public double L2LowerLimit40MHz { get; set; }
		public double L1UpperLimit40MHz { get; set; }
		public double L1LowerLimit40MHz { get; set; }
		public double U1UpperLimit40MHz { get; set; }
		public double U1LowerLimit40MHz { get; set; }
		public double U2UpperLimit40MHz { get; set; }
		public double U2LowerLimit40MHz { get; set; }

		public double L2UpperLimit80MHz { get; set; }
		public double L2LowerLimit80MHz { get; set; }
		public double L1UpperLimit80MHz { get; set; }
		public double L1LowerLimit80MHz { get; set; }
		public double U1UpperLimit80MHz { get; set; }
		public double U1LowerLimit80MHz { get; set; }
		public double U2UpperLimit80MHz { get; set; }
		public double U2LowerLimit80MHz { get; set; }

		public double L4UpperLimit160MHz { get; set; }
		public double L4LowerLimit160MHz { get; set; }
		public double L3UpperLimit160MHz { get; set; }
		public double L3LowerLimit160MHz { get; set; }
		public double L2UpperLimit160MHz { get; set; }
		public double L2LowerLimit160MHz { get; set; }
		public double L1UpperLimit160MHz { get; set; }
		public double L1LowerLimit160MHz { get; set; }
		public double U1UpperLimit160MHz { get; set; }
		public double U1LowerLimit160MHz { get; set; }
		public double U2UpperLimit160MHz { get; set; }
		public double U2LowerLimit160MHz { get; set; }
		public double U3UpperLimit160MHz { get; set; }
		public double U3LowerLimit160MHz { get; set; }
		public double U4UpperLimit160MHz { get; set; }
		public double U4LowerLimit160MHz { get; set; }
    }
}
