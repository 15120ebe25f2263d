/*
 * Validates a combined WLAN spectral profile reply before it is parsed as doubles. The reply is
 * nested: four header fields ending with a gate count, then each gate's number and profile count,
 * then for each profile four fields ending with a point count, followed by that many power values.
 * IsValid walks this structure, and CheckGate and CheckSpectralProfile report through ref
 * parameters how many fields each gate and profile spans so the caller can step to the next one.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class WlanSpectralProfileCombinedAsciiTypeConverter : CSVDoubleResponseParser<WlanSpectralProfileCombinedAscii>
    {
        public WlanSpectralProfileCombinedAsciiTypeConverter() : base((int)BaseResponseFieldOffset.NumberOfBaseResponseFields) { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var response = value as string;
            if (response == null)
                return false;

            var responseParts = response.Split(',');
            if (responseParts.Length <= (int)BaseResponseFieldOffset.NumberOfBaseResponseFields)
                return false;

            int numberOfGates = 0;
            if (!int.TryParse(responseParts[(int)BaseResponseFieldOffset.NumberOfGates], out numberOfGates))
                return false;

            // A gate count of zero or less is rejected.
            if (numberOfGates <= 0)
                return false;

            int gateOffset = (int)BaseResponseFieldOffset.FirstGate;
            int numberOfGateFields = 0;
            for (int i = 0; i < numberOfGates; i++)
            {
                if (!CheckGate(responseParts, gateOffset, ref numberOfGateFields))
                    return false;
                // Example: one gate with one profile of 3 points starts at field 4, spans 2 + 4 +
                // 3 = 9 fields and ends the reply at 13 fields; fields trailing after the last
                // gate are not checked.
                gateOffset += numberOfGateFields;
            }

            return true;
        }

        private static bool CheckGate(string[] parts, int gateOffset, ref int numberOfGateFields)
        {
            if (gateOffset >= parts.Length)
                return false;

            if (gateOffset + (int)GateFieldOffset.NumberOfBaseGateFields > parts.Length)
                return false;

            int numberOfProfilesIndex = gateOffset + (int)GateFieldOffset.NumberOfSpectralProfiles;
            int numberOfProfiles = 0;
            if (!int.TryParse(parts[numberOfProfilesIndex], out numberOfProfiles))
                return false;

            int profileOffset = gateOffset + (int)GateFieldOffset.FirstSpectralProfile;
            int numberOfProfileFields = 0;
            // Reset for each gate because the ref variable is reused across gates; a profile count
            // of zero or less leaves the gate at its two base fields.
            numberOfGateFields = (int)GateFieldOffset.NumberOfBaseGateFields;
            for (int i = 0; i < numberOfProfiles; i++)
            {
                if (!CheckSpectralProfile(parts, profileOffset, ref numberOfProfileFields))
                    return false;
                profileOffset += numberOfProfileFields;
                numberOfGateFields += numberOfProfileFields;
            }

            return true;
        }

        private static bool CheckSpectralProfile(string[] parts, int profileOffset, ref int numberOfProfileFields)
        {
            if (profileOffset >= parts.Length)
                return false;

            if (profileOffset + (int)SpectralProfileFieldOffset.NumberOfBaseSpectralProfileFields > parts.Length)
                return false;

            int numberOfPointsIndex = profileOffset + (int)SpectralProfileFieldOffset.NumberOfPoints;
            int numberOfPoints = 0;
            if (!int.TryParse(parts[numberOfPointsIndex], out numberOfPoints))
                return false;

            // A profile spans its four base fields plus one power value per point.
            numberOfProfileFields = (int)SpectralProfileFieldOffset.NumberOfBaseSpectralProfileFields + numberOfPoints;
            if (profileOffset + numberOfProfileFields > parts.Length)
                return false;

            return true;
        }

        /// <summary>
        /// NumberOfBaseResponseFields and FirstGate share the value 4 because the first gate starts
        /// right after the header; the other two enums follow the same pattern.
        /// </summary>
        internal enum BaseResponseFieldOffset
        {
            SegmentIndex = 0,
            PacketIndex = 1,
            ExtensionCode = 2,
            NumberOfGates = 3,
            NumberOfBaseResponseFields = 4,
            FirstGate = 4,
        }

        internal enum GateFieldOffset
        {
            GateNumber = 0,
            NumberOfSpectralProfiles = 1,
            NumberOfBaseGateFields = 2,
            FirstSpectralProfile = 2,
        }

        internal enum SpectralProfileFieldOffset
        {
            SpectralProfileNumber = 0,
            CarrierFrequencyOrOffset = 1,
            Bandwidth = 2,
            NumberOfPoints = 3,
            NumberOfBaseSpectralProfileFields = 4,
            FirstPowerValue = 4,
        }
    }
}
