/*
 * Holds decoded WLAN OFDM auto-ID fields as bindable string properties for entries at indexes 4 to
 * 9 of shared per-field arrays such as codingType, codingRate or numberSignals. Each private value
 * setter first sets a companion _IsHidden_ flag from whether the new text is empty. It then stores
 * the text and calls OnPropertyChanged only when the text differs from the stored one. The flags
 * live in parallel boolean arrays at the same index. The ModulationType and CodingRate getters
 * pass the stored text through ModulationTypeCase and CodingRateCase; CodingRate upper-cases it
 * first.
 */
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        //NumberSpatialStreams
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams4
        {
            // Returns the stored string as is. Reading slot 4 needs numberSpatialStreams to hold
            // at least five entries, or the array access throws IndexOutOfRangeException.
            get
            {
                return this.numberSpatialStreams[4];
            }
            // Private, so only code inside this class can assign it. Callers outside can only read
            // the value or toggle the paired flag.
            private set
            {
                // The flag is set before the comparison below, so assigning the same empty string
                // again still forces it back to true. Null is not equal to "", so null marks the
                // field visible.
                if (value == "") this.NumberSpatialStreams4_IsHidden_ = true;
                else this.NumberSpatialStreams4_IsHidden_ = false;

                // String != compares contents ordinally. Example: stored "2" and assigned "2": the
                // flag becomes false, nothing is stored and no value notification is raised.
                if (this.numberSpatialStreams[4] != value)
                {
                    this.numberSpatialStreams[4] = value;
                    // Runs after the slot is written, so the new text is already in place when
                    // OnPropertyChanged receives the expression that selects this property.
                    this.OnPropertyChanged(() => this.NumberSpatialStreams4);
                }
            }
        }
        /// <summary>
        /// Visibility flag for NumberSpatialStreams4, kept at index 4 of
        /// numberSpatialStreamsIsHidden. Unlike the value property it carries DoNotDisplay rather
        /// than ReNaming.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams4_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[4];
            }
            // Public, so outside code can change visibility on its own. The next assignment of
            // NumberSpatialStreams4 recomputes the flag from the text and overrides that choice.
            set
            {
                // Each value assignment writes this flag, so this guard keeps OnPropertyChanged to
                // real flips. Example: hidden true, then the value is set to "1": the flag flips
                // once and one notification is raised.
                if (value != this.numberSpatialStreamsIsHidden[4])
                {
                    this.numberSpatialStreamsIsHidden[4] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams4_IsHidden_);
                }
            }
        }

        //NumberSpaceTimeStreams
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams4
        {
            // Plain pass-through of slot 4. No case conversion or lookup is applied, unlike the
            // modulation and coding-rate getters.
            get
            {
                return this.numberSpaceTimeStreams[4];
            }
            private set
            {
                // Whitespace such as " " is not equal to "", so it leaves the field visible. Only
                // the exact empty string hides it.
                if (value == "") this.NumberSpaceTimeStreams4_IsHidden_ = true;
                else this.NumberSpaceTimeStreams4_IsHidden_ = false;


                // Unchanged text stops here, after the flag has already been refreshed. The flag
                // update therefore happens on every assignment, not only on changes.
                if (this.numberSpaceTimeStreams[4] != value)
                {
                    this.numberSpaceTimeStreams[4] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams4);
                }
            }
        }
        /// <summary>
        /// Flag paired with NumberSpaceTimeStreams4, stored at index 4 of
        /// numberSpaceTimeStreamsIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams4_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[4];
            }
            set
            {
                // Compares with the array slot rather than the getter. There is no other state, so
                // both give the same result.
                if (value != this.numberSpaceTimeStreamsIsHidden[4])
                {
                    this.numberSpaceTimeStreamsIsHidden[4] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams4_IsHidden_);
                }
            }
        }

        //CodingType
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType5
        {
            // Index 5 starts a full group of value/flag pairs. The getter returns the raw
            // codingType[5] text.
            get
            {
                return this.codingType[5];
            }
            private set
            {
                // The hidden flag depends only on emptiness. Example: "" hides the field, and any
                // other non-null text such as "0" shows it.
                if (value == "") this.CodingType5_IsHidden_ = true;
                else this.CodingType5_IsHidden_ = false;


                // Example: codingType[5] holds "" and "1" is assigned: the flag flips to false
                // first, then the slot becomes "1" and CodingType5 is notified.
                if (this.codingType[5] != value)
                {
                    this.codingType[5] = value;
                    this.OnPropertyChanged(() => this.CodingType5);
                }
            }
        }
        /// <summary>
        /// Visibility of CodingType5, stored at codingTypeIsHidden[5].
        /// </summary>
        [DoNotDisplay]
        public bool CodingType5_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[5];
            }
            set
            {
                // Only an actual change of codingTypeIsHidden[5] raises the notification for this
                // flag.
                if (value != this.codingTypeIsHidden[5])
                {
                    this.codingTypeIsHidden[5] = value;
                    this.OnPropertyChanged(() => this.CodingType5_IsHidden_);
                }
            }
        }

        //ModulationType
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType5
        {
            // The getter maps the stored value; only the getter output passes through
            // ModulationTypeCase.
            get
            {
                string tempString = string.Empty;
                // Returns whatever ModulationTypeCase gives for the raw modulationType[5] text.
                // The slot itself keeps the raw string that was assigned.
                return this.ModulationTypeCase(this.modulationType[5]);
            }
            private set
            {
                // Emptiness is tested on the raw incoming text, not on the ModulationTypeCase
                // output.
                if (value == "") this.ModulationType5_IsHidden_ = true;
                else this.ModulationType5_IsHidden_ = false;


                // Compares raw stored text, not mapped text. Two raw strings that map to the same
                // display text still count as a change and raise the notification.
                if (this.modulationType[5] != value)
                {
                    this.modulationType[5] = value;
                    this.OnPropertyChanged(() => this.ModulationType5);
                }
            }
        }
        /// <summary>
        /// Flag for ModulationType5, kept in modulationTypeIsHidden[5].
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType5_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[5];
            }
            set
            {
                // The guard compares the flag with its current slot, so repeated equal writes from
                // the value setter stay silent.
                if (value != this.modulationTypeIsHidden[5])
                {
                    this.modulationTypeIsHidden[5] = value;
                    this.OnPropertyChanged(() => this.ModulationType5_IsHidden_);
                }
            }
        }

        //CodingRate
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate5
        {
            get
            {
                // The raw codingRate[5] text is upper-cased with the current culture before
                // CodingRateCase maps it. If the slot holds null, the ToUpper call throws
                // NullReferenceException.
                return this.CodingRateCase(this.codingRate[5].ToUpper());
            }
            private set
            {
                // An empty raw rate hides the field. The getter would then pass "" (upper-cased)
                // to CodingRateCase.
                if (value == "") this.CodingRate5_IsHidden_= true;
                else this.CodingRate5_IsHidden_ = false;


                // The comparison is case-sensitive on raw text. Example: stored "ab" and assigned
                // "AB": this counts as a change and notifies, although the getter upper-cases both
                // to "AB".
                if (this.codingRate[5] != value)
                {
                    this.codingRate[5] = value;
                    this.OnPropertyChanged(() => this.CodingRate5);
                }
            }
        }
        /// <summary>
        /// Flag for CodingRate5, in codingRateIsHidden[5].
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate5_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[5];
            }
            set
            {
                // The flag changes and notifies only when the new boolean differs from
                // codingRateIsHidden[5].
                if (value != this.codingRateIsHidden[5])
                {
                    this.codingRateIsHidden[5] = value;
                    this.OnPropertyChanged(() => this.CodingRate5_IsHidden_);
                }
            }
        }

        //NumberSignals       
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals5
        {
            // Returns numberSignals[5] as text. No numeric parsing happens here, so any string
            // round-trips unchanged.
            get
            {
                return this.numberSignals[5];
            }
            private set
            {
                // Example: assigning "" when the flag is false sets it to true and raises one flag
                // notification before the value comparison runs.
                if (value == "") this.NumberSignals5_IsHidden_ = true;
                else this.NumberSignals5_IsHidden_ = false;

                // The store and its notification are skipped when numberSignals[5] already equals
                // the new text.
                if (this.numberSignals[5] != value)
                {
                    this.numberSignals[5] = value;
                    this.OnPropertyChanged(() => this.NumberSignals5);
                }
            }
        }
        /// <summary>
        /// Flag for NumberSignals5 at numberSignalsIsHidden[5].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals5_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[5];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[5])
                {
                    this.numberSignalsIsHidden[5] = value;
                    this.OnPropertyChanged(() => this.NumberSignals5_IsHidden_);
                }
            }
        }

        //NumberSpatialStreams
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams5
        {
            // Raw read of numberSpatialStreams[5].
            get
            {
                return this.numberSpatialStreams[5];
            }
            private set
            {
                // As in every setter here, the flag is recomputed on each assignment, whether or
                // not the text changes.
                if (value == "") this.NumberSpatialStreams5_IsHidden_ = true;
                else this.NumberSpatialStreams5_IsHidden_ = false;


                // The value notification fires only for new text, so a listener sees at most one
                // value event per assignment.
                if (this.numberSpatialStreams[5] != value)
                {
                    this.numberSpatialStreams[5] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams5);
                }
            }
        }
        /// <summary>
        /// Flag for NumberSpatialStreams5 at numberSpatialStreamsIsHidden[5].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams5_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[5];
            }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[5])
                {
                    this.numberSpatialStreamsIsHidden[5] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams5_IsHidden_);
                }
            }
        }

        //NumberSpaceTimeStreams
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams5
        {
            // Raw read of numberSpaceTimeStreams[5].
            get
            {
                return this.numberSpaceTimeStreams[5];
            }
            private set
            {
                // The flag is written before the value, so a listener reacting to the flag change
                // still reads the old text from the getter.
                if (value == "") this.NumberSpaceTimeStreams5_IsHidden_ = true;
                else this.NumberSpaceTimeStreams5_IsHidden_ = false;


                // Equal text ends the setter here with only the flag refreshed.
                if (this.numberSpaceTimeStreams[5] != value)
                {
                    this.numberSpaceTimeStreams[5] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams5);
                }
            }
        }
        /// <summary>
        /// Flag for NumberSpaceTimeStreams5 at numberSpaceTimeStreamsIsHidden[5].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams5_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[5];
            }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[5])
                {
                    this.numberSpaceTimeStreamsIsHidden[5] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams5_IsHidden_);
                }
            }
        }

        //CodingType
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType6
        {
            // Index 6 group; the getter reads codingType[6] directly.
            get
            {
                return this.codingType[6];
            }
            private set
            {
                // The hidden flag becomes true only for the exact empty string.
                if (value == "") this.CodingType6_IsHidden_ = true;
                else this.CodingType6_IsHidden_ = false;


                // Example: stored "1" and assigned "": the flag turns true, the slot becomes "",
                // and CodingType6 is notified.
                if (this.codingType[6] != value)
                {
                    this.codingType[6] = value;
                    this.OnPropertyChanged(() => this.CodingType6);
                }
            }
        }
        /// <summary>
        /// Flag for CodingType6 at codingTypeIsHidden[6].
        /// </summary>
        [DoNotDisplay]
        public bool CodingType6_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[6];
            }
            set
            {
                if (value != this.codingTypeIsHidden[6])
                {
                    this.codingTypeIsHidden[6] = value;
                    this.OnPropertyChanged(() => this.CodingType6_IsHidden_);
                }
            }
        }

        //ModulationType
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType6
        {
            get
            {
                string tempString = string.Empty;
                // Maps modulationType[6] through ModulationTypeCase on every read, so the mapping
                // is never cached in the slot.
                return this.ModulationTypeCase(this.modulationType[6]);
            }
            private set
            {
                if (value == "") this.ModulationType6_IsHidden_ = true;
                else this.ModulationType6_IsHidden_ = false;

                // Raw-text comparison, as for index 5.
                if (this.modulationType[6] != value)
                {
                    this.modulationType[6] = value;
                    this.OnPropertyChanged(() => this.ModulationType6);
                }
            }
        }
        /// <summary>
        /// Flag for ModulationType6 at modulationTypeIsHidden[6].
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType6_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[6];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[6])
                {
                    this.modulationTypeIsHidden[6] = value;
                    this.OnPropertyChanged(() => this.ModulationType6_IsHidden_);
                }
            }
        }

        //CodingRate
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate6
        {
            get
            {
                // Upper-cases codingRate[6] before CodingRateCase. A null slot throws here.
                return this.CodingRateCase(this.codingRate[6].ToUpper());
            }
            private set
            {
                if (value == "") this.CodingRate6_IsHidden_ = true;
                else this.CodingRate6_IsHidden_ = false;


                // Case differences in the raw text count as changes and trigger the notification.
                if (this.codingRate[6] != value)
                {
                    this.codingRate[6] = value;
                    this.OnPropertyChanged(() => this.CodingRate6);
                }
            }
        }
        /// <summary>
        /// Flag for CodingRate6 at codingRateIsHidden[6].
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate6_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[6];
            }
            set
            {
                if (value != this.codingRateIsHidden[6])
                {
                    this.codingRateIsHidden[6] = value;
                    this.OnPropertyChanged(() => this.CodingRate6_IsHidden_);
                }
            }
        }

        //NumberSignals
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals6
        {
            get
            {
                return this.numberSignals[6];
            }
            private set
            {
                // Sets visibility of NumberSignals6 from the incoming text before any store.
                if (value == "") this.NumberSignals6_IsHidden_ = true;
                else this.NumberSignals6_IsHidden_ = false;


                if (this.numberSignals[6] != value)
                {
                    this.numberSignals[6] = value;
                    this.OnPropertyChanged(() => this.NumberSignals6);
                }
            }
        }
        /// <summary>
        /// Flag for NumberSignals6 at numberSignalsIsHidden[6].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals6_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[6];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[6])
                {
                    this.numberSignalsIsHidden[6] = value;
                    this.OnPropertyChanged(() => this.NumberSignals6_IsHidden_);
                }
            }
        }

        #region NumberSpatialStreams
        /// <summary>
        /// The region only groups code; the same value/flag pattern applies at index 6.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams6
        {
            get
            {
                return this.numberSpatialStreams[6];
            }
            private set
            {
                // "" hides and every other value, including null, shows.
                if (value == "") this.NumberSpatialStreams6_IsHidden_ = true;
                else this.NumberSpatialStreams6_IsHidden_ = false;


                if (this.numberSpatialStreams[6] != value)
                {
                    this.numberSpatialStreams[6] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams6);
                }
            }
        }
        /// <summary>
        /// Flag for NumberSpatialStreams6 at numberSpatialStreamsIsHidden[6].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams6_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[6];
            }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[6])
                {
                    this.numberSpatialStreamsIsHidden[6] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams6_IsHidden_);
                }
            }
        }
        #endregion

        #region NumberSpaceTimeStreams
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams6
        {
            get
            {
                return this.numberSpaceTimeStreams[6];
            }
            private set
            {
                // Same flag-then-store order as the other setters.
                if (value == "") this.NumberSpaceTimeStreams6_IsHidden_ = true;
                else this.NumberSpaceTimeStreams6_IsHidden_ = false;


                if (this.numberSpaceTimeStreams[6] != value)
                {
                    this.numberSpaceTimeStreams[6] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams6);
                }
            }
        }
        /// <summary>
        /// Flag for NumberSpaceTimeStreams6 at numberSpaceTimeStreamsIsHidden[6].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams6_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[6];
            }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[6])
                {
                    this.numberSpaceTimeStreamsIsHidden[6] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams6_IsHidden_);
                }
            }
        }
        #endregion

        //CodingType
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType7
        {
            // Index 7 group; plain read of codingType[7].
            get
            {
                return this.codingType[7];
            }
            private set
            {
                if (value == "") this.CodingType7_IsHidden_ = true;
                else this.CodingType7_IsHidden_ = false;


                // The slot and notification are touched only when the text differs.
                if (this.codingType[7] != value)
                {
                    this.codingType[7] = value;
                    this.OnPropertyChanged(() => this.CodingType7);
                }
            }
        }
        [DoNotDisplay]
        public bool CodingType7_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[7];
            }
            set
            {
                if (value != this.codingTypeIsHidden[7])
                {
                    this.codingTypeIsHidden[7] = value;
                    this.OnPropertyChanged(() => this.CodingType7_IsHidden_);
                }
            }
        }

        //ModulationType
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType7
        {
            get
            {
                string tempString = string.Empty;
                // ModulationTypeCase maps the raw modulationType[7] text on each read.
                return this.ModulationTypeCase(this.modulationType[7]);
            }
            private set
            {
                if (value == "") this.ModulationType7_IsHidden_ = true;
                else this.ModulationType7_IsHidden_ = false;


                // The comparison ignores the mapping and looks only at the raw strings.
                if (this.modulationType[7] != value)
                {
                    this.modulationType[7] = value;
                    this.OnPropertyChanged(() => this.ModulationType7);
                }
            }
        }
        [DoNotDisplay]
        public bool ModulationType7_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[7];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[7])
                {
                    this.modulationTypeIsHidden[7] = value;
                    this.OnPropertyChanged(() => this.ModulationType7_IsHidden_);
                }
            }
        }

        //CodingRate
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate7
        {
            get
            {
                // Upper-cases the raw codingRate[7] text before CodingRateCase. A null slot throws
                // NullReferenceException.
                return this.CodingRateCase(this.codingRate[7].ToUpper());
            }
            private set
            {
                if (value == "") this.CodingRate7_IsHidden_ = true;
                else this.CodingRate7_IsHidden_ = false;


                // Example: stored "ab" and assigned "ab": no store and no event, only the flag is
                // set false.
                if (this.codingRate[7] != value)
                {
                    this.codingRate[7] = value;
                    this.OnPropertyChanged(() => this.CodingRate7);
                }
            }
        }
        [DoNotDisplay]
        public bool CodingRate7_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[7];
            }
            set
            {
                if (value != this.codingRateIsHidden[7])
                {
                    this.codingRateIsHidden[7] = value;
                    this.OnPropertyChanged(() => this.CodingRate7_IsHidden_);
                }
            }
        }

        //NumberSignals  
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals7
        {
            get
            {
                return this.numberSignals[7];
            }
            private set
            {
                // Empty text hides NumberSignals7. The flag is refreshed on every assignment.
                if (value == "") this.NumberSignals7_IsHidden_ = true;
                else this.NumberSignals7_IsHidden_ = false;


                if (this.numberSignals[7] != value)
                {
                    this.numberSignals[7] = value;
                    this.OnPropertyChanged(() => this.NumberSignals7);
                }
            }
        }
        [DoNotDisplay]
        public bool NumberSignals7_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[7];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[7])
                {
                    this.numberSignalsIsHidden[7] = value;
                    this.OnPropertyChanged(() => this.NumberSignals7_IsHidden_);
                }
            }
        }

        //NumberSpatialStreams
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams7
        {
            // Raw read of numberSpatialStreams[7].
            get
            {
                return this.numberSpatialStreams[7];
            }
            private set
            {
                if (value == "") this.NumberSpatialStreams7_IsHidden_ = true;
                else this.NumberSpatialStreams7_IsHidden_ = false;

                if (this.numberSpatialStreams[7] != value)
                {
                    this.numberSpatialStreams[7] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams7);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSpatialStreams7 at numberSpatialStreamsIsHidden[7].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams7_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[7];
            }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[7])
                {
                    this.numberSpatialStreamsIsHidden[7] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams7_IsHidden_);
                }
            }
        }

        //NumberSpaceTimeStreams
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams7
        {
            get
            {
                return this.numberSpaceTimeStreams[7];
            }
            private set
            {
                // The order matters: the flag is written before the value, so a flag listener
                // still sees the old text.
                if (value == "") this.NumberSpaceTimeStreams7_IsHidden_ = true;
                else this.NumberSpaceTimeStreams7_IsHidden_ = false;

                if (this.numberSpaceTimeStreams[7] != value)
                {
                    this.numberSpaceTimeStreams[7] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams7);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams7_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[7];
            }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[7])
                {
                    // Stores the new visibility for NumberSpaceTimeStreams7, then notifies for the
                    // flag.
                    this.numberSpaceTimeStreamsIsHidden[7] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams7_IsHidden_);
                }
            }
        }

        //CodingType
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType8
        {
            // Index 8 group; plain read of codingType[8].
            get
            {
                return this.codingType[8];
            }
            private set
            {
                if (value == "") this.CodingType8_IsHidden_ = true;
                else this.CodingType8_IsHidden_ = false;


                // Equal text skips the store and the notification.
                if (this.codingType[8] != value)
                {
                    this.codingType[8] = value;
                    this.OnPropertyChanged(() => this.CodingType8);
                }
            }
        }
        [DoNotDisplay]
        public bool CodingType8_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[8];
            }
            set
            {
                if (value != this.codingTypeIsHidden[8])
                {
                    this.codingTypeIsHidden[8] = value;
                    this.OnPropertyChanged(() => this.CodingType8_IsHidden_);
                }
            }
        }

        //ModulationType
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType8
        {
            get
            {
                string tempString = string.Empty;
                // Maps modulationType[8] through ModulationTypeCase on each read.
                return this.ModulationTypeCase(this.modulationType[8]);
            }
            private set
            {
                if (value == "") this.ModulationType8_IsHidden_ = true;
                else this.ModulationType8_IsHidden_ = false;

                // Raw-text comparison.
                if (this.modulationType[8] != value)
                {
                    this.modulationType[8] = value;
                    this.OnPropertyChanged(() => this.ModulationType8);
                }
            }
        }
        [DoNotDisplay]
        public bool ModulationType8_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[8];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[8])
                {
                    this.modulationTypeIsHidden[8] = value;
                    this.OnPropertyChanged(() => this.ModulationType8_IsHidden_);
                }
            }
        }

        //CodingRate
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate8
        {
            get
            {
                // Upper-cases codingRate[8] before mapping it. A null slot throws.
                return this.CodingRateCase(this.codingRate[8].ToUpper());
            }
            private set
            {
                if (value == "") this.CodingRate8_IsHidden_ = true;
                else this.CodingRate8_IsHidden_ = false;

                // Case-sensitive raw comparison: "ab" against "AB" counts as a change.
                if (this.codingRate[8] != value)
                {
                    this.codingRate[8] = value;
                    this.OnPropertyChanged(() => this.CodingRate8);
                }
            }
        }
        [DoNotDisplay]
        public bool CodingRate8_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[8];
            }
            set
            {
                if (value != this.codingRateIsHidden[8])
                {
                    this.codingRateIsHidden[8] = value;
                    this.OnPropertyChanged(() => this.CodingRate8_IsHidden_);
                }
            }
        }

        //NumberSignals       
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals8
        {
            get
            {
                return this.numberSignals[8];
            }
            private set
            {
                // Example: "" hides NumberSignals8, and a later "4" makes it visible again before
                // storing it.
                if (value == "") this.NumberSignals8_IsHidden_ = true;
                else this.NumberSignals8_IsHidden_ = false;

                if (this.numberSignals[8] != value)
                {
                    this.numberSignals[8] = value;
                    this.OnPropertyChanged(() => this.NumberSignals8);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSignals8 at numberSignalsIsHidden[8].
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals8_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[8];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[8])
                {
                    this.numberSignalsIsHidden[8] = value;
                    this.OnPropertyChanged(() => this.NumberSignals8_IsHidden_);
                }
            }
        }

        //NumberSpatialStreams
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams8
        {
            get
            {
                return this.numberSpatialStreams[8];
            }
            private set
            {
                // Flag derivation comes first, as in the other setters.
                if (value == "") this.NumberSpatialStreams8_IsHidden_ = true;
                else this.NumberSpatialStreams8_IsHidden_ = false;

                if (this.numberSpatialStreams[8] != value)
                {
                    this.numberSpatialStreams[8] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams8);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams8_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[8];
            }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[8])
                {
                    this.numberSpatialStreamsIsHidden[8] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams8_IsHidden_);
                }
            }
        }

        //NumberSpaceTimeStreams
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams8
        {
            get
            {
                return this.numberSpaceTimeStreams[8];
            }
            private set
            {
                // Only "" hides NumberSpaceTimeStreams8.
                if (value == "") this.NumberSpaceTimeStreams8_IsHidden_ = true;
                else this.NumberSpaceTimeStreams8_IsHidden_ = false;

                if (this.numberSpaceTimeStreams[8] != value)
                {
                    this.numberSpaceTimeStreams[8] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams8);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams8_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[8];
            }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[8])
                {
                    // Writes numberSpaceTimeStreamsIsHidden[8] only on a real flip.
                    this.numberSpaceTimeStreamsIsHidden[8] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams8_IsHidden_);
                }
            }
        }

        //CodingType
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType9
        {
            // Index 9 reads codingType[9], so the arrays need at least ten entries or the access
            // throws IndexOutOfRangeException.
            get
            {
                return this.codingType[9];
            }
            private set
            {
                if (value == "") this.CodingType9_IsHidden_ = true;
                else this.CodingType9_IsHidden_ = false;

                // Unchanged text leaves codingType[9] and its listeners untouched.
                if (this.codingType[9] != value)
                {
                    this.codingType[9] = value;
                    this.OnPropertyChanged(() => this.CodingType9);
                }
            }
        }
        [DoNotDisplay]
        public bool CodingType9_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[9];
            }
            set
            {
                if (value != this.codingTypeIsHidden[9])
                {
                    this.codingTypeIsHidden[9] = value;
                    this.OnPropertyChanged(() => this.CodingType9_IsHidden_);
                }
            }
        }

        //ModulationType
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType9
        {
            get
            {
                string tempString = string.Empty;
                // Maps modulationType[9] through ModulationTypeCase on each read.
                return this.ModulationTypeCase(this.modulationType[9]);
            }
            private set
            {
                if (value == "") this.ModulationType9_IsHidden_ = true;
                else this.ModulationType9_IsHidden_ = false;

                // Raw-text comparison against modulationType[9].
                if (this.modulationType[9] != value)
                {
                    this.modulationType[9] = value;
                    this.OnPropertyChanged(() => this.ModulationType9);
                }
            }
        }
        [DoNotDisplay]
        public bool ModulationType9_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[9];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[9])
                {
                    this.modulationTypeIsHidden[9] = value;
                    this.OnPropertyChanged(() => this.ModulationType9_IsHidden_);
                }
            }
        }

        //CodingRate
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate9
        {
            get
            {
                // Upper-cases codingRate[9] before CodingRateCase. A null slot throws.
                return this.CodingRateCase(this.codingRate[9].ToUpper());
            }
            private set
            {
                // Empty text hides CodingRate9 before the value is compared.
                if (value == "") this.CodingRate9_IsHidden_ = true;
                else this.CodingRate9_IsHidden_ = false;

                // Example: stored "x" and assigned "X": this is a change, so "X" is stored and
                // CodingRate9 is notified.
                if (this.codingRate[9] != value)
                {
                    this.codingRate[9] = value;
                    this.OnPropertyChanged(() => this.CodingRate9);
                }
            }
        }
        /// <summary>
        /// Flag for CodingRate9 at codingRateIsHidden[9]. The public setter can override it until
        /// the next value assignment.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate9_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[9];
            }
            set
            {
                // Only a real change of codingRateIsHidden[9] is stored and notified.
                if (value != this.codingRateIsHidden[9])
                {
                    this.codingRateIsHidden[9] = value;
                    this.OnPropertyChanged(() => this.CodingRate9_IsHidden_);
                }
            }
        }
    }
}
