/*
 * Part of a bindable wrapper for WLAN OFDM auto-identification results. It resets the six user
 * fields that end in 0 and provides private helpers that turn raw instrument strings into display
 * text. The modulation and coding-rate helpers return "---" for any input they do not list, so
 * unknown values show as a placeholder instead of raw codes.
 */
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// A wrapper for WLAN OFDM Auto Identification Info query results.  All data is in string
    /// format.
    /// </summary>

    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        #region UserFields

        /// <summary>
        /// Resets user fields to string.Empty state.
        /// </summary>
        /// 
        public void Clear()
        {
            // Every field is cleared to an empty string, not null.
            CodingRate0 = string.Empty;
            CodingType0 = string.Empty;
            ModulationType0 = string.Empty;
            NumberSignals0 = string.Empty;
            NumberSpatialStreams0 = string.Empty;
            NumberSpaceTimeStreams0 = string.Empty;
        }

        #endregion

        #region Private Methods

        private void PropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Returns the input unchanged unless it is exactly "Invalid" or "nan", which become "---".
        /// The match is case-sensitive, so "NaN" passes through as is.
        /// </summary>
        private string ChangeInvalidnan(string val)
        {
            string result = val;
            
            if(val == "Invalid" || val == "nan")
            {
                result = "---";
            }

            return result;
        }

        /// <summary>
        /// Both spellings of each QAM order map to one hyphenated form, so "QAM64" and "64QAM" both
        /// give "64-QAM". Matching is exact and case-sensitive, so "qpsk" or null falls to the
        /// default "---".
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Converting string from instrument to a different case according to UI requirements. ")]
        private string ModulationTypeCase(string val)
        {
            string result = string.Empty;
            switch (val)
            {
                case "BPSK":
                case "QPSK":
                    result = val.ToUpper();
                    break;
                case "16QAM":
                case "QAM16":
                    result = "16-QAM";
                    break;
                case "64QAM":
                case "QAM64":
                    result = "64-QAM";
                    break;
                case "256QAM":
                case "QAM256":
                    result = "256-QAM";
                    break;
                case "1024QAM":
                case "QAM1024":
                    result = "1024-QAM";
                    break;
                case "4096QAM":
                case "QAM4096":
                    result = "4096-QAM";
                    break;
                default:
                    result = "---";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns instrument code-rate tokens into fraction text, so "CR34" gives "3/4". Any other
        /// value, including null or an empty string, gives "---".
        /// </summary>
        private string CodingRateCase(string val)
        {
            string result = string.Empty;

           switch (val)
           {
               case "CR12":
                   result = "1/2";
                   break;
               case "CR23":
                   result = "2/3";
                   break;
               case "CR34":
                   result = "3/4";
                   break;
               case "CR56":
                   result = "5/6";
                   break;
               default:
                   result = "---";
                   break;
           }

            return result;
        }

        #endregion
    }
}
