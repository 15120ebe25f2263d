using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class to parse Wlan spectral profile data from the instrument.
	/// </summary>
	internal class WlanSpectralProfileCombinedBinaryResponseParser : BinaryResponseParser<float>
	{
		/// <summary>
		/// The gate fields stay null for any gate number that is not received. The gate count
		/// passed to the result is the count declared in the reply, not how many gates were
		/// recognised.
		/// </summary>
		private WlanSpectralProfileCombinedBinary spectralProfile;
		private WlanSpectralProfileCombinedGate spectralProfileGate1;
		private WlanSpectralProfileCombinedGate spectralProfileGate2;
		private WlanSpectralProfileCombinedGate spectralProfileGate3;
		private WlanSpectralProfileCombinedGate spectralProfileGate4;
		private WlanSpectralProfileCombinedGate spectralProfileGate5;
		private WlanSpectralProfileCombinedGate spectralProfileGate6;
		private WlanSpectralProfileCombinedGate spectralProfileGate7;
		private WlanSpectralProfileCombinedGate spectralProfileGate8;

		/// <summary>
		/// Initializes a new instance of the WlanSpectralProfileCombinedBinaryResponseParser class.
		/// </summary>
		/// <remarks>
		/// The binary data returned by the instrument takes the following format:
		/// Int32 segmentIndex
		/// Int32 packetIndex
		/// int32 maskType
		/// int32 NumberOfGatesWithData
		/// 
		/// for gateNumber = 1 to NumberOfGatesWithData
		///  Int32		gateNumber
		///  Int32     	numberOfProfiles 
		///  for i = 1 to numberOfProfiles
		///   Int32 Spectrum mask
		///	  Float32 center frequency
		///	  float32 bandwidth
		///   int32   numberOfDataPoints
		///	  float32[]		Profile
		/// </remarks>
		/// <param name="response">The array of bytes containing the data from the instrument.</param>
		internal WlanSpectralProfileCombinedBinaryResponseParser(byte[] response)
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
		/// <remarks>
		/// The binary data returned by the instrument takes the following format:
		/// Int32 segmentIndex
		/// Int32 packetIndex
		/// int32 maskType
		/// int32 NumberOfGatesWithData
		/// 
		/// for gateNumber = 1 to NumberOfGatesWithData
		///  Int32		gateNumber
		///  Int32     	numberOfProfiles 
		///  for i = 1 to numberOfProfiles
		///   Int32 Spectrum mask
		///	  Float32 center frequency
		///	  float32 bandwidth
		///   int32   numberOfDataPoints
		///	  float32[]		Profile
		/// </remarks>
		private void ReadProfileData()
		{
			int segmentIndex = GetNextInt32();
			int packetIndex = GetNextInt32();
			// The mask type is read to keep the stream aligned, but it is not passed to the
			// result.
			int maskType = GetNextInt32();
			int numberOfGatesReceived = GetNextInt32();

			for (int i = 0; i < numberOfGatesReceived; i++)
			{
				// Parse Gate profile data
				int gateNumberReceived = GetNextInt32();

				// Unlike the single-profile parser, only the gate number is read before the
				// switch. The profile count and the profiles are read inside ParseGate.
				switch (gateNumberReceived)
				{
					case 1:
						this.spectralProfileGate1 = ParseGate(gateNumberReceived);
						break;

					case 2:
						this.spectralProfileGate2 = ParseGate(gateNumberReceived);
						break;

					case 3:
						this.spectralProfileGate3 = ParseGate(gateNumberReceived);
						break;

					case 4:
						this.spectralProfileGate4 = ParseGate(gateNumberReceived);
						break;

					case 5:
						this.spectralProfileGate5 = ParseGate(gateNumberReceived);
						break;

					case 6:
						this.spectralProfileGate6 = ParseGate(gateNumberReceived);
						break;

					case 7:
						this.spectralProfileGate7 = ParseGate(gateNumberReceived);
						break;

					case 8:
						this.spectralProfileGate8 = ParseGate(gateNumberReceived);
						break;

					// An unrecognised gate number leaves its profiles unread. Any later gates are
					// then decoded from the wrong offset.
					default:
						break;
				}
			}

			this.spectralProfile = new WlanSpectralProfileCombinedBinary(segmentIndex, packetIndex,
				numberOfGatesReceived, this.spectralProfileGate1, this.spectralProfileGate2,
				this.spectralProfileGate3, this.spectralProfileGate4,
				this.spectralProfileGate5, this.spectralProfileGate6,
				this.spectralProfileGate7, this.spectralProfileGate8);
		}

		/// <summary>
		/// Parses the profiles of a gate.
		/// </summary>
		/// <param name="gateNumber">The gate number.</param>
		/// <returns>WlanSpectralProfileCombinedGate containing the profile data.</returns>
		private WlanSpectralProfileCombinedGate ParseGate(int gateNumber)
		{
			int numberOfProfiles = GetNextInt32();
			// A negative profile count throws OverflowException here. A zero count gives an empty
			// array.
			WlanSpectralProfileCombinedGateProfile[] profiles = new WlanSpectralProfileCombinedGateProfile[numberOfProfiles];
			for (int i = 0; i < numberOfProfiles; i++)
			{
				profiles[i] = ParseProfile();
			}

			return new WlanSpectralProfileCombinedGate(gateNumber, numberOfProfiles, profiles);
		}
		/// <summary>
		/// Reads one profile in wire order: mask, frequency, bandwidth, count, then the float32
		/// points widened to double. The first constructor argument receives the mask value.
		/// </summary>
		private WlanSpectralProfileCombinedGateProfile ParseProfile()
		{
			int spectrumMask = GetNextInt32();
			float centerFrequency = GetNextFloat32();
			float bandwidth = GetNextFloat32();
			int numberOfPoints = GetNextInt32();
			double[] profile = new double[numberOfPoints];
			for (int i = 0; i < numberOfPoints; i++)
			{
				profile[i] = GetNextFloat32();
			}

			return new WlanSpectralProfileCombinedGateProfile(spectrumMask, centerFrequency, bandwidth, profile);
		}
		#endregion Private Methods
	}
}
