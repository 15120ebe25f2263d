/*
 * Represents one spectral mask profile, built either from a shared double array at a cursor the
 * caller passes by ref, or from values given directly. The array layout is the profile number, the
 * carrier frequency or offset, the bandwidth, a point count n, and then n mask values.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	public class WlanSpectralProfileCombinedMaskProfile
	{
		internal WlanSpectralProfileCombinedMaskProfile( double[] values, ref int index )
		{
			SpectralProfileNumber = (int)values[index++];
			CarrierFrequencyOrOffset = values[index++];
			Bandwidth = values[index++];

			// Starting at index 10 with a count of 3 consumes seven entries and leaves index at 17
			// for the next profile; the count is truncated by the cast.
			int numPts = (int)values[index++];
			MaskValues = new double[numPts];

			for ( int n = 0; n < NumberOfPoints; n++ )
			{
				MaskValues[n] = values[index++];
			}
		}

		internal WlanSpectralProfileCombinedMaskProfile(int spectralProfileNumber, double carrierFrequencyOrOffset, double bandwidth, double[] maskValues )
		{
			SpectralProfileNumber = spectralProfileNumber;
			CarrierFrequencyOrOffset = carrierFrequencyOrOffset;
			Bandwidth = bandwidth;
			// The array reference is stored as given, so later changes by the caller show through
			// MaskValues and NumberOfPoints.
			MaskValues = maskValues;
		}

		public int SpectralProfileNumber { get; private set; }
		public double CarrierFrequencyOrOffset { get; private set; }
		public double Bandwidth { get; private set; }

		public int NumberOfPoints { get { return MaskValues.Length; } }
		public double[] MaskValues { get; private set; }
	}
}
