namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains a single spectral profile of a gate in the combined WLAN spectral profile data.
	/// </summary>
	public class WlanSpectralProfileCombinedGateProfile
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="WlanSpectralProfileCombinedGateProfile"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the profile data.</param>
		/// <param name="index">The position in the array to start reading from; advanced past the profile.</param>
		internal WlanSpectralProfileCombinedGateProfile(double[] values, ref int index)
		{
			// The shared index is advanced past every value read, so the caller can parse
			// consecutive profiles from one array.
			this.SpectralProfileNumber = (int)values[index++];
			this.CarrierFrequencyOrOffset = values[index++];
			this.Bandwidth = values[index++];
			// The cast truncates toward zero, so a count sent as 3.9 reads 3 points.
			int numberOfPoints = (int)values[index++];
			this.Profile = new double[numberOfPoints];
			// NumberOfPoints returns Profile.Length, so this loop runs over the array that was
			// just allocated.
			for (int i = 0; i < this.NumberOfPoints; i++)
			{
				this.Profile[i] = values[index++];
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WlanSpectralProfileCombinedGateProfile"/> class.
		/// </summary>
		/// <param name="spectralProfileNumber">The spectral profile number.</param>
		/// <param name="carrierFrequencyOrOffset">The carrier frequency or offset.</param>
		/// <param name="bandwidth">The bandwidth.</param>
		/// <param name="profile">The profile values.</param>
		internal WlanSpectralProfileCombinedGateProfile(int spectralProfileNumber, double carrierFrequencyOrOffset, double bandwidth, double[] profile)
		{
			this.SpectralProfileNumber = spectralProfileNumber;
			this.CarrierFrequencyOrOffset = carrierFrequencyOrOffset;
			this.Bandwidth = bandwidth;
			this.Profile = profile;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the spectral profile number.
		/// </summary>
		public int SpectralProfileNumber
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the carrier frequency or offset.
		/// </summary>
		public double CarrierFrequencyOrOffset
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the bandwidth.
		/// </summary>
		public double Bandwidth
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the number of points in the profile.
		/// </summary>
		public int NumberOfPoints
		{
			// This is derived from the array and is not stored. It throws if Profile is null.
			get { return this.Profile.Length; }
		}

		/// <summary>
		/// Gets the profile values.
		/// </summary>
		public double[] Profile
		{
			get;
			private set;
		}
		#endregion
	}
}
