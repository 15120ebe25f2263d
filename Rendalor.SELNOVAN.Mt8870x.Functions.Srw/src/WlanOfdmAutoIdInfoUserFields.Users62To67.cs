/*
 * Presents signal-field values for user slots 62 to 67 as bindable string properties, each reading
 * and writing a fixed element of a per-field array indexed by user number, with a boolean
 * companion property that holds whether that field is hidden. Every value setter first sets the
 * companion flag, hiding the field only for exactly string.Empty, then stores the string and
 * raises a change notification only when it differs from the slot. Modulation type and coding rate
 * getters map the raw stored string through ModulationTypeCase and CodingRateCase, uppercasing
 * coding rates first. Value setters are private; flag setters are public.
 */
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        /// <summary>
        /// Hidden flag for the signal-count field of user 62, kept in slot 62 of
        /// numberSignalsIsHidden. It is marked DoNotDisplay, unlike the value properties, which
        /// carry a ReNaming label.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals62_IsHidden_
        {
            get { return numberSignalsIsHidden[62]; }
            set
            {
                // Comparing first means a repeated assignment of the same flag raises no event.
                // Without it, every value setter that recomputes its flag would notify on each
                // assignment, changed or not.
                if (value != numberSignalsIsHidden[62])
                {
                    numberSignalsIsHidden[62] = value;
                    // The property is given as an expression rather than a string literal, so the
                    // compiler resolves the name and a rename of the property also renames what is
                    // notified.
                    base.OnPropertyChanged(() => NumberSignals62_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for user 62. The accessors use index 62 of numberSpatialStreams
        /// directly, so the array must be long enough to hold that index before the property is
        /// read or set.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams62
        {
            // Reads the slot directly with no default substituted, so the result is whatever the
            // slot holds, including null.
            get { return numberSpatialStreams[62]; }
            private set
            {
                // The hidden flag is derived before the equality test, so it is refreshed even
                // when the value is unchanged. Only the exact empty string hides the field: null
                // or a single space compares unequal to string.Empty and leaves it visible.
                if (value == string.Empty)
                {
                    NumberSpatialStreams62_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams62_IsHidden_ = false;
                }
                // Worked case: the slot holds "2" and the flag is false, then "" is assigned. The
                // flag turns true and its notification is raised; then "2" != "" stores "" and
                // notifies NumberSpatialStreams62. Assigning "" again changes neither and raises
                // nothing.
                if (numberSpatialStreams[62] != value)
                {
                    // The slot is written before notifying, so a handler that reads
                    // NumberSpatialStreams62 in response already sees the new string.
                    numberSpatialStreams[62] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams62);
                }
            }
        }

        /// <summary>
        /// The public setter lets callers hide or show the field directly, but the next assignment
        /// to NumberSpatialStreams62 overwrites that choice from the value's emptiness.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams62_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[62]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[62])
                {
                    numberSpatialStreamsIsHidden[62] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams62_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 62, stored apart from the spatial-stream count; setting
        /// one never touches the other's slot or hidden flag.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams62
        {
            get { return numberSpaceTimeStreams[62]; }
            private set
            {
                // The flag is assigned through its property, not through the array, so the
                // property's own change check and notification apply on this path too.
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams62_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams62_IsHidden_ = false;
                }
                // String != compares contents ordinally, so "4" and " 4" are different values and
                // trigger a store and a notification.
                if (numberSpaceTimeStreams[62] != value)
                {
                    numberSpaceTimeStreams[62] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams62);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams62_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[62]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[62])
                {
                    numberSpaceTimeStreamsIsHidden[62] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams62_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for user 63. Unlike modulation type and coding rate, the getter returns the
        /// stored string with no mapping, so what the setter receives is exactly what is read back.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType63
        {
            get { return codingType[63]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType63_IsHidden_ = true;
                }
                else
                {
                    CodingType63_IsHidden_ = false;
                }
                if (codingType[63] != value)
                {
                    codingType[63] = value;
                    base.OnPropertyChanged(() => CodingType63);
                }
            }
        }

        /// <summary>
        /// Hidden flag for CodingType63, in slot 63 of codingTypeIsHidden. It changes whenever
        /// CodingType63 is set to or away from the empty string.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType63_IsHidden_
        {
            get { return codingTypeIsHidden[63]; }
            set
            {
                if (value != codingTypeIsHidden[63])
                {
                    codingTypeIsHidden[63] = value;
                    base.OnPropertyChanged(() => CodingType63_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Getter and setter work on different forms: the setter stores and compares the raw
        /// string, while the getter returns it passed through ModulationTypeCase. Change detection
        /// therefore runs on raw text, so two raw strings that map to the same displayed result
        /// still count as a change.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType63
        {
            get
            {
                // The mapping is applied on every read and the result is not kept, so bindings see
                // whatever ModulationTypeCase returns for the current raw slot.
                return ModulationTypeCase(modulationType[63]);
            }
            private set
            {
                // Emptiness is judged on the raw value before any mapping, so the flag reflects
                // what was assigned, not what ModulationTypeCase would display.
                if (value == string.Empty)
                {
                    ModulationType63_IsHidden_ = true;
                }
                else
                {
                    ModulationType63_IsHidden_ = false;
                }
                // A null slot needs no special case here: string != handles null on either side,
                // so the first non-null assignment is stored and notified.
                if (modulationType[63] != value)
                {
                    modulationType[63] = value;
                    base.OnPropertyChanged(() => ModulationType63);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType63_IsHidden_
        {
            get { return modulationTypeIsHidden[63]; }
            set
            {
                if (value != modulationTypeIsHidden[63])
                {
                    modulationTypeIsHidden[63] = value;
                    base.OnPropertyChanged(() => ModulationType63_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user 63, read in two steps: the raw slot is uppercased, then
        /// CodingRateCase maps the result. The setter keeps the raw casing as assigned.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate63
        {
            get
            {
                // ToUpper is called on the stored string, so the slot must hold a non-null string
                // whenever this getter runs. The parameterless ToUpper applies the current
                // culture's casing rules.
                string index = codingRate[63].ToUpper();
                return CodingRateCase(index);
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate63_IsHidden_ = true;
                }
                else
                {
                    CodingRate63_IsHidden_ = false;
                }
                // Worked case: the raw slot holds "ab" and "AB" is assigned. The strings differ,
                // so "AB" is stored and CodingRate63 is notified, although the getter returns
                // CodingRateCase("AB") both before and after.
                if (codingRate[63] != value)
                {
                    codingRate[63] = value;
                    base.OnPropertyChanged(() => CodingRate63);
                }
            }
        }

        /// <summary>
        /// Hidden flag for CodingRate63. It follows the raw value's emptiness, not the uppercased
        /// or mapped text.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate63_IsHidden_
        {
            get { return codingRateIsHidden[63]; }
            set
            {
                if (value != codingRateIsHidden[63])
                {
                    codingRateIsHidden[63] = value;
                    base.OnPropertyChanged(() => CodingRate63_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user 63, returned as stored. The setter does not parse or check the
        /// text, so any non-empty string is accepted and shown.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals63
        {
            get { return numberSignals[63]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals63_IsHidden_ = true;
                }
                else
                {
                    NumberSignals63_IsHidden_ = false;
                }
                // Worked case with null: null == string.Empty is false, so the flag is set false;
                // then null differs from a stored "3", so null is stored and NumberSignals63 is
                // notified.
                if (numberSignals[63] != value)
                {
                    numberSignals[63] = value;
                    base.OnPropertyChanged(() => NumberSignals63);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals63_IsHidden_
        {
            get { return numberSignalsIsHidden[63]; }
            set
            {
                if (value != numberSignalsIsHidden[63])
                {
                    numberSignalsIsHidden[63] = value;
                    base.OnPropertyChanged(() => NumberSignals63_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for user 63, in slot 63 of numberSpatialStreams, with the same
        /// flag-then-value setter as user 62's.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams63
        {
            get { return numberSpatialStreams[63]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams63_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams63_IsHidden_ = false;
                }
                // Notifications come in flag-then-value order, so a handler for
                // NumberSpatialStreams63 already finds NumberSpatialStreams63_IsHidden_ up to
                // date.
                if (numberSpatialStreams[63] != value)
                {
                    numberSpatialStreams[63] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams63);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams63_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[63]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[63])
                {
                    numberSpatialStreamsIsHidden[63] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams63_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 63, in slot 63 of numberSpaceTimeStreams.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams63
        {
            get { return numberSpaceTimeStreams[63]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams63_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams63_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[63] != value)
                {
                    numberSpaceTimeStreams[63] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams63);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams63_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[63]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[63])
                {
                    numberSpaceTimeStreamsIsHidden[63] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams63_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 64 repeats the same property group with index 64. When such a block is copied for
        /// another user, every index literal and every property named inside the notification
        /// lambdas must change together, or a notification names a neighbouring user's property.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType64
        {
            get { return codingType[64]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType64_IsHidden_ = true;
                }
                else
                {
                    CodingType64_IsHidden_ = false;
                }
                // Worked case: the flag was set true through its public setter while the slot
                // holds "x". Assigning "x" again turns the flag false and notifies it, but the
                // unchanged slot raises no value notification.
                if (codingType[64] != value)
                {
                    codingType[64] = value;
                    base.OnPropertyChanged(() => CodingType64);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType64_IsHidden_
        {
            get { return codingTypeIsHidden[64]; }
            set
            {
                if (value != codingTypeIsHidden[64])
                {
                    codingTypeIsHidden[64] = value;
                    base.OnPropertyChanged(() => CodingType64_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user 64. ModulationTypeCase receives raw slot 64 on each read.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType64
        {
            get
            {
                return ModulationTypeCase(modulationType[64]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType64_IsHidden_ = true;
                }
                else
                {
                    ModulationType64_IsHidden_ = false;
                }
                if (modulationType[64] != value)
                {
                    modulationType[64] = value;
                    base.OnPropertyChanged(() => ModulationType64);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType64_IsHidden_
        {
            get { return modulationTypeIsHidden[64]; }
            set
            {
                if (value != modulationTypeIsHidden[64])
                {
                    modulationTypeIsHidden[64] = value;
                    base.OnPropertyChanged(() => ModulationType64_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user 64. The setter never uppercases, so slot 64 keeps the caller's
        /// casing and only reads see the uppercased form.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate64
        {
            get
            {
                // The local named index is the uppercased rate string that CodingRateCase
                // receives; for a raw "a" it is "A".
                string index = codingRate[64].ToUpper();
                return CodingRateCase(index);
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate64_IsHidden_ = true;
                }
                else
                {
                    CodingRate64_IsHidden_ = false;
                }
                if (codingRate[64] != value)
                {
                    codingRate[64] = value;
                    base.OnPropertyChanged(() => CodingRate64);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate64_IsHidden_
        {
            get { return codingRateIsHidden[64]; }
            set
            {
                if (value != codingRateIsHidden[64])
                {
                    codingRateIsHidden[64] = value;
                    base.OnPropertyChanged(() => CodingRate64_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user 64, backed by slot 64 of numberSignals, with its hidden flag in
        /// slot 64 of numberSignalsIsHidden.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals64
        {
            get { return numberSignals[64]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals64_IsHidden_ = true;
                }
                else
                {
                    NumberSignals64_IsHidden_ = false;
                }
                // When the slot already equals the new value, the setter ends after the flag step,
                // so a refresh that reassigns identical counts raises no value notification.
                if (numberSignals[64] != value)
                {
                    numberSignals[64] = value;
                    base.OnPropertyChanged(() => NumberSignals64);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals64_IsHidden_
        {
            get { return numberSignalsIsHidden[64]; }
            set
            {
                if (value != numberSignalsIsHidden[64])
                {
                    numberSignalsIsHidden[64] = value;
                    base.OnPropertyChanged(() => NumberSignals64_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for user 64. Its flag and value notifications are raised
        /// separately, so a listener may receive one without the other.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams64
        {
            get { return numberSpatialStreams[64]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams64_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams64_IsHidden_ = false;
                }
                if (numberSpatialStreams[64] != value)
                {
                    numberSpatialStreams[64] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams64);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams64_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[64]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[64])
                {
                    numberSpatialStreamsIsHidden[64] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams64_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 64, read back exactly as stored.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams64
        {
            get { return numberSpaceTimeStreams[64]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams64_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams64_IsHidden_ = false;
                }
                // Change detection is exact, so counts that differ only in form, such as "2" and
                // "02", are stored and notified as changes.
                if (numberSpaceTimeStreams[64] != value)
                {
                    numberSpaceTimeStreams[64] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams64);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams64_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[64]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[64])
                {
                    numberSpaceTimeStreamsIsHidden[64] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams64_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for user 65, in slot 65 of codingType. Its hidden flag is slot 65 of the
        /// parallel codingTypeIsHidden array, so both arrays are indexed by the same user number.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType65
        {
            get { return codingType[65]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType65_IsHidden_ = true;
                }
                else
                {
                    CodingType65_IsHidden_ = false;
                }
                if (codingType[65] != value)
                {
                    codingType[65] = value;
                    base.OnPropertyChanged(() => CodingType65);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType65_IsHidden_
        {
            get { return codingTypeIsHidden[65]; }
            set
            {
                if (value != codingTypeIsHidden[65])
                {
                    codingTypeIsHidden[65] = value;
                    base.OnPropertyChanged(() => CodingType65_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user 65. The raw slot is handed to ModulationTypeCase in its stored
        /// casing, since only coding rates are uppercased before mapping.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType65
        {
            get
            {
                return ModulationTypeCase(modulationType[65]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType65_IsHidden_ = true;
                }
                else
                {
                    ModulationType65_IsHidden_ = false;
                }
                if (modulationType[65] != value)
                {
                    modulationType[65] = value;
                    base.OnPropertyChanged(() => ModulationType65);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType65_IsHidden_
        {
            get { return modulationTypeIsHidden[65]; }
            set
            {
                if (value != modulationTypeIsHidden[65])
                {
                    modulationTypeIsHidden[65] = value;
                    base.OnPropertyChanged(() => ModulationType65_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user 65. The uppercasing and mapping are recomputed on every read rather
        /// than stored.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate65
        {
            get
            {
                string index = codingRate[65].ToUpper();
                return CodingRateCase(index);
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate65_IsHidden_ = true;
                }
                else
                {
                    CodingRate65_IsHidden_ = false;
                }
                if (codingRate[65] != value)
                {
                    codingRate[65] = value;
                    base.OnPropertyChanged(() => CodingRate65);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate65_IsHidden_
        {
            get { return codingRateIsHidden[65]; }
            set
            {
                if (value != codingRateIsHidden[65])
                {
                    codingRateIsHidden[65] = value;
                    base.OnPropertyChanged(() => CodingRate65_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user 65, in slot 65 of numberSignals.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals65
        {
            get { return numberSignals[65]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals65_IsHidden_ = true;
                }
                else
                {
                    NumberSignals65_IsHidden_ = false;
                }
                if (numberSignals[65] != value)
                {
                    numberSignals[65] = value;
                    base.OnPropertyChanged(() => NumberSignals65);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals65_IsHidden_
        {
            get { return numberSignalsIsHidden[65]; }
            set
            {
                if (value != numberSignalsIsHidden[65])
                {
                    numberSignalsIsHidden[65] = value;
                    base.OnPropertyChanged(() => NumberSignals65_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams65
        {
            get { return numberSpatialStreams[65]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams65_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams65_IsHidden_ = false;
                }
                if (numberSpatialStreams[65] != value)
                {
                    numberSpatialStreams[65] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams65);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams65_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[65]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[65])
                {
                    numberSpatialStreamsIsHidden[65] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams65_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 65, in slot 65 of numberSpaceTimeStreams.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams65
        {
            get { return numberSpaceTimeStreams[65]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams65_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams65_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[65] != value)
                {
                    numberSpaceTimeStreams[65] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams65);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams65_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[65]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[65])
                {
                    numberSpaceTimeStreamsIsHidden[65] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams65_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for user 66, in slot 66 of codingType.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType66
        {
            get { return codingType[66]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType66_IsHidden_ = true;
                }
                else
                {
                    CodingType66_IsHidden_ = false;
                }
                if (codingType[66] != value)
                {
                    codingType[66] = value;
                    base.OnPropertyChanged(() => CodingType66);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType66_IsHidden_
        {
            get { return codingTypeIsHidden[66]; }
            set
            {
                if (value != codingTypeIsHidden[66])
                {
                    codingTypeIsHidden[66] = value;
                    base.OnPropertyChanged(() => CodingType66_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user 66. Its flag tracks raw emptiness in slot 66 of
        /// modulationTypeIsHidden.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType66
        {
            get
            {
                return ModulationTypeCase(modulationType[66]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType66_IsHidden_ = true;
                }
                else
                {
                    ModulationType66_IsHidden_ = false;
                }
                if (modulationType[66] != value)
                {
                    modulationType[66] = value;
                    base.OnPropertyChanged(() => ModulationType66);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType66_IsHidden_
        {
            get { return modulationTypeIsHidden[66]; }
            set
            {
                if (value != modulationTypeIsHidden[66])
                {
                    modulationTypeIsHidden[66] = value;
                    base.OnPropertyChanged(() => ModulationType66_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user 66. Raw slot 66 is uppercased and mapped on read, and stored as
        /// given on write.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate66
        {
            get
            {
                string index = codingRate[66].ToUpper();
                return CodingRateCase(index);
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate66_IsHidden_ = true;
                }
                else
                {
                    CodingRate66_IsHidden_ = false;
                }
                if (codingRate[66] != value)
                {
                    codingRate[66] = value;
                    base.OnPropertyChanged(() => CodingRate66);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate66_IsHidden_
        {
            get { return codingRateIsHidden[66]; }
            set
            {
                if (value != codingRateIsHidden[66])
                {
                    codingRateIsHidden[66] = value;
                    base.OnPropertyChanged(() => CodingRate66_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user 66, in slot 66 of numberSignals.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals66
        {
            get { return numberSignals[66]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals66_IsHidden_ = true;
                }
                else
                {
                    NumberSignals66_IsHidden_ = false;
                }
                if (numberSignals[66] != value)
                {
                    numberSignals[66] = value;
                    base.OnPropertyChanged(() => NumberSignals66);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals66_IsHidden_
        {
            get { return numberSignalsIsHidden[66]; }
            set
            {
                if (value != numberSignalsIsHidden[66])
                {
                    numberSignalsIsHidden[66] = value;
                    base.OnPropertyChanged(() => NumberSignals66_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for user 66, in slot 66 of numberSpatialStreams.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams66
        {
            get { return numberSpatialStreams[66]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams66_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams66_IsHidden_ = false;
                }
                if (numberSpatialStreams[66] != value)
                {
                    numberSpatialStreams[66] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams66);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams66_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[66]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[66])
                {
                    numberSpatialStreamsIsHidden[66] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams66_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 66, in slot 66 of numberSpaceTimeStreams.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams66
        {
            get { return numberSpaceTimeStreams[66]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams66_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams66_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[66] != value)
                {
                    numberSpaceTimeStreams[66] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams66);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams66_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[66]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[66])
                {
                    numberSpaceTimeStreamsIsHidden[66] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams66_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for user 67, the highest index used here. codingType, modulationType and
        /// codingRate must each reach index 67, as must codingTypeIsHidden and
        /// modulationTypeIsHidden.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType67
        {
            get { return codingType[67]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType67_IsHidden_ = true;
                }
                else
                {
                    CodingType67_IsHidden_ = false;
                }
                if (codingType[67] != value)
                {
                    // Coding type for user 67 is stored verbatim and returned the same way.
                    codingType[67] = value;
                    base.OnPropertyChanged(() => CodingType67);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType67_IsHidden_
        {
            get { return codingTypeIsHidden[67]; }
            set
            {
                if (value != codingTypeIsHidden[67])
                {
                    codingTypeIsHidden[67] = value;
                    base.OnPropertyChanged(() => CodingType67_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user 67, mapped through ModulationTypeCase on read.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType67
        {
            get
            {
                return ModulationTypeCase(modulationType[67]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType67_IsHidden_ = true;
                }
                else
                {
                    ModulationType67_IsHidden_ = false;
                }
                if (modulationType[67] != value)
                {
                    modulationType[67] = value;
                    base.OnPropertyChanged(() => ModulationType67);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType67_IsHidden_
        {
            get { return modulationTypeIsHidden[67]; }
            set
            {
                if (value != modulationTypeIsHidden[67])
                {
                    modulationTypeIsHidden[67] = value;
                    base.OnPropertyChanged(() => ModulationType67_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user 67. Its setter drives CodingRate67_IsHidden_ from the value's
        /// emptiness, like the other coding rates.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate67
        {
            get
            {
                // Worked case: raw slot 67 holds "a/b", so ToUpper yields "A/B", and that string
                // is what CodingRateCase maps.
                string index = codingRate[67].ToUpper();
                return CodingRateCase(index);
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate67_IsHidden_ = true;
                }
                else
                {
                    CodingRate67_IsHidden_ = false;
                }
                if (codingRate[67] != value)
                {
                    // The value is stored raw, so a later read uppercases it again. Storing "ab"
                    // after "AB", or the reverse, always counts as a change.
                    codingRate[67] = value;
                    base.OnPropertyChanged(() => CodingRate67);
                }
            }
        }
    }
}
