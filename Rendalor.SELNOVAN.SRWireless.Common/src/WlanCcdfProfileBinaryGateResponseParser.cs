/*
 * Decodes a binary CCDF profile with up to eight gates when constructed, and a type converter
 * class is bound to this parser through its generic argument. The stream is read strictly in
 * order: a header of index, sub-job index and gate count, then for each gate an id, a point count
 * and that many floats. Gates 1 to 8 fill their matching slot, and the finished profile, built
 * from all eight slots, is returned by ParsedObject.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    /// <summary>Type converter for the WLAN CCDF profile binary response.</summary>
    internal class WlanCcdfProfileBinaryTypeConverter : BinaryResponseTypeConverter<WlanCcdfProfileBinaryResponseParser>
    {
        public WlanCcdfProfileBinaryTypeConverter()
        {
        }
    }

    internal class WlanCcdfProfileBinaryResponseParser : BinaryResponseParser<float> {
        /// <summary>
        /// A slot stays null for any gate id that never appears, and the profile is built with
        /// those nulls.
        /// </summary>
        WlanCcdfProfileBinary profile;
        WlanCcdfGateProfileBinary profileGate1;
        WlanCcdfGateProfileBinary profileGate2;
        WlanCcdfGateProfileBinary profileGate3;
        WlanCcdfGateProfileBinary profileGate4;
        WlanCcdfGateProfileBinary profileGate5;
        WlanCcdfGateProfileBinary profileGate6;
        WlanCcdfGateProfileBinary profileGate7;
        WlanCcdfGateProfileBinary profileGate8;

        internal WlanCcdfProfileBinaryResponseParser(byte[] response)
            : base(response) {
            ReadProfileData();
        }

        public override object ParsedObject {
            get { return profile; }
        }

        void ReadProfileData() {
            int index = GetNextInt32();
            int subJobIndex = GetNextInt32();
            int numGates = GetNextInt32();
            // A gate count of zero or less skips the loop, giving a profile whose eight gates are
            // all null.
            for (int gateIndex = 0; gateIndex < numGates; gateIndex++) {
                int gateId = GetNextInt32();
                int profileNumPoints = GetNextInt32();
                // An id repeated in the stream overwrites the earlier slot, so the last occurrence
                // wins.
                switch (gateId) {
                    case 1:
                        // For example, id 3 with 100 points stores those 100 floats in
                        // profileGate3.
                        profileGate1 = ParseGateProfile(profileNumPoints);
                        break;
                    case 2:
                        profileGate2 = ParseGateProfile(profileNumPoints);
                        break;
                    case 3:
                        profileGate3 = ParseGateProfile(profileNumPoints);
                        break;
                    case 4:
                        profileGate4 = ParseGateProfile(profileNumPoints);
                        break;
                    case 5:
                        profileGate5 = ParseGateProfile(profileNumPoints);
                        break;
                    case 6:
                        profileGate6 = ParseGateProfile(profileNumPoints);
                        break;
                    case 7:
                        profileGate7 = ParseGateProfile(profileNumPoints);
                        break;
                    case 8:
                        profileGate8 = ParseGateProfile(profileNumPoints);
                        break;
                    // The points of an unknown gate id are read and dropped, so the data that
                    // follows is read from the right position.
                    default:
                        for (int pointIndex = 0; pointIndex < profileNumPoints; pointIndex++) {
                            GetNextFloat32();
                        }
                        break;
                }
            }
            profile = new WlanCcdfProfileBinary(index, subJobIndex, profileGate1, profileGate2, profileGate3,
                    profileGate4, profileGate5, profileGate6, profileGate7, profileGate8);
        }

        /// <summary>
        /// Creates a profile sized to the gate's point count and lets ParseArray fill it, with the
        /// delegate supplying one float per call.
        /// </summary>
        WlanCcdfGateProfileBinary ParseGateProfile(int numberOfPoints) {
            WlanCcdfGateProfileBinary gateProfile = new WlanCcdfGateProfileBinary(numberOfPoints);
            ParseArray(gateProfile, () => GetNextFloat32());
            return gateProfile;
        }
    }
}
