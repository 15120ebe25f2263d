using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// User Fields class for Wlan
    /// </summary>
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        #region Preamble HT-SIG Wlan 802.11 a/g/p/j

        // DNF
        /// <summary>
        /// Modulation Type (48Mbps) is do not focus
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType43_IsHidden_
        {
            // Reads slot 43 of modulationTypeIsHidden. This is the same flag a private modulation
            // type setter raises when it is handed an empty string, so it reflects the most recent
            // assignment unless a caller has overridden it since.
            get { return this.modulationTypeIsHidden[43]; }
            set
            {
                // The guard makes repeated writes of the same flag cheap: assigning true over true
                // neither writes nor notifies, so bound views refresh only when visibility
                // actually flips.
                if (value != this.modulationTypeIsHidden[43])
                {
                    this.modulationTypeIsHidden[43] = value;
                    // The property is named through a lambda rather than a string literal, so
                    // renaming the property with a refactoring tool keeps the notification name in
                    // step, and a typo fails to compile.
                    OnPropertyChanged(() => this.ModulationType43_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Coding Rate (48Mbps)
        /// Two options available depending on allocation
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate43
        {
            // The stored text is upper-cased before CodingRateCase sees it, so "abc" and "ABC" in
            // the slot give the same displayed result. The slot itself keeps whatever casing the
            // setter received.
            get { return this.CodingRateCase(this.codingRate[43].ToUpper()); }
            private set
            {
                // The empty check runs before the change check, so the hidden flag is re-evaluated
                // on every assignment, even one that repeats the stored value. Only String.Empty
                // counts as empty: a null value is not equal to it and therefore marks the field
                // visible.
                if (value == String.Empty)
                {
                    // The flag is set through its property rather than the array, so its own guard
                    // and change notification apply. Writing codingRateIsHidden[43] directly would
                    // leave bound views showing stale visibility.
                    this.CodingRate43_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate43_IsHidden_ = false;
                }
                // Strings compare by content here, ordinally and case-sensitively. Assigning "A"
                // over "a" stores the new text and notifies, even though the getter upper-cases
                // both to the same string before CodingRateCase.
                if (this.codingRate[43] != value)
                {
                    // The slot is written before OnPropertyChanged, so a listener that reads
                    // CodingRate43 inside its handler already sees the new value.
                    this.codingRate[43] = value;
                    this.OnPropertyChanged(() => this.CodingRate43);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Rate (48Mbps) is do not focus
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate43_IsHidden_
        {
            // The public setter lets a caller hide or show the coding rate independently of its
            // value. The next private assignment to CodingRate43 overwrites that choice based on
            // whether the new value is empty.
            get { return this.codingRateIsHidden[43]; }
            set
            {
                // The notification fires only on a real change. A value setter that passes false
                // while the flag is already false produces no event.
                if (value != this.codingRateIsHidden[43])
                {
                    this.codingRateIsHidden[43] = value;
                    this.OnPropertyChanged(() => this.CodingRate43_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Signals (48Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals43
        {
            // Returned exactly as stored, with no case helper, unlike coding rate and modulation
            // type. A null slot therefore comes back as null.
            get { return this.numberSignals[43]; }
            private set
            {
                // Trace: the slot holds "2" and "" is assigned. The flag goes from false to true
                // and notifies, then "2" differs from "", so "" is stored and a second
                // notification fires. The flag event always comes first.
                if (value == String.Empty)
                {
                    this.NumberSignals43_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals43_IsHidden_ = false;
                }
                // When the value is unchanged, the flag may still have changed above. This is the
                // only way a repeated assignment can raise an event.
                if (this.numberSignals[43] != value)
                {
                    // Only slot 43 is touched. Neighbouring slots such as 44 keep their values and
                    // flags.
                    this.numberSignals[43] = value;
                    this.OnPropertyChanged(() => this.NumberSignals43);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Signals (48Mbps) is do not focus
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals43_IsHidden_
        {
            // This is a plain read of numberSignalsIsHidden at slot 43. Nothing here derives the
            // flag from the value; it is set by the NumberSignals43 setter or by a caller.
            get { return this.numberSignalsIsHidden[43]; }
            set
            {
                // The comparison uses bool inequality, so the only transitions that notify are
                // false to true and true to false.
                if (value != this.numberSignalsIsHidden[43])
                {
                    this.numberSignalsIsHidden[43] = value;
                    this.OnPropertyChanged(() => this.NumberSignals43_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Spatial Streams (48Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams43
        {
            // Returned unchanged from slot 43 of numberSpatialStreams.
            get { return this.numberSpatialStreams[43]; }
            private set
            {
                // Trace: the flag is true, the slot holds "1", and "1" is assigned again. The flag
                // flips to false and notifies; the value comparison finds "1" equal to "1", so
                // only one notification results in total.
                if (value == String.Empty)
                {
                    this.NumberSpatialStreams43_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams43_IsHidden_ = false;
                }
                // Without this guard, every refresh from the data source would raise a value
                // notification even when nothing changed.
                if (this.numberSpatialStreams[43] != value)
                {
                    // Storing before notifying keeps the getter and the event consistent for any
                    // handler that reads back.
                    this.numberSpatialStreams[43] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams43);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Spatial Streams (48Mbps) is do not focus
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams43_IsHidden_
        {
            // Reads the visibility flag for slot 43 of the spatial streams field.
            get { return this.numberSpatialStreamsIsHidden[43]; }
            set
            {
                // Because the flag is public, external code can hide the field even while it holds
                // a non-empty value. The flag stays that way until the next value assignment.
                if (value != this.numberSpatialStreamsIsHidden[43])
                {
                    this.numberSpatialStreamsIsHidden[43] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams43_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Tye Number of Space-time Streams (48Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams43
        {
            // Returned exactly as stored at slot 43, with no case conversion.
            get { return this.numberSpaceTimeStreams[43]; }
            private set
            {
                // The empty-string test is exact. A string of spaces such as " " counts as
                // non-empty and leaves the field visible.
                if (value == String.Empty)
                {
                    this.NumberSpaceTimeStreams43_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams43_IsHidden_ = false;
                }
                // The value is compared against slot 43 of numberSpaceTimeStreams, the same slot
                // the getter reads, so the getter and the change check cannot disagree.
                if (this.numberSpaceTimeStreams[43] != value)
                {
                    // The array slot is the sole storage for this property. No cached copy exists
                    // in this code, so writing here is what changes what the getter returns.
                    this.numberSpaceTimeStreams[43] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams43);
                }
            }
        }


        // DNF
        /// <summary>
        /// The Number of Space-time Streams (48Mbps) is do not focus
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams43_IsHidden_
        {
            // This is the flag paired with NumberSpaceTimeStreams43, stored in a separate array at
            // the same index.
            get { return this.numberSpaceTimeStreamsIsHidden[43]; }
            set
            {
                // Unchanged flag values are ignored, which prevents a notification loop if a
                // handler writes the same flag back.
                if (value != this.numberSpaceTimeStreamsIsHidden[43])
                {
                    this.numberSpaceTimeStreamsIsHidden[43] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams43_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Coding Type (54Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType44
        {
            // The first slot-44 property. The coding type text is returned unchanged with no
            // helper applied.
            get { return this.codingType[44]; }
            private set
            {
                // The same rule as every value setter here: an empty string hides the field, and
                // any other value, null included, shows it.
                if (value == String.Empty)
                {
                    this.CodingType44_IsHidden_ = true;
                }
                else
                {
                    this.CodingType44_IsHidden_ = false;
                }
                // A case-only change, such as "bcc" to "BCC", counts as different here and is
                // stored and announced.
                if (this.codingType[44] != value)
                {
                    // The write goes to index 44 of the codingType array, which the CodingType44
                    // getter reads back directly.
                    this.codingType[44] = value;
                    this.OnPropertyChanged(() => this.CodingType44);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Type (54Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool CodingType44_IsHidden_
        {
            // Reads the slot-44 coding type visibility flag.
            get { return this.codingTypeIsHidden[44]; }
            set
            {
                // Notifies only on a transition, so a run of non-empty assignments to CodingType44
                // raises no flag events after the first.
                if (value != this.codingTypeIsHidden[44])
                {
                    this.codingTypeIsHidden[44] = value;
                    this.OnPropertyChanged(() => this.CodingType44_IsHidden_);
                }
            }
        }

     
        /// <summary>
        /// Modulation Type (54Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType44 
        {
            // The stored text goes to ModulationTypeCase without upper-casing, unlike the coding
            // rate getters. Any case handling the result needs must come from the stored text or
            // from that helper.
            get { return this.ModulationTypeCase(this.modulationType[44]); }
            private set
            {
                // Evaluated before the change check, so even re-assigning "" keeps the flag true,
                // where it may have been changed externally since.
                if (value == String.Empty)
                {
                    this.ModulationType44_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType44_IsHidden_ = false;
                }
                // The comparison is on the raw stored text, not on ModulationTypeCase's output, so
                // two inputs the helper renders identically still count as a change.
                if (this.modulationType[44] != value)
                {
                    // Only slot 44 of modulationType changes. The ModulationType43 hidden flag and
                    // the other slots are unaffected.
                    this.modulationType[44] = value;
                    this.OnPropertyChanged(() => this.ModulationType44);
                }
            }
        }


        // DNF
        /// <summary>
        /// Modulation Type (54Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool ModulationType44_IsHidden_
        {
            // This is the same modulationTypeIsHidden array as ModulationType43_IsHidden_, read at
            // index 44.
            get { return this.modulationTypeIsHidden[44]; }
            set
            {
                // Each flag property indexes its own slot, so flipping this one leaves slot 43's
                // flag and its notifications alone.
                if (value != this.modulationTypeIsHidden[44])
                {
                    this.modulationTypeIsHidden[44] = value;
                    this.OnPropertyChanged(() => this.ModulationType44_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Coding Rate (54Mbps)
        /// Two options available depending on the allocation
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate44
        {
            // The pattern matches CodingRate43: ToUpper on slot 44, then CodingRateCase. The
            // result can differ from the stored text, which callers reading the array directly
            // would not see.
            get { return this.CodingRateCase(this.codingRate[44].ToUpper()); }
            private set
            {
                // Trace: "" is assigned while the flag is false and the slot holds "" already. The
                // flag becomes true and notifies, and the values are equal, so there is no value
                // event.
                if (value == String.Empty)
                {
                    this.CodingRate44_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate44_IsHidden_ = false;
                }
                // The change check runs on the original-case text, before any upper-casing happens
                // in the getter.
                if (this.codingRate[44] != value)
                {
                    this.codingRate[44] = value;
                    this.OnPropertyChanged(() => this.CodingRate44);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Rate (54Mbps) is do not focus
        /// </summary>  
        [DoNotDisplay]
        public bool CodingRate44_IsHidden_
        {
            // The visibility flag for the slot-44 coding rate, public for external override.
            get { return this.codingRateIsHidden[44]; }
            set
            {
                if (value != this.codingRateIsHidden[44])
                {
                    this.codingRateIsHidden[44] = value;
                    this.OnPropertyChanged(() => this.CodingRate44_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Signals (54Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals44
        {
            // Returned unchanged from index 44 of numberSignals.
            get { return this.numberSignals[44]; }
            private set
            {
                // Visibility follows emptiness alone. The content of a non-empty value, such as
                // "0", does not hide the field.
                if (value == String.Empty)
                {
                    this.NumberSignals44_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals44_IsHidden_ = false;
                }
                // A notification is raised only when the text really differs, so a polling refresh
                // with identical data stays silent.
                if (this.numberSignals[44] != value)
                {
                    this.numberSignals[44] = value;
                    this.OnPropertyChanged(() => this.NumberSignals44);
                }
            }
        }

        // DNF
        /// <summary>
        /// Number of Signals (54Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSignals44_IsHidden_
        {
            // Reads index 44 of numberSignalsIsHidden.
            get { return this.numberSignalsIsHidden[44]; }
            set
            {
                if (value != this.numberSignalsIsHidden[44])
                {
                    this.numberSignalsIsHidden[44] = value;
                    this.OnPropertyChanged(() => this.NumberSignals44_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Spatial Streams (54Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams44
        {
            // Returned as stored, with no conversion.
            get { return this.numberSpatialStreams[44]; }
            private set
            {
                // Setting the flag first means a listener to the flag sees the new visibility
                // while the old value is still in the slot. Handlers that read both must allow for
                // that order.
                if (value == String.Empty)
                {
                    this.NumberSpatialStreams44_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams44_IsHidden_ = false;
                }
                // Equal values skip both the write and the event. The flag update above still
                // stands.
                if (this.numberSpatialStreams[44] != value)
                {
                    this.numberSpatialStreams[44] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams44);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Spatial Streams (54Mbps) is do not focus
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams44_IsHidden_
        {

            // The slot-44 spatial streams visibility flag.
            get { return this.numberSpatialStreamsIsHidden[44]; }
            set
            {
                // The guard keeps this setter idempotent: calling it twice with the same value has
                // the effect of calling it once.
                if (value != this.numberSpatialStreamsIsHidden[44])
                {
                    this.numberSpatialStreamsIsHidden[44] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams44_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Space-time Streams (54Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams44
        {
            // Returned unchanged from index 44.
            get { return this.numberSpaceTimeStreams[44]; }
            private set
            {
                // Trace: the slot holds "2", the flag is false, and "4" is assigned. The flag
                // stays false, so there is no flag event; "2" differs from "4", so "4" is stored
                // and one value notification fires.
                if (value == String.Empty)
                {
                    this.NumberSpaceTimeStreams44_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams44_IsHidden_ = false;
                }
                // Compared by content, not by reference, because string's != operator compares
                // characters.
                if (this.numberSpaceTimeStreams[44] != value)
                {
                    this.numberSpaceTimeStreams[44] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams44);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Space-time Streams (54Mbps) is do not focus
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams44_IsHidden_
        {

            // Reads the slot-44 space-time streams flag.
            get { return this.numberSpaceTimeStreamsIsHidden[44]; }
            set
            {
                // Only a real transition writes and notifies.
                if (value != this.numberSpaceTimeStreamsIsHidden[44])
                {
                    this.numberSpaceTimeStreamsIsHidden[44] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams44_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding Type (44-57Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType45
        {
            // The first slot-45 property. Returned raw.
            get { return this.codingType[45]; }
            private set
            {
                // The setter is private, so only code within the class can assign coding types.
                // Outside code can change visibility only, through the flag property.
                if (value == String.Empty)
                {
                    this.CodingType45_IsHidden_ = true;
                }
                else
                {
                    this.CodingType45_IsHidden_ = false;
                }
                // Skipping identical values avoids redundant UI refreshes when the same frame data
                // is applied repeatedly.
                if (this.codingType[45] != value)
                {
                    this.codingType[45] = value;
                    this.OnPropertyChanged(() => this.CodingType45);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Type (44-57Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool CodingType45_IsHidden_
        {
            // Reads index 45 of codingTypeIsHidden.
            get { return this.codingTypeIsHidden[45]; }
            set
            {
                if (value != this.codingTypeIsHidden[45])
                {
                    this.codingTypeIsHidden[45] = value;
                    this.OnPropertyChanged(() => this.CodingType45_IsHidden_);
                }
            }
        }

     
        /// <summary>
        /// Modulation Type (44-57Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType45 
        {
            // The raw slot-45 text goes through ModulationTypeCase on every read. No conversion is
            // cached, so each binding refresh calls it again.
            get { return this.ModulationTypeCase(this.modulationType[45]); }
            private set
            {
                // An empty modulation string hides the field, and anything else reveals it,
                // regardless of what ModulationTypeCase would return for it.
                if (value == String.Empty)
                {
                    this.ModulationType45_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType45_IsHidden_ = false;
                }
                // Compared on raw text, the same as the other modulation setters.
                if (this.modulationType[45] != value)
                {
                    this.modulationType[45] = value;
                    this.OnPropertyChanged(() => this.ModulationType45);
                }
            }
        }


        // DNF
        /// <summary>
        /// Modulation Type (44-57Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool ModulationType45_IsHidden_
        {
            // The slot-45 modulation visibility flag.
            get { return this.modulationTypeIsHidden[45]; }
            set
            {
                if (value != this.modulationTypeIsHidden[45])
                {
                    this.modulationTypeIsHidden[45] = value;
                    this.OnPropertyChanged(() => this.ModulationType45_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Coding Rate (44-57Mbps)
        /// Two options available depending on allocation
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate45
        {
            // Upper-casing and then CodingRateCase, as for slots 43 and 44. The stored value is
            // never rewritten by the getter.
            get { return this.CodingRateCase(this.codingRate[45].ToUpper()); }
            private set
            {
                // Re-evaluated on every assignment, so an external hide is undone by any later
                // non-empty rate.
                if (value == String.Empty)
                {
                    this.CodingRate45_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate45_IsHidden_ = false;
                }
                // A change of case alone is stored and announced here, even though the displayed
                // result may not change.
                if (this.codingRate[45] != value)
                {
                    this.codingRate[45] = value;
                    this.OnPropertyChanged(() => this.CodingRate45);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Rate (44-57Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool CodingRate45_IsHidden_
        {
            // Reads index 45 of codingRateIsHidden.
            get { return this.codingRateIsHidden[45]; }
            set
            {
                if (value != this.codingRateIsHidden[45])
                {
                    this.codingRateIsHidden[45] = value;
                    this.OnPropertyChanged(() => this.CodingRate45_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Signals (44-57Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals45
        {
            // Returned exactly as stored.
            get { return this.numberSignals[45]; }
            private set
            {
                // Trace: "1" is assigned after "" while the flag is true. The flag becomes false
                // and notifies, then "" differs from "1", so "1" is stored and notifies: two
                // events, flag first.
                if (value == String.Empty)
                {
                    this.NumberSignals45_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals45_IsHidden_ = false;
                }
                // The check uses the slot the getter reads, so the event means the getter's result
                // changed.
                if (this.numberSignals[45] != value)
                {
                    this.numberSignals[45] = value;
                    this.OnPropertyChanged(() => this.NumberSignals45);
                }
            }
        }

        // DNF
        /// <summary>
        /// Number of Signals (44-57Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSignals45_IsHidden_
        {
            // The slot-45 signals visibility flag.
            get { return this.numberSignalsIsHidden[45]; }
            set
            {
                if (value != this.numberSignalsIsHidden[45])
                {
                    this.numberSignalsIsHidden[45] = value;
                    this.OnPropertyChanged(() => this.NumberSignals45_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Spatial Streams (44-57Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams45
        {
            // Returned as stored from index 45.
            get { return this.numberSpatialStreams[45]; }
            private set
            {
                // Only an exact empty string hides the field. Whitespace or null leave it visible.
                if (value == String.Empty)
                {
                    this.NumberSpatialStreams45_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams45_IsHidden_ = false;
                }
                // Unchanged values are not rewritten or announced.
                if (this.numberSpatialStreams[45] != value)
                {
                    this.numberSpatialStreams[45] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams45);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Spatial Streams (44-57Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSpatialStreams45_IsHidden_
        {
            // Reads index 45 of numberSpatialStreamsIsHidden.
            get { return this.numberSpatialStreamsIsHidden[45]; }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[45])
                {
                    this.numberSpatialStreamsIsHidden[45] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams45_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Space-time Streams (44-57Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams45
        {
            // Returned unchanged from index 45 of numberSpaceTimeStreams.
            get { return this.numberSpaceTimeStreams[45]; }
            private set
            {
                // The flag is set before the value, so at most two notifications result from this
                // assignment.
                if (value == String.Empty)
                {
                    this.NumberSpaceTimeStreams45_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams45_IsHidden_ = false;
                }
                // Equality skips the write. Any flag change made above has already been announced.
                if (this.numberSpaceTimeStreams[45] != value)
                {
                    this.numberSpaceTimeStreams[45] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams45);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Space-time Streams (44-57Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams45_IsHidden_
        {

            // The slot-45 space-time streams visibility flag.
            get { return this.numberSpaceTimeStreamsIsHidden[45]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[45])
                {
                    this.numberSpaceTimeStreamsIsHidden[45] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams45_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding Type (58-115Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType46
        {
            // The first slot-46 property. Returned raw.
            get { return this.codingType[46]; }
            private set
            {
                // Empty hides and any other value shows, following the same rule as every other
                // value setter here.
                if (value == String.Empty)
                {
                    this.CodingType46_IsHidden_ = true;
                }
                else
                {
                    this.CodingType46_IsHidden_ = false;
                }
                // Case-sensitive and content-based, so "LDPC" over "ldpc" counts as a change.
                if (this.codingType[46] != value)
                {
                    this.codingType[46] = value;
                    this.OnPropertyChanged(() => this.CodingType46);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Type (58-115Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool CodingType46_IsHidden_
        {
            // Reads index 46 of codingTypeIsHidden.
            get { return this.codingTypeIsHidden[46]; }
            set
            {
                if (value != this.codingTypeIsHidden[46])
                {
                    this.codingTypeIsHidden[46] = value;
                    this.OnPropertyChanged(() => this.CodingType46_IsHidden_);
                }
            }
        }

     
        /// <summary>
        /// Modulation Type (58-115Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType46 
        {
            // Reads slot 46 through ModulationTypeCase without upper-casing.
            get { return this.ModulationTypeCase(this.modulationType[46]); }
            private set
            {
                // Trace: "" is assigned while the slot holds "" and the flag is false after an
                // external show. The flag goes back to true with one event, and there is no value
                // event.
                if (value == String.Empty)
                {
                    this.ModulationType46_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType46_IsHidden_ = false;
                }
                // Compared on the raw stored text.
                if (this.modulationType[46] != value)
                {
                    this.modulationType[46] = value;
                    this.OnPropertyChanged(() => this.ModulationType46);
                }
            }
        }


        // DNF
        /// <summary>
        /// Modulation Type (58-115Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool ModulationType46_IsHidden_
        {
            // The slot-46 modulation visibility flag.
            get { return this.modulationTypeIsHidden[46]; }
            set
            {
                if (value != this.modulationTypeIsHidden[46])
                {
                    this.modulationTypeIsHidden[46] = value;
                    this.OnPropertyChanged(() => this.ModulationType46_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Coding Rate (58-115Mbps)
        /// Two options available depending on allocation
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate46
        {
            // Slot 46 is upper-cased, then passed to CodingRateCase.
            get { return this.CodingRateCase(this.codingRate[46].ToUpper()); }
            private set
            {
                // Visibility is tied to emptiness on every assignment.
                if (value == String.Empty)
                {
                    this.CodingRate46_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate46_IsHidden_ = false;
                }
                // A case-only difference still stores and notifies.
                if (this.codingRate[46] != value)
                {
                    this.codingRate[46] = value;
                    this.OnPropertyChanged(() => this.CodingRate46);
                }
            }
        }


        // DNF
        /// <summary>
        ///  Coding Rate (58-115Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool CodingRate46_IsHidden_
        {
            // Reads index 46 of codingRateIsHidden.
            get { return this.codingRateIsHidden[46]; }
            set
            {
                if (value != this.codingRateIsHidden[46])
                {
                    this.codingRateIsHidden[46] = value;
                    this.OnPropertyChanged(() => this.CodingRate46_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Signals (58-115Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals46
        {
            // Returned as stored from index 46.
            get { return this.numberSignals[46]; }
            private set
            {
                // The flag update happens even if the value turns out unchanged below.
                if (value == String.Empty)
                {
                    this.NumberSignals46_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals46_IsHidden_ = false;
                }
                // Skips redundant writes and events.
                if (this.numberSignals[46] != value)
                {
                    this.numberSignals[46] = value;
                    this.OnPropertyChanged(() => this.NumberSignals46);
                }
            }
        }

        // DNF
        /// <summary>
        /// Number of Signals (58-115Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSignals46_IsHidden_
        {
            // The slot-46 signals visibility flag.
            get { return this.numberSignalsIsHidden[46]; }
            set
            {
                if (value != this.numberSignalsIsHidden[46])
                {
                    this.numberSignalsIsHidden[46] = value;
                    this.OnPropertyChanged(() => this.NumberSignals46_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Spatial Streams (58-115Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams46
        {
            // Returned unchanged from index 46.
            get { return this.numberSpatialStreams[46]; }
            private set
            {
                // Null is treated as non-empty here, so it clears the hidden flag.
                if (value == String.Empty)
                {
                    this.NumberSpatialStreams46_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams46_IsHidden_ = false;
                }
                // Compared against the same slot the getter reads.
                if (this.numberSpatialStreams[46] != value)
                {
                    this.numberSpatialStreams[46] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams46);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Spatial Streams (58-115Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSpatialStreams46_IsHidden_
        {
            // Reads index 46 of numberSpatialStreamsIsHidden.
            get { return this.numberSpatialStreamsIsHidden[46]; }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[46])
                {
                    this.numberSpatialStreamsIsHidden[46] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams46_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Space-time Streams (58-115Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams46
        {
            // Returned unchanged from index 46.
            get { return this.numberSpaceTimeStreams[46]; }
            private set
            {
                // The flag is set first, so flag listeners run before the new value is stored.
                if (value == String.Empty)
                {
                    this.NumberSpaceTimeStreams46_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams46_IsHidden_ = false;
                }
                // Equal text skips the write and the notification.
                if (this.numberSpaceTimeStreams[46] != value)
                {
                    this.numberSpaceTimeStreams[46] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams46);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Space-time Streams (58-115Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams46_IsHidden_
        {

            // The slot-46 space-time streams visibility flag.
            get { return this.numberSpaceTimeStreamsIsHidden[46]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[46])
                {
                    this.numberSpaceTimeStreamsIsHidden[46] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams46_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding Type (116-130Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType47
        {
            // The first slot-47 property. Returned raw.
            get { return this.codingType[47]; }
            private set
            {
                // The rule is the same as for the other value setters: "" hides the field, and any
                // other value shows it.
                if (value == String.Empty)
                {
                    this.CodingType47_IsHidden_ = true;
                }
                else
                {
                    this.CodingType47_IsHidden_ = false;
                }
                // Only differing text is stored and announced.
                if (this.codingType[47] != value)
                {
                    this.codingType[47] = value;
                    this.OnPropertyChanged(() => this.CodingType47);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Type (116-130Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool CodingType47_IsHidden_
        {
            // Reads index 47 of codingTypeIsHidden.
            get { return this.codingTypeIsHidden[47]; }
            set
            {
                if (value != this.codingTypeIsHidden[47])
                {
                    this.codingTypeIsHidden[47] = value;
                    this.OnPropertyChanged(() => this.CodingType47_IsHidden_);
                }
            }
        }

     
        /// <summary>
        /// Modulation Type (116-130Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType47 
        {
            // Slot 47 goes through ModulationTypeCase on every read, with no upper-casing.
            get { return this.ModulationTypeCase(this.modulationType[47]); }
            private set
            {
                // Trace: the slot holds "" and the flag is true, and a non-empty value is
                // assigned. The flag clears with one event, then the value is stored with a second
                // event.
                if (value == String.Empty)
                {
                    this.ModulationType47_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType47_IsHidden_ = false;
                }
                // Raw-text comparison, so inputs that differ only in casing are treated as
                // different.
                if (this.modulationType[47] != value)
                {
                    this.modulationType[47] = value;
                    this.OnPropertyChanged(() => this.ModulationType47);
                }
            }
        }


        // DNF
        /// <summary>
        /// Modulation Type (116-130Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool ModulationType47_IsHidden_
        {
            // The slot-47 modulation visibility flag.
            get { return this.modulationTypeIsHidden[47]; }
            set
            {
                if (value != this.modulationTypeIsHidden[47])
                {
                    this.modulationTypeIsHidden[47] = value;
                    this.OnPropertyChanged(() => this.ModulationType47_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Coding Rate (116-130Mbps)
        /// Two options available depending on allocation
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate47
        {
            // Slot 47 is upper-cased before CodingRateCase. The stored casing is preserved.
            get { return this.CodingRateCase(this.codingRate[47].ToUpper()); }
            private set
            {
                // Re-evaluated each time, overriding any earlier external change to the flag.
                if (value == String.Empty)
                {
                    this.CodingRate47_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate47_IsHidden_ = false;
                }
                // A case-only change is stored and notified.
                if (this.codingRate[47] != value)
                {
                    this.codingRate[47] = value;
                    this.OnPropertyChanged(() => this.CodingRate47);
                }
            }
        }


        // DNF
        /// <summary>
        /// Coding Rate (116-130Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool CodingRate47_IsHidden_
        {
            // Reads index 47 of codingRateIsHidden.
            get { return this.codingRateIsHidden[47]; }
            set
            {
                if (value != this.codingRateIsHidden[47])
                {
                    this.codingRateIsHidden[47] = value;
                    this.OnPropertyChanged(() => this.CodingRate47_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Signals (116-130Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals47
        {
            // Returned as stored from index 47.
            get { return this.numberSignals[47]; }
            private set
            {
                // Trace: "3" is assigned over "3" with the flag false. There is no flag change and
                // no value change, so no events at all.
                if (value == String.Empty)
                {
                    this.NumberSignals47_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals47_IsHidden_ = false;
                }
                // Content-based comparison.
                if (this.numberSignals[47] != value)
                {
                    this.numberSignals[47] = value;
                    this.OnPropertyChanged(() => this.NumberSignals47);
                }
            }
        }

        // DNF
        /// <summary>
        /// Number of Signals (116-130Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSignals47_IsHidden_
        {
            // The slot-47 signals visibility flag.
            get { return this.numberSignalsIsHidden[47]; }
            set
            {
                if (value != this.numberSignalsIsHidden[47])
                {
                    this.numberSignalsIsHidden[47] = value;
                    this.OnPropertyChanged(() => this.NumberSignals47_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Spatial Streams (116-130Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams47
        {
            // Returned unchanged from index 47.
            get { return this.numberSpatialStreams[47]; }
            private set
            {
                // Exact empty-string test; whitespace stays visible.
                if (value == String.Empty)
                {
                    this.NumberSpatialStreams47_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams47_IsHidden_ = false;
                }
                // Skips identical values.
                if (this.numberSpatialStreams[47] != value)
                {
                    this.numberSpatialStreams[47] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams47);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Spatial Streams (116-130Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSpatialStreams47_IsHidden_
        {
            // Reads index 47 of numberSpatialStreamsIsHidden.
            get { return this.numberSpatialStreamsIsHidden[47]; }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[47])
                {
                    this.numberSpatialStreamsIsHidden[47] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams47_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Number of Space-time Streams (116-130Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams47
        {
            // Returned unchanged from index 47.
            get { return this.numberSpaceTimeStreams[47]; }
            private set
            {
                // The flag is updated before the value comparison.
                if (value == String.Empty)
                {
                    this.NumberSpaceTimeStreams47_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams47_IsHidden_ = false;
                }
                // Only differing text is written and announced.
                if (this.numberSpaceTimeStreams[47] != value)
                {
                    this.numberSpaceTimeStreams[47] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams47);
                }
            }
        }


        // DNF
        /// <summary>
        /// Number of Space-time Streams (116-130Mbps) is do not focus
        /// </summary>   
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams47_IsHidden_
        {

            // The slot-47 space-time streams visibility flag.
            get { return this.numberSpaceTimeStreamsIsHidden[47]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[47])
                {
                    this.numberSpaceTimeStreamsIsHidden[47] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams47_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding Type (131-145Mbps)
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType48
        {
            // Index 48 is the highest slot read in this code, which is why every array used here
            // must have at least 49 elements.
            get { return this.codingType[48]; }
            private set
            {
                // The setter sets CodingType48_IsHidden_, so that flag property must exist on the
                // class for this setter to compile. It follows the same empty-hides rule.
                if (value == String.Empty)
                {
                    this.CodingType48_IsHidden_ = true;
                }
                else
                {
                    this.CodingType48_IsHidden_ = false;
                }
                // Case-sensitive content comparison, as in every value setter here.
                if (this.codingType[48] != value)
                {
                    // Writing index 48 throws IndexOutOfRangeException if codingType holds 48 or
                    // fewer elements.
                    this.codingType[48] = value;
                    // The notification comes after the store, so handlers see the new coding type.
                    this.OnPropertyChanged(() => this.CodingType48);
                }
            }
        }
        #endregion

    }
}
