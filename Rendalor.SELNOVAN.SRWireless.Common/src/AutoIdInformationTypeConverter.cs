/*
 * Turns a comma-separated auto-identification response into the result object for the wireless
 * standard it names, and first checks whether a response has the field count that standard needs.
 * IsValid splits the text, reads the standard code from the fifth field and, for the
 * variable-length WLAX and BT/BLE formats, derives the expected count from the extension code in
 * the third field. ConvertFrom hands the value to the inherited parser, keeps the split fields in
 * an instance field, and picks the result class from the same fifth field. Codes listed in neither
 * method pass validation with any five or more fields and become a plain AutoIdInformation.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the auto identification query.
    /// </summary>
    internal class AutoIdInformationTypeConverter : CSVResponseParser<AutoIdInformation, string>
    {
        /// <summary>
        /// Fields from the most recent ConvertFrom call; each call overwrites them, so an instance
        /// holds only the last response.
        /// </summary>
        private string[] parts;

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public AutoIdInformationTypeConverter() : base(0) { }
        #endregion

        #region Overrides
        /// <summary>
        /// Converts the response into the auto identification information matching the identified standard.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The response is handed to the inherited parser before ParseAll is called; parts[4]
            // below assumes at least five fields, which IsValid requires.
            ResponseToParse(value);
            parts = ParseAll();

            // The fifth field names the standard, and these groups match those in IsValid, so a
            // new code needs a case in both methods.
            string standard = parts[4];
            switch (standard)
            {
                case "BT":
                case "BLE":
                    return new AutoIdInformationBluetooth(parts);
                case "WLB":
                    return new AutoIdInformationDsss(parts);
                case "WLG":
                case "WLA":
                case "WLN":
                case "WLAC":
                case "WLAX":
                case "WLBE":
                case "WLP":
                    return new AutoIdInformationOfdm(parts);
                default:
                    // An unrecognised code still yields the base type instead of failing.
                    return new AutoIdInformation(parts);
            }
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="value">The object to test for validity.</param>
        /// <returns>
        /// true if value is valid; otherwise, false
        /// </returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            bool valid = true;
            string string_val = value as string;
            if (string_val == null)
            {
                valid = false;
            }
            else
            {
                string[] responseParts = string_val.Split(',');
                // With fewer than five fields there is no standard code at index 4, so the
                // response is rejected at once.
                if (responseParts.Length < 5)
                {
                    return false;
                }

                int expectedParts;
                int extensionCode;
                switch (responseParts[4])
                {
                    case "WLB":
                        if (responseParts.Length != 9)
                        {
                            valid = false;
                        }
                        break;
                    case "WLG":
                    case "WLA":
                        if (responseParts.Length != 18)
                        {
                            valid = false;
                        }
                        break;
                    case "WLN":
                        if (responseParts.Length != 22)
                        {
                            valid = false;
                        }
                        break;
                    case "WLAC":
                        if (responseParts.Length != 21)
                        {
                            valid = false;
                        }
                        break;
                    case "WLAX":
                        // WLAX starts from 25 fields; bit 0 of the extension code adds 7, and an
                        // MU response then adds 2 per RU and 9 per user. Example: ruCount 2 in
                        // field 30 puts the user count in field 35, and with 3 users the total is
                        // 25 + 7 + 4 + 27 = 63.
                        expectedParts = 25;
                        extensionCode = Convert.ToInt32(responseParts[2]);
                        if ((extensionCode & 1) == 1)
                        {
                            expectedParts += 7;
                            if (responseParts[6] == "MU")
                            {
                                int ruCount = Convert.ToInt32(responseParts[30]);
                                // The user count follows the RU pairs, so its index moves by 2 for
                                // each RU beyond the first.
                                int userCount = Convert.ToInt32(responseParts[33 + (ruCount - 1) * 2]);
                                expectedParts += 2 * ruCount;
                                expectedParts += 9 * userCount;
                            }
                        }
                        if (responseParts.Length != expectedParts)
                        {
                            valid = false;
                        }
                        break;
                    case "WLBE":
                        // WLBE is checked only against a minimum of 20 fields, not an exact count.
                        if (responseParts.Length < 20)
                        {
                            valid = false;
                        }
                        break;
                    case "WLP":
                        if (responseParts.Length != 19)
                        {
                            valid = false;
                        }
                        break;
                    case "BT":
                    case "BLE":
                        // Each set bit of the extension code adds a fixed group: bit 0 adds 9, bit
                        // 1 adds 3, bit 2 adds 2, bit 3 adds 1, bit 4 adds 2. Example: code 3
                        // gives 9 + 9 + 3 = 21, and code 31 gives 26.
                        expectedParts = 9;
                        extensionCode = Convert.ToInt32(responseParts[2]);
                        if ((extensionCode & 1) == 1)
                        {
                            expectedParts += 9;
                        }
                        if ((extensionCode & 2) == 2)
                        {
                            expectedParts += 3;
                        }
                        if ((extensionCode & 4) == 4)
                        {
                            expectedParts += 2;
                        }
                        if ((extensionCode & 8) == 8)
                        {
                            expectedParts++;
                        }
                        if ((extensionCode & 16) == 16)
                        {
                            expectedParts += 2;
                        }
                        if (responseParts.Length != expectedParts)
                        {
                            valid = false;
                        }
                        break;
                    default:
                        // Other codes need only the five-field minimum checked above.
                        break;
                }
            }

            return valid;
        }
        #endregion
    }
}
