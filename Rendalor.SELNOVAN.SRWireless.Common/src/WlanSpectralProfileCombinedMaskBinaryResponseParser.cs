/*
 * Parses a binary combined spectral mask response in its constructor. The response starts with a
 * five-int header: frequency count, a same-center-frequency value, one skipped value, the segment
 * result count and the profile count. That many mask profiles follow, each made of a segment
 * index, two floats, a length and that many float mask values. The assembled result is exposed
 * through ParsedObject.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class WlanSpectralProfileCombinedMaskBinaryResponseParser : BinaryResponseParser<float>
	{
		private WlanSpectralProfileCombinedMaskBinary spectralProfileMask;

		internal WlanSpectralProfileCombinedMaskBinaryResponseParser(byte[] response)
			: base(response)
		{
			this.ReadMaskProfileData();
		}

		public override object ParsedObject
		{
			get { return this.spectralProfileMask; }
		}

		private void ReadMaskProfileData()
		{
			var numberOfFrequencies = this.GetNextInt32();
			var SameRxCenterFrequenciesAcrossSegments = this.GetNextInt32();
			// This value is read and discarded, but the read must stay so that the following
			// fields line up.
			this.GetNextInt32();
			var numberOfRxSegResults = this.GetNextInt32();
			var count = GetNextInt32();

			// A count of zero gives an empty profile array.
			var maskProfiles = new WlanSpectralProfileCombinedMaskProfile[count];
			for (var i = 0; i < count; i++)
			{
				maskProfiles[i] = this.ParseMaskProfile();
			}

			this.spectralProfileMask = new WlanSpectralProfileCombinedMaskBinary(numberOfFrequencies, SameRxCenterFrequenciesAcrossSegments, numberOfRxSegResults, count, maskProfiles);
		}

		private WlanSpectralProfileCombinedMaskProfile ParseMaskProfile()
		{
			var segmentIndex = this.GetNextInt32();
			var xValue = this.GetNextFloat32();
			var yValue = this.GetNextFloat32();
			var sizeOfMask = this.GetNextInt32();
			var mask = new double[sizeOfMask];
			for (var j = 0; j < sizeOfMask; j++)
			{
				// Each float is widened to double on assignment; a mask of size 4 consumes four
				// floats after its length.
				mask[j] = this.GetNextFloat32();
			}

			return new WlanSpectralProfileCombinedMaskProfile(segmentIndex, xValue, yValue, mask);
		}
	}
}
