using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class to parse Wlan spectral profile data from the instrument.
	/// </summary>
	internal class WlanSpectralProfileBinaryResponseParser : BinaryResponseParser<float>
	{
		/// <summary>
		/// The gate fields start as null and are written only when that gate's number appears in
		/// the reply. Gates that are not received reach the result as null.
		/// </summary>
		private WlanSpectralProfileBinary spectralProfile;
		private WlanSpectralGateProfileBinary spectralProfileGate1;
		private WlanSpectralGateProfileBinary spectralProfileGate2;
		private WlanSpectralGateProfileBinary spectralProfileGate3;
		private WlanSpectralGateProfileBinary spectralProfileGate4;
		private WlanSpectralGateProfileBinary spectralProfileGate5;
		private WlanSpectralGateProfileBinary spectralProfileGate6;
		private WlanSpectralGateProfileBinary spectralProfileGate7;
		private WlanSpectralGateProfileBinary spectralProfileGate8;

		/// <summary>
		/// Initializes a new instance of the WlanSpectralProfileBinaryResponseParser class.
		/// </summary>
		/// <remarks>The binary data returned by the instrument takes the following format:
		/// int32 segementIndex
		/// int32 packetIndex
		/// int32 NumberOfGatesWithData (1-8)
		/// for gateNumber = 1 to NumberOfGatesWithData
		///	 Int32 	   Spectral Profile Number (1 or 2)
		///  float32 bandwidth
		///  int32     numberOfDataPoints
		///  float32[] Profile
		/// </remarks>
		/// <param name="response">The array of bytes containing the data from the instrument.</param>
		internal WlanSpectralProfileBinaryResponseParser(byte[] response)
			: base(response)
		{
			ReadProfileData();
		}

		/// <summary>
		/// Gets the parsed version of the data contained in the response byte array.
		/// </summary>
		public override object ParsedObject
		{
			get { return this.spectralProfile; }
		}

		#region Private Methods

		/// <summary>
		/// Reads the profile data from the response.
		/// </summary>
		/// <remarks>The binary data returned by the instrument takes the following format:
		/// int32 segementIndex
		/// int32 packetIndex
		/// int32 NumberOfGatesWithData (1-8)
		/// for gateNumber = 1 to NumberOfGatesWithData
		///	 Int32 	   Spectral Profile Number (1 or 2)
		///  float32 bandwidth
		///  int32     numberOfDataPoints
		///  float32[] Profile
		/// </remarks>
		private void ReadProfileData()
		{
			int segmentIndex = GetNextInt32();
			int packetIndex = GetNextInt32();

			// No range check is made on this count. If it is larger than the number of gates
			// actually present, the reads run past the end of the data.
			int numberOfGatesReceived = GetNextInt32();

			for (int i = 0; i < numberOfGatesReceived; i++)
			{
				// Parse Gate profile data
				int gateNumberReceived = GetNextInt32();
				float bandwidthReceived = GetNextFloat32();
				int numberOfPointsReceived = GetNextInt32();
				
				switch (gateNumberReceived)
				{
					case 1:
						// If the same gate number appears twice, the later profile replaces the
						// earlier one.
						this.spectralProfileGate1 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					case 2:
						this.spectralProfileGate2 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					case 3:
						this.spectralProfileGate3 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					case 4:
						this.spectralProfileGate4 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					case 5:
						this.spectralProfileGate5 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					case 6:
						this.spectralProfileGate6 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					case 7:
						this.spectralProfileGate7 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					case 8:
						this.spectralProfileGate8 = ParseGateSpectrum(numberOfPointsReceived, bandwidthReceived);
						break;

					// An unknown gate number does not consume its points. Any gate entries after
					// it are then read from the wrong offset.
					default:
						break;
				}
			}

			this.spectralProfile = new WlanSpectralProfileBinary(segmentIndex, packetIndex,
				this.spectralProfileGate1, this.spectralProfileGate2,
				this.spectralProfileGate3, this.spectralProfileGate4,
				this.spectralProfileGate5, this.spectralProfileGate6,
				this.spectralProfileGate7, this.spectralProfileGate8);
		}

		/// <summary>
		/// Parses the gate Spectrum profile.
		/// </summary>
		/// <param name="numberOfPoints">The number of points.</param>
		/// <param name="bandwidth">The bandwidth.</param>
		/// <returns>WlanSpectralGateProfileBinary containing the profile data.</returns>
		private WlanSpectralGateProfileBinary ParseGateSpectrum(int numberOfPoints, float bandwidth)
		{
			WlanSpectralGateProfileBinary gateProfileBinary = new WlanSpectralGateProfileBinary(numberOfPoints, bandwidth);
			// ParseArray fills the profile by reading float32 values in sequence, sized by the
			// point count passed to the constructor.
			ParseArray(gateProfileBinary, () => GetNextFloat32());

			return gateProfileBinary;
		}
		#endregion Private Methods
	}
}
