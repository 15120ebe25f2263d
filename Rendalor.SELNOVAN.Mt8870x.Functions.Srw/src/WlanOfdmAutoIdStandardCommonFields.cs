/*
 * Holds two slots of display text for OFDM auto-identification common fields, each slot pairing an
 * RU allocation string with a center 26-tone RU string, and each string paired with a hidden flag.
 * Update copies elements 0 and 1 of the RUAllocationCF and Center26ToneRuUsingCF arrays of an
 * AutoIdInformationOfdm into the four string properties through their private setters. Clear sends
 * an empty string through the same setters. Each setter first decides its hidden flag and then
 * stores the value, so a bound view gets the visibility change before the text change.
 */
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanOfdmAutoIdStandardCommonFields : BindableObject
    {
        /// <summary>
        /// Sizes the two backing string arrays; index 0 backs the properties ending in 1 and index
        /// 1 backs those ending in 2.
        /// </summary>
        const int maxCommonFields = 2;

        //Hide labels when string is empty.
        TextInfo textInfo;
        string[] ruAllocation = new string[maxCommonFields];
        string[] center26ToneRuUsing = new string[maxCommonFields];
        /// <summary>
        /// Both flags start true, so every label stays hidden until a non-empty value is set; the
        /// literal arrays have two elements to match maxCommonFields.
        /// </summary>
        bool[] ruAllocationIsHidden = new bool[] { true, true };
        bool[] center26ToneRuUsingIsHidden = new bool[] { true, true };
        /// <summary>
        /// Takes the culture of the thread that constructs the object, and textInfo is taken from
        /// it in the constructor.
        /// </summary>
        CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
        public WlanOfdmAutoIdStandardCommonFields()
        {
            PropertyChanged += new PropertyChangedEventHandler(PropertyChangedHandler);
            textInfo = cultureInfo.TextInfo;
        }

        #region RU Allocation                        For WLAN Auto ID
        /// <summary>
        /// The string arrays start with null entries, so each getter returns null until Update or
        /// Clear has run.
        /// </summary>
        [ReNaming(DisplayedText = "RU Allocation")]
        public string RuAllocation1
        {
            get { return ruAllocation[0]; }
            private set
            {
                // Only an exact empty string hides the label: the comparison is by value, so null
                // or any other text sets the flag to false.
                if (value == string.Empty) RuAllocation1_IsHidden_ = true;
                else RuAllocation1_IsHidden_ = false;
                // The hidden flag is set even when the text is unchanged; the text itself is
                // stored and announced only when it differs, so repeating the same value raises no
                // PropertyChanged for the string.
                if (ruAllocation[0] != value)
                {
                    ruAllocation[0] = value;
                    OnPropertyChanged(() => RuAllocation1);
                }
            }
        }
      
        /// <summary>
        /// Carries only the visibility of RuAllocation1 and is marked not to be displayed itself.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool RuAllocation1_IsHidden_
        {
            get { return ruAllocationIsHidden[0]; }
            set
            {
                // Raises PropertyChanged only on a real change, so the setter above can assign the
                // flag on every call without flooding listeners.
                if (value != ruAllocationIsHidden[0])
                {
                    ruAllocationIsHidden[0] = value;
                    OnPropertyChanged(() => RuAllocation1_IsHidden_);
                }
            }
        }
        #endregion RU Allocation                     For WLAN Auto ID

        #region Center 26-Tone RU Using              For WLAN Auto ID
        [ReNaming(DisplayedText = "Center 26-tone RU using")]
        public string Center26ToneRuUsing1
        {
            get { return center26ToneRuUsing[0]; }
            private set
            {
                if (value == string.Empty) Center26ToneRuUsing1_IsHidden_ = true;
                else Center26ToneRuUsing1_IsHidden_ = false;
                if (center26ToneRuUsing[0] != value)
                {
                    center26ToneRuUsing[0] = value;
                    OnPropertyChanged(() => Center26ToneRuUsing1);
                }
            }
        }
 

        [DoNotDisplayAttribute]
        public bool Center26ToneRuUsing1_IsHidden_
        {
            get { return center26ToneRuUsingIsHidden[0]; }
            set
            {
                if (value != center26ToneRuUsingIsHidden[0])
                {
                    center26ToneRuUsingIsHidden[0] = value;
                    OnPropertyChanged(() => Center26ToneRuUsing1_IsHidden_);
                }
            }
        }
        #endregion Center 26-Tone RU Using           For WLAN Auto ID
        #region RU Allocation                        For WLAN Auto ID
        /// <summary>
        /// Second slot, backed by index 1 of the same arrays and flags; it follows the same
        /// empty-string hiding rule as slot 1.
        /// </summary>
        [ReNaming(DisplayedText = "RU Allocation")]
        public string RuAllocation2
        {
            get { return ruAllocation[1]; }
            private set
            {
                if (value == string.Empty) RuAllocation2_IsHidden_ = true;
                else RuAllocation2_IsHidden_ = false;
                if (ruAllocation[1] != value)
                {
                    ruAllocation[1] = value;
                    OnPropertyChanged(() => RuAllocation2);
                }
            }
        }

        [DoNotDisplayAttribute]
        public bool RuAllocation2_IsHidden_
        {
            get { return ruAllocationIsHidden[1]; }
            set
            {
                if (value != ruAllocationIsHidden[1])
                {
                    ruAllocationIsHidden[1] = value;
                    OnPropertyChanged(() => RuAllocation2_IsHidden_);
                }
            }
        }

        #endregion RU Allocation                     For WLAN Auto ID
        #region Center 26-Tone RU Using              For WLAN Auto ID
        [ReNaming(DisplayedText = "Center 26-tone RU using")]
        public string Center26ToneRuUsing2
        {
            get { return center26ToneRuUsing[1]; }
            private set
            {
                if (value == string.Empty) Center26ToneRuUsing2_IsHidden_ = true;
                else Center26ToneRuUsing2_IsHidden_ = false;
                if (center26ToneRuUsing[1] != value)
                {
                    center26ToneRuUsing[1] = value;
                    OnPropertyChanged(() => Center26ToneRuUsing2);
                }
            }
        }
 
  
        [DoNotDisplayAttribute]
        public bool Center26ToneRuUsing2_IsHidden_
        {
            get { return center26ToneRuUsingIsHidden[1]; }
            set
            {
                if (value != center26ToneRuUsingIsHidden[1])
                {
                    center26ToneRuUsingIsHidden[1] = value;
                    OnPropertyChanged(() => Center26ToneRuUsing2_IsHidden_);
                }
            }
        }
        #endregion Center 26-Tone RU Using           For WLAN Auto ID

        /// <summary>
        /// Updates the CommonFields based on the given AutoIdInformationOfdm
        /// </summary>
        /// <param name="ofdmAutoIdInfo">The AutoIdInformationOfdm object
        /// with the currently set auto id info.</param>
        public void Update(AutoIdInformationOfdm ofdmAutoIdInfo)
        {
            // Requires both source arrays to have at least two elements, or indexing [1] below
            // throws; a null ofdmAutoIdInfo throws here before anything is assigned.
            RuAllocation1 = ofdmAutoIdInfo.RUAllocationCF[0];
            Center26ToneRuUsing1 = ofdmAutoIdInfo.Center26ToneRuUsingCF[0];

            // Slot 2 is filled after slot 1, so listeners see the slot 1 notifications first.
            RuAllocation2 = ofdmAutoIdInfo.RUAllocationCF[1];
            Center26ToneRuUsing2 = ofdmAutoIdInfo.Center26ToneRuUsingCF[1];
        }

        /// <summary>
        /// Sets all data back to the string.empty
        /// </summary>
        public void Clear()
        {
            // Going through the setters rather than the arrays sets all four hidden flags to true
            // and notifies for each string that was not already empty.
            RuAllocation1 = string.Empty;
            Center26ToneRuUsing1 = string.Empty;
            RuAllocation2 = string.Empty;
            Center26ToneRuUsing2 = string.Empty;
        }

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Do nothing
        }
    }
}
