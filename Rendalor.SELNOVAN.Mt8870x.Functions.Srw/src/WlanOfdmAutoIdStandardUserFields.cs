/*
 * Holds 74 numbered slots of MCS-index text and data-rate text, each with its own hidden flag, and
 * exposes every slot as a separate bindable property. Update copies the incoming McsIndexUF array
 * into the public McsIndexUF field, then feeds element N of the incoming McsIndexUF and DataRateUF
 * arrays into the McsIndexN and DataRateN setters. Clear feeds string.Empty into the same setters
 * instead. Each setter hides its slot when the input is exactly empty, replaces "Invalid" or "nan"
 * with "---", and reports changes through the base class. All state lives in four parallel
 * 74-element arrays, and each property reads and writes one fixed index of them.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Globalization;
using System.Threading;


namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Properties come in groups of four per slot index: MCS text, its hidden flag, data-rate text
    /// and its hidden flag. Each group differs from the others only in the literal index it uses.
    /// </summary>
    public class WlanOfdmAutoIdStandardUserFields :BindableObject
    {
        /// <summary>
        /// Sets the size of every array here and the number of elements Update copies, so valid
        /// slot indices run from 0 to 73. The incoming arrays must hold at least this many entries.
        /// </summary>
        private const int maxUserFields = 74;
        /// <summary>
        /// Assigned in the constructor from the culture captured in cultureInfo.
        /// </summary>
        private TextInfo textInfo;
        /// <summary>
        /// Array used to create drop down lists in the combiView Param view.
        /// </summary>
        public string[] McsIndexUF = new string[maxUserFields];
        /// <summary>
        /// Backing text for McsIndex0..McsIndex73. It holds input after the Invalid/nan
        /// replacement, so "---" appears here in place of either marker.
        /// </summary>
        private string[] mcsIndex = new string[maxUserFields];
        /// <summary>
        /// Backing text for DataRate0..DataRate73 without the unit. The getters append " Mbps" on
        /// every read, so the unit is never stored.
        /// </summary>
        private string[] dataRate = new string[maxUserFields];
        /// <summary>
        /// True means the matching MCS slot is hidden. The constructor sets every entry to true,
        /// and after that only the McsIndexN_IsHidden_ setters write it.
        /// </summary>
        private bool[] mcsIndexIsHidden = new bool[maxUserFields];
        /// <summary>
        /// Same convention as mcsIndexIsHidden, but for the data-rate slots, and set independently
        /// of the MCS flags.
        /// </summary>
        private bool[] dataRateIsHidden = new bool[maxUserFields];
        /// <summary>
        /// A field initializer runs before the constructor body, so this takes the culture of the
        /// thread that creates the instance and keeps it for the object's lifetime.
        /// </summary>
        private CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// WlanOfdmAutoIdStandardUserFields - Constructor.  Performs initial setup activities.
        /// </summary>
        public WlanOfdmAutoIdStandardUserFields()
        {
            // The attached handler has an empty body, so the changes the setters report cause no
            // further work inside this class.
            PropertyChanged += new PropertyChangedEventHandler(PropertyChangedHandler);
            // Takes TextInfo from the culture captured by the field initializer above.
            textInfo = cultureInfo.TextInfo;

            // New string arrays start with null elements. This loop replaces them with "" so that
            // getters and the setters' comparisons see empty text until the first Update.
            for (int i = 0; i < maxUserFields;i++)
            {
                dataRate[i] = string.Empty;
                mcsIndex[i] = string.Empty;
                // Starting hidden matches the starting empty text, the same state Clear produces.
                // Because the arrays are written directly, construction raises no change reports.
                mcsIndexIsHidden[i] = true;
                dataRateIsHidden[i] = true;
            }
        }

        #region User Config UF

        /// <summary>
        /// Slot 0's MCS text, read straight from mcsIndex[0]. It is "" after construction or Clear,
        /// "---" when Update supplied "Invalid" or "nan", and the supplied text otherwise. The
        /// setter is private, so only Update and Clear write it.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex0
        {
            get { return mcsIndex[0]; }
            private set
            {
                // Only an exactly empty string hides the slot. Null, " " or "---" count as content
                // and set the flag to false. The decision uses the raw input, taken before the
                // Invalid/nan swap.
                if (value == string.Empty)
                {
                    McsIndex0_IsHidden_ = true;
                }
                else
                {
                    McsIndex0_IsHidden_ = false;
                }
                // The guard compares the raw input with the stored, already converted text.
                // Feeding "nan" twice therefore stores "---" both times and reports McsIndex0 both
                // times. Feeding "7" twice reports only once.
                if (mcsIndex[0] != value)
                {
                    mcsIndex[0] = ChangeInvalidnan(value);
                    // Passes an expression naming McsIndex0 to the base class's OnPropertyChanged.
                    // It runs after the flag's own report, so the flag report always comes first.
                    base.OnPropertyChanged(() => McsIndex0);
                }
            }
        }

        /// <summary>
        /// Visibility flag for slot 0's MCS text; true means hidden. Its setter is public, but the
        /// next Update or Clear recomputes the flag from the text.
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex0_IsHidden_
        {
            get { return mcsIndexIsHidden[0]; }
            set
            {
                // Only a real change is stored and reported. An Update that writes non-empty text
                // into a slot already shown raises no flag report.
                if (value != mcsIndexIsHidden[0])
                {
                    mcsIndexIsHidden[0] = value;
                    base.OnPropertyChanged(() => McsIndex0_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 0's data rate. The array keeps the bare text and this getter appends the unit, so
        /// stored "54" reads "54 Mbps", "---" reads "--- Mbps", and an empty slot reads " Mbps".
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate0
        {
            get { return string.Format("{0} Mbps", dataRate[0]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate0_IsHidden_ = true;
                }
                else
                {
                    DataRate0_IsHidden_ = false;
                }
                // Compares against the unformatted array value, not the getter's output. Passing
                // "54" again is ignored, while passing "54 Mbps" would be stored as is and read
                // back as "54 Mbps Mbps".
                if (dataRate[0] != value)
                {
                    dataRate[0] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate0);
                }
            }
        }

        /// <summary>
        /// Visibility flag for slot 0's data rate. The MCS and data-rate flags of a slot are set
        /// separately, so one can be shown while the other stays hidden.
        /// </summary>
        [DoNotDisplay]
        public bool DataRate0_IsHidden_
        {
            get { return dataRateIsHidden[0]; }
            set
            {
                if (value != dataRateIsHidden[0])
                {
                    dataRateIsHidden[0] = value;
                    base.OnPropertyChanged(() => DataRate0_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 1 repeats slot 0's logic. Every array access and every expression passed to
        /// OnPropertyChanged here names index 1, and the slot works only while all of them match.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex1
        {
            get { return mcsIndex[1]; }
            private set
            {
                // Update passes ofdmAutoIdInfo.McsIndexUF[1] here. An empty entry sets
                // McsIndex1_IsHidden_ to true before the text is compared or stored.
                if (value == string.Empty)
                {
                    McsIndex1_IsHidden_ = true;
                }
                else
                {
                    McsIndex1_IsHidden_ = false;
                }
                if (mcsIndex[1] != value)
                {
                    // "Invalid" is stored as "---"; anything else, including lower-case "invalid",
                    // is kept verbatim.
                    mcsIndex[1] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex1);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex1_IsHidden_
        {
            get { return mcsIndexIsHidden[1]; }
            set
            {
                if (value != mcsIndexIsHidden[1])
                {
                    mcsIndexIsHidden[1] = value;
                    base.OnPropertyChanged(() => McsIndex1_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Data rate of slot 1, fed from ofdmAutoIdInfo.DataRateUF[1]. The getter never returns an
        /// empty string because the unit is always appended.
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate1
        {
            get { return string.Format("{0} Mbps", dataRate[1]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate1_IsHidden_ = true;
                }
                else
                {
                    DataRate1_IsHidden_ = false;
                }
                if (dataRate[1] != value)
                {
                    dataRate[1] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate1);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate1_IsHidden_
        {
            get { return dataRateIsHidden[1]; }
            set
            {
                // Clear on a slot that is already hidden leaves this flag untouched and reports
                // nothing.
                if (value != dataRateIsHidden[1])
                {
                    dataRateIsHidden[1] = value;
                    base.OnPropertyChanged(() => DataRate1_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex2
        {
            // Returns mcsIndex[2] unformatted; unlike the data-rate getters, the MCS text carries
            // no unit.
            get { return mcsIndex[2]; }
            private set
            {
                if (value == string.Empty)
                {
                    // The flag is set before the comparison below, so Clear updates visibility for
                    // slot 2 even when the text was already empty.
                    McsIndex2_IsHidden_ = true;
                }
                else
                {
                    McsIndex2_IsHidden_ = false;
                }
                if (mcsIndex[2] != value)
                {
                    mcsIndex[2] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex2);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex2_IsHidden_
        {
            get { return mcsIndexIsHidden[2]; }
            set
            {
                if (value != mcsIndexIsHidden[2])
                {
                    mcsIndexIsHidden[2] = value;
                    base.OnPropertyChanged(() => McsIndex2_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate2
        {
            get { return string.Format("{0} Mbps", dataRate[2]); }
            private set
            {
                // An empty DataRateUF[2] hides the rate. Without the flag, the getter would still
                // show " Mbps".
                if (value == string.Empty)
                {
                    DataRate2_IsHidden_ = true;
                }
                else
                {
                    DataRate2_IsHidden_ = false;
                }
                if (dataRate[2] != value)
                {
                    dataRate[2] = ChangeInvalidnan(value);
                    // Names DataRate2, whose getter returns the formatted text, so a reader of
                    // that property gets "value Mbps" rather than the bare array entry.
                    base.OnPropertyChanged(() => DataRate2);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate2_IsHidden_
        {
            get { return dataRateIsHidden[2]; }
            set
            {
                // Repeated Update calls that leave visibility unchanged raise no
                // DataRate2_IsHidden_ report because of this comparison.
                if (value != dataRateIsHidden[2])
                {
                    dataRateIsHidden[2] = value;
                    base.OnPropertyChanged(() => DataRate2_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text of slot 3. A null input is stored as null, since ChangeInvalidnan returns any
        /// non-marker input unchanged, and the flag becomes false because null is not string.Empty.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex3
        {
            get { return mcsIndex[3]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex3_IsHidden_ = true;
                }
                else
                {
                    McsIndex3_IsHidden_ = false;
                }
                // Trace with stored "" and input "5": the flag becomes false, "" differs from "5",
                // so "5" is stored and reported. A second "5" finds the texts equal and stops
                // here.
                if (mcsIndex[3] != value)
                {
                    mcsIndex[3] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex3);
                }
            }
        }

        /// <summary>
        /// Reads true right after construction, because the constructor fills every flag with true.
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex3_IsHidden_
        {
            get { return mcsIndexIsHidden[3]; }
            set
            {
                if (value != mcsIndexIsHidden[3])
                {
                    mcsIndexIsHidden[3] = value;
                    base.OnPropertyChanged(() => McsIndex3_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Fed from DataRateUF[3] by Update. A null there is stored as null, the flag goes false,
        /// and the getter yields " Mbps", because string.Format renders a null argument as empty
        /// text.
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate3
        {
            get { return string.Format("{0} Mbps", dataRate[3]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate3_IsHidden_ = true;
                }
                else
                {
                    // Any non-empty input shows slot 3's rate, including "Invalid", which is
                    // stored as "---".
                    DataRate3_IsHidden_ = false;
                }
                if (dataRate[3] != value)
                {
                    dataRate[3] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate3);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate3_IsHidden_
        {
            get { return dataRateIsHidden[3]; }
            set
            {
                if (value != dataRateIsHidden[3])
                {
                    dataRateIsHidden[3] = value;
                    base.OnPropertyChanged(() => DataRate3_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 4's MCS text. With a private setter, outside code changes it only through Update or
        /// Clear, and both write the text and its flag together.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex4
        {
            get { return mcsIndex[4]; }
            private set
            {
                if (value == string.Empty)
                {
                    // Clear always reaches this line for slot 4, so after Clear
                    // McsIndex4_IsHidden_ reads true whatever it held before.
                    McsIndex4_IsHidden_ = true;
                }
                else
                {
                    McsIndex4_IsHidden_ = false;
                }
                if (mcsIndex[4] != value)
                {
                    mcsIndex[4] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex4);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex4_IsHidden_
        {
            get { return mcsIndexIsHidden[4]; }
            set
            {
                if (value != mcsIndexIsHidden[4])
                {
                    // Stored only on change. Outside code may set this flag directly, but the next
                    // Update or Clear recomputes it from slot 4's text.
                    mcsIndexIsHidden[4] = value;
                    base.OnPropertyChanged(() => McsIndex4_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate4
        {
            // Worked values for slot 4: stored "6.5" gives "6.5 Mbps", and stored "---" gives "---
            // Mbps".
            get { return string.Format("{0} Mbps", dataRate[4]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate4_IsHidden_ = true;
                }
                else
                {
                    DataRate4_IsHidden_ = false;
                }
                if (dataRate[4] != value)
                {
                    dataRate[4] = ChangeInvalidnan(value);
                    // Skipped when the comparison above found equal text, so an unchanged rate
                    // across consecutive Update calls raises no DataRate4 report.
                    base.OnPropertyChanged(() => DataRate4);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate4_IsHidden_
        {
            get { return dataRateIsHidden[4]; }
            set
            {
                if (value != dataRateIsHidden[4])
                {
                    dataRateIsHidden[4] = value;
                    base.OnPropertyChanged(() => DataRate4_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex5
        {
            get { return mcsIndex[5]; }
            private set
            {
                // The test is equality with string.Empty, so a whitespace-only entry in
                // McsIndexUF[5] leaves the slot visible.
                if (value == string.Empty)
                {
                    McsIndex5_IsHidden_ = true;
                }
                else
                {
                    McsIndex5_IsHidden_ = false;
                }
                // A slot holding "---" that receives "Invalid" again passes this check, because
                // "---" differs from "Invalid". McsIndex5 is then re-reported with the same text.
                if (mcsIndex[5] != value)
                {
                    mcsIndex[5] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex5);
                }
            }
        }

        /// <summary>
        /// Hidden flag for slot 5's MCS text. It reflects only whether the raw input was empty, not
        /// whether the stored text is "---".
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex5_IsHidden_
        {
            get { return mcsIndexIsHidden[5]; }
            set
            {
                if (value != mcsIndexIsHidden[5])
                {
                    mcsIndexIsHidden[5] = value;
                    base.OnPropertyChanged(() => McsIndex5_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Data rate for slot 5, backed by dataRate[5]. The setter compares that bare text, while
        /// readers see it with the unit added.
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate5
        {
            get { return string.Format("{0} Mbps", dataRate[5]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate5_IsHidden_ = true;
                }
                else
                {
                    DataRate5_IsHidden_ = false;
                }
                if (dataRate[5] != value)
                {
                    dataRate[5] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate5);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate5_IsHidden_
        {
            get { return dataRateIsHidden[5]; }
            set
            {
                // A true-to-true or false-to-false write is dropped here, so only real visibility
                // changes for slot 5's rate are reported.
                if (value != dataRateIsHidden[5])
                {
                    dataRateIsHidden[5] = value;
                    base.OnPropertyChanged(() => DataRate5_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 6's MCS property. Its ReNaming DisplayedText, "MCS Index", is the same for every
        /// slot, so the slot number appears only in the property name.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex6
        {
            get { return mcsIndex[6]; }
            private set
            {
                if (value == string.Empty)
                {
                    // Empty text for slot 6 sets McsIndex6_IsHidden_ first. That setter reports
                    // only if the flag actually changes.
                    McsIndex6_IsHidden_ = true;
                }
                else
                {
                    McsIndex6_IsHidden_ = false;
                }
                if (mcsIndex[6] != value)
                {
                    // The array receives the converted text, so after any assignment through this
                    // setter mcsIndex[6] holds neither "nan" nor "Invalid".
                    mcsIndex[6] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex6);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex6_IsHidden_
        {
            get { return mcsIndexIsHidden[6]; }
            set
            {
                if (value != mcsIndexIsHidden[6])
                {
                    mcsIndexIsHidden[6] = value;
                    base.OnPropertyChanged(() => McsIndex6_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate6
        {
            // The {0} placeholder inserts the stored string as it is, with no numeric parsing or
            // rounding, so "12.0" reads "12.0 Mbps".
            get { return string.Format("{0} Mbps", dataRate[6]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate6_IsHidden_ = true;
                }
                else
                {
                    DataRate6_IsHidden_ = false;
                }
                if (dataRate[6] != value)
                {
                    dataRate[6] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate6);
                }
            }
        }

        /// <summary>
        /// Data-rate visibility for slot 6. DataRate6's setter sets it from whether DataRateUF[6]
        /// was exactly empty.
        /// </summary>
        [DoNotDisplay]
        public bool DataRate6_IsHidden_
        {
            get { return dataRateIsHidden[6]; }
            set
            {
                if (value != dataRateIsHidden[6])
                {
                    dataRateIsHidden[6] = value;
                    base.OnPropertyChanged(() => DataRate6_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex7
        {
            // Returns exactly what Update last stored for slot 7, with "---" in place of Invalid
            // or nan and no unit added.
            get { return mcsIndex[7]; }
            private set
            {
                if (value == string.Empty)
                {
                    // Every Clear passes through this branch; across all slots Clear makes 148
                    // empty assignments, each touching one flag.
                    McsIndex7_IsHidden_ = true;
                }
                else
                {
                    McsIndex7_IsHidden_ = false;
                }
                // Inputs "nan" then "7": the first stores "---" and reports. The second finds
                // "---" unequal to "7", stores "7" and reports again.
                if (mcsIndex[7] != value)
                {
                    mcsIndex[7] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex7);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex7_IsHidden_
        {
            get { return mcsIndexIsHidden[7]; }
            set
            {
                if (value != mcsIndexIsHidden[7])
                {
                    mcsIndexIsHidden[7] = value;
                    base.OnPropertyChanged(() => McsIndex7_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate7
        {
            get { return string.Format("{0} Mbps", dataRate[7]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate7_IsHidden_ = true;
                }
                else
                {
                    DataRate7_IsHidden_ = false;
                }
                // A repeated "nan" for DataRate7 also passes this check, because dataRate[7] then
                // holds "---", and it triggers another DataRate7 report.
                if (dataRate[7] != value)
                {
                    dataRate[7] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate7);
                }
            }
        }

        /// <summary>
        /// Stays true from construction until Update delivers a non-empty DataRateUF[7].
        /// </summary>
        [DoNotDisplay]
        public bool DataRate7_IsHidden_
        {
            get { return dataRateIsHidden[7]; }
            set
            {
                if (value != dataRateIsHidden[7])
                {
                    dataRateIsHidden[7] = value;
                    base.OnPropertyChanged(() => DataRate7_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text of slot 8. Update first copies the raw array into the public McsIndexUF, so
        /// McsIndexUF[8] may still read "nan" while McsIndex8 reads "---".
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex8
        {
            get { return mcsIndex[8]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex8_IsHidden_ = true;
                }
                else
                {
                    McsIndex8_IsHidden_ = false;
                }
                // Comparison is plain string equality, so "8" and "08" count as different texts
                // and "08" replaces "8".
                if (mcsIndex[8] != value)
                {
                    mcsIndex[8] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex8);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex8_IsHidden_
        {
            get { return mcsIndexIsHidden[8]; }
            set
            {
                if (value != mcsIndexIsHidden[8])
                {
                    // The MCS setter writes this flag before the text, so this report for slot 8
                    // comes before the McsIndex8 report.
                    mcsIndexIsHidden[8] = value;
                    base.OnPropertyChanged(() => McsIndex8_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate8
        {
            // Never null: even a null stored rate formats to " Mbps".
            get { return string.Format("{0} Mbps", dataRate[8]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate8_IsHidden_ = true;
                }
                else
                {
                    DataRate8_IsHidden_ = false;
                }
                if (dataRate[8] != value)
                {
                    dataRate[8] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate8);
                }
            }
        }

        /// <summary>
        /// Visibility of slot 8's rate. The public setter exists, yet the next DataRate8 assignment
        /// resets the flag from the new text.
        /// </summary>
        [DoNotDisplay]
        public bool DataRate8_IsHidden_
        {
            get { return dataRateIsHidden[8]; }
            set
            {
                if (value != dataRateIsHidden[8])
                {
                    dataRateIsHidden[8] = value;
                    base.OnPropertyChanged(() => DataRate8_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex9
        {
            get { return mcsIndex[9]; }
            private set
            {
                // For slot 9 the hide decision uses the raw input, so "nan" counts as content and
                // shows "---" instead of hiding the slot.
                if (value == string.Empty)
                {
                    McsIndex9_IsHidden_ = true;
                }
                else
                {
                    McsIndex9_IsHidden_ = false;
                }
                if (mcsIndex[9] != value)
                {
                    // Conversion happens only when the texts differ; equal raw input skips both
                    // the conversion and the report.
                    mcsIndex[9] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex9);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex9_IsHidden_
        {
            get { return mcsIndexIsHidden[9]; }
            set
            {
                // Writing the current value to McsIndex9_IsHidden_ neither stores nor reports
                // because of this guard.
                if (value != mcsIndexIsHidden[9])
                {
                    mcsIndexIsHidden[9] = value;
                    base.OnPropertyChanged(() => McsIndex9_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate9
        {
            // Reads dataRate[9] on each call; no formatted string is cached, so every read builds
            // a new one.
            get { return string.Format("{0} Mbps", dataRate[9]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate9_IsHidden_ = true;
                }
                else
                {
                    DataRate9_IsHidden_ = false;
                }
                // Stored "" and input "" are equal, so Clear on an already empty rate in slot 9
                // raises no DataRate9 report.
                if (dataRate[9] != value)
                {
                    dataRate[9] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate9);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate9_IsHidden_
        {
            get { return dataRateIsHidden[9]; }
            set
            {
                if (value != dataRateIsHidden[9])
                {
                    dataRateIsHidden[9] = value;
                    base.OnPropertyChanged(() => DataRate9_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text for slot 10. The index 10 must appear in the array accesses and the lambdas
        /// below for the slot to read and report consistently.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex10
        {
            get { return mcsIndex[10]; }
            private set
            {
                if (value == string.Empty)
                {
                    // Exactly string.Empty hides slot 10's MCS; DataRate10 applies the same rule
                    // on its own.
                    McsIndex10_IsHidden_ = true;
                }
                else
                {
                    McsIndex10_IsHidden_ = false;
                }
                if (mcsIndex[10] != value)
                {
                    mcsIndex[10] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex10);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex10_IsHidden_
        {
            get { return mcsIndexIsHidden[10]; }
            set
            {
                if (value != mcsIndexIsHidden[10])
                {
                    mcsIndexIsHidden[10] = value;
                    // The lambda names McsIndex10_IsHidden_, so this report concerns the flag, not
                    // the text.
                    base.OnPropertyChanged(() => McsIndex10_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate10
        {
            // "300" reads "300 Mbps". The format does no padding or alignment, so the result's
            // length varies with the stored rate.
            get { return string.Format("{0} Mbps", dataRate[10]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate10_IsHidden_ = true;
                }
                else
                {
                    DataRate10_IsHidden_ = false;
                }
                if (dataRate[10] != value)
                {
                    dataRate[10] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate10);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate10_IsHidden_
        {
            get { return dataRateIsHidden[10]; }
            set
            {
                if (value != dataRateIsHidden[10])
                {
                    // Writes only after the inequality check, so each store to
                    // dataRateIsHidden[10] is paired with exactly one report.
                    dataRateIsHidden[10] = value;
                    base.OnPropertyChanged(() => DataRate10_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex11
        {
            // Returns null only if null was passed to the setter; construction and Clear leave "".
            get { return mcsIndex[11]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex11_IsHidden_ = true;
                }
                else
                {
                    McsIndex11_IsHidden_ = false;
                }
                // mcsIndex[11] may hold "---" while the input is "nan". The two differ, so this
                // branch runs and re-reports the same display text.
                if (mcsIndex[11] != value)
                {
                    mcsIndex[11] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex11);
                }
            }
        }

        /// <summary>
        /// Flag for slot 11's MCS: true hides, false shows, and it starts true.
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex11_IsHidden_
        {
            get { return mcsIndexIsHidden[11]; }
            set
            {
                if (value != mcsIndexIsHidden[11])
                {
                    mcsIndexIsHidden[11] = value;
                    base.OnPropertyChanged(() => McsIndex11_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate11
        {
            get { return string.Format("{0} Mbps", dataRate[11]); }
            private set
            {
                // An empty DataRateUF[11] turns this flag true, even though the getter would still
                // produce " Mbps".
                if (value == string.Empty)
                {
                    DataRate11_IsHidden_ = true;
                }
                else
                {
                    DataRate11_IsHidden_ = false;
                }
                if (dataRate[11] != value)
                {
                    dataRate[11] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate11);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate11_IsHidden_
        {
            // Reads dataRateIsHidden[11], which only the constructor, this property's setter and
            // DataRate11's setter (through this property) write.
            get { return dataRateIsHidden[11]; }
            set
            {
                if (value != dataRateIsHidden[11])
                {
                    dataRateIsHidden[11] = value;
                    base.OnPropertyChanged(() => DataRate11_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 12's MCS text. Update fills slots in index order with MCS before data rate, so slot
        /// 12's MCS report precedes its rate report.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex12
        {
            get { return mcsIndex[12]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex12_IsHidden_ = true;
                }
                else
                {
                    McsIndex12_IsHidden_ = false;
                }
                if (mcsIndex[12] != value)
                {
                    // "Invalid" from McsIndexUF[12] is stored as "---"; any other string,
                    // including "-", is stored unchanged.
                    mcsIndex[12] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex12);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex12_IsHidden_
        {
            get { return mcsIndexIsHidden[12]; }
            set
            {
                if (value != mcsIndexIsHidden[12])
                {
                    mcsIndexIsHidden[12] = value;
                    base.OnPropertyChanged(() => McsIndex12_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Rate of slot 12. An input of "nan" shows as "--- Mbps", because conversion happens
        /// before storage and the unit is added on read.
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate12
        {
            get { return string.Format("{0} Mbps", dataRate[12]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate12_IsHidden_ = true;
                }
                else
                {
                    DataRate12_IsHidden_ = false;
                }
                if (dataRate[12] != value)
                {
                    dataRate[12] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate12);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate12_IsHidden_
        {
            get { return dataRateIsHidden[12]; }
            set
            {
                // Equal new and old values skip both the store and the DataRate12_IsHidden_
                // report.
                if (value != dataRateIsHidden[12])
                {
                    dataRateIsHidden[12] = value;
                    base.OnPropertyChanged(() => DataRate12_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex13
        {
            get { return mcsIndex[13]; }
            private set
            {
                // Null from McsIndexUF[13] fails this test, which marks the slot visible while the
                // stored value becomes null.
                if (value == string.Empty)
                {
                    McsIndex13_IsHidden_ = true;
                }
                else
                {
                    McsIndex13_IsHidden_ = false;
                }
                if (mcsIndex[13] != value)
                {
                    mcsIndex[13] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex13);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex13_IsHidden_
        {
            // Plain read of mcsIndexIsHidden[13], not computed from the text, so it reflects the
            // last assignment whichever path made it.
            get { return mcsIndexIsHidden[13]; }
            set
            {
                if (value != mcsIndexIsHidden[13])
                {
                    mcsIndexIsHidden[13] = value;
                    base.OnPropertyChanged(() => McsIndex13_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate13
        {
            // Slot 13 displays "--- Mbps" after an Invalid rate and " Mbps" after Clear.
            get { return string.Format("{0} Mbps", dataRate[13]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate13_IsHidden_ = true;
                }
                else
                {
                    DataRate13_IsHidden_ = false;
                }
                // Checks the bare stored rate against the raw input, before any conversion.
                if (dataRate[13] != value)
                {
                    dataRate[13] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate13);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate13_IsHidden_
        {
            get { return dataRateIsHidden[13]; }
            set
            {
                if (value != dataRateIsHidden[13])
                {
                    dataRateIsHidden[13] = value;
                    base.OnPropertyChanged(() => DataRate13_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text for slot 14: outside code can read it but not assign it.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex14
        {
            get { return mcsIndex[14]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex14_IsHidden_ = true;
                }
                else
                {
                    // Any non-empty input, even "Invalid", makes slot 14's MCS visible; it then
                    // displays "---".
                    McsIndex14_IsHidden_ = false;
                }
                if (mcsIndex[14] != value)
                {
                    mcsIndex[14] = ChangeInvalidnan(value);
                    // Raised once per actual change of mcsIndex[14], after the flag's own report
                    // if the flag changed.
                    base.OnPropertyChanged(() => McsIndex14);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex14_IsHidden_
        {
            get { return mcsIndexIsHidden[14]; }
            set
            {
                if (value != mcsIndexIsHidden[14])
                {
                    mcsIndexIsHidden[14] = value;
                    base.OnPropertyChanged(() => McsIndex14_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate14
        {
            get { return string.Format("{0} Mbps", dataRate[14]); }
            private set
            {
                if (value == string.Empty)
                {
                    // Slot 14's rate hides when DataRateUF[14] is "", regardless of what
                    // McsIndex14 received.
                    DataRate14_IsHidden_ = true;
                }
                else
                {
                    DataRate14_IsHidden_ = false;
                }
                if (dataRate[14] != value)
                {
                    dataRate[14] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate14);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate14_IsHidden_
        {
            get { return dataRateIsHidden[14]; }
            set
            {
                if (value != dataRateIsHidden[14])
                {
                    dataRateIsHidden[14] = value;
                    base.OnPropertyChanged(() => DataRate14_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex15
        {
            get { return mcsIndex[15]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex15_IsHidden_ = true;
                }
                else
                {
                    McsIndex15_IsHidden_ = false;
                }
                // Worked case for slot 15: stored "9" with input "9" is equal, so nothing is
                // stored or reported. Input "10" is stored and reported.
                if (mcsIndex[15] != value)
                {
                    mcsIndex[15] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex15);
                }
            }
        }

        /// <summary>
        /// MCS visibility of slot 15, reported separately from McsIndex15 so each can be bound on
        /// its own.
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex15_IsHidden_
        {
            get { return mcsIndexIsHidden[15]; }
            set
            {
                if (value != mcsIndexIsHidden[15])
                {
                    mcsIndexIsHidden[15] = value;
                    base.OnPropertyChanged(() => McsIndex15_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate15
        {
            // Builds "value Mbps" from dataRate[15]. Each of the 74 data-rate getters has its own
            // copy of this format string.
            get { return string.Format("{0} Mbps", dataRate[15]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate15_IsHidden_ = true;
                }
                else
                {
                    DataRate15_IsHidden_ = false;
                }
                if (dataRate[15] != value)
                {
                    dataRate[15] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate15);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate15_IsHidden_
        {
            get { return dataRateIsHidden[15]; }
            set
            {
                // Successive updates that keep the rate non-empty raise no DataRate15_IsHidden_
                // report because of this guard.
                if (value != dataRateIsHidden[15])
                {
                    dataRateIsHidden[15] = value;
                    base.OnPropertyChanged(() => DataRate15_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 16's MCS. Reading it can give null, "" or "---" as well as ordinary text, depending
        /// on the last assignment.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex16
        {
            get { return mcsIndex[16]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex16_IsHidden_ = true;
                }
                else
                {
                    McsIndex16_IsHidden_ = false;
                }
                if (mcsIndex[16] != value)
                {
                    // Stores the output of ChangeInvalidnan, so lower-case "nan" becomes "---" but
                    // "NaN" is kept as is.
                    mcsIndex[16] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex16);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex16_IsHidden_
        {
            get { return mcsIndexIsHidden[16]; }
            set
            {
                if (value != mcsIndexIsHidden[16])
                {
                    mcsIndexIsHidden[16] = value;
                    base.OnPropertyChanged(() => McsIndex16_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate16
        {
            get { return string.Format("{0} Mbps", dataRate[16]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate16_IsHidden_ = true;
                }
                else
                {
                    DataRate16_IsHidden_ = false;
                }
                // Slot 16's rate is compared unformatted. A caller passing the already formatted
                // "54 Mbps" would have it stored verbatim and read back as "54 Mbps Mbps".
                if (dataRate[16] != value)
                {
                    dataRate[16] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate16);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate16_IsHidden_
        {
            get { return dataRateIsHidden[16]; }
            set
            {
                if (value != dataRateIsHidden[16])
                {
                    dataRateIsHidden[16] = value;
                    base.OnPropertyChanged(() => DataRate16_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex17
        {
            get { return mcsIndex[17]; }
            private set
            {
                // Decides visibility of slot 17's MCS from the raw input. The flag is assigned
                // even when the text itself does not change.
                if (value == string.Empty)
                {
                    McsIndex17_IsHidden_ = true;
                }
                else
                {
                    McsIndex17_IsHidden_ = false;
                }
                if (mcsIndex[17] != value)
                {
                    mcsIndex[17] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex17);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex17_IsHidden_
        {
            get { return mcsIndexIsHidden[17]; }
            set
            {
                // Visibility writes go through this guard, so Clear raises McsIndex17_IsHidden_
                // only for a slot that was visible.
                if (value != mcsIndexIsHidden[17])
                {
                    mcsIndexIsHidden[17] = value;
                    base.OnPropertyChanged(() => McsIndex17_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Data rate for slot 17. Update assigns it right after McsIndex17, from DataRateUF[17] of
        /// the same info object.
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate17
        {
            get { return string.Format("{0} Mbps", dataRate[17]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate17_IsHidden_ = true;
                }
                else
                {
                    DataRate17_IsHidden_ = false;
                }
                if (dataRate[17] != value)
                {
                    // Writes the converted rate, so dataRate[17] holds "---" rather than "Invalid"
                    // or "nan".
                    dataRate[17] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate17);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate17_IsHidden_
        {
            get { return dataRateIsHidden[17]; }
            set
            {
                if (value != dataRateIsHidden[17])
                {
                    dataRateIsHidden[17] = value;
                    base.OnPropertyChanged(() => DataRate17_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 18's MCS text; its getter and setter address only mcsIndex[18].
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex18
        {
            get { return mcsIndex[18]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex18_IsHidden_ = true;
                }
                else
                {
                    McsIndex18_IsHidden_ = false;
                }
                if (mcsIndex[18] != value)
                {
                    mcsIndex[18] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex18);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex18_IsHidden_
        {
            get { return mcsIndexIsHidden[18]; }
            set
            {
                if (value != mcsIndexIsHidden[18])
                {
                    mcsIndexIsHidden[18] = value;
                    // Reported only from inside the change guard, so each change of slot 18's MCS
                    // visibility is reported exactly once.
                    base.OnPropertyChanged(() => McsIndex18_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate18
        {
            // Example: dataRate[18] holding "13" reads "13 Mbps".
            get { return string.Format("{0} Mbps", dataRate[18]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate18_IsHidden_ = true;
                }
                else
                {
                    DataRate18_IsHidden_ = false;
                }
                if (dataRate[18] != value)
                {
                    dataRate[18] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate18);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate18_IsHidden_
        {
            get { return dataRateIsHidden[18]; }
            set
            {
                if (value != dataRateIsHidden[18])
                {
                    // Stored before the report below, so dataRateIsHidden[18] already holds the
                    // new value when OnPropertyChanged is called.
                    dataRateIsHidden[18] = value;
                    base.OnPropertyChanged(() => DataRate18_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex19
        {
            get { return mcsIndex[19]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex19_IsHidden_ = true;
                }
                else
                {
                    McsIndex19_IsHidden_ = false;
                }
                // The raw input is compared with stored text that may already be "---". A run of
                // Update calls carrying "Invalid" for slot 19 therefore reports McsIndex19 on
                // every call.
                if (mcsIndex[19] != value)
                {
                    mcsIndex[19] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex19);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex19_IsHidden_
        {
            get { return mcsIndexIsHidden[19]; }
            set
            {
                if (value != mcsIndexIsHidden[19])
                {
                    mcsIndexIsHidden[19] = value;
                    base.OnPropertyChanged(() => McsIndex19_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate19
        {
            // Slot 19's rate with stored "" reads " Mbps", which is why the empty case sets
            // DataRate19_IsHidden_ instead of relying on the text.
            get { return string.Format("{0} Mbps", dataRate[19]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate19_IsHidden_ = true;
                }
                else
                {
                    DataRate19_IsHidden_ = false;
                }
                if (dataRate[19] != value)
                {
                    dataRate[19] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate19);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate19_IsHidden_
        {
            get { return dataRateIsHidden[19]; }
            set
            {
                // The data-rate flag of slot 19 changes only when the input switches between empty
                // and non-empty.
                if (value != dataRateIsHidden[19])
                {
                    dataRateIsHidden[19] = value;
                    base.OnPropertyChanged(() => DataRate19_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 20's MCS. Every MCS setter runs this same logic, with only the index differing.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex20
        {
            get { return mcsIndex[20]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex20_IsHidden_ = true;
                }
                else
                {
                    McsIndex20_IsHidden_ = false;
                }
                if (mcsIndex[20] != value)
                {
                    mcsIndex[20] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex20);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex20_IsHidden_
        {
            get { return mcsIndexIsHidden[20]; }
            set
            {
                if (value != mcsIndexIsHidden[20])
                {
                    mcsIndexIsHidden[20] = value;
                    base.OnPropertyChanged(() => McsIndex20_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate20
        {
            // Slot 20's rate reads " Mbps" right after construction, since dataRate[20] starts as
            // "".
            get { return string.Format("{0} Mbps", dataRate[20]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate20_IsHidden_ = true;
                }
                else
                {
                    DataRate20_IsHidden_ = false;
                }
                if (dataRate[20] != value)
                {
                    dataRate[20] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate20);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate20_IsHidden_
        {
            get { return dataRateIsHidden[20]; }
            set
            {
                if (value != dataRateIsHidden[20])
                {
                    // Stores the new visibility of slot 20's rate before announcing it, so
                    // DataRate20_IsHidden_ already returns the new value when reported.
                    dataRateIsHidden[20] = value;
                    base.OnPropertyChanged(() => DataRate20_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex21
        {
            get { return mcsIndex[21]; }
            private set
            {
                // "" from McsIndexUF[21] hides the slot; a string of spaces does not.
                if (value == string.Empty)
                {
                    McsIndex21_IsHidden_ = true;
                }
                else
                {
                    McsIndex21_IsHidden_ = false;
                }
                if (mcsIndex[21] != value)
                {
                    mcsIndex[21] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex21);
                }
            }
        }

        /// <summary>
        /// Hide flag for MCS slot 21. It starts true and stays consistent with the text as long as
        /// changes come through McsIndex21's setter.
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex21_IsHidden_
        {
            get { return mcsIndexIsHidden[21]; }
            set
            {
                if (value != mcsIndexIsHidden[21])
                {
                    mcsIndexIsHidden[21] = value;
                    base.OnPropertyChanged(() => McsIndex21_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate21
        {
            get { return string.Format("{0} Mbps", dataRate[21]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate21_IsHidden_ = true;
                }
                else
                {
                    DataRate21_IsHidden_ = false;
                }
                // A different bare rate for slot 21 replaces dataRate[21]; equal text leaves it
                // and the report alone.
                if (dataRate[21] != value)
                {
                    dataRate[21] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate21);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate21_IsHidden_
        {
            get { return dataRateIsHidden[21]; }
            set
            {
                if (value != dataRateIsHidden[21])
                {
                    dataRateIsHidden[21] = value;
                    base.OnPropertyChanged(() => DataRate21_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex22
        {
            get { return mcsIndex[22]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex22_IsHidden_ = true;
                }
                else
                {
                    McsIndex22_IsHidden_ = false;
                }
                if (mcsIndex[22] != value)
                {
                    // For slot 22, later comparisons see the converted text, which is why a
                    // repeated marker is re-reported.
                    mcsIndex[22] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex22);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex22_IsHidden_
        {
            get { return mcsIndexIsHidden[22]; }
            set
            {
                if (value != mcsIndexIsHidden[22])
                {
                    mcsIndexIsHidden[22] = value;
                    base.OnPropertyChanged(() => McsIndex22_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate22
        {
            get { return string.Format("{0} Mbps", dataRate[22]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate22_IsHidden_ = true;
                }
                else
                {
                    DataRate22_IsHidden_ = false;
                }
                if (dataRate[22] != value)
                {
                    dataRate[22] = ChangeInvalidnan(value);
                    // Reports DataRate22 once dataRate[22] has changed; the getter's formatted
                    // output changes with it.
                    base.OnPropertyChanged(() => DataRate22);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate22_IsHidden_
        {
            get { return dataRateIsHidden[22]; }
            set
            {
                // Skips the store for slot 22's rate flag when visibility is unchanged.
                if (value != dataRateIsHidden[22])
                {
                    dataRateIsHidden[22] = value;
                    base.OnPropertyChanged(() => DataRate22_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS slot 23: Update writes it from McsIndexUF[23], and Clear writes "".
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex23
        {
            get { return mcsIndex[23]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex23_IsHidden_ = true;
                }
                else
                {
                    McsIndex23_IsHidden_ = false;
                }
                if (mcsIndex[23] != value)
                {
                    mcsIndex[23] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex23);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex23_IsHidden_
        {
            get { return mcsIndexIsHidden[23]; }
            set
            {
                if (value != mcsIndexIsHidden[23])
                {
                    mcsIndexIsHidden[23] = value;
                    base.OnPropertyChanged(() => McsIndex23_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate23
        {
            // After an Invalid input, the stored "---" reads "--- Mbps" for slot 23.
            get { return string.Format("{0} Mbps", dataRate[23]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate23_IsHidden_ = true;
                }
                else
                {
                    DataRate23_IsHidden_ = false;
                }
                if (dataRate[23] != value)
                {
                    dataRate[23] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate23);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate23_IsHidden_
        {
            get { return dataRateIsHidden[23]; }
            set
            {
                // Guards dataRateIsHidden[23], so visibility reports for slot 23's rate come only
                // on a real change.
                if (value != dataRateIsHidden[23])
                {
                    dataRateIsHidden[23] = value;
                    base.OnPropertyChanged(() => DataRate23_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex24
        {
            get { return mcsIndex[24]; }
            private set
            {
                // Slot 24 hides only for exactly empty input; "---" arriving already converted
                // counts as content.
                if (value == string.Empty)
                {
                    McsIndex24_IsHidden_ = true;
                }
                else
                {
                    McsIndex24_IsHidden_ = false;
                }
                if (mcsIndex[24] != value)
                {
                    mcsIndex[24] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex24);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex24_IsHidden_
        {
            // Returns mcsIndexIsHidden[24] directly; nothing recomputes it on read.
            get { return mcsIndexIsHidden[24]; }
            set
            {
                if (value != mcsIndexIsHidden[24])
                {
                    mcsIndexIsHidden[24] = value;
                    base.OnPropertyChanged(() => McsIndex24_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Rate for slot 24; its getter's output always ends in " Mbps".
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate24
        {
            get { return string.Format("{0} Mbps", dataRate[24]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate24_IsHidden_ = true;
                }
                else
                {
                    DataRate24_IsHidden_ = false;
                }
                if (dataRate[24] != value)
                {
                    dataRate[24] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate24);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate24_IsHidden_
        {
            get { return dataRateIsHidden[24]; }
            set
            {
                // For slot 24's rate flag, only a changed value is stored and reported.
                if (value != dataRateIsHidden[24])
                {
                    dataRateIsHidden[24] = value;
                    base.OnPropertyChanged(() => DataRate24_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex25
        {
            get { return mcsIndex[25]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex25_IsHidden_ = true;
                }
                else
                {
                    McsIndex25_IsHidden_ = false;
                }
                // Slot 25 trace with stored "3": input "" sets the flag true, differs from "3", so
                // "" is stored and reported.
                if (mcsIndex[25] != value)
                {
                    mcsIndex[25] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex25);
                }
            }
        }

        /// <summary>
        /// MCS visibility of slot 25; Clear always leaves it true.
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex25_IsHidden_
        {
            get { return mcsIndexIsHidden[25]; }
            set
            {
                if (value != mcsIndexIsHidden[25])
                {
                    mcsIndexIsHidden[25] = value;
                    base.OnPropertyChanged(() => McsIndex25_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate25
        {
            get { return string.Format("{0} Mbps", dataRate[25]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate25_IsHidden_ = true;
                }
                else
                {
                    DataRate25_IsHidden_ = false;
                }
                // Equal bare texts end the setter for slot 25 after the flag step, so an Update
                // with an unchanged rate touches only visibility.
                if (dataRate[25] != value)
                {
                    dataRate[25] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate25);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate25_IsHidden_
        {
            get { return dataRateIsHidden[25]; }
            set
            {
                if (value != dataRateIsHidden[25])
                {
                    dataRateIsHidden[25] = value;
                    base.OnPropertyChanged(() => DataRate25_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex26
        {
            get { return mcsIndex[26]; }
            private set
            {
                // Slot 26's visibility is decided from the raw input before the text is checked
                // for a change.
                if (value == string.Empty)
                {
                    McsIndex26_IsHidden_ = true;
                }
                else
                {
                    McsIndex26_IsHidden_ = false;
                }
                if (mcsIndex[26] != value)
                {
                    // Slot 26 stores "---" for "Invalid" or "nan" and the input itself otherwise.
                    mcsIndex[26] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex26);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex26_IsHidden_
        {
            get { return mcsIndexIsHidden[26]; }
            set
            {
                if (value != mcsIndexIsHidden[26])
                {
                    mcsIndexIsHidden[26] = value;
                    base.OnPropertyChanged(() => McsIndex26_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate26
        {
            // For slot 26, stored "1.5" reads "1.5 Mbps".
            get { return string.Format("{0} Mbps", dataRate[26]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate26_IsHidden_ = true;
                }
                else
                {
                    DataRate26_IsHidden_ = false;
                }
                if (dataRate[26] != value)
                {
                    dataRate[26] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate26);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate26_IsHidden_
        {
            get { return dataRateIsHidden[26]; }
            set
            {
                // Suppresses a DataRate26_IsHidden_ report when the value is unchanged.
                if (value != dataRateIsHidden[26])
                {
                    dataRateIsHidden[26] = value;
                    base.OnPropertyChanged(() => DataRate26_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex27
        {
            // Returns mcsIndex[27] as stored, with no unit, unlike DataRate27.
            get { return mcsIndex[27]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex27_IsHidden_ = true;
                }
                else
                {
                    McsIndex27_IsHidden_ = false;
                }
                // The stored text for slot 27 may already be converted, so "nan" after "nan" still
                // counts as a change here.
                if (mcsIndex[27] != value)
                {
                    mcsIndex[27] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex27);
                }
            }
        }

        /// <summary>
        /// Flag for slot 27's MCS text; outside writes are overwritten by the next Update or Clear.
        /// </summary>
        [DoNotDisplay]
        public bool McsIndex27_IsHidden_
        {
            get { return mcsIndexIsHidden[27]; }
            set
            {
                if (value != mcsIndexIsHidden[27])
                {
                    mcsIndexIsHidden[27] = value;
                    base.OnPropertyChanged(() => McsIndex27_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate27
        {
            get { return string.Format("{0} Mbps", dataRate[27]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate27_IsHidden_ = true;
                }
                else
                {
                    DataRate27_IsHidden_ = false;
                }
                // Slot 27's rate is replaced only when the bare text differs from the input.
                if (dataRate[27] != value)
                {
                    dataRate[27] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate27);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate27_IsHidden_
        {
            get { return dataRateIsHidden[27]; }
            set
            {
                if (value != dataRateIsHidden[27])
                {
                    dataRateIsHidden[27] = value;
                    base.OnPropertyChanged(() => DataRate27_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Slot 28's MCS. Update assigns it from McsIndexUF[28] after the whole source array has
        /// been copied into McsIndexUF.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex28
        {
            get { return mcsIndex[28]; }
            private set
            {
                if (value == string.Empty)
                {
                    // An empty input hides slot 28 even if its text was already empty; the flag
                    // setter then finds no change and reports nothing.
                    McsIndex28_IsHidden_ = true;
                }
                else
                {
                    McsIndex28_IsHidden_ = false;
                }
                if (mcsIndex[28] != value)
                {
                    mcsIndex[28] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex28);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex28_IsHidden_
        {
            get { return mcsIndexIsHidden[28]; }
            set
            {
                if (value != mcsIndexIsHidden[28])
                {
                    // Stores a changed flag for slot 28's MCS just before reporting it.
                    mcsIndexIsHidden[28] = value;
                    base.OnPropertyChanged(() => McsIndex28_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate28
        {
            // Slot 28 reads "--- Mbps" once an Invalid or nan rate has been stored.
            get { return string.Format("{0} Mbps", dataRate[28]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate28_IsHidden_ = true;
                }
                else
                {
                    DataRate28_IsHidden_ = false;
                }
                if (dataRate[28] != value)
                {
                    dataRate[28] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate28);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate28_IsHidden_
        {
            get { return dataRateIsHidden[28]; }
            set
            {
                if (value != dataRateIsHidden[28])
                {
                    // Stores the new rate visibility for slot 28 only after the inequality check
                    // passes.
                    dataRateIsHidden[28] = value;
                    base.OnPropertyChanged(() => DataRate28_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex29
        {
            get { return mcsIndex[29]; }
            private set
            {
                // For slot 29, exact equality with string.Empty is the only test: null and
                // whitespace make the slot visible.
                if (value == string.Empty)
                {
                    McsIndex29_IsHidden_ = true;
                }
                else
                {
                    McsIndex29_IsHidden_ = false;
                }
                if (mcsIndex[29] != value)
                {
                    mcsIndex[29] = ChangeInvalidnan(value);
                    // Reports McsIndex29 after mcsIndex[29] has been updated, so reading the
                    // property then returns the new text.
                    base.OnPropertyChanged(() => McsIndex29);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex29_IsHidden_
        {
            get { return mcsIndexIsHidden[29]; }
            set
            {
                if (value != mcsIndexIsHidden[29])
                {
                    mcsIndexIsHidden[29] = value;
                    base.OnPropertyChanged(() => McsIndex29_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate29
        {
            // Slot 29's getter inserts the stored text between nothing and " Mbps": "2" reads "2
            // Mbps".
            get { return string.Format("{0} Mbps", dataRate[29]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate29_IsHidden_ = true;
                }
                else
                {
                    DataRate29_IsHidden_ = false;
                }
                // Input "Invalid" with stored "---" passes this check for slot 29's rate and
                // reports DataRate29 again.
                if (dataRate[29] != value)
                {
                    dataRate[29] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate29);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate29_IsHidden_
        {
            get { return dataRateIsHidden[29]; }
            set
            {
                if (value != dataRateIsHidden[29])
                {
                    dataRateIsHidden[29] = value;
                    base.OnPropertyChanged(() => DataRate29_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 30's MCS. The ReNaming text is shared with every slot, so the slot number appears
        /// only in the property name.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex30
        {
            get { return mcsIndex[30]; }
            private set
            {
                if (value == string.Empty)
                {
                    // Marks slot 30's MCS hidden on empty input; the flag setter ignores a write
                    // that matches the current value.
                    McsIndex30_IsHidden_ = true;
                }
                else
                {
                    McsIndex30_IsHidden_ = false;
                }
                if (mcsIndex[30] != value)
                {
                    mcsIndex[30] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex30);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex30_IsHidden_
        {
            get { return mcsIndexIsHidden[30]; }
            set
            {
                if (value != mcsIndexIsHidden[30])
                {
                    mcsIndexIsHidden[30] = value;
                    base.OnPropertyChanged(() => McsIndex30_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate30
        {
            // Slot 30's rate reads " Mbps" while dataRate[30] is empty, which is the state after
            // construction and Clear.
            get { return string.Format("{0} Mbps", dataRate[30]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate30_IsHidden_ = true;
                }
                else
                {
                    DataRate30_IsHidden_ = false;
                }
                if (dataRate[30] != value)
                {
                    dataRate[30] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate30);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate30_IsHidden_
        {
            get { return dataRateIsHidden[30]; }
            set
            {
                // The rate flag for slot 30 changes only on transitions between empty and
                // non-empty input.
                if (value != dataRateIsHidden[30])
                {
                    dataRateIsHidden[30] = value;
                    base.OnPropertyChanged(() => DataRate30_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex31
        {
            get { return mcsIndex[31]; }
            private set
            {
                // Slot 31's hide test runs before conversion, so input "nan" leaves the slot
                // visible showing "---".
                if (value == string.Empty)
                {
                    McsIndex31_IsHidden_ = true;
                }
                else
                {
                    McsIndex31_IsHidden_ = false;
                }
                if (mcsIndex[31] != value)
                {
                    // Slot 31 always stores the converted text; the stored value is never
                    // "Invalid" or "nan" after this line.
                    mcsIndex[31] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex31);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex31_IsHidden_
        {
            get { return mcsIndexIsHidden[31]; }
            set
            {
                if (value != mcsIndexIsHidden[31])
                {
                    mcsIndexIsHidden[31] = value;
                    base.OnPropertyChanged(() => McsIndex31_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate31
        {
            // Slot 31's rate getter reads dataRate[31] on every call, with no cached result.
            get { return string.Format("{0} Mbps", dataRate[31]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate31_IsHidden_ = true;
                }
                else
                {
                    DataRate31_IsHidden_ = false;
                }
                if (dataRate[31] != value)
                {
                    dataRate[31] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate31);
                }
            }
        }

        /// <summary>
        /// Rate visibility for slot 31, set separately from McsIndex31_IsHidden_.
        /// </summary>
        [DoNotDisplay]
        public bool DataRate31_IsHidden_
        {
            get { return dataRateIsHidden[31]; }
            set
            {
                if (value != dataRateIsHidden[31])
                {
                    dataRateIsHidden[31] = value;
                    base.OnPropertyChanged(() => DataRate31_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text of slot 32; only this group's properties touch mcsIndex[32].
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex32
        {
            get { return mcsIndex[32]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex32_IsHidden_ = true;
                }
                else
                {
                    McsIndex32_IsHidden_ = false;
                }
                // Slot 32 trace with stored "---" and input "---": equal, so nothing is stored or
                // reported.
                if (mcsIndex[32] != value)
                {
                    mcsIndex[32] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex32);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex32_IsHidden_
        {
            get { return mcsIndexIsHidden[32]; }
            set
            {
                if (value != mcsIndexIsHidden[32])
                {
                    mcsIndexIsHidden[32] = value;
                    base.OnPropertyChanged(() => McsIndex32_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate32
        {
            // A null in dataRate[32] reads " Mbps", the same as an empty one.
            get { return string.Format("{0} Mbps", dataRate[32]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate32_IsHidden_ = true;
                }
                else
                {
                    DataRate32_IsHidden_ = false;
                }
                if (dataRate[32] != value)
                {
                    dataRate[32] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate32);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate32_IsHidden_
        {
            get { return dataRateIsHidden[32]; }
            set
            {
                if (value != dataRateIsHidden[32])
                {
                    // Writes slot 32's rate visibility, then reports it.
                    dataRateIsHidden[32] = value;
                    base.OnPropertyChanged(() => DataRate32_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex33
        {
            get { return mcsIndex[33]; }
            private set
            {
                // An exactly empty McsIndexUF[33] hides the slot; any other value, null included,
                // shows it.
                if (value == string.Empty)
                {
                    McsIndex33_IsHidden_ = true;
                }
                else
                {
                    McsIndex33_IsHidden_ = false;
                }
                if (mcsIndex[33] != value)
                {
                    mcsIndex[33] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex33);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex33_IsHidden_
        {
            // Plain read of slot 33's MCS flag, which starts true.
            get { return mcsIndexIsHidden[33]; }
            set
            {
                if (value != mcsIndexIsHidden[33])
                {
                    mcsIndexIsHidden[33] = value;
                    base.OnPropertyChanged(() => McsIndex33_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate33
        {
            // Slot 33: "450" reads "450 Mbps".
            get { return string.Format("{0} Mbps", dataRate[33]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate33_IsHidden_ = true;
                }
                else
                {
                    DataRate33_IsHidden_ = false;
                }
                // Slot 33's rate is compared as bare text, so the unit added by the getter never
                // takes part in the comparison.
                if (dataRate[33] != value)
                {
                    dataRate[33] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate33);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate33_IsHidden_
        {
            get { return dataRateIsHidden[33]; }
            set
            {
                if (value != dataRateIsHidden[33])
                {
                    dataRateIsHidden[33] = value;
                    base.OnPropertyChanged(() => DataRate33_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 34's MCS; its private setter is reached only from Update and Clear.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex34
        {
            get { return mcsIndex[34]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex34_IsHidden_ = true;
                }
                else
                {
                    McsIndex34_IsHidden_ = false;
                }
                // For slot 34, "NaN" differs from "nan" both here and in ChangeInvalidnan, so it
                // is stored unchanged.
                if (mcsIndex[34] != value)
                {
                    mcsIndex[34] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex34);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex34_IsHidden_
        {
            get { return mcsIndexIsHidden[34]; }
            set
            {
                if (value != mcsIndexIsHidden[34])
                {
                    mcsIndexIsHidden[34] = value;
                    base.OnPropertyChanged(() => McsIndex34_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate34
        {
            // Slot 34's rate text with the unit appended; the stored entry stays unit-free.
            get { return string.Format("{0} Mbps", dataRate[34]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate34_IsHidden_ = true;
                }
                else
                {
                    DataRate34_IsHidden_ = false;
                }
                if (dataRate[34] != value)
                {
                    dataRate[34] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate34);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate34_IsHidden_
        {
            get { return dataRateIsHidden[34]; }
            set
            {
                // Rate flag for slot 34 is stored and reported only on change.
                if (value != dataRateIsHidden[34])
                {
                    dataRateIsHidden[34] = value;
                    base.OnPropertyChanged(() => DataRate34_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex35
        {
            get { return mcsIndex[35]; }
            private set
            {
                // Slot 35 hides on "" and shows on everything else.
                if (value == string.Empty)
                {
                    McsIndex35_IsHidden_ = true;
                }
                else
                {
                    McsIndex35_IsHidden_ = false;
                }
                if (mcsIndex[35] != value)
                {
                    // Converted text for slot 35 is written before the report, so listeners
                    // reading McsIndex35 get the replaced "---".
                    mcsIndex[35] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex35);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex35_IsHidden_
        {
            get { return mcsIndexIsHidden[35]; }
            set
            {
                if (value != mcsIndexIsHidden[35])
                {
                    mcsIndexIsHidden[35] = value;
                    base.OnPropertyChanged(() => McsIndex35_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate35
        {
            // Slot 35's rate after Clear reads " Mbps".
            get { return string.Format("{0} Mbps", dataRate[35]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate35_IsHidden_ = true;
                }
                else
                {
                    DataRate35_IsHidden_ = false;
                }
                if (dataRate[35] != value)
                {
                    dataRate[35] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate35);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate35_IsHidden_
        {
            get { return dataRateIsHidden[35]; }
            set
            {
                // Unchanged visibility for slot 35's rate raises nothing.
                if (value != dataRateIsHidden[35])
                {
                    dataRateIsHidden[35] = value;
                    base.OnPropertyChanged(() => DataRate35_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS of slot 36. A slot whose MCS is empty but whose rate is set shows only the rate,
        /// since the two flags are separate.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex36
        {
            get { return mcsIndex[36]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex36_IsHidden_ = true;
                }
                else
                {
                    McsIndex36_IsHidden_ = false;
                }
                // Slot 36 compares raw input with stored text; if they are equal, the setter does
                // no more work.
                if (mcsIndex[36] != value)
                {
                    mcsIndex[36] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex36);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex36_IsHidden_
        {
            get { return mcsIndexIsHidden[36]; }
            set
            {
                if (value != mcsIndexIsHidden[36])
                {
                    mcsIndexIsHidden[36] = value;
                    base.OnPropertyChanged(() => McsIndex36_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate36
        {
            // Slot 36's rate reads "--- Mbps" when the incoming rate was a marker.
            get { return string.Format("{0} Mbps", dataRate[36]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate36_IsHidden_ = true;
                }
                else
                {
                    DataRate36_IsHidden_ = false;
                }
                if (dataRate[36] != value)
                {
                    dataRate[36] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate36);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate36_IsHidden_
        {
            get { return dataRateIsHidden[36]; }
            set
            {
                if (value != dataRateIsHidden[36])
                {
                    // Assignment of slot 36's rate visibility, reached only when the value
                    // changes.
                    dataRateIsHidden[36] = value;
                    base.OnPropertyChanged(() => DataRate36_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex37
        {
            get { return mcsIndex[37]; }
            private set
            {
                // Slot 37's flag is computed from the raw input even when the text is unchanged.
                if (value == string.Empty)
                {
                    McsIndex37_IsHidden_ = true;
                }
                else
                {
                    McsIndex37_IsHidden_ = false;
                }
                if (mcsIndex[37] != value)
                {
                    // Slot 37 stores "---" for either marker.
                    mcsIndex[37] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex37);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex37_IsHidden_
        {
            get { return mcsIndexIsHidden[37]; }
            set
            {
                if (value != mcsIndexIsHidden[37])
                {
                    mcsIndexIsHidden[37] = value;
                    base.OnPropertyChanged(() => McsIndex37_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate37
        {
            // Each read of slot 37's rate formats dataRate[37] anew.
            get { return string.Format("{0} Mbps", dataRate[37]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate37_IsHidden_ = true;
                }
                else
                {
                    DataRate37_IsHidden_ = false;
                }
                if (dataRate[37] != value)
                {
                    dataRate[37] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate37);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate37_IsHidden_
        {
            get { return dataRateIsHidden[37]; }
            set
            {
                // Slot 37's rate flag guard avoids duplicate reports.
                if (value != dataRateIsHidden[37])
                {
                    dataRateIsHidden[37] = value;
                    base.OnPropertyChanged(() => DataRate37_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text for slot 38, which Update reads from McsIndexUF[38].
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex38
        {
            get { return mcsIndex[38]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex38_IsHidden_ = true;
                }
                else
                {
                    McsIndex38_IsHidden_ = false;
                }
                // "nan" repeated for slot 38 is re-reported, because stored "---" never equals the
                // raw "nan".
                if (mcsIndex[38] != value)
                {
                    mcsIndex[38] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex38);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex38_IsHidden_
        {
            get { return mcsIndexIsHidden[38]; }
            set
            {
                if (value != mcsIndexIsHidden[38])
                {
                    mcsIndexIsHidden[38] = value;
                    base.OnPropertyChanged(() => McsIndex38_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate38
        {
            // Slot 38: stored "7.2" reads "7.2 Mbps".
            get { return string.Format("{0} Mbps", dataRate[38]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate38_IsHidden_ = true;
                }
                else
                {
                    DataRate38_IsHidden_ = false;
                }
                if (dataRate[38] != value)
                {
                    dataRate[38] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate38);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate38_IsHidden_
        {
            get { return dataRateIsHidden[38]; }
            set
            {
                if (value != dataRateIsHidden[38])
                {
                    // Stores slot 38's rate visibility ahead of the report.
                    dataRateIsHidden[38] = value;
                    base.OnPropertyChanged(() => DataRate38_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex39
        {
            get { return mcsIndex[39]; }
            private set
            {
                // Whitespace from McsIndexUF[39] is not empty and keeps slot 39 visible.
                if (value == string.Empty)
                {
                    McsIndex39_IsHidden_ = true;
                }
                else
                {
                    McsIndex39_IsHidden_ = false;
                }
                if (mcsIndex[39] != value)
                {
                    mcsIndex[39] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex39);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex39_IsHidden_
        {
            // Reads slot 39's MCS visibility directly from mcsIndexIsHidden[39].
            get { return mcsIndexIsHidden[39]; }
            set
            {
                if (value != mcsIndexIsHidden[39])
                {
                    mcsIndexIsHidden[39] = value;
                    base.OnPropertyChanged(() => McsIndex39_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate39
        {
            // Slot 39's rate getter never yields "", even for an empty slot.
            get { return string.Format("{0} Mbps", dataRate[39]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate39_IsHidden_ = true;
                }
                else
                {
                    DataRate39_IsHidden_ = false;
                }
                // Slot 39's bare rate and the raw input are compared before any conversion.
                if (dataRate[39] != value)
                {
                    dataRate[39] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate39);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate39_IsHidden_
        {
            get { return dataRateIsHidden[39]; }
            set
            {
                if (value != dataRateIsHidden[39])
                {
                    dataRateIsHidden[39] = value;
                    base.OnPropertyChanged(() => DataRate39_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 40's MCS; every literal 40 in this group must match for reads and reports to line
        /// up.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex40
        {
            get { return mcsIndex[40]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex40_IsHidden_ = true;
                }
                else
                {
                    McsIndex40_IsHidden_ = false;
                }
                // Slot 40 trace with stored "" and input "Invalid": the flag becomes false, ""
                // differs, "---" is stored and McsIndex40 is reported.
                if (mcsIndex[40] != value)
                {
                    mcsIndex[40] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex40);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex40_IsHidden_
        {
            get { return mcsIndexIsHidden[40]; }
            set
            {
                if (value != mcsIndexIsHidden[40])
                {
                    mcsIndexIsHidden[40] = value;
                    base.OnPropertyChanged(() => McsIndex40_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate40
        {
            // Slot 40's rate with stored "---" reads "--- Mbps".
            get { return string.Format("{0} Mbps", dataRate[40]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate40_IsHidden_ = true;
                }
                else
                {
                    DataRate40_IsHidden_ = false;
                }
                if (dataRate[40] != value)
                {
                    dataRate[40] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate40);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate40_IsHidden_
        {
            get { return dataRateIsHidden[40]; }
            set
            {
                // No store or report for slot 40's rate flag when it is unchanged.
                if (value != dataRateIsHidden[40])
                {
                    dataRateIsHidden[40] = value;
                    base.OnPropertyChanged(() => DataRate40_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex41
        {
            get { return mcsIndex[41]; }
            private set
            {
                // Slot 41's visibility depends only on whether the input is exactly "".
                if (value == string.Empty)
                {
                    McsIndex41_IsHidden_ = true;
                }
                else
                {
                    McsIndex41_IsHidden_ = false;
                }
                if (mcsIndex[41] != value)
                {
                    // The converted text for slot 41 replaces the old value in mcsIndex[41].
                    mcsIndex[41] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex41);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex41_IsHidden_
        {
            get { return mcsIndexIsHidden[41]; }
            set
            {
                if (value != mcsIndexIsHidden[41])
                {
                    mcsIndexIsHidden[41] = value;
                    base.OnPropertyChanged(() => McsIndex41_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate41
        {
            // Slot 41's rate: the unit is added on read, not stored.
            get { return string.Format("{0} Mbps", dataRate[41]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate41_IsHidden_ = true;
                }
                else
                {
                    DataRate41_IsHidden_ = false;
                }
                if (dataRate[41] != value)
                {
                    dataRate[41] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate41);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate41_IsHidden_
        {
            get { return dataRateIsHidden[41]; }
            set
            {
                // Slot 41's rate flag changes and is reported only on a real transition.
                if (value != dataRateIsHidden[41])
                {
                    dataRateIsHidden[41] = value;
                    base.OnPropertyChanged(() => DataRate41_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS of slot 42. Update writes it before DataRate42, following the index order of its
        /// assignments.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex42
        {
            get { return mcsIndex[42]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex42_IsHidden_ = true;
                }
                else
                {
                    McsIndex42_IsHidden_ = false;
                }
                // Equal raw input and stored text end slot 42's setter without a report.
                if (mcsIndex[42] != value)
                {
                    mcsIndex[42] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex42);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex42_IsHidden_
        {
            get { return mcsIndexIsHidden[42]; }
            set
            {
                if (value != mcsIndexIsHidden[42])
                {
                    mcsIndexIsHidden[42] = value;
                    base.OnPropertyChanged(() => McsIndex42_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate42
        {
            // Slot 42's rate after construction reads " Mbps".
            get { return string.Format("{0} Mbps", dataRate[42]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate42_IsHidden_ = true;
                }
                else
                {
                    DataRate42_IsHidden_ = false;
                }
                if (dataRate[42] != value)
                {
                    dataRate[42] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate42);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate42_IsHidden_
        {
            get { return dataRateIsHidden[42]; }
            set
            {
                if (value != dataRateIsHidden[42])
                {
                    // Writes slot 42's rate visibility once the guard passes.
                    dataRateIsHidden[42] = value;
                    base.OnPropertyChanged(() => DataRate42_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex43
        {
            get { return mcsIndex[43]; }
            private set
            {
                // Slot 43 hides on exact "" only; "---" shows.
                if (value == string.Empty)
                {
                    McsIndex43_IsHidden_ = true;
                }
                else
                {
                    McsIndex43_IsHidden_ = false;
                }
                if (mcsIndex[43] != value)
                {
                    mcsIndex[43] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex43);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex43_IsHidden_
        {
            // Slot 43's MCS flag, starting true from the constructor.
            get { return mcsIndexIsHidden[43]; }
            set
            {
                if (value != mcsIndexIsHidden[43])
                {
                    mcsIndexIsHidden[43] = value;
                    base.OnPropertyChanged(() => McsIndex43_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate43
        {
            // Slot 43: stored "65" reads "65 Mbps".
            get { return string.Format("{0} Mbps", dataRate[43]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate43_IsHidden_ = true;
                }
                else
                {
                    DataRate43_IsHidden_ = false;
                }
                // Slot 43's setter compares unformatted text, so passing formatted text would
                // double the unit on read.
                if (dataRate[43] != value)
                {
                    dataRate[43] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate43);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate43_IsHidden_
        {
            get { return dataRateIsHidden[43]; }
            set
            {
                if (value != dataRateIsHidden[43])
                {
                    dataRateIsHidden[43] = value;
                    base.OnPropertyChanged(() => DataRate43_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 44's MCS can be read but not assigned from outside this class.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex44
        {
            get { return mcsIndex[44]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex44_IsHidden_ = true;
                }
                else
                {
                    McsIndex44_IsHidden_ = false;
                }
                // For slot 44, a marker input after a stored "---" still passes here and reports
                // again.
                if (mcsIndex[44] != value)
                {
                    mcsIndex[44] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex44);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex44_IsHidden_
        {
            get { return mcsIndexIsHidden[44]; }
            set
            {
                if (value != mcsIndexIsHidden[44])
                {
                    mcsIndexIsHidden[44] = value;
                    base.OnPropertyChanged(() => McsIndex44_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate44
        {
            // Slot 44's rate getter inserts null as empty text, giving " Mbps".
            get { return string.Format("{0} Mbps", dataRate[44]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate44_IsHidden_ = true;
                }
                else
                {
                    DataRate44_IsHidden_ = false;
                }
                if (dataRate[44] != value)
                {
                    dataRate[44] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate44);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate44_IsHidden_
        {
            get { return dataRateIsHidden[44]; }
            set
            {
                // Slot 44's rate flag stays unreported when unchanged.
                if (value != dataRateIsHidden[44])
                {
                    dataRateIsHidden[44] = value;
                    base.OnPropertyChanged(() => DataRate44_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex45
        {
            get { return mcsIndex[45]; }
            private set
            {
                // Null for slot 45 counts as content: the flag goes false and null is stored.
                if (value == string.Empty)
                {
                    McsIndex45_IsHidden_ = true;
                }
                else
                {
                    McsIndex45_IsHidden_ = false;
                }
                if (mcsIndex[45] != value)
                {
                    // Slot 45 stores the result of ChangeInvalidnan, never the raw marker.
                    mcsIndex[45] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex45);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex45_IsHidden_
        {
            get { return mcsIndexIsHidden[45]; }
            set
            {
                if (value != mcsIndexIsHidden[45])
                {
                    mcsIndexIsHidden[45] = value;
                    base.OnPropertyChanged(() => McsIndex45_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate45
        {
            // Slot 45's rate reads "--- Mbps" after a nan rate.
            get { return string.Format("{0} Mbps", dataRate[45]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate45_IsHidden_ = true;
                }
                else
                {
                    DataRate45_IsHidden_ = false;
                }
                if (dataRate[45] != value)
                {
                    dataRate[45] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate45);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate45_IsHidden_
        {
            get { return dataRateIsHidden[45]; }
            set
            {
                // Guarded write of slot 45's rate visibility.
                if (value != dataRateIsHidden[45])
                {
                    dataRateIsHidden[45] = value;
                    base.OnPropertyChanged(() => DataRate45_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 46's MCS. Clear gives it "" and hides it; Update gives it McsIndexUF[46].
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex46
        {
            get { return mcsIndex[46]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex46_IsHidden_ = true;
                }
                else
                {
                    McsIndex46_IsHidden_ = false;
                }
                // Slot 46 trace with stored "4" and input "4": equal, so nothing changes and
                // nothing is reported.
                if (mcsIndex[46] != value)
                {
                    mcsIndex[46] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex46);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex46_IsHidden_
        {
            get { return mcsIndexIsHidden[46]; }
            set
            {
                if (value != mcsIndexIsHidden[46])
                {
                    mcsIndexIsHidden[46] = value;
                    base.OnPropertyChanged(() => McsIndex46_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate46
        {
            // Slot 46's rate with stored "26" reads "26 Mbps".
            get { return string.Format("{0} Mbps", dataRate[46]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate46_IsHidden_ = true;
                }
                else
                {
                    DataRate46_IsHidden_ = false;
                }
                if (dataRate[46] != value)
                {
                    dataRate[46] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate46);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate46_IsHidden_
        {
            get { return dataRateIsHidden[46]; }
            set
            {
                // Slot 46's rate flag changes only between empty and non-empty input.
                if (value != dataRateIsHidden[46])
                {
                    dataRateIsHidden[46] = value;
                    base.OnPropertyChanged(() => DataRate46_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex47
        {
            get { return mcsIndex[47]; }
            private set
            {
                // Slot 47's flag is set first; the text step follows.
                if (value == string.Empty)
                {
                    McsIndex47_IsHidden_ = true;
                }
                else
                {
                    McsIndex47_IsHidden_ = false;
                }
                if (mcsIndex[47] != value)
                {
                    // Converted text for slot 47 goes into mcsIndex[47].
                    mcsIndex[47] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex47);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex47_IsHidden_
        {
            get { return mcsIndexIsHidden[47]; }
            set
            {
                if (value != mcsIndexIsHidden[47])
                {
                    mcsIndexIsHidden[47] = value;
                    base.OnPropertyChanged(() => McsIndex47_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate47
        {
            // Slot 47's getter always adds " Mbps" to the bare text.
            get { return string.Format("{0} Mbps", dataRate[47]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate47_IsHidden_ = true;
                }
                else
                {
                    DataRate47_IsHidden_ = false;
                }
                if (dataRate[47] != value)
                {
                    dataRate[47] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate47);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate47_IsHidden_
        {
            get { return dataRateIsHidden[47]; }
            set
            {
                // No report for slot 47's rate flag unless it changes.
                if (value != dataRateIsHidden[47])
                {
                    dataRateIsHidden[47] = value;
                    base.OnPropertyChanged(() => DataRate47_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text of slot 48; all its state lives at index 48 of the MCS arrays.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex48
        {
            get { return mcsIndex[48]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex48_IsHidden_ = true;
                }
                else
                {
                    McsIndex48_IsHidden_ = false;
                }
                // For slot 48, a stored "---" and an incoming "Invalid" differ, so the marker is
                // re-reported.
                if (mcsIndex[48] != value)
                {
                    mcsIndex[48] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex48);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex48_IsHidden_
        {
            get { return mcsIndexIsHidden[48]; }
            set
            {
                if (value != mcsIndexIsHidden[48])
                {
                    mcsIndexIsHidden[48] = value;
                    base.OnPropertyChanged(() => McsIndex48_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate48
        {
            // Slot 48's rate reads " Mbps" after Clear.
            get { return string.Format("{0} Mbps", dataRate[48]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate48_IsHidden_ = true;
                }
                else
                {
                    DataRate48_IsHidden_ = false;
                }
                if (dataRate[48] != value)
                {
                    dataRate[48] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate48);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate48_IsHidden_
        {
            get { return dataRateIsHidden[48]; }
            set
            {
                if (value != dataRateIsHidden[48])
                {
                    // Stores slot 48's rate visibility just before the report.
                    dataRateIsHidden[48] = value;
                    base.OnPropertyChanged(() => DataRate48_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex49
        {
            get { return mcsIndex[49]; }
            private set
            {
                // Slot 49 hides only when McsIndexUF[49] is exactly "".
                if (value == string.Empty)
                {
                    McsIndex49_IsHidden_ = true;
                }
                else
                {
                    McsIndex49_IsHidden_ = false;
                }
                if (mcsIndex[49] != value)
                {
                    mcsIndex[49] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex49);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex49_IsHidden_
        {
            // Direct read of slot 49's MCS flag.
            get { return mcsIndexIsHidden[49]; }
            set
            {
                if (value != mcsIndexIsHidden[49])
                {
                    mcsIndexIsHidden[49] = value;
                    base.OnPropertyChanged(() => McsIndex49_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate49
        {
            // Slot 49: "117" reads "117 Mbps".
            get { return string.Format("{0} Mbps", dataRate[49]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate49_IsHidden_ = true;
                }
                else
                {
                    DataRate49_IsHidden_ = false;
                }
                // Slot 49's rate is replaced only when the raw input differs from the bare stored
                // text.
                if (dataRate[49] != value)
                {
                    dataRate[49] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate49);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate49_IsHidden_
        {
            get { return dataRateIsHidden[49]; }
            set
            {
                if (value != dataRateIsHidden[49])
                {
                    dataRateIsHidden[49] = value;
                    base.OnPropertyChanged(() => DataRate49_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 50's MCS. Update and Clear write it through this private setter, keeping text and
        /// flag together.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex50
        {
            get { return mcsIndex[50]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex50_IsHidden_ = true;
                }
                else
                {
                    McsIndex50_IsHidden_ = false;
                }
                // Equal text for slot 50 ends the setter with only the flag step done.
                if (mcsIndex[50] != value)
                {
                    mcsIndex[50] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex50);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex50_IsHidden_
        {
            get { return mcsIndexIsHidden[50]; }
            set
            {
                if (value != mcsIndexIsHidden[50])
                {
                    mcsIndexIsHidden[50] = value;
                    base.OnPropertyChanged(() => McsIndex50_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate50
        {
            // Slot 50's rate reads "--- Mbps" after an Invalid input.
            get { return string.Format("{0} Mbps", dataRate[50]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate50_IsHidden_ = true;
                }
                else
                {
                    DataRate50_IsHidden_ = false;
                }
                if (dataRate[50] != value)
                {
                    dataRate[50] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate50);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate50_IsHidden_
        {
            get { return dataRateIsHidden[50]; }
            set
            {
                // Unchanged rate visibility for slot 50 raises no report.
                if (value != dataRateIsHidden[50])
                {
                    dataRateIsHidden[50] = value;
                    base.OnPropertyChanged(() => DataRate50_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex51
        {
            get { return mcsIndex[51]; }
            private set
            {
                // Slot 51's "nan" stays visible as "---", because only "" hides.
                if (value == string.Empty)
                {
                    McsIndex51_IsHidden_ = true;
                }
                else
                {
                    McsIndex51_IsHidden_ = false;
                }
                if (mcsIndex[51] != value)
                {
                    // Slot 51 stores the converted text.
                    mcsIndex[51] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex51);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex51_IsHidden_
        {
            get { return mcsIndexIsHidden[51]; }
            set
            {
                if (value != mcsIndexIsHidden[51])
                {
                    mcsIndexIsHidden[51] = value;
                    base.OnPropertyChanged(() => McsIndex51_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate51
        {
            // Slot 51's rate text is built on each read from dataRate[51].
            get { return string.Format("{0} Mbps", dataRate[51]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate51_IsHidden_ = true;
                }
                else
                {
                    DataRate51_IsHidden_ = false;
                }
                if (dataRate[51] != value)
                {
                    dataRate[51] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate51);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate51_IsHidden_
        {
            get { return dataRateIsHidden[51]; }
            set
            {
                // Guard for slot 51's rate flag.
                if (value != dataRateIsHidden[51])
                {
                    dataRateIsHidden[51] = value;
                    base.OnPropertyChanged(() => DataRate51_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS of slot 52; Update reads McsIndexUF[52] for it.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex52
        {
            get { return mcsIndex[52]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex52_IsHidden_ = true;
                }
                else
                {
                    McsIndex52_IsHidden_ = false;
                }
                // Slot 52 trace with stored "---" and input "nan": they differ, so "---" is stored
                // again and McsIndex52 is reported.
                if (mcsIndex[52] != value)
                {
                    mcsIndex[52] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex52);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex52_IsHidden_
        {
            get { return mcsIndexIsHidden[52]; }
            set
            {
                if (value != mcsIndexIsHidden[52])
                {
                    mcsIndexIsHidden[52] = value;
                    base.OnPropertyChanged(() => McsIndex52_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate52
        {
            // Slot 52's empty rate reads " Mbps".
            get { return string.Format("{0} Mbps", dataRate[52]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate52_IsHidden_ = true;
                }
                else
                {
                    DataRate52_IsHidden_ = false;
                }
                if (dataRate[52] != value)
                {
                    dataRate[52] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate52);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate52_IsHidden_
        {
            get { return dataRateIsHidden[52]; }
            set
            {
                if (value != dataRateIsHidden[52])
                {
                    // Writes slot 52's rate visibility on change.
                    dataRateIsHidden[52] = value;
                    base.OnPropertyChanged(() => DataRate52_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex53
        {
            get { return mcsIndex[53]; }
            private set
            {
                // Slot 53: "" hides, and anything else, null included, shows.
                if (value == string.Empty)
                {
                    McsIndex53_IsHidden_ = true;
                }
                else
                {
                    McsIndex53_IsHidden_ = false;
                }
                if (mcsIndex[53] != value)
                {
                    mcsIndex[53] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex53);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex53_IsHidden_
        {
            // Slot 53's MCS flag, true from construction until non-empty text arrives.
            get { return mcsIndexIsHidden[53]; }
            set
            {
                if (value != mcsIndexIsHidden[53])
                {
                    mcsIndexIsHidden[53] = value;
                    base.OnPropertyChanged(() => McsIndex53_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate53
        {
            // Slot 53: "39" reads "39 Mbps".
            get { return string.Format("{0} Mbps", dataRate[53]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate53_IsHidden_ = true;
                }
                else
                {
                    DataRate53_IsHidden_ = false;
                }
                // Slot 53's rate check uses the bare stored text.
                if (dataRate[53] != value)
                {
                    dataRate[53] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate53);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate53_IsHidden_
        {
            get { return dataRateIsHidden[53]; }
            set
            {
                if (value != dataRateIsHidden[53])
                {
                    dataRateIsHidden[53] = value;
                    base.OnPropertyChanged(() => DataRate53_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 54's MCS; every reference in this group uses index 54.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex54
        {
            get { return mcsIndex[54]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex54_IsHidden_ = true;
                }
                else
                {
                    McsIndex54_IsHidden_ = false;
                }
                // Slot 54's setter stops here when the raw input equals the stored text.
                if (mcsIndex[54] != value)
                {
                    mcsIndex[54] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex54);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex54_IsHidden_
        {
            get { return mcsIndexIsHidden[54]; }
            set
            {
                if (value != mcsIndexIsHidden[54])
                {
                    mcsIndexIsHidden[54] = value;
                    base.OnPropertyChanged(() => McsIndex54_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate54
        {
            // Slot 54's rate with a null stored value reads " Mbps".
            get { return string.Format("{0} Mbps", dataRate[54]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate54_IsHidden_ = true;
                }
                else
                {
                    DataRate54_IsHidden_ = false;
                }
                if (dataRate[54] != value)
                {
                    dataRate[54] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate54);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate54_IsHidden_
        {
            get { return dataRateIsHidden[54]; }
            set
            {
                // Slot 54's rate flag is reported only when it changes.
                if (value != dataRateIsHidden[54])
                {
                    dataRateIsHidden[54] = value;
                    base.OnPropertyChanged(() => DataRate54_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex55
        {
            get { return mcsIndex[55]; }
            private set
            {
                // Slot 55's visibility is set from the raw input before conversion.
                if (value == string.Empty)
                {
                    McsIndex55_IsHidden_ = true;
                }
                else
                {
                    McsIndex55_IsHidden_ = false;
                }
                if (mcsIndex[55] != value)
                {
                    // Slot 55 stores "---" in place of "Invalid" or "nan".
                    mcsIndex[55] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex55);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex55_IsHidden_
        {
            get { return mcsIndexIsHidden[55]; }
            set
            {
                if (value != mcsIndexIsHidden[55])
                {
                    mcsIndexIsHidden[55] = value;
                    base.OnPropertyChanged(() => McsIndex55_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate55
        {
            // Slot 55's rate getter appends " Mbps" every time.
            get { return string.Format("{0} Mbps", dataRate[55]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate55_IsHidden_ = true;
                }
                else
                {
                    DataRate55_IsHidden_ = false;
                }
                if (dataRate[55] != value)
                {
                    dataRate[55] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate55);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate55_IsHidden_
        {
            get { return dataRateIsHidden[55]; }
            set
            {
                // Guarded store for slot 55's rate flag.
                if (value != dataRateIsHidden[55])
                {
                    dataRateIsHidden[55] = value;
                    base.OnPropertyChanged(() => DataRate55_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text of slot 56. After Update, McsIndexUF[56] holds the raw input, while this
        /// property holds it converted.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex56
        {
            get { return mcsIndex[56]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex56_IsHidden_ = true;
                }
                else
                {
                    McsIndex56_IsHidden_ = false;
                }
                // Slot 56's repeated markers are re-reported, since the stored "---" never equals
                // the raw marker.
                if (mcsIndex[56] != value)
                {
                    mcsIndex[56] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex56);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex56_IsHidden_
        {
            get { return mcsIndexIsHidden[56]; }
            set
            {
                if (value != mcsIndexIsHidden[56])
                {
                    mcsIndexIsHidden[56] = value;
                    base.OnPropertyChanged(() => McsIndex56_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate56
        {
            // Slot 56's rate "---" reads "--- Mbps".
            get { return string.Format("{0} Mbps", dataRate[56]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate56_IsHidden_ = true;
                }
                else
                {
                    DataRate56_IsHidden_ = false;
                }
                if (dataRate[56] != value)
                {
                    dataRate[56] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate56);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate56_IsHidden_
        {
            get { return dataRateIsHidden[56]; }
            set
            {
                // Slot 56's rate flag changes only on transitions.
                if (value != dataRateIsHidden[56])
                {
                    dataRateIsHidden[56] = value;
                    base.OnPropertyChanged(() => DataRate56_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex57
        {
            get { return mcsIndex[57]; }
            private set
            {
                // Slot 57 hides only for exact "".
                if (value == string.Empty)
                {
                    McsIndex57_IsHidden_ = true;
                }
                else
                {
                    McsIndex57_IsHidden_ = false;
                }
                if (mcsIndex[57] != value)
                {
                    mcsIndex[57] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex57);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex57_IsHidden_
        {
            // Reads slot 57's MCS flag without recomputing it.
            get { return mcsIndexIsHidden[57]; }
            set
            {
                if (value != mcsIndexIsHidden[57])
                {
                    mcsIndexIsHidden[57] = value;
                    base.OnPropertyChanged(() => McsIndex57_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate57
        {
            // Slot 57: "135" reads "135 Mbps".
            get { return string.Format("{0} Mbps", dataRate[57]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate57_IsHidden_ = true;
                }
                else
                {
                    DataRate57_IsHidden_ = false;
                }
                // Slot 57's rate is compared without the unit.
                if (dataRate[57] != value)
                {
                    dataRate[57] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate57);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate57_IsHidden_
        {
            get { return dataRateIsHidden[57]; }
            set
            {
                if (value != dataRateIsHidden[57])
                {
                    dataRateIsHidden[57] = value;
                    base.OnPropertyChanged(() => DataRate57_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 58's MCS, written only from inside this class.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex58
        {
            get { return mcsIndex[58]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex58_IsHidden_ = true;
                }
                else
                {
                    McsIndex58_IsHidden_ = false;
                }
                // Slot 58 trace with stored "" and input "": equal, so Clear reports nothing for
                // an already empty slot.
                if (mcsIndex[58] != value)
                {
                    mcsIndex[58] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex58);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex58_IsHidden_
        {
            get { return mcsIndexIsHidden[58]; }
            set
            {
                if (value != mcsIndexIsHidden[58])
                {
                    mcsIndexIsHidden[58] = value;
                    base.OnPropertyChanged(() => McsIndex58_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate58
        {
            // Slot 58's rate reads " Mbps" while empty.
            get { return string.Format("{0} Mbps", dataRate[58]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate58_IsHidden_ = true;
                }
                else
                {
                    DataRate58_IsHidden_ = false;
                }
                if (dataRate[58] != value)
                {
                    dataRate[58] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate58);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate58_IsHidden_
        {
            get { return dataRateIsHidden[58]; }
            set
            {
                // No report for slot 58's rate flag unless it changes.
                if (value != dataRateIsHidden[58])
                {
                    dataRateIsHidden[58] = value;
                    base.OnPropertyChanged(() => DataRate58_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex59
        {
            get { return mcsIndex[59]; }
            private set
            {
                // Slot 59 treats null and whitespace as content.
                if (value == string.Empty)
                {
                    McsIndex59_IsHidden_ = true;
                }
                else
                {
                    McsIndex59_IsHidden_ = false;
                }
                if (mcsIndex[59] != value)
                {
                    // Slot 59 stores the converted input.
                    mcsIndex[59] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex59);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex59_IsHidden_
        {
            get { return mcsIndexIsHidden[59]; }
            set
            {
                if (value != mcsIndexIsHidden[59])
                {
                    mcsIndexIsHidden[59] = value;
                    base.OnPropertyChanged(() => McsIndex59_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate59
        {
            // Slot 59's rate is formatted afresh on every read.
            get { return string.Format("{0} Mbps", dataRate[59]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate59_IsHidden_ = true;
                }
                else
                {
                    DataRate59_IsHidden_ = false;
                }
                if (dataRate[59] != value)
                {
                    dataRate[59] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate59);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate59_IsHidden_
        {
            get { return dataRateIsHidden[59]; }
            set
            {
                // Guard for slot 59's rate visibility.
                if (value != dataRateIsHidden[59])
                {
                    dataRateIsHidden[59] = value;
                    base.OnPropertyChanged(() => DataRate59_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS of slot 60, assigned by Update from McsIndexUF[60].
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex60
        {
            get { return mcsIndex[60]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex60_IsHidden_ = true;
                }
                else
                {
                    McsIndex60_IsHidden_ = false;
                }
                // Slot 60's setter reports only when the raw input differs from the stored text.
                if (mcsIndex[60] != value)
                {
                    mcsIndex[60] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex60);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex60_IsHidden_
        {
            get { return mcsIndexIsHidden[60]; }
            set
            {
                if (value != mcsIndexIsHidden[60])
                {
                    mcsIndexIsHidden[60] = value;
                    base.OnPropertyChanged(() => McsIndex60_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate60
        {
            // Slot 60: stored "6" reads "6 Mbps".
            get { return string.Format("{0} Mbps", dataRate[60]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate60_IsHidden_ = true;
                }
                else
                {
                    DataRate60_IsHidden_ = false;
                }
                if (dataRate[60] != value)
                {
                    dataRate[60] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate60);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate60_IsHidden_
        {
            get { return dataRateIsHidden[60]; }
            set
            {
                // Slot 60's rate flag changes only between empty and non-empty input.
                if (value != dataRateIsHidden[60])
                {
                    dataRateIsHidden[60] = value;
                    base.OnPropertyChanged(() => DataRate60_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex61
        {
            get { return mcsIndex[61]; }
            private set
            {
                // Slot 61's flag is set from the raw input, whether or not the text changes.
                if (value == string.Empty)
                {
                    McsIndex61_IsHidden_ = true;
                }
                else
                {
                    McsIndex61_IsHidden_ = false;
                }
                if (mcsIndex[61] != value)
                {
                    // Converted text for slot 61 replaces mcsIndex[61].
                    mcsIndex[61] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex61);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex61_IsHidden_
        {
            get { return mcsIndexIsHidden[61]; }
            set
            {
                if (value != mcsIndexIsHidden[61])
                {
                    mcsIndexIsHidden[61] = value;
                    base.OnPropertyChanged(() => McsIndex61_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate61
        {
            // Slot 61's rate reads "--- Mbps" after a marker input.
            get { return string.Format("{0} Mbps", dataRate[61]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate61_IsHidden_ = true;
                }
                else
                {
                    DataRate61_IsHidden_ = false;
                }
                if (dataRate[61] != value)
                {
                    dataRate[61] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate61);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate61_IsHidden_
        {
            get { return dataRateIsHidden[61]; }
            set
            {
                // Unchanged visibility for slot 61's rate is not reported.
                if (value != dataRateIsHidden[61])
                {
                    dataRateIsHidden[61] = value;
                    base.OnPropertyChanged(() => DataRate61_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 62's MCS; its literal index 62 appears in every access and report in this group.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex62
        {
            get { return mcsIndex[62]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex62_IsHidden_ = true;
                }
                else
                {
                    McsIndex62_IsHidden_ = false;
                }
                // For slot 62, a "---" already stored and an incoming "nan" differ, so the text is
                // reported again.
                if (mcsIndex[62] != value)
                {
                    mcsIndex[62] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex62);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex62_IsHidden_
        {
            get { return mcsIndexIsHidden[62]; }
            set
            {
                if (value != mcsIndexIsHidden[62])
                {
                    mcsIndexIsHidden[62] = value;
                    base.OnPropertyChanged(() => McsIndex62_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate62
        {
            // Slot 62's rate reads " Mbps" when empty.
            get { return string.Format("{0} Mbps", dataRate[62]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate62_IsHidden_ = true;
                }
                else
                {
                    DataRate62_IsHidden_ = false;
                }
                if (dataRate[62] != value)
                {
                    dataRate[62] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate62);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate62_IsHidden_
        {
            get { return dataRateIsHidden[62]; }
            set
            {
                if (value != dataRateIsHidden[62])
                {
                    // Stores slot 62's rate visibility before reporting it.
                    dataRateIsHidden[62] = value;
                    base.OnPropertyChanged(() => DataRate62_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex63
        {
            get { return mcsIndex[63]; }
            private set
            {
                // Slot 63 hides only on exactly "".
                if (value == string.Empty)
                {
                    McsIndex63_IsHidden_ = true;
                }
                else
                {
                    McsIndex63_IsHidden_ = false;
                }
                if (mcsIndex[63] != value)
                {
                    mcsIndex[63] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex63);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex63_IsHidden_
        {
            // Slot 63's MCS flag, true from construction.
            get { return mcsIndexIsHidden[63]; }
            set
            {
                if (value != mcsIndexIsHidden[63])
                {
                    mcsIndexIsHidden[63] = value;
                    base.OnPropertyChanged(() => McsIndex63_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate63
        {
            // Slot 63: "240" reads "240 Mbps".
            get { return string.Format("{0} Mbps", dataRate[63]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate63_IsHidden_ = true;
                }
                else
                {
                    DataRate63_IsHidden_ = false;
                }
                // Slot 63's check compares bare rate text with the raw input.
                if (dataRate[63] != value)
                {
                    dataRate[63] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate63);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate63_IsHidden_
        {
            get { return dataRateIsHidden[63]; }
            set
            {
                if (value != dataRateIsHidden[63])
                {
                    dataRateIsHidden[63] = value;
                    base.OnPropertyChanged(() => DataRate63_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS text of slot 64, written by Update and Clear only.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex64
        {
            get { return mcsIndex[64]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex64_IsHidden_ = true;
                }
                else
                {
                    McsIndex64_IsHidden_ = false;
                }
                // Slot 64 trace with stored "9" and input "": the flag becomes true, "9" differs,
                // so "" is stored and reported.
                if (mcsIndex[64] != value)
                {
                    mcsIndex[64] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex64);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex64_IsHidden_
        {
            get { return mcsIndexIsHidden[64]; }
            set
            {
                if (value != mcsIndexIsHidden[64])
                {
                    mcsIndexIsHidden[64] = value;
                    base.OnPropertyChanged(() => McsIndex64_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate64
        {
            // Slot 64's rate with "---" stored reads "--- Mbps".
            get { return string.Format("{0} Mbps", dataRate[64]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate64_IsHidden_ = true;
                }
                else
                {
                    DataRate64_IsHidden_ = false;
                }
                if (dataRate[64] != value)
                {
                    dataRate[64] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate64);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate64_IsHidden_
        {
            get { return dataRateIsHidden[64]; }
            set
            {
                // Slot 64's rate flag is reported only when changed.
                if (value != dataRateIsHidden[64])
                {
                    dataRateIsHidden[64] = value;
                    base.OnPropertyChanged(() => DataRate64_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex65
        {
            get { return mcsIndex[65]; }
            private set
            {
                // Slot 65's whitespace input keeps the slot visible.
                if (value == string.Empty)
                {
                    McsIndex65_IsHidden_ = true;
                }
                else
                {
                    McsIndex65_IsHidden_ = false;
                }
                if (mcsIndex[65] != value)
                {
                    // Slot 65 stores the text returned by ChangeInvalidnan.
                    mcsIndex[65] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex65);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex65_IsHidden_
        {
            get { return mcsIndexIsHidden[65]; }
            set
            {
                if (value != mcsIndexIsHidden[65])
                {
                    mcsIndexIsHidden[65] = value;
                    base.OnPropertyChanged(() => McsIndex65_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate65
        {
            // Slot 65's rate getter adds the unit on every read.
            get { return string.Format("{0} Mbps", dataRate[65]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate65_IsHidden_ = true;
                }
                else
                {
                    DataRate65_IsHidden_ = false;
                }
                if (dataRate[65] != value)
                {
                    dataRate[65] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate65);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate65_IsHidden_
        {
            get { return dataRateIsHidden[65]; }
            set
            {
                // Guarded write for slot 65's rate flag.
                if (value != dataRateIsHidden[65])
                {
                    dataRateIsHidden[65] = value;
                    base.OnPropertyChanged(() => DataRate65_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 66's MCS. Its flag and its text are reported separately, flag first.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex66
        {
            get { return mcsIndex[66]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex66_IsHidden_ = true;
                }
                else
                {
                    McsIndex66_IsHidden_ = false;
                }
                // Slot 66's setter ends without a report when the texts are equal.
                if (mcsIndex[66] != value)
                {
                    mcsIndex[66] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex66);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex66_IsHidden_
        {
            get { return mcsIndexIsHidden[66]; }
            set
            {
                if (value != mcsIndexIsHidden[66])
                {
                    mcsIndexIsHidden[66] = value;
                    base.OnPropertyChanged(() => McsIndex66_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate66
        {
            // Slot 66's rate reads " Mbps" after Clear.
            get { return string.Format("{0} Mbps", dataRate[66]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate66_IsHidden_ = true;
                }
                else
                {
                    DataRate66_IsHidden_ = false;
                }
                if (dataRate[66] != value)
                {
                    dataRate[66] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate66);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate66_IsHidden_
        {
            get { return dataRateIsHidden[66]; }
            set
            {
                // Slot 66's rate flag changes only on real transitions.
                if (value != dataRateIsHidden[66])
                {
                    dataRateIsHidden[66] = value;
                    base.OnPropertyChanged(() => DataRate66_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex67
        {
            get { return mcsIndex[67]; }
            private set
            {
                // Slot 67's visibility comes from an exact comparison with "".
                if (value == string.Empty)
                {
                    McsIndex67_IsHidden_ = true;
                }
                else
                {
                    McsIndex67_IsHidden_ = false;
                }
                if (mcsIndex[67] != value)
                {
                    // Slot 67 stores "---" for either marker and the input itself otherwise.
                    mcsIndex[67] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex67);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex67_IsHidden_
        {
            get { return mcsIndexIsHidden[67]; }
            set
            {
                if (value != mcsIndexIsHidden[67])
                {
                    mcsIndexIsHidden[67] = value;
                    base.OnPropertyChanged(() => McsIndex67_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate67
        {
            // Slot 67: "81" reads "81 Mbps".
            get { return string.Format("{0} Mbps", dataRate[67]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate67_IsHidden_ = true;
                }
                else
                {
                    DataRate67_IsHidden_ = false;
                }
                if (dataRate[67] != value)
                {
                    dataRate[67] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate67);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate67_IsHidden_
        {
            get { return dataRateIsHidden[67]; }
            set
            {
                // No report for slot 67's rate flag unless it changes.
                if (value != dataRateIsHidden[67])
                {
                    dataRateIsHidden[67] = value;
                    base.OnPropertyChanged(() => DataRate67_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS of slot 68, taken from McsIndexUF[68] during Update.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex68
        {
            get { return mcsIndex[68]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex68_IsHidden_ = true;
                }
                else
                {
                    McsIndex68_IsHidden_ = false;
                }
                // Slot 68 re-reports a repeated marker, because the stored text has already been
                // converted.
                if (mcsIndex[68] != value)
                {
                    mcsIndex[68] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex68);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex68_IsHidden_
        {
            get { return mcsIndexIsHidden[68]; }
            set
            {
                if (value != mcsIndexIsHidden[68])
                {
                    mcsIndexIsHidden[68] = value;
                    base.OnPropertyChanged(() => McsIndex68_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate68
        {
            // Slot 68's rate with null stored reads " Mbps".
            get { return string.Format("{0} Mbps", dataRate[68]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate68_IsHidden_ = true;
                }
                else
                {
                    DataRate68_IsHidden_ = false;
                }
                if (dataRate[68] != value)
                {
                    dataRate[68] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate68);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate68_IsHidden_
        {
            get { return dataRateIsHidden[68]; }
            set
            {
                if (value != dataRateIsHidden[68])
                {
                    // Stores slot 68's rate visibility once it differs.
                    dataRateIsHidden[68] = value;
                    base.OnPropertyChanged(() => DataRate68_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex69
        {
            get { return mcsIndex[69]; }
            private set
            {
                // Slot 69 hides on "" only; "Invalid" shows as "---".
                if (value == string.Empty)
                {
                    McsIndex69_IsHidden_ = true;
                }
                else
                {
                    McsIndex69_IsHidden_ = false;
                }
                if (mcsIndex[69] != value)
                {
                    mcsIndex[69] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex69);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex69_IsHidden_
        {
            // Reads slot 69's MCS flag directly.
            get { return mcsIndexIsHidden[69]; }
            set
            {
                if (value != mcsIndexIsHidden[69])
                {
                    mcsIndexIsHidden[69] = value;
                    base.OnPropertyChanged(() => McsIndex69_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate69
        {
            // Slot 69: "173" reads "173 Mbps".
            get { return string.Format("{0} Mbps", dataRate[69]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate69_IsHidden_ = true;
                }
                else
                {
                    DataRate69_IsHidden_ = false;
                }
                // Slot 69's rate is compared without the unit the getter adds.
                if (dataRate[69] != value)
                {
                    dataRate[69] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate69);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate69_IsHidden_
        {
            get { return dataRateIsHidden[69]; }
            set
            {
                if (value != dataRateIsHidden[69])
                {
                    dataRateIsHidden[69] = value;
                    base.OnPropertyChanged(() => DataRate69_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 70's MCS; index 70 must match throughout this group.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex70
        {
            get { return mcsIndex[70]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex70_IsHidden_ = true;
                }
                else
                {
                    McsIndex70_IsHidden_ = false;
                }
                // Slot 70 trace with stored "" and input "2": they differ, so "2" is stored and
                // McsIndex70 is reported.
                if (mcsIndex[70] != value)
                {
                    mcsIndex[70] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex70);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex70_IsHidden_
        {
            get { return mcsIndexIsHidden[70]; }
            set
            {
                if (value != mcsIndexIsHidden[70])
                {
                    mcsIndexIsHidden[70] = value;
                    base.OnPropertyChanged(() => McsIndex70_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate70
        {
            // Slot 70's rate reads "--- Mbps" after a marker input.
            get { return string.Format("{0} Mbps", dataRate[70]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate70_IsHidden_ = true;
                }
                else
                {
                    DataRate70_IsHidden_ = false;
                }
                if (dataRate[70] != value)
                {
                    dataRate[70] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate70);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate70_IsHidden_
        {
            get { return dataRateIsHidden[70]; }
            set
            {
                // Guard for slot 70's rate flag.
                if (value != dataRateIsHidden[70])
                {
                    dataRateIsHidden[70] = value;
                    base.OnPropertyChanged(() => DataRate70_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex71
        {
            get { return mcsIndex[71]; }
            private set
            {
                // Slot 71 treats null as content and shows the slot.
                if (value == string.Empty)
                {
                    McsIndex71_IsHidden_ = true;
                }
                else
                {
                    McsIndex71_IsHidden_ = false;
                }
                if (mcsIndex[71] != value)
                {
                    // Slot 71 stores the converted input.
                    mcsIndex[71] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex71);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex71_IsHidden_
        {
            get { return mcsIndexIsHidden[71]; }
            set
            {
                if (value != mcsIndexIsHidden[71])
                {
                    mcsIndexIsHidden[71] = value;
                    base.OnPropertyChanged(() => McsIndex71_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate71
        {
            // Slot 71's rate reads " Mbps" while empty.
            get { return string.Format("{0} Mbps", dataRate[71]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate71_IsHidden_ = true;
                }
                else
                {
                    DataRate71_IsHidden_ = false;
                }
                if (dataRate[71] != value)
                {
                    dataRate[71] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate71);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate71_IsHidden_
        {
            get { return dataRateIsHidden[71]; }
            set
            {
                // Slot 71's rate flag changes only between empty and non-empty input.
                if (value != dataRateIsHidden[71])
                {
                    dataRateIsHidden[71] = value;
                    base.OnPropertyChanged(() => DataRate71_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS of slot 72, second-to-last slot.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex72
        {
            get { return mcsIndex[72]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex72_IsHidden_ = true;
                }
                else
                {
                    McsIndex72_IsHidden_ = false;
                }
                // Slot 72's setter skips storing and reporting when the input equals the stored
                // text.
                if (mcsIndex[72] != value)
                {
                    mcsIndex[72] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex72);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex72_IsHidden_
        {
            get { return mcsIndexIsHidden[72]; }
            set
            {
                if (value != mcsIndexIsHidden[72])
                {
                    mcsIndexIsHidden[72] = value;
                    base.OnPropertyChanged(() => McsIndex72_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate72
        {
            // Slot 72: "58.5" reads "58.5 Mbps".
            get { return string.Format("{0} Mbps", dataRate[72]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate72_IsHidden_ = true;
                }
                else
                {
                    DataRate72_IsHidden_ = false;
                }
                if (dataRate[72] != value)
                {
                    dataRate[72] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate72);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate72_IsHidden_
        {
            get { return dataRateIsHidden[72]; }
            set
            {
                if (value != dataRateIsHidden[72])
                {
                    // Stores slot 72's rate visibility only when it changes.
                    dataRateIsHidden[72] = value;
                    base.OnPropertyChanged(() => DataRate72_IsHidden_);
                }
            }
        }

        /// <summary>
        /// MCS of slot 73, the last index allowed by maxUserFields of 74. A further slot needs a
        /// larger array size and its own group of four properties.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex73
        {
            get { return mcsIndex[73]; }
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex73_IsHidden_ = true;
                }
                else
                {
                    McsIndex73_IsHidden_ = false;
                }
                // Slot 73 compares raw input with stored text, as every other slot does.
                if (mcsIndex[73] != value)
                {
                    mcsIndex[73] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => McsIndex73);
                }
            }
        }

        [DoNotDisplay]
        public bool McsIndex73_IsHidden_
        {
            get { return mcsIndexIsHidden[73]; }
            set
            {
                if (value != mcsIndexIsHidden[73])
                {
                    mcsIndexIsHidden[73] = value;
                    base.OnPropertyChanged(() => McsIndex73_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate73
        {
            // Slot 73's rate getter appends " Mbps", so an empty slot reads " Mbps".
            get { return string.Format("{0} Mbps", dataRate[73]); }
            private set
            {
                if (value == string.Empty)
                {
                    DataRate73_IsHidden_ = true;
                }
                else
                {
                    DataRate73_IsHidden_ = false;
                }
                // Slot 73's rate check uses the bare text in dataRate[73].
                if (dataRate[73] != value)
                {
                    dataRate[73] = ChangeInvalidnan(value);
                    base.OnPropertyChanged(() => DataRate73);
                }
            }
        }

        [DoNotDisplay]
        public bool DataRate73_IsHidden_
        {
            get { return dataRateIsHidden[73]; }
            set
            {
                // Guard for the last slot's rate flag; it is stored and reported only on change.
                if (value != dataRateIsHidden[73])
                {
                    dataRateIsHidden[73] = value;
                    base.OnPropertyChanged(() => DataRate73_IsHidden_);
                }
            }
        }

        #endregion


        #region Update/Clear Functions
        /// <summary>
        /// Update the user fields with the latest results.
        /// </summary>
        public void Update(AutoIdInformationOfdm ofdmAutoIdInfo)
        {
            // Runs before any slot is touched, so McsIndexUF holds the new raw entries even if a
            // later line throws. A null info object or a source array shorter than 74 makes this
            // line throw before any slot changes.
            Array.Copy(ofdmAutoIdInfo.McsIndexUF, McsIndexUF, maxUserFields);
            // Each slot takes its MCS entry and then its data-rate entry, so the reports arrive
            // slot by slot in index order.
            McsIndex0 = ofdmAutoIdInfo.McsIndexUF[0];
            // DataRateUF is indexed without a length check. If it holds fewer than 74 entries, an
            // exception partway through leaves the earlier slots already updated and reported.
            DataRate0 = ofdmAutoIdInfo.DataRateUF[0];
            McsIndex1 = ofdmAutoIdInfo.McsIndexUF[1];
            DataRate1 = ofdmAutoIdInfo.DataRateUF[1];
            McsIndex2 = ofdmAutoIdInfo.McsIndexUF[2];
            DataRate2 = ofdmAutoIdInfo.DataRateUF[2];
            McsIndex3 = ofdmAutoIdInfo.McsIndexUF[3];
            DataRate3 = ofdmAutoIdInfo.DataRateUF[3];
            McsIndex4 = ofdmAutoIdInfo.McsIndexUF[4];
            DataRate4 = ofdmAutoIdInfo.DataRateUF[4];
            McsIndex5 = ofdmAutoIdInfo.McsIndexUF[5];
            DataRate5 = ofdmAutoIdInfo.DataRateUF[5];
            McsIndex6 = ofdmAutoIdInfo.McsIndexUF[6];
            DataRate6 = ofdmAutoIdInfo.DataRateUF[6];
            McsIndex7 = ofdmAutoIdInfo.McsIndexUF[7];
            DataRate7 = ofdmAutoIdInfo.DataRateUF[7];
            McsIndex8 = ofdmAutoIdInfo.McsIndexUF[8];
            DataRate8 = ofdmAutoIdInfo.DataRateUF[8];
            McsIndex9 = ofdmAutoIdInfo.McsIndexUF[9];
            DataRate9 = ofdmAutoIdInfo.DataRateUF[9];
            McsIndex10 = ofdmAutoIdInfo.McsIndexUF[10];
            DataRate10 = ofdmAutoIdInfo.DataRateUF[10];
            McsIndex11 = ofdmAutoIdInfo.McsIndexUF[11];
            DataRate11 = ofdmAutoIdInfo.DataRateUF[11];
            McsIndex12 = ofdmAutoIdInfo.McsIndexUF[12];
            DataRate12 = ofdmAutoIdInfo.DataRateUF[12];
            McsIndex13 = ofdmAutoIdInfo.McsIndexUF[13];
            DataRate13 = ofdmAutoIdInfo.DataRateUF[13];
            McsIndex14 = ofdmAutoIdInfo.McsIndexUF[14];
            DataRate14 = ofdmAutoIdInfo.DataRateUF[14];
            McsIndex15 = ofdmAutoIdInfo.McsIndexUF[15];
            DataRate15 = ofdmAutoIdInfo.DataRateUF[15];
            McsIndex16 = ofdmAutoIdInfo.McsIndexUF[16];
            DataRate16 = ofdmAutoIdInfo.DataRateUF[16];
            McsIndex17 = ofdmAutoIdInfo.McsIndexUF[17];
            DataRate17 = ofdmAutoIdInfo.DataRateUF[17];
            McsIndex18 = ofdmAutoIdInfo.McsIndexUF[18];
            DataRate18 = ofdmAutoIdInfo.DataRateUF[18];
            McsIndex19 = ofdmAutoIdInfo.McsIndexUF[19];
            DataRate19 = ofdmAutoIdInfo.DataRateUF[19];
            McsIndex20 = ofdmAutoIdInfo.McsIndexUF[20];
            DataRate20 = ofdmAutoIdInfo.DataRateUF[20];
            McsIndex21 = ofdmAutoIdInfo.McsIndexUF[21];
            DataRate21 = ofdmAutoIdInfo.DataRateUF[21];
            McsIndex22 = ofdmAutoIdInfo.McsIndexUF[22];
            DataRate22 = ofdmAutoIdInfo.DataRateUF[22];
            McsIndex23 = ofdmAutoIdInfo.McsIndexUF[23];
            DataRate23 = ofdmAutoIdInfo.DataRateUF[23];
            McsIndex24 = ofdmAutoIdInfo.McsIndexUF[24];
            DataRate24 = ofdmAutoIdInfo.DataRateUF[24];
            McsIndex25 = ofdmAutoIdInfo.McsIndexUF[25];
            DataRate25 = ofdmAutoIdInfo.DataRateUF[25];
            McsIndex26 = ofdmAutoIdInfo.McsIndexUF[26];
            DataRate26 = ofdmAutoIdInfo.DataRateUF[26];
            McsIndex27 = ofdmAutoIdInfo.McsIndexUF[27];
            DataRate27 = ofdmAutoIdInfo.DataRateUF[27];
            McsIndex28 = ofdmAutoIdInfo.McsIndexUF[28];
            DataRate28 = ofdmAutoIdInfo.DataRateUF[28];
            McsIndex29 = ofdmAutoIdInfo.McsIndexUF[29];
            DataRate29 = ofdmAutoIdInfo.DataRateUF[29];
            McsIndex30 = ofdmAutoIdInfo.McsIndexUF[30];
            DataRate30 = ofdmAutoIdInfo.DataRateUF[30];
            McsIndex31 = ofdmAutoIdInfo.McsIndexUF[31];
            DataRate31 = ofdmAutoIdInfo.DataRateUF[31];
            McsIndex32 = ofdmAutoIdInfo.McsIndexUF[32];
            DataRate32 = ofdmAutoIdInfo.DataRateUF[32];
            McsIndex33 = ofdmAutoIdInfo.McsIndexUF[33];
            DataRate33 = ofdmAutoIdInfo.DataRateUF[33];
            McsIndex34 = ofdmAutoIdInfo.McsIndexUF[34];
            DataRate34 = ofdmAutoIdInfo.DataRateUF[34];
            McsIndex35 = ofdmAutoIdInfo.McsIndexUF[35];
            DataRate35 = ofdmAutoIdInfo.DataRateUF[35];
            McsIndex36 = ofdmAutoIdInfo.McsIndexUF[36];
            // Midpoint of the sequence. Every slot is assigned on every call, and the setters
            // themselves decide whether anything is reported.
            DataRate36 = ofdmAutoIdInfo.DataRateUF[36];
            McsIndex37 = ofdmAutoIdInfo.McsIndexUF[37];
            DataRate37 = ofdmAutoIdInfo.DataRateUF[37];
            McsIndex38 = ofdmAutoIdInfo.McsIndexUF[38];
            DataRate38 = ofdmAutoIdInfo.DataRateUF[38];
            McsIndex39 = ofdmAutoIdInfo.McsIndexUF[39];
            DataRate39 = ofdmAutoIdInfo.DataRateUF[39];
            McsIndex40 = ofdmAutoIdInfo.McsIndexUF[40];
            DataRate40 = ofdmAutoIdInfo.DataRateUF[40];
            McsIndex41 = ofdmAutoIdInfo.McsIndexUF[41];
            DataRate41 = ofdmAutoIdInfo.DataRateUF[41];
            McsIndex42 = ofdmAutoIdInfo.McsIndexUF[42];
            DataRate42 = ofdmAutoIdInfo.DataRateUF[42];
            McsIndex43 = ofdmAutoIdInfo.McsIndexUF[43];
            DataRate43 = ofdmAutoIdInfo.DataRateUF[43];
            McsIndex44 = ofdmAutoIdInfo.McsIndexUF[44];
            DataRate44 = ofdmAutoIdInfo.DataRateUF[44];
            McsIndex45 = ofdmAutoIdInfo.McsIndexUF[45];
            DataRate45 = ofdmAutoIdInfo.DataRateUF[45];
            McsIndex46 = ofdmAutoIdInfo.McsIndexUF[46];
            DataRate46 = ofdmAutoIdInfo.DataRateUF[46];
            McsIndex47 = ofdmAutoIdInfo.McsIndexUF[47];
            DataRate47 = ofdmAutoIdInfo.DataRateUF[47];
            McsIndex48 = ofdmAutoIdInfo.McsIndexUF[48];
            DataRate48 = ofdmAutoIdInfo.DataRateUF[48];
            McsIndex49 = ofdmAutoIdInfo.McsIndexUF[49];
            DataRate49 = ofdmAutoIdInfo.DataRateUF[49];
            McsIndex50 = ofdmAutoIdInfo.McsIndexUF[50];
            DataRate50 = ofdmAutoIdInfo.DataRateUF[50];
            McsIndex51 = ofdmAutoIdInfo.McsIndexUF[51];
            DataRate51 = ofdmAutoIdInfo.DataRateUF[51];
            McsIndex52 = ofdmAutoIdInfo.McsIndexUF[52];
            DataRate52 = ofdmAutoIdInfo.DataRateUF[52];
            McsIndex53 = ofdmAutoIdInfo.McsIndexUF[53];
            DataRate53 = ofdmAutoIdInfo.DataRateUF[53];
            McsIndex54 = ofdmAutoIdInfo.McsIndexUF[54];
            DataRate54 = ofdmAutoIdInfo.DataRateUF[54];
            McsIndex55 = ofdmAutoIdInfo.McsIndexUF[55];
            DataRate55 = ofdmAutoIdInfo.DataRateUF[55];
            McsIndex56 = ofdmAutoIdInfo.McsIndexUF[56];
            DataRate56 = ofdmAutoIdInfo.DataRateUF[56];
            McsIndex57 = ofdmAutoIdInfo.McsIndexUF[57];
            DataRate57 = ofdmAutoIdInfo.DataRateUF[57];
            McsIndex58 = ofdmAutoIdInfo.McsIndexUF[58];
            DataRate58 = ofdmAutoIdInfo.DataRateUF[58];
            McsIndex59 = ofdmAutoIdInfo.McsIndexUF[59];
            DataRate59 = ofdmAutoIdInfo.DataRateUF[59];
            McsIndex60 = ofdmAutoIdInfo.McsIndexUF[60];
            DataRate60 = ofdmAutoIdInfo.DataRateUF[60];
            McsIndex61 = ofdmAutoIdInfo.McsIndexUF[61];
            DataRate61 = ofdmAutoIdInfo.DataRateUF[61];
            McsIndex62 = ofdmAutoIdInfo.McsIndexUF[62];
            DataRate62 = ofdmAutoIdInfo.DataRateUF[62];
            McsIndex63 = ofdmAutoIdInfo.McsIndexUF[63];
            DataRate63 = ofdmAutoIdInfo.DataRateUF[63];
            McsIndex64 = ofdmAutoIdInfo.McsIndexUF[64];
            DataRate64 = ofdmAutoIdInfo.DataRateUF[64];
            McsIndex65 = ofdmAutoIdInfo.McsIndexUF[65];
            DataRate65 = ofdmAutoIdInfo.DataRateUF[65];
            McsIndex66 = ofdmAutoIdInfo.McsIndexUF[66];
            DataRate66 = ofdmAutoIdInfo.DataRateUF[66];
            McsIndex67 = ofdmAutoIdInfo.McsIndexUF[67];
            DataRate67 = ofdmAutoIdInfo.DataRateUF[67];
            McsIndex68 = ofdmAutoIdInfo.McsIndexUF[68];
            DataRate68 = ofdmAutoIdInfo.DataRateUF[68];
            McsIndex69 = ofdmAutoIdInfo.McsIndexUF[69];
            DataRate69 = ofdmAutoIdInfo.DataRateUF[69];
            McsIndex70 = ofdmAutoIdInfo.McsIndexUF[70];
            DataRate70 = ofdmAutoIdInfo.DataRateUF[70];
            McsIndex71 = ofdmAutoIdInfo.McsIndexUF[71];
            DataRate71 = ofdmAutoIdInfo.DataRateUF[71];
            McsIndex72 = ofdmAutoIdInfo.McsIndexUF[72];
            DataRate72 = ofdmAutoIdInfo.DataRateUF[72];
            McsIndex73 = ofdmAutoIdInfo.McsIndexUF[73];
            // Last assignment, for index 73. The list must cover every index below maxUserFields,
            // or the remaining slots keep their old text.
            DataRate73 = ofdmAutoIdInfo.DataRateUF[73];

        }

        /// <summary>
        /// Clear the user fields.
        /// </summary>
        public void Clear()
        {
            // Feeds "" to every setter, so every flag ends true. Text reports come only from slots
            // that held something other than "". McsIndexUF keeps whatever Update last copied into
            // it.
            McsIndex0 = string.Empty;
            // Rate slots are cleared in the same interleaved order Update uses.
            DataRate0 = string.Empty;
            McsIndex1 = string.Empty;
            DataRate1 = string.Empty;
            McsIndex2 = string.Empty;
            DataRate2 = string.Empty;
            McsIndex3 = string.Empty;
            DataRate3 = string.Empty;
            McsIndex4 = string.Empty;
            DataRate4 = string.Empty;
            McsIndex5 = string.Empty;
            DataRate5 = string.Empty;
            McsIndex6 = string.Empty;
            DataRate6 = string.Empty;
            McsIndex7 = string.Empty;
            DataRate7 = string.Empty;
            McsIndex8 = string.Empty;
            DataRate8 = string.Empty;
            McsIndex9 = string.Empty;
            DataRate9 = string.Empty;
            McsIndex10 = string.Empty;
            DataRate10 = string.Empty;
            McsIndex11 = string.Empty;
            DataRate11 = string.Empty;
            McsIndex12 = string.Empty;
            DataRate12 = string.Empty;
            McsIndex13 = string.Empty;
            DataRate13 = string.Empty;
            McsIndex14 = string.Empty;
            DataRate14 = string.Empty;
            McsIndex15 = string.Empty;
            DataRate15 = string.Empty;
            McsIndex16 = string.Empty;
            DataRate16 = string.Empty;
            McsIndex17 = string.Empty;
            DataRate17 = string.Empty;
            McsIndex18 = string.Empty;
            DataRate18 = string.Empty;
            McsIndex19 = string.Empty;
            DataRate19 = string.Empty;
            McsIndex20 = string.Empty;
            DataRate20 = string.Empty;
            McsIndex21 = string.Empty;
            DataRate21 = string.Empty;
            McsIndex22 = string.Empty;
            DataRate22 = string.Empty;
            McsIndex23 = string.Empty;
            DataRate23 = string.Empty;
            McsIndex24 = string.Empty;
            DataRate24 = string.Empty;
            McsIndex25 = string.Empty;
            DataRate25 = string.Empty;
            McsIndex26 = string.Empty;
            DataRate26 = string.Empty;
            McsIndex27 = string.Empty;
            DataRate27 = string.Empty;
            McsIndex28 = string.Empty;
            DataRate28 = string.Empty;
            McsIndex29 = string.Empty;
            DataRate29 = string.Empty;
            McsIndex30 = string.Empty;
            DataRate30 = string.Empty;
            McsIndex31 = string.Empty;
            DataRate31 = string.Empty;
            McsIndex32 = string.Empty;
            DataRate32 = string.Empty;
            McsIndex33 = string.Empty;
            DataRate33 = string.Empty;
            McsIndex34 = string.Empty;
            DataRate34 = string.Empty;
            McsIndex35 = string.Empty;
            DataRate35 = string.Empty;
            McsIndex36 = string.Empty;
            DataRate36 = string.Empty;
            McsIndex37 = string.Empty;
            DataRate37 = string.Empty;
            McsIndex38 = string.Empty;
            DataRate38 = string.Empty;
            McsIndex39 = string.Empty;
            DataRate39 = string.Empty;
            McsIndex40 = string.Empty;
            DataRate40 = string.Empty;
            McsIndex41 = string.Empty;
            DataRate41 = string.Empty;
            McsIndex42 = string.Empty;
            DataRate42 = string.Empty;
            McsIndex43 = string.Empty;
            DataRate43 = string.Empty;
            McsIndex44 = string.Empty;
            DataRate44 = string.Empty;
            McsIndex45 = string.Empty;
            DataRate45 = string.Empty;
            McsIndex46 = string.Empty;
            DataRate46 = string.Empty;
            McsIndex47 = string.Empty;
            DataRate47 = string.Empty;
            McsIndex48 = string.Empty;
            DataRate48 = string.Empty;
            McsIndex49 = string.Empty;
            DataRate49 = string.Empty;
            McsIndex50 = string.Empty;
            DataRate50 = string.Empty;
            McsIndex51 = string.Empty;
            DataRate51 = string.Empty;
            McsIndex52 = string.Empty;
            DataRate52 = string.Empty;
            McsIndex53 = string.Empty;
            DataRate53 = string.Empty;
            McsIndex54 = string.Empty;
            DataRate54 = string.Empty;
            McsIndex55 = string.Empty;
            DataRate55 = string.Empty;
            McsIndex56 = string.Empty;
            DataRate56 = string.Empty;
            McsIndex57 = string.Empty;
            DataRate57 = string.Empty;
            McsIndex58 = string.Empty;
            DataRate58 = string.Empty;
            McsIndex59 = string.Empty;
            DataRate59 = string.Empty;
            McsIndex60 = string.Empty;
            DataRate60 = string.Empty;
            McsIndex61 = string.Empty;
            DataRate61 = string.Empty;
            McsIndex62 = string.Empty;
            DataRate62 = string.Empty;
            McsIndex63 = string.Empty;
            DataRate63 = string.Empty;
            McsIndex64 = string.Empty;
            DataRate64 = string.Empty;
            McsIndex65 = string.Empty;
            DataRate65 = string.Empty;
            McsIndex66 = string.Empty;
            DataRate66 = string.Empty;
            McsIndex67 = string.Empty;
            DataRate67 = string.Empty;
            McsIndex68 = string.Empty;
            DataRate68 = string.Empty;
            McsIndex69 = string.Empty;
            DataRate69 = string.Empty;
            McsIndex70 = string.Empty;
            DataRate70 = string.Empty;
            McsIndex71 = string.Empty;
            DataRate71 = string.Empty;
            McsIndex72 = string.Empty;
            DataRate72 = string.Empty;
            McsIndex73 = string.Empty;
            // Final clear, for slot 73; after it, every data-rate getter reads " Mbps".
            DataRate73 = string.Empty;
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Maps exactly the two marker strings to "---" and returns every other input unchanged,
        /// including null, "NaN" and "invalid".
        /// </summary>
        private string ChangeInvalidnan(string val)
        {
            string result = val;
            // Ordinal, case-sensitive equality: " nan" with a space or "NAN" does not match.
            if ((val == "Invalid") || (val == "nan"))
            {
                // Both markers collapse to the same "---", so a slot cannot tell afterwards which
                // one it received.
                result = "---";
            }
            // Returns the input itself when no marker matched, so an ordinary value such as "7"
            // passes straight into the backing array.
            return result;
        }

        /// <summary>
        /// PropertyChanged event handler.
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
        }


        #endregion
    }
}
