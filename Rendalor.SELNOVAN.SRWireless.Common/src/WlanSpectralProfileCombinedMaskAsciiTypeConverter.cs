/*
 * Checks the shape of a combined spectral-profile mask response before conversion. The response
 * has five fixed header fields, then the number of profiles given in field 4. Each profile has
 * four fixed fields followed by as many mask values as its own point count. The two enums supply
 * all offsets. IsValid walks the profiles one by one, and the helper reports each profile's length
 * so the walk can advance.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for Spectral Profile combined mask ASCII type.</summary>
    internal class WlanSpectralProfileCombinedMaskAsciiTypeConverter : CSVDoubleResponseParser<WlanSpectralProfileCombinedMaskAscii>
    {
        #region Constructor

        #region BaseResponseFields

        /// <summary>
        /// The members give the index of each header field in the split response, so their order
        /// must match the response.
        /// </summary>
        internal enum BaseResponseFieldOffset
        {
            SegmentIndex,
            PacketIndex,
            ExtensionCode,

            GateNumber,
            NumberOfSpectralProfiles,

            /// <summary>
            /// NumberOfBaseResponseFields equals 5, the header size, and FirstMaskProfile reuses it
            /// as the offset where the first profile begins.
            /// </summary>
            NumberOfBaseResponseFields,
            FirstMaskProfile = NumberOfBaseResponseFields
        };
        #endregion

        #region SpectralProfileFields

        /// <summary>
        /// These offsets are relative to the start of one profile, not to the whole response.
        /// </summary>
        internal enum SpectralProfileFieldOffset
        {
            SpectralProfileNumber,
            CarrierFrequencyOrOffset,
            Bandwidth,
            NumberOfPoints,

            /// <summary>
            /// The four fixed profile fields; mask values start right after them, at offset 4.
            /// </summary>
            NumberOfBaseSpectralProfileFields,
            FirstMaskValue = NumberOfBaseSpectralProfileFields
        };
        #endregion

        public WlanSpectralProfileCombinedMaskAsciiTypeConverter() :
            base((int)BaseResponseFieldOffset.NumberOfBaseResponseFields)
        {
        }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string convertTypeCast = value as string;

            if (null == convertTypeCast)
            {
                return false;
            }

            string[] responseParts = convertTypeCast.Split(new char[] { ',' });

            // There must be at least six parts: the header plus at least one further field. The
            // split keeps empty entries, so empty fields count.
            if (responseParts.Length <= (int)BaseResponseFieldOffset.NumberOfBaseResponseFields)
            {
                return false;
            }

            int numberOfMaskProfiles;

            if(!Int32.TryParse(responseParts[(int)BaseResponseFieldOffset.NumberOfSpectralProfiles], out numberOfMaskProfiles))
            {
                return false;
            }

            // Zero or negative profile counts are rejected, so a header with no profiles never
            // passes.
            if (numberOfMaskProfiles <= 0)
            {
                // The number of spectral profiles fields is bad
                return false;
            }

            // The walk starts at part 5. For example, with two profiles of 3 and 2 points, the
            // first spans parts 5–11 (7 fields) and the second spans parts 12–17 (6 fields), so at
            // least 18 parts are needed.
            int profileOffset = (int)BaseResponseFieldOffset.FirstMaskProfile;

            int numberOfSpectralProfileFields = 0;

            for (int i = 0; i < numberOfMaskProfiles; ++i)
            {
                if (!CheckCombinedSpectralProfileMask(responseParts, profileOffset, ref numberOfSpectralProfileFields))
                {
                    return false;
                }

                // numberOfSpectralProfileFields is written by the helper through ref, so it always
                // holds the length of the profile just checked.
                profileOffset += numberOfSpectralProfileFields;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the profile would run past the end of parts. Otherwise it sets
        /// numberOfProfileFields to 4 plus the profile's point count.
        /// </summary>
        private static bool CheckCombinedSpectralProfileMask(
                string[] parts,
                int profileOffset,
                ref int numberOfProfileFields)
        {

            // This guards the first read for a profile that would start at or beyond the end of
            // the response.
            if (profileOffset >= parts.Length)
            {
                return false;
            }

            // We must have at least the basic fields for the combined spectral profile gate
            if (profileOffset + (int)SpectralProfileFieldOffset.NumberOfBaseSpectralProfileFields > parts.Length)
            {
                return false;
            }

            int numberOfPointsOffset = profileOffset + (int)SpectralProfileFieldOffset.NumberOfPoints;

            int numPoints = 0;

            if (!Int32.TryParse(parts[numberOfPointsOffset], out numPoints))
            {
                return false;
            }

            // For example, NumberOfPoints 3 gives 7 fields for this profile.
            numberOfProfileFields = (int)SpectralProfileFieldOffset.NumberOfBaseSpectralProfileFields + numPoints;

            // Only overrun is rejected here; the profile may end exactly at parts.Length.
            if (profileOffset + numberOfProfileFields > parts.Length)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
