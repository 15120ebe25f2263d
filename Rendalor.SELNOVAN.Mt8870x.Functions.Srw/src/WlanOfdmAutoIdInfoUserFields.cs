/*
 * Holds signal-description text for up to 74 user slots in parallel string arrays, each paired
 * with a bool array of hidden flags, and exposes them as bindable properties whose digit suffix is
 * the array index. Each value property's private setter first sets its matching _IsHidden_
 * property, true exactly when the new value is the empty string, then stores the value and
 * notifies only if it changed. Flag properties also notify only on a real change, so one write
 * yields zero, one or two notifications, flag first. Getters return stored text, except modulation
 * type and coding rate, which pass through ModulationTypeCase and CodingRateCase.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    // For use with WlanOfdmAutoIdInfoUserFields
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        // Fields
        private const int maxUserFields = 74;
        /// <summary>
        /// Assigned once in the constructor from cultureInfo, so it reflects the culture of the
        /// thread that built the instance, not the culture current at later calls.
        /// </summary>
        private System.Globalization.TextInfo textInfo;
        /// <summary>
        /// Coding rate slots start as string.Empty, as every Coding Rate getter upper-cases its
        /// slot; the other slots start as null. Until a setter runs, a slot's hidden flag is false.
        /// </summary>
        private string[] codingRate = Enumerable.Repeat(string.Empty, maxUserFields).ToArray();
        /// <summary>
        /// One entry per user slot, indexed by the property's digit suffix: CodingType3 reads and
        /// writes codingType[3], and its flag lives in codingTypeIsHidden[3].
        /// </summary>
        private string[] codingType = new string[maxUserFields];
        /// <summary>
        /// Holds the text exactly as the setter received it; casing is applied only on read. The
        /// setter's change check therefore compares raw text, so "abc" then "ABC" counts as two
        /// different values.
        /// </summary>
        private string[] modulationType = new string[maxUserFields];
        /// <summary>
        /// Counts are held as text: the getters hand back the stored string unchanged, so no
        /// numeric parsing or range check applies to these slots.
        /// </summary>
        private string[] numberSignals = new string[maxUserFields];
        /// <summary>
        /// Indexed like the other arrays; slot i pairs with numberSpatialStreamsIsHidden[i] and is
        /// read and written only through the NumberSpatialStreams properties with suffix i.
        /// </summary>
        private string[] numberSpatialStreams = new string[maxUserFields];
        private string[] numberSpaceTimeStreams = new string[maxUserFields];
        /// <summary>
        /// Parallel to codingRate by index. The flag setters are public, so outside code can change
        /// a flag without touching the value; the next value write recomputes the flag from that
        /// value.
        /// </summary>
        private bool[] codingRateIsHidden = new bool[maxUserFields];
        private bool[] codingTypeIsHidden = new bool[maxUserFields];
        private bool[] modulationTypeIsHidden = new bool[maxUserFields];
        private bool[] numberSignalsIsHidden = new bool[maxUserFields];
        private bool[] numberSpatialStreamsIsHidden = new bool[maxUserFields];
        private bool[] numberSpaceTimeStreamsIsHidden = new bool[maxUserFields];
        /// <summary>
        /// Captured during field initialisation from the constructing thread, so a later change of
        /// that thread's culture does not reach this field or textInfo.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// Each instance starts with empty coding rates, every other value slot null and every
        /// field shown, because the bool arrays default to false.
        /// </summary>
        public WlanOfdmAutoIdInfoUserFields()
        {
            // Handles updating internal values after any change
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

            // Field initialisers run before the constructor body, so cultureInfo is already set
            // when its TextInfo is read here.
            textInfo = cultureInfo.TextInfo;
        }

        // ***** Begin User Accessible Fields *****

        #region User fields for corresponding signals

        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType0
        {
            // Returns the stored text unchanged; a slot that no setter has written yields null
            // with its flag still false.
            get { return codingType[0]; }

            // Private, so assignments come from code inside this class, which includes any other
            // partial part of it.
            private set
            {
                // Only the exact empty string hides the field; null, " " and any other text take
                // the else branch and leave it shown.
                if (value == string.Empty)
                {
                    // The flag is set before the value is stored, so its notification goes out
                    // first and listeners to CodingType0 find the flag already up to date.
                    CodingType0_IsHidden_ = true;
                }
                else
                {
                    // Writing "A" after "" lands here and flips the flag from true back to false,
                    // raising the flag notification before the value one.
                    CodingType0_IsHidden_ = false;
                }

                // String inequality is an ordinal value comparison: rewriting the same text raises
                // no value notification, though the flag above is still recomputed.
                if (codingType[0] != value)
                {
                    codingType[0] = value;
                    // Raised after the array write, so a handler that reads CodingType0 in
                    // response sees the new value.
                    OnPropertyChanged(() => CodingType0);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType0_IsHidden_
        {
            get { return codingTypeIsHidden[0]; }

            set
            {
                // Guards against redundant notifications: setting true twice in a row notifies
                // once, because the second write finds the flag already true.
                if (value != codingTypeIsHidden[0])
                {
                    codingTypeIsHidden[0] = value;
                    // Raised only on an actual flip, so a value setter that recomputes an
                    // unchanged flag on each write stays silent here.
                    OnPropertyChanged(() => CodingType0_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType0
        {
            get
            {
                // The raw slot is passed as stored, so an untouched slot hands null to
                // ModulationTypeCase; what the caller sees depends entirely on that method.
                return ModulationTypeCase(modulationType[0]);
            }

            private set
            {
                // Uses the raw incoming value, before any casing, so the empty-string test is
                // unaffected by how ModulationTypeCase renders text.
                if (value == string.Empty)
                {
                    ModulationType0_IsHidden_ = true;
                }
                else
                {
                    ModulationType0_IsHidden_ = false;
                }

                // Compares against the raw stored text, not the cased getter output, so two writes
                // that differ only in letter case both notify.
                if (modulationType[0] != value)
                {
                    modulationType[0] = value;
                    OnPropertyChanged(() => ModulationType0);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType0_IsHidden_
        {
            get { return modulationTypeIsHidden[0]; }

            set
            {
                if (value != modulationTypeIsHidden[0])
                {
                    modulationTypeIsHidden[0] = value;
                    OnPropertyChanged(() => ModulationType0_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate0
        {
            // ToUpper() without arguments uses the thread's current culture at the moment of the
            // call, unlike textInfo, which was fixed at construction. CodingRateCase then receives
            // upper-case text: stored "ab" arrives as "AB".
            get { return CodingRateCase(codingRate[0].ToUpper()); }
 
            private set
            {
                if (value == string.Empty)
                {
                    // Because coding rate slots start as the empty string, a first write of ""
                    // flips only the flag: one notification for the flag, none for the unchanged
                    // value.
                    CodingRate0_IsHidden_ = true;
                }
                else
                {
                    CodingRate0_IsHidden_ = false;
                }

                // Raw comparison again: storing "ab" then "AB" raises two notifications even
                // though the getter upper-cases both to "AB".
                if (codingRate[0] != value)
                {
                    codingRate[0] = value;
                    OnPropertyChanged(() => CodingRate0);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate0_IsHidden_
        {
            get { return codingRateIsHidden[0]; }

            set
            {
                if (value != codingRateIsHidden[0])
                {
                    codingRateIsHidden[0] = value;
                    // Notifies only the flag property; the CodingRate0 value notification is
                    // decided separately by its own setter's comparison.
                    OnPropertyChanged(() => CodingRate0_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals0
        {
            // Unlike modulation type and coding rate, no case conversion happens on read; the
            // getter returns exactly what the setter stored.
            get { return numberSignals[0]; }

            private set
            {
                // Same rule as the other fields: a count of "" hides the field, while "0" is
                // non-empty text and keeps it shown.
                if (value == string.Empty)
                {
                    NumberSignals0_IsHidden_ = true;
                }
                else
                {
                    NumberSignals0_IsHidden_ = false;
                }

                if (numberSignals[0] != value)
                {
                    numberSignals[0] = value;
                    // Fires only when the text differs, so setting "2" over an existing "2" leaves
                    // listeners untouched.
                    OnPropertyChanged(() => NumberSignals0);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals0_IsHidden_
        {
            get { return numberSignalsIsHidden[0]; }

            set
            {
                if (value != numberSignalsIsHidden[0])
                {
                    numberSignalsIsHidden[0] = value;
                    OnPropertyChanged(() => NumberSignals0_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams0
        {
            // Plain read of slot 0; null until a setter runs.
            get { return numberSpatialStreams[0]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams0_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams0_IsHidden_ = false;
                }

                if (numberSpatialStreams[0] != value)
                {
                    // Raised after the flag has been reconciled, keeping the flag-first order
                    // shared by all value setters.
                    numberSpatialStreams[0] = value;
                    OnPropertyChanged(() => NumberSpatialStreams0);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams0_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[0]; }

            set
            {
                if (value != numberSpatialStreamsIsHidden[0])
                {
                    numberSpatialStreamsIsHidden[0] = value;
                    OnPropertyChanged(() => NumberSpatialStreams0_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams0
        {
            // Returns the stored text; no relationship with the spatial stream count is checked.
            get { return numberSpaceTimeStreams[0]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams0_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams0_IsHidden_ = false;
                }

                // Trace: slot starts null and shown; writing "" flips the flag to true (one
                // notification) and stores "" (second notification); writing "" again raises none.
                if (numberSpaceTimeStreams[0] != value)
                {
                    numberSpaceTimeStreams[0] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams0);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams0_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[0]; }

            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[0])
                {
                    // Shares the change guard of every flag setter, so only a true-to-false or
                    // false-to-true transition notifies.
                    numberSpaceTimeStreamsIsHidden[0] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams0_IsHidden_);
                }
            }
        }


        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType1
        {
            // Reads codingType[1], the second user slot; each numbered group of properties reads
            // and writes only its own index.
            get { return codingType[1]; }

            private set
            {
                if (value == string.Empty)
                {
                    // Writing null here does not hide the field: null is not equal to
                    // string.Empty, so the else branch clears the flag.
                    CodingType1_IsHidden_ = true;
                }
                else
                {
                    CodingType1_IsHidden_ = false;
                }

                if (codingType[1] != value)
                {
                    // Null written to an untouched slot matches the stored null, so this write is
                    // skipped and no value notification is raised.
                    codingType[1] = value;
                    OnPropertyChanged(() => CodingType1);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType1_IsHidden_
        {
            get { return codingTypeIsHidden[1]; }

            set
            {
                if (value != codingTypeIsHidden[1])
                {
                    // Written either by the CodingType1 setter or directly by outside code, since
                    // this setter is public.
                    codingTypeIsHidden[1] = value;
                    OnPropertyChanged(() => CodingType1_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType1
        {
            get
            {
                // Slot 1 is transformed on read like slot 0; the stored array entry keeps the
                // original text.
                return ModulationTypeCase(modulationType[1]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    ModulationType1_IsHidden_ = true;
                }
                else
                {
                    ModulationType1_IsHidden_ = false;
                }

                if (modulationType[1] != value)
                {
                    // Stores the raw text; later reads pass it through ModulationTypeCase each
                    // time rather than caching a converted copy.
                    modulationType[1] = value;
                    OnPropertyChanged(() => ModulationType1);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType1_IsHidden_
        {
            get { return modulationTypeIsHidden[1]; }

            set
            {
                if (value != modulationTypeIsHidden[1])
                {
                    modulationTypeIsHidden[1] = value;
                    OnPropertyChanged(() => ModulationType1_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate1
        {
            // Starts from string.Empty, so before any write CodingRateCase receives "" for this
            // slot.
            get { return CodingRateCase(codingRate[1].ToUpper()); }

            private set
            {
                if (value == string.Empty)
                {
                    CodingRate1_IsHidden_ = true;
                }
                else
                {
                    CodingRate1_IsHidden_ = false;
                }

                // Writing "1/2" over the initial "" stores it and notifies; the flag setter above
                // has already cleared the hidden flag.
                if (codingRate[1] != value)
                {
                    codingRate[1] = value;
                    OnPropertyChanged(() => CodingRate1);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate1_IsHidden_
        {
            get { return codingRateIsHidden[1]; }

            set
            {
                if (value != codingRateIsHidden[1])
                {
                    codingRateIsHidden[1] = value;
                    OnPropertyChanged(() => CodingRate1_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals1
        {
            // Returns slot 1 of numberSignals unchanged.
            get { return numberSignals[1]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals1_IsHidden_ = true;
                }
                else
                {
                    NumberSignals1_IsHidden_ = false;
                }

                // One write produces at most two notifications: this one and, before it, the
                // NumberSignals1_IsHidden_ one.
                if (numberSignals[1] != value)
                {
                    numberSignals[1] = value;
                    OnPropertyChanged(() => NumberSignals1);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals1_IsHidden_
        {
            get { return numberSignalsIsHidden[1]; }

            set
            {
                if (value != numberSignalsIsHidden[1])
                {
                    numberSignalsIsHidden[1] = value;
                    OnPropertyChanged(() => NumberSignals1_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams1
        {
            // Returns slot 1 as stored; no conversion on read.
            get { return numberSpatialStreams[1]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams1_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams1_IsHidden_ = false;
                }

                if (numberSpatialStreams[1] != value)
                {
                    numberSpatialStreams[1] = value;
                    // Raised only when the raw stored text changes.
                    OnPropertyChanged(() => NumberSpatialStreams1);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams1_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[1]; }

            set
            {
                if (value != numberSpatialStreamsIsHidden[1])
                {
                    numberSpatialStreamsIsHidden[1] = value;
                    OnPropertyChanged(() => NumberSpatialStreams1_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams1
        {
            // Returns slot 1 of numberSpaceTimeStreams as stored.
            get { return numberSpaceTimeStreams[1]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams1_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams1_IsHidden_ = false;
                }

                if (numberSpaceTimeStreams[1] != value)
                {
                    // Same flag-then-value order as slot 0; the flag setter ran above.
                    numberSpaceTimeStreams[1] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams1);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams1_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[1]; }

            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[1])
                {
                    numberSpaceTimeStreamsIsHidden[1] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams1_IsHidden_);
                }
            }
        }


        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType2
        {
            // Slot 2 reads index 2; indices stay aligned across all six value arrays and six flag
            // arrays.
            get { return codingType[2]; }

            private set
            {
                if (value == string.Empty)
                {
                    CodingType2_IsHidden_ = true;
                }
                else
                {
                    CodingType2_IsHidden_ = false;
                }

                // Equal text including both null skips the write and the notification.
                if (codingType[2] != value)
                {
                    codingType[2] = value;
                    OnPropertyChanged(() => CodingType2);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType2_IsHidden_
        {
            get { return codingTypeIsHidden[2]; }

            set
            {
                if (value != codingTypeIsHidden[2])
                {
                    codingTypeIsHidden[2] = value;
                    OnPropertyChanged(() => CodingType2_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType2
        {
            get
            {
                // Casing is applied through ModulationTypeCase on every read of slot 2.
                return ModulationTypeCase(modulationType[2]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    ModulationType2_IsHidden_ = true;
                }
                else
                {
                    ModulationType2_IsHidden_ = false;
                }

                if (modulationType[2] != value)
                {
                    // Stores raw text for slot 2 after the flag has been updated.
                    modulationType[2] = value;
                    OnPropertyChanged(() => ModulationType2);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType2_IsHidden_
        {
            get { return modulationTypeIsHidden[2]; }

            set
            {
                if (value != modulationTypeIsHidden[2])
                {
                    modulationTypeIsHidden[2] = value;
                    OnPropertyChanged(() => ModulationType2_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate2
        {
            // Upper-cases with the current culture, then calls CodingRateCase, as for every coding
            // rate slot.
            get { return CodingRateCase(codingRate[2].ToUpper()); }

            private set
            {
                if (value == string.Empty)
                {
                    CodingRate2_IsHidden_ = true;
                }
                else
                {
                    CodingRate2_IsHidden_ = false;
                }

                if (codingRate[2] != value)
                {
                    // Trace: "" initial, write "3/4": flag stays false (no flag notification),
                    // value differs, one notification here.
                    codingRate[2] = value;
                    OnPropertyChanged(() => CodingRate2);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate2_IsHidden_
        {
            get { return codingRateIsHidden[2]; }

            set
            {
                if (value != codingRateIsHidden[2])
                {
                    codingRateIsHidden[2] = value;
                    OnPropertyChanged(() => CodingRate2_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals2
        {
            // Returns slot 2 text unchanged.
            get { return numberSignals[2]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals2_IsHidden_ = true;
                }
                else
                {
                    NumberSignals2_IsHidden_ = false;
                }

                if (numberSignals[2] != value)
                {
                    // Notifies only when slot 2 text actually changes.
                    numberSignals[2] = value;
                    OnPropertyChanged(() => NumberSignals2);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals2_IsHidden_
        {
            get { return numberSignalsIsHidden[2]; }

            set
            {
                if (value != numberSignalsIsHidden[2])
                {
                    numberSignalsIsHidden[2] = value;
                    OnPropertyChanged(() => NumberSignals2_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams2
        {
            // Plain read of slot 2.
            get { return numberSpatialStreams[2]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams2_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams2_IsHidden_ = false;
                }

                if (numberSpatialStreams[2] != value)
                {
                    // Raised after storing, so readers see the new slot 2 text.
                    numberSpatialStreams[2] = value;
                    OnPropertyChanged(() => NumberSpatialStreams2);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams2_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[2]; }

            set
            {
                if (value != numberSpatialStreamsIsHidden[2])
                {
                    numberSpatialStreamsIsHidden[2] = value;
                    OnPropertyChanged(() => NumberSpatialStreams2_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams2
        {
            // Plain read of slot 2.
            get { return numberSpaceTimeStreams[2]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams2_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams2_IsHidden_ = false;
                }

                if (numberSpaceTimeStreams[2] != value)
                {
                    // Raised only on a real change in slot 2.
                    numberSpaceTimeStreams[2] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams2);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams2_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[2]; }

            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[2])
                {
                    numberSpaceTimeStreamsIsHidden[2] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams2_IsHidden_);
                }
            }
        }


        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType3
        {
            // Slot 3 getter; untouched it returns null.
            get { return codingType[3]; }

            private set
            {
                if (value == string.Empty)
                {
                    CodingType3_IsHidden_ = true;
                }
                else
                {
                    CodingType3_IsHidden_ = false;
                }

                // Ordinal comparison, so "a" and "A" count as different and both notify.
                if (codingType[3] != value)
                {
                    codingType[3] = value;
                    OnPropertyChanged(() => CodingType3);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType3_IsHidden_
        {
            get { return codingTypeIsHidden[3]; }

            set
            {
                if (value != codingTypeIsHidden[3])
                {
                    codingTypeIsHidden[3] = value;
                    OnPropertyChanged(() => CodingType3_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType3
        {
            get
            {
                // Passes slot 3 raw to ModulationTypeCase.
                return ModulationTypeCase(modulationType[3]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    ModulationType3_IsHidden_ = true;
                }
                else
                {
                    ModulationType3_IsHidden_ = false;
                }

                if (modulationType[3] != value)
                {
                    // Stores the uncased text for slot 3.
                    modulationType[3] = value;
                    OnPropertyChanged(() => ModulationType3);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType3_IsHidden_
        {
            get { return modulationTypeIsHidden[3]; }

            set
            {
                if (value != modulationTypeIsHidden[3])
                {
                    modulationTypeIsHidden[3] = value;
                    OnPropertyChanged(() => ModulationType3_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate3
        {
            // Culture-dependent ToUpper, then CodingRateCase, for slot 3.
            get { return CodingRateCase(codingRate[3].ToUpper()); }

            private set
            {
                if (value == string.Empty)
                {
                    CodingRate3_IsHidden_ = true;
                }
                else
                {
                    CodingRate3_IsHidden_ = false;
                }

                // Compares raw text, so a case-only change still notifies.
                if (codingRate[3] != value)
                {
                    codingRate[3] = value;
                    OnPropertyChanged(() => CodingRate3);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate3_IsHidden_
        {
            get { return codingRateIsHidden[3]; }

            set
            {
                if (value != codingRateIsHidden[3])
                {
                    codingRateIsHidden[3] = value;
                    OnPropertyChanged(() => CodingRate3_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals3
        {
            // Returns slot 3 as stored.
            get { return numberSignals[3]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals3_IsHidden_ = true;
                }
                else
                {
                    NumberSignals3_IsHidden_ = false;
                }

                if (numberSignals[3] != value)
                {
                    // Notifies after storing slot 3.
                    numberSignals[3] = value;
                    OnPropertyChanged(() => NumberSignals3);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals3_IsHidden_
        {
            get { return numberSignalsIsHidden[3]; }

            set
            {
                if (value != numberSignalsIsHidden[3])
                {
                    numberSignalsIsHidden[3] = value;
                    OnPropertyChanged(() => NumberSignals3_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams3
        {
            // Returns slot 3 as stored.
            get { return numberSpatialStreams[3]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams3_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams3_IsHidden_ = false;
                }

                if (numberSpatialStreams[3] != value)
                {
                    // Raised only on change in slot 3.
                    numberSpatialStreams[3] = value;
                    OnPropertyChanged(() => NumberSpatialStreams3);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams3_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[3]; }

            set
            {
                if (value != numberSpatialStreamsIsHidden[3])
                {
                    numberSpatialStreamsIsHidden[3] = value;
                    OnPropertyChanged(() => NumberSpatialStreams3_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams3
        {
            // Returns slot 3 as stored.
            get { return numberSpaceTimeStreams[3]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams3_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams3_IsHidden_ = false;
                }

                if (numberSpaceTimeStreams[3] != value)
                {
                    // Raised only on change in slot 3, after the flag update above.
                    numberSpaceTimeStreams[3] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams3);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams3_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[3]; }

            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[3])
                {
                    numberSpaceTimeStreamsIsHidden[3] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams3_IsHidden_);
                }
            }
        }


        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType4
        {
            // Slot 4 reads index 4 of codingType.
            get { return codingType[4]; }

            private set
            {
                if (value == string.Empty)
                {
                    CodingType4_IsHidden_ = true;
                }
                else
                {
                    CodingType4_IsHidden_ = false;
                }

                // Same-text writes are skipped; the flag was still recomputed above.
                if (codingType[4] != value)
                {
                    codingType[4] = value;
                    OnPropertyChanged(() => CodingType4);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType4_IsHidden_
        {
            get { return codingTypeIsHidden[4]; }

            set
            {
                if (value != codingTypeIsHidden[4])
                {
                    codingTypeIsHidden[4] = value;
                    OnPropertyChanged(() => CodingType4_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType4
        {
            get
            {
                // Passes slot 4 raw to ModulationTypeCase.
                return ModulationTypeCase(modulationType[4]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    ModulationType4_IsHidden_ = true;
                }
                else
                {
                    ModulationType4_IsHidden_ = false;
                }

                if (modulationType[4] != value)
                {
                    // Stores the uncased text for slot 4.
                    modulationType[4] = value;
                    OnPropertyChanged(() => ModulationType4);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType4_IsHidden_
        {
            get { return modulationTypeIsHidden[4]; }

            set
            {
                if (value != modulationTypeIsHidden[4])
                {
                    modulationTypeIsHidden[4] = value;
                    OnPropertyChanged(() => ModulationType4_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate4
        {
            // Slot 4 starts as "", so this getter is callable before any write.
            get { return CodingRateCase(codingRate[4].ToUpper()); }

            private set
            {
                if (value == string.Empty)
                {
                    CodingRate4_IsHidden_ = true;
                }
                else
                {
                    CodingRate4_IsHidden_ = false;
                }

                if (codingRate[4] != value)
                {
                    // Stored only when the raw text differs.
                    codingRate[4] = value;
                    OnPropertyChanged(() => CodingRate4);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate4_IsHidden_
        {
            get { return codingRateIsHidden[4]; }

            set
            {
                if (value != codingRateIsHidden[4])
                {
                    codingRateIsHidden[4] = value;
                    OnPropertyChanged(() => CodingRate4_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals4
        {
            // Returns slot 4 of numberSignals unchanged.
            get { return numberSignals[4]; }

            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals4_IsHidden_ = true;
                }
                else
                {
                    NumberSignals4_IsHidden_ = false;
                }

                // Skips storing and notifying when the text is unchanged.
                if (numberSignals[4] != value)
                {
                    numberSignals[4] = value;
                    OnPropertyChanged(() => NumberSignals4);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals4_IsHidden_
        {
            get { return numberSignalsIsHidden[4]; }

            set
            {
                // Guard keeps repeated identical flag writes silent.
                if (value != numberSignalsIsHidden[4])
                {
                    numberSignalsIsHidden[4] = value;
                    // Notifies listeners of the slot 4 signal-count flag only on an actual flip.
                    OnPropertyChanged(() => NumberSignals4_IsHidden_);
                }
            }
        }
        // Stop auto generated code here
        #endregion
    }

}
