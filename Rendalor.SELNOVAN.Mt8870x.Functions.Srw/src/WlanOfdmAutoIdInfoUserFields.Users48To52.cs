/*
 * Holds per-user properties for user slots 48 through 52. Each property reads and writes one index
 * of arrays shared with the class's other parts: codingType, modulationType, codingRate,
 * numberSignals, numberSpatialStreams and numberSpaceTimeStreams, plus a matching IsHidden boolean
 * array for each. Every value setter here is private and follows a fixed order: it first sets the
 * hidden flag from whether the new value is the empty string, then stores the value and raises
 * OnPropertyChanged only if the value differs. The modulation-type and coding-rate getters pass
 * the stored text through ModulationTypeCase and CodingRateCase, and the other getters return it
 * unchanged. The hidden-flag properties have public setters that also notify only on a real
 * change.
 */
using System;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        #region Property SigBSU
	        /// <summary>
	        /// Visibility flag at slot 48 of codingTypeIsHidden. The setter is public, so outside
	        /// code can flip it directly. It stores the flag and notifies only when the new flag
	        /// differs from the stored one, so writing the same flag again raises no event.
	        /// </summary>
	        [DoNotDisplay]
            public bool CodingType48_IsHidden_
	        {
	            get { return codingTypeIsHidden[48]; }
	            set
	            {
	                // Because of the inequality guard, setting true twice raises a change event
	                // only on the first write.
	                if (value != codingTypeIsHidden[48])
	                {
	                    codingTypeIsHidden[48] = value;
	                    OnPropertyChanged(() => CodingType48_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Reads slot 48 of modulationType and returns it through ModulationTypeCase, so
            /// callers see the mapped text rather than the raw stored value.
            /// </summary>
            [ReNaming(DisplayedText = "Modulation Type")]
            public string ModulationType48
	        {
                get
                {
                    // The empty-string initial value is always replaced on the next line, so the
                    // result is exactly what ModulationTypeCase returns for the stored entry.
                    var returnString = String.Empty;
                    returnString = ModulationTypeCase(modulationType[48]);
                    
                    return returnString;
                }
                // Private, so only code inside this class can store a modulation value for slot
                // 48; the hidden flag and the value change together here.
                private set
                {
                    // The hidden flag is refreshed before the value comparison, so it is written
                    // on every assignment, even when the value is unchanged. Only an exact empty
                    // string hides the field; null compares unequal to String.Empty and leaves it
                    // visible.
                    if (value == String.Empty)
                        ModulationType48_IsHidden_ = true;
                    else
                        ModulationType48_IsHidden_ = false;
                    
                    // The comparison is against the raw stored entry, not the mapped getter
                    // result. Assigning the same raw text again is therefore silent, even though
                    // the getter's output may differ from that text.
                    if (modulationType[48] != value)
                    {
                        // The hidden-flag setter has already run by this point, so any visibility
                        // event is raised before the value event that follows.
                        modulationType[48] = value;
                        OnPropertyChanged(() => ModulationType48);
                    }
                }
            }

            /// <summary>
            /// Whether slot 48's modulation field is hidden. ModulationType48's setter overwrites
            /// this flag on every assignment, so a flag written directly here lasts only until the
            /// next modulation value is stored.
            /// </summary>
            [DoNotDisplay]
            public bool ModulationType48_IsHidden_
	        {
	            get { return modulationTypeIsHidden[48]; }
	            set
	            {
	                if (value != modulationTypeIsHidden[48])
	                {
	                    modulationTypeIsHidden[48] = value;
	                    OnPropertyChanged(() => ModulationType48_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Coding rate for slot 48, returned after upper-casing the stored text and mapping it
            /// with CodingRateCase.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Rate")]
            public string CodingRate48
            {
                get
                {
                    // The stored entry must be non-null because ToUpper is called on it before
                    // mapping. Upper-casing first means stored "ab" and "AB" both reach
                    // CodingRateCase as "AB".
                    return CodingRateCase(codingRate[48].ToUpper());
                }
                private set
                {
                    // Example: with "x" stored, assigning "" sets CodingRate48_IsHidden_ to true,
                    // notifying if it was false. Then "" differs from "x", so "" is stored and
                    // CodingRate48 notifies. Assigning "" a second time changes nothing and raises
                    // no event.
                    if (value == String.Empty)
                        CodingRate48_IsHidden_ = true;
                    else
                        CodingRate48_IsHidden_ = false;
                    
                    // The raw value is stored as given and upper-cased only on read, so
                    // codingRate[48] may hold mixed case.
                    if (codingRate[48] != value)
                    {
                        codingRate[48] = value;
                        OnPropertyChanged(() => CodingRate48);
                    }
                }
            }

            /// <summary>
            /// Visibility flag for slot 48's coding rate. CodingRate48's setter recomputes it on
            /// every assignment.
            /// </summary>
            [DoNotDisplay]
            public bool CodingRate48_IsHidden_
	        {
	            get { return codingRateIsHidden[48]; }
	            set
	            {
	                if (value != codingRateIsHidden[48])
	                {
	                    codingRateIsHidden[48] = value;
	                    OnPropertyChanged(() => CodingRate48_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Signal count for slot 48, kept and returned as text with no mapping, unlike
            /// modulation type and coding rate.
            /// </summary>
            [ReNaming(DisplayedText = "# Signals")]
            public string NumberSignals48
	        {
                get { return numberSignals[48]; }
                private set
                {
                    // A single space is not the empty string, so it keeps the field visible; only
                    // the zero-length string hides it.
                    if (value == String.Empty)
                        NumberSignals48_IsHidden_ = true;
                    else
                        NumberSignals48_IsHidden_ = false;
                    
                    // String inequality in C# compares by ordinal value, so "2" and "02" count as
                    // different, and the second assignment stores and notifies.
                    if (numberSignals[48] != value)
                    {
                        numberSignals[48] = value;
                        OnPropertyChanged(() => NumberSignals48);
                    }
                }
	        }
            /// <summary>
            /// Flag at slot 48 of numberSignalsIsHidden; it raises its own change event only when
            /// flipped.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSignals48_IsHidden_
	        {
	            get { return numberSignalsIsHidden[48]; }
	            set
	            {
	                if (value != numberSignalsIsHidden[48])
	                {
	                    numberSignalsIsHidden[48] = value;
	                    OnPropertyChanged(() => NumberSignals48_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Spatial stream count for slot 48, stored and read back as raw text.
            /// </summary>
            [ReNaming(DisplayedText = "# Spatial Streams")]
            public string NumberSpatialStreams48
            {
                get { return numberSpatialStreams[48]; }
                private set
                {
                    // When a non-empty, visible field is cleared, the flag notification is raised
                    // first and the value notification second.
                    if (value == String.Empty)
                        NumberSpatialStreams48_IsHidden_ = true;
                    else
                        NumberSpatialStreams48_IsHidden_ = false;
                    
                    // If the stored text already equals the incoming value, only the flag step
                    // above may have had an effect.
                    if (numberSpatialStreams[48] != value)
                    {
                        numberSpatialStreams[48] = value;
                        OnPropertyChanged(() => NumberSpatialStreams48);
                    }
                }
            }
            /// <summary>
            /// Public flag at slot 48 of numberSpatialStreamsIsHidden; writing the same flag again
            /// is silent.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpatialStreams48_IsHidden_
	        {
	            get { return numberSpatialStreamsIsHidden[48]; }
	            set
	            {
	                if (value != numberSpatialStreamsIsHidden[48])
	                {
	                    numberSpatialStreamsIsHidden[48] = value;
	                    OnPropertyChanged(() => NumberSpatialStreams48_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Space-time stream count for slot 48, taken in and given back as raw text.
            /// </summary>
            [ReNaming(DisplayedText = "# Space-time Streams")]
            public string NumberSpaceTimeStreams48
            {
                get { return numberSpaceTimeStreams[48]; }
                private set
                {
                    if (value == String.Empty)
                        NumberSpaceTimeStreams48_IsHidden_ = true;
                    else
                        NumberSpaceTimeStreams48_IsHidden_ = false;
                    
                    // Replacing a stored non-null value with null counts as a change: the field is
                    // marked visible above, null is stored, and NumberSpaceTimeStreams48 notifies.
                    if (numberSpaceTimeStreams[48] != value)
                    {
                        numberSpaceTimeStreams[48] = value;
                        OnPropertyChanged(() => NumberSpaceTimeStreams48);
                    }
                }
            }
            /// <summary>
            /// Written by NumberSpaceTimeStreams48's setter on every assignment, and public so it
            /// can also be changed on its own.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpaceTimeStreams48_IsHidden_
	        {
	            get { return numberSpaceTimeStreamsIsHidden[48]; }
	            set
	            {
	                if (value != numberSpaceTimeStreamsIsHidden[48])
	                {
	                    numberSpaceTimeStreamsIsHidden[48] = value;
	                    OnPropertyChanged(() => NumberSpaceTimeStreams48_IsHidden_);
	                }
	            }
	        }
	    #endregion

        #region Property SigBSU_Coding_Type
            /// <summary>
            /// Coding type for slot 49. Unlike the modulation and coding-rate getters, this one
            /// returns the stored text unchanged.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Type")]
            public string CodingType49
	        {
	            get { return codingType[49]; }
                private set
	            {
                    // The field is hidden exactly when the incoming coding type is empty. The flag
                    // is written before the value, so its event comes first.
                    if (value == String.Empty)
                        CodingType49_IsHidden_ = true;
                    else
                        CodingType49_IsHidden_ = false;
                    
                    // No event is raised when the stored coding type already equals the incoming
                    // text.
                    if (codingType[49] != value)
	                {
	                    codingType[49] = value;
                        OnPropertyChanged(() => CodingType49);
                    }
                }
	        }

            /// <summary>
            /// Public flag at index 49 of codingTypeIsHidden, set by CodingType49's setter and also
            /// open to direct writes.
            /// </summary>
            [DoNotDisplay]
            public bool CodingType49_IsHidden_
	        {
	            get { return codingTypeIsHidden[49]; }
	            set
	            {
	                if (value != codingTypeIsHidden[49])
	                {
	                    codingTypeIsHidden[49] = value;
	                    OnPropertyChanged(() => CodingType49_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 49 modulation type: reads go through ModulationTypeCase, and writes store the
            /// raw text.
            /// </summary>
            [ReNaming(DisplayedText = "Modulation Type")]
            public string ModulationType49
            {
                get
                {
                    // The initial empty value is replaced by the mapper's result before it is
                    // returned.
                    var returnString = String.Empty;
                    returnString = ModulationTypeCase(modulationType[49]);

                    return returnString;
                }
                private set
                {
                    // An empty assignment both hides the field and stores the empty text, so later
                    // reads map an empty entry.
                    if (value == String.Empty)
                        ModulationType49_IsHidden_ = true;
                    else
                        ModulationType49_IsHidden_ = false;
                    
                    // Equality is checked against the raw array entry, not against what the getter
                    // returns.
                    if (modulationType[49] != value)
	                {
	                    modulationType[49] = value;
                        OnPropertyChanged(() => ModulationType49);
                    }
                }
            }

            /// <summary>
            /// Notifies only when slot 49's modulation visibility actually flips.
            /// </summary>
            [DoNotDisplay]
            public bool ModulationType49_IsHidden_
	        {
	            get { return modulationTypeIsHidden[49]; }
	            set
	            {
	                if (value != modulationTypeIsHidden[49])
	                {
	                    modulationTypeIsHidden[49] = value;
	                    OnPropertyChanged(() => ModulationType49_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Coding rate for slot 49: stored as given, then upper-cased and mapped on each read.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Rate")]
            public string CodingRate49
            {
                get
                {
                    // ToUpper runs on every read rather than on write, so CodingRateCase always
                    // gets upper-case input, whatever case was stored.
                    return CodingRateCase(codingRate[49].ToUpper());
                }
                private set
                {
                    // The flag is recomputed even when the same rate is assigned again; the guard
                    // on the flag's own setter keeps that silent.
                    if (value == String.Empty)
                        CodingRate49_IsHidden_ = true;
                    else
                        CodingRate49_IsHidden_ = false;
                    
                    // The comparison uses the incoming raw value against the raw stored value,
                    // before any case change.
                    if (codingRate[49] != value)
	                {
	                    codingRate[49] = value;
                        OnPropertyChanged(() => CodingRate49);
                    }
                }
            }

            /// <summary>
            /// Visibility flag for slot 49's coding rate, flipped by CodingRate49's setter and by
            /// any direct write.
            /// </summary>
            [DoNotDisplay]
            public bool CodingRate49_IsHidden_
	        {
	            get { return codingRateIsHidden[49]; }
	            set
	            {
	                if (value != codingRateIsHidden[49])
	                {
	                    codingRateIsHidden[49] = value;
	                    OnPropertyChanged(() => CodingRate49_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 49 signal count, returned exactly as stored.
            /// </summary>
            [ReNaming(DisplayedText = "# Signals")]
            public string NumberSignals49
	        {
                get { return numberSignals[49]; }
                private set
                {
                    // Example: with "" stored and the flag true, assigning "1" flips the flag to
                    // false and notifies, then stores "1" and notifies NumberSignals49.
                    if (value == String.Empty)
                        NumberSignals49_IsHidden_ = true;
                    else
                        NumberSignals49_IsHidden_ = false;
                    
                    if (numberSignals[49] != value)
	                {
	                    numberSignals[49] = value;
                        OnPropertyChanged(() => NumberSignals49);
                    }
                }
            }
            /// <summary>
            /// Public flag at slot 49 of numberSignalsIsHidden; unchanged writes raise nothing.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSignals49_IsHidden_
	        {
	            get { return numberSignalsIsHidden[49]; }
	            set
	            {
	                if (value != numberSignalsIsHidden[49])
	                {
	                    numberSignalsIsHidden[49] = value;
	                    OnPropertyChanged(() => NumberSignals49_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Spatial stream count for slot 49, raw text with no mapping.
            /// </summary>
            [ReNaming(DisplayedText = "# Spatial Streams")]
            public string NumberSpatialStreams49
            {
                get { return numberSpatialStreams[49]; }
                private set
                {
                    // An empty value hides this field; any other string, including null, shows it.
                    if (value == String.Empty)
                        NumberSpatialStreams49_IsHidden_ = true;
                    else
                        NumberSpatialStreams49_IsHidden_ = false;
                    
                    if (numberSpatialStreams[49] != value)
                    {
                        numberSpatialStreams[49] = value;
                        OnPropertyChanged(() => NumberSpatialStreams49);
                    }
                }
            }
            /// <summary>
            /// Flag at slot 49 of numberSpatialStreamsIsHidden; it is overwritten whenever
            /// NumberSpatialStreams49 is assigned.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpatialStreams49_IsHidden_
	        {
	            get { return numberSpatialStreamsIsHidden[49]; }
	            set
	            {
	                if (value != numberSpatialStreamsIsHidden[49])
	                {
	                    numberSpatialStreamsIsHidden[49] = value;
	                    OnPropertyChanged(() => NumberSpatialStreams49_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Space-time stream count for slot 49, raw text in and out.
            /// </summary>
            [ReNaming(DisplayedText = "# Space-time Streams")]
            public string NumberSpaceTimeStreams49
            {
                get { return numberSpaceTimeStreams[49]; }
                private set
                {
                    // The flag step always runs, so the field's visibility tracks the latest
                    // assigned value even when that value matches the stored one.
                    if (value == String.Empty)
                        NumberSpaceTimeStreams49_IsHidden_ = true;
                    else
                        NumberSpaceTimeStreams49_IsHidden_ = false;
                    
                    if (numberSpaceTimeStreams[49] != value)
                    {
                        numberSpaceTimeStreams[49] = value;
                        OnPropertyChanged(() => NumberSpaceTimeStreams49);
                    }
                }
            }
            /// <summary>
            /// Public visibility flag at slot 49 of numberSpaceTimeStreamsIsHidden; it notifies
            /// only when it flips.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpaceTimeStreams49_IsHidden_
	        {
	            get { return numberSpaceTimeStreamsIsHidden[49]; }
	            set
	            {
	                if (value != numberSpaceTimeStreamsIsHidden[49])
	                {
	                    numberSpaceTimeStreamsIsHidden[49] = value;
	                    OnPropertyChanged(() => NumberSpaceTimeStreams49_IsHidden_);
	                }
	            }
	        }
        #endregion

        #region Property SigBSU_HE_SIG_B_1
            /// <summary>
            /// Coding type for slot 50, read straight from codingType[50] with no mapping.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Type")]
            public string CodingType50
	        {
	            get { return codingType[50]; }
                private set
	            {
                    // Example: assigning "" when "a" is stored hides the field, stores "", and
                    // notifies both properties in that order.
                    if (value == String.Empty)
                        CodingType50_IsHidden_ = true;
                    else
                        CodingType50_IsHidden_ = false;
                    
                    if (codingType[50] != value)
	                {
	                    codingType[50] = value;
                        OnPropertyChanged(() => CodingType50);
                    }
                }
	        }

            /// <summary>
            /// Flag at index 50 of codingTypeIsHidden. CodingType50's setter resets it on every
            /// assignment.
            /// </summary>
            [DoNotDisplay]
            public bool CodingType50_IsHidden_
	        {
	            get { return codingTypeIsHidden[50]; }
	            set
	            {
	                if (value != codingTypeIsHidden[50])
	                {
	                    codingTypeIsHidden[50] = value;
	                    OnPropertyChanged(() => CodingType50_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 50 modulation type. The getter maps the stored entry, so the text a caller
            /// reads back can differ from what was assigned.
            /// </summary>
            [ReNaming(DisplayedText = "Modulation Type")]
            public string ModulationType50
            {
                get
                {
                    var returnString = String.Empty;
                    returnString = ModulationTypeCase(modulationType[50]);

                    return returnString;
                }
                private set
                {
                    // Visibility depends only on whether the raw incoming text is empty, not on
                    // what ModulationTypeCase would make of it.
                    if (value == String.Empty)
                        ModulationType50_IsHidden_ = true;
                    else
                        ModulationType50_IsHidden_ = false;
                    
                    // A repeated raw value is not stored again and raises no value event.
                    if (modulationType[50] != value)
	                {
	                    modulationType[50] = value;
                        OnPropertyChanged(() => ModulationType50);
                    }
                }
            }

            /// <summary>
            /// Public flag at slot 50 of modulationTypeIsHidden; writing the same flag again is
            /// silent.
            /// </summary>
            [DoNotDisplay]
            public bool ModulationType50_IsHidden_
	        {
	            get { return modulationTypeIsHidden[50]; }
	            set
	            {
	                if (value != modulationTypeIsHidden[50])
	                {
	                    modulationTypeIsHidden[50] = value;
	                    OnPropertyChanged(() => ModulationType50_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Coding rate for slot 50, upper-cased and mapped through CodingRateCase on each read.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Rate")]
            public string CodingRate50
            {
                get
                {
                    // The stored entry must be non-null here; an empty entry is upper-cased to ""
                    // and handed to CodingRateCase as is.
                    return CodingRateCase(codingRate[50].ToUpper());
                }
                private set
                {
                    // The field is hidden only for the empty string, and the flag is set before
                    // the stored rate changes.
                    if (value == String.Empty)
                        CodingRate50_IsHidden_ = true;
                    else
                        CodingRate50_IsHidden_ = false;
                    
                    // Stored "ab" followed by an assignment of "AB" counts as a change, because
                    // the comparison is case-sensitive, even though both read back the same after
                    // upper-casing.
                    if (codingRate[50] != value)
	                {
	                    codingRate[50] = value;
                        OnPropertyChanged(() => CodingRate50);
                    }
                }
            }

            /// <summary>
            /// Flag at slot 50 of codingRateIsHidden; it notifies only on a flip.
            /// </summary>
            [DoNotDisplay]
            public bool CodingRate50_IsHidden_
	        {
	            get { return codingRateIsHidden[50]; }
	            set
	            {
	                if (value != codingRateIsHidden[50])
	                {
	                    codingRateIsHidden[50] = value;
	                    OnPropertyChanged(() => CodingRate50_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 50 signal count, text returned exactly as stored.
            /// </summary>
            [ReNaming(DisplayedText = "# Signals")]
            public string NumberSignals50
	        {
                get { return numberSignals[50]; }
                private set
                {
                    // Whitespace-only text is not empty, so it leaves the field visible.
                    if (value == String.Empty)
                        NumberSignals50_IsHidden_ = true;
                    else
                        NumberSignals50_IsHidden_ = false;
                    
                    if (numberSignals[50] != value)
	                {
	                    numberSignals[50] = value;
                        OnPropertyChanged(() => NumberSignals50);
                    }
                }
            }
            /// <summary>
            /// Public flag at index 50 of numberSignalsIsHidden, rewritten by NumberSignals50's
            /// setter.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSignals50_IsHidden_
	        {
	            get { return numberSignalsIsHidden[50]; }
	            set
	            {
	                if (value != numberSignalsIsHidden[50])
	                {
	                    numberSignalsIsHidden[50] = value;
	                    OnPropertyChanged(() => NumberSignals50_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Spatial stream count for slot 50, stored and returned without mapping.
            /// </summary>
            [ReNaming(DisplayedText = "# Spatial Streams")]
            public string NumberSpatialStreams50
            {
                get { return numberSpatialStreams[50]; }
                private set
                {
                    if (value == String.Empty)
                        NumberSpatialStreams50_IsHidden_ = true;
                    else
                        NumberSpatialStreams50_IsHidden_ = false;
                    
                    // The value and its event move together: the entry is written and notified
                    // only when it differs.
                    if (numberSpatialStreams[50] != value)
                    {
                        numberSpatialStreams[50] = value;
                        OnPropertyChanged(() => NumberSpatialStreams50);
                    }
                }
            }
            /// <summary>
            /// Flag at slot 50 of numberSpatialStreamsIsHidden; unchanged writes are silent.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpatialStreams50_IsHidden_
	        {
	            get { return numberSpatialStreamsIsHidden[50]; }
	            set
	            {
	                if (value != numberSpatialStreamsIsHidden[50])
	                {
	                    numberSpatialStreamsIsHidden[50] = value;
	                    OnPropertyChanged(() => NumberSpatialStreams50_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Space-time stream count for slot 50, raw text in and out.
            /// </summary>
            [ReNaming(DisplayedText = "# Space-time Streams")]
            public string NumberSpaceTimeStreams50
            {
                get { return numberSpaceTimeStreams[50]; }
                private set
                {
                    if (value == String.Empty)
                        NumberSpaceTimeStreams50_IsHidden_ = true;
                    else
                        NumberSpaceTimeStreams50_IsHidden_ = false;
                    
                    // Replacing "" with a non-empty value first reveals the field, then stores and
                    // notifies the value.
                    if (numberSpaceTimeStreams[50] != value)
                    {
                        numberSpaceTimeStreams[50] = value;
                        OnPropertyChanged(() => NumberSpaceTimeStreams50);
                    }
                }
            }
            /// <summary>
            /// Public flag at slot 50 of numberSpaceTimeStreamsIsHidden, recomputed on every
            /// assignment of the paired value.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpaceTimeStreams50_IsHidden_
	        {
	            get { return numberSpaceTimeStreamsIsHidden[50]; }
	            set
	            {
	                if (value != numberSpaceTimeStreamsIsHidden[50])
	                {
	                    numberSpaceTimeStreamsIsHidden[50] = value;
	                    OnPropertyChanged(() => NumberSpaceTimeStreams50_IsHidden_);
	                }
	            }
	        }
        #endregion

        #region Property SigBSU_HE_SIG_B_2
            /// <summary>
            /// Coding type for slot 51, with no mapping on read.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Type")]
            public string CodingType51
	        {
	            get { return codingType[51]; }
                private set
	            {
                    // Emptiness alone decides the flag: "" hides the field, and any other value,
                    // including null, shows it.
                    if (value == String.Empty)
                        CodingType51_IsHidden_ = true;
                    else
                        CodingType51_IsHidden_ = false;
                    
                    // Equal values skip both the store and the change event.
                    if (codingType[51] != value)
	                {
	                    codingType[51] = value;
                        OnPropertyChanged(() => CodingType51);
                    }
                }
	        }

            /// <summary>
            /// Flag at index 51 of codingTypeIsHidden; direct writes last until CodingType51 is
            /// next assigned.
            /// </summary>
            [DoNotDisplay]
            public bool CodingType51_IsHidden_
	        {
	            get { return codingTypeIsHidden[51]; }
	            set
	            {
	                if (value != codingTypeIsHidden[51])
	                {
	                    codingTypeIsHidden[51] = value;
	                    OnPropertyChanged(() => CodingType51_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 51 modulation type, mapped on read by ModulationTypeCase.
            /// </summary>
            [ReNaming(DisplayedText = "Modulation Type")]
            public string ModulationType51
            {
                get
                {
                    // This local only carries the mapper's result; its initial empty value is
                    // never returned.
                    var returnString = String.Empty;
                    returnString = ModulationTypeCase(modulationType[51]);

                    return returnString;
                }
                private set
                {
                    // The flag is written first, so bindings on the flag are told of a visibility
                    // change before the value event.
                    if (value == String.Empty)
                        ModulationType51_IsHidden_ = true;
                    else
                        ModulationType51_IsHidden_ = false;
                    
                    // The comparison is on raw text; the mapped form plays no part in whether a
                    // change is raised.
                    if (modulationType[51] != value)
	                {
	                    modulationType[51] = value;
                        OnPropertyChanged(() => ModulationType51);
                    }
                }
            }

            /// <summary>
            /// Public flag at slot 51 of modulationTypeIsHidden; it notifies only on a real change.
            /// </summary>
            [DoNotDisplay]
            public bool ModulationType51_IsHidden_
	        {
	            get { return modulationTypeIsHidden[51]; }
	            set
	            {
	                if (value != modulationTypeIsHidden[51])
	                {
	                    modulationTypeIsHidden[51] = value;
	                    OnPropertyChanged(() => ModulationType51_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Coding rate for slot 51: stored raw, then upper-cased and mapped on each read.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Rate")]
            public string CodingRate51
            {
                get
                {
                    // A null stored entry cannot be read here, because ToUpper is called on it
                    // first.
                    return CodingRateCase(codingRate[51].ToUpper());
                }
                private set
                {
                    // Example: assigning "b" when the flag is true and "" is stored sets the flag
                    // false and notifies, then stores "b" and notifies CodingRate51.
                    if (value == String.Empty)
                        CodingRate51_IsHidden_ = true;
                    else
                        CodingRate51_IsHidden_ = false;
                    
                    // An unchanged raw rate raises no value event, even if the flag step above
                    // changed visibility.
                    if (codingRate[51] != value)
	                {
	                    codingRate[51] = value;
                        OnPropertyChanged(() => CodingRate51);
                    }
                }
            }

            /// <summary>
            /// Flag at index 51 of codingRateIsHidden, set by CodingRate51's setter on each
            /// assignment.
            /// </summary>
            [DoNotDisplay]
            public bool CodingRate51_IsHidden_
	        {
	            get { return codingRateIsHidden[51]; }
	            set
	            {
	                if (value != codingRateIsHidden[51])
	                {
	                    codingRateIsHidden[51] = value;
	                    OnPropertyChanged(() => CodingRate51_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 51 signal count, returned as stored.
            /// </summary>
            [ReNaming(DisplayedText = "# Signals")]
            public string NumberSignals51
	        {
                get { return numberSignals[51]; }
                private set
                {
                    if (value == String.Empty)
                        NumberSignals51_IsHidden_ = true;
                    else
                        NumberSignals51_IsHidden_ = false;
                    
                    // String value equality decides the change, so "3" assigned over "3" is
                    // silent.
                    if (numberSignals[51] != value)
	                {
	                    numberSignals[51] = value;
                        OnPropertyChanged(() => NumberSignals51);
                    }
                }
            }
            /// <summary>
            /// Public flag at slot 51 of numberSignalsIsHidden; repeated identical writes raise
            /// nothing.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSignals51_IsHidden_
	        {
	            get { return numberSignalsIsHidden[51]; }
	            set
	            {
	                if (value != numberSignalsIsHidden[51])
	                {
	                    numberSignalsIsHidden[51] = value;
	                    OnPropertyChanged(() => NumberSignals51_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Spatial stream count for slot 51, raw text with no mapping.
            /// </summary>
            [ReNaming(DisplayedText = "# Spatial Streams")]
            public string NumberSpatialStreams51
            {
                get { return numberSpatialStreams[51]; }
                private set
                {
                    if (value == String.Empty)
                        NumberSpatialStreams51_IsHidden_ = true;
                    else
                        NumberSpatialStreams51_IsHidden_ = false;
                    
                    // The entry is replaced and NumberSpatialStreams51 notified only when the text
                    // differs.
                    if (numberSpatialStreams[51] != value)
                    {
                        numberSpatialStreams[51] = value;
                        OnPropertyChanged(() => NumberSpatialStreams51);
                    }
                }
            }
            /// <summary>
            /// Flag at index 51 of numberSpatialStreamsIsHidden, overwritten by the paired setter.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpatialStreams51_IsHidden_
	        {
	            get { return numberSpatialStreamsIsHidden[51]; }
	            set
	            {
	                if (value != numberSpatialStreamsIsHidden[51])
	                {
	                    numberSpatialStreamsIsHidden[51] = value;
	                    OnPropertyChanged(() => NumberSpatialStreams51_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Space-time stream count for slot 51, stored and returned unchanged.
            /// </summary>
            [ReNaming(DisplayedText = "# Space-time Streams")]
            public string NumberSpaceTimeStreams51
            {
                get { return numberSpaceTimeStreams[51]; }
                private set
                {
                    // Clearing the value hides the field before the cleared value itself is
                    // announced.
                    if (value == String.Empty)
                        NumberSpaceTimeStreams51_IsHidden_ = true;
                    else
                        NumberSpaceTimeStreams51_IsHidden_ = false;
                    
                    if (numberSpaceTimeStreams[51] != value)
                    {
                        numberSpaceTimeStreams[51] = value;
                        OnPropertyChanged(() => NumberSpaceTimeStreams51);
                    }
                }
            }
            /// <summary>
            /// Public flag at slot 51 of numberSpaceTimeStreamsIsHidden; it notifies only on a
            /// flip.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpaceTimeStreams51_IsHidden_
	        {
	            get { return numberSpaceTimeStreamsIsHidden[51]; }
	            set
	            {
	                if (value != numberSpaceTimeStreamsIsHidden[51])
	                {
	                    numberSpaceTimeStreamsIsHidden[51] = value;
	                    OnPropertyChanged(() => NumberSpaceTimeStreams51_IsHidden_);
	                }
	            }
	        }
        #endregion
        #region Property SigBSU_HE_SIG_B_3
            /// <summary>
            /// Coding type for slot 52, read straight from codingType[52].
            /// </summary>
            [ReNaming(DisplayedText = "Coding Type")]
            public string CodingType52
	        {
	            get { return codingType[52]; }
                private set
	            {
                    // The hidden flag follows the incoming text: true for "", false otherwise.
                    if (value == String.Empty)
                        CodingType52_IsHidden_ = true;
                    else
                        CodingType52_IsHidden_ = false;
                    
                    if (codingType[52] != value)
	                {
	                    codingType[52] = value;
                        OnPropertyChanged(() => CodingType52);
                    }
                }
	        }

            /// <summary>
            /// Flag at index 52 of codingTypeIsHidden; a direct write holds only until CodingType52
            /// is next assigned.
            /// </summary>
            [DoNotDisplay]
            public bool CodingType52_IsHidden_
	        {
	            get { return codingTypeIsHidden[52]; }
	            set
	            {
	                if (value != codingTypeIsHidden[52])
	                {
	                    codingTypeIsHidden[52] = value;
	                    OnPropertyChanged(() => CodingType52_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 52 modulation type, returned through ModulationTypeCase.
            /// </summary>
            [ReNaming(DisplayedText = "Modulation Type")]
            public string ModulationType52
            {
                get
                {
                    var returnString = String.Empty;
                    returnString = ModulationTypeCase(modulationType[52]);

                    return returnString;
                }
                private set
                {
                    // The flag is written on every assignment, including repeats of the stored
                    // value.
                    if (value == String.Empty)
                        ModulationType52_IsHidden_ = true;
                    else
                        ModulationType52_IsHidden_ = false;
                    
                    // Raw text is compared and stored; mapping happens only in the getter.
                    if (modulationType[52] != value)
	                {
	                    modulationType[52] = value;
                        OnPropertyChanged(() => ModulationType52);
                    }
                }
            }

            /// <summary>
            /// Public flag at slot 52 of modulationTypeIsHidden; writing the same flag again is
            /// silent.
            /// </summary>
            [DoNotDisplay]
            public bool ModulationType52_IsHidden_
	        {
	            get { return modulationTypeIsHidden[52]; }
	            set
	            {
	                if (value != modulationTypeIsHidden[52])
	                {
	                    modulationTypeIsHidden[52] = value;
	                    OnPropertyChanged(() => ModulationType52_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Coding rate for slot 52, upper-cased and mapped on each read.
            /// </summary>
            [ReNaming(DisplayedText = "Coding Rate")]
            public string CodingRate52
            {
                get
                {
                    // Because the text is upper-cased first, CodingRateCase needs to handle only
                    // upper-case forms of the stored text.
                    return CodingRateCase(codingRate[52].ToUpper());
                }
                private set
                {
                    if (value == String.Empty)
                        CodingRate52_IsHidden_ = true;
                    else
                        CodingRate52_IsHidden_ = false;
                    
                    // The case-sensitive comparison means "x" and "X" are different stored values
                    // that read back the same.
                    if (codingRate[52] != value)
	                {
	                    codingRate[52] = value;
                        OnPropertyChanged(() => CodingRate52);
                    }
                }
            }

            /// <summary>
            /// Flag at index 52 of codingRateIsHidden, rewritten whenever CodingRate52 is assigned.
            /// </summary>
            [DoNotDisplay]
            public bool CodingRate52_IsHidden_
	        {
	            get { return codingRateIsHidden[52]; }
	            set
	            {
	                if (value != codingRateIsHidden[52])
	                {
	                    codingRateIsHidden[52] = value;
	                    OnPropertyChanged(() => CodingRate52_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Slot 52 signal count, returned exactly as stored.
            /// </summary>
            [ReNaming(DisplayedText = "# Signals")]
            public string NumberSignals52
	        {
                get { return numberSignals[52]; }
                private set
                {
                    if (value == String.Empty)
                        NumberSignals52_IsHidden_ = true;
                    else
                        NumberSignals52_IsHidden_ = false;
                    
                    // The value event fires only after the flag step, and only if the text
                    // changed.
                    if (numberSignals[52] != value)
	                {
	                    numberSignals[52] = value;
                        OnPropertyChanged(() => NumberSignals52);
                    }
                }
            }
            /// <summary>
            /// Public flag at slot 52 of numberSignalsIsHidden; it notifies only on a flip.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSignals52_IsHidden_
	        {
	            get { return numberSignalsIsHidden[52]; }
	            set
	            {
	                if (value != numberSignalsIsHidden[52])
	                {
	                    numberSignalsIsHidden[52] = value;
	                    OnPropertyChanged(() => NumberSignals52_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Spatial stream count for slot 52, raw text with no mapping.
            /// </summary>
            [ReNaming(DisplayedText = "# Spatial Streams")]
            public string NumberSpatialStreams52
            {
                get { return numberSpatialStreams[52]; }
                private set
                {
                    if (value == String.Empty)
                        NumberSpatialStreams52_IsHidden_ = true;
                    else
                        NumberSpatialStreams52_IsHidden_ = false;
                    
                    // Identical text is neither stored again nor announced.
                    if (numberSpatialStreams[52] != value)
                    {
                        numberSpatialStreams[52] = value;
                        OnPropertyChanged(() => NumberSpatialStreams52);
                    }
                }
            }
            /// <summary>
            /// Flag at index 52 of numberSpatialStreamsIsHidden, recomputed by the paired setter on
            /// each assignment.
            /// </summary>
            [DoNotDisplay]
            public bool NumberSpatialStreams52_IsHidden_
	        {
	            get { return numberSpatialStreamsIsHidden[52]; }
	            set
	            {
	                if (value != numberSpatialStreamsIsHidden[52])
	                {
	                    numberSpatialStreamsIsHidden[52] = value;
	                    OnPropertyChanged(() => NumberSpatialStreams52_IsHidden_);
	                }
	            }
	        }

            /// <summary>
            /// Space-time stream count for slot 52, raw text in and out.
            /// </summary>
            [ReNaming(DisplayedText = "# Space-time Streams")]
            public string NumberSpaceTimeStreams52
            {
                get { return numberSpaceTimeStreams[52]; }
                private set
                {
                    // "" hides the field and anything else shows it, before the value comparison
                    // runs.
                    if (value == String.Empty)
                        NumberSpaceTimeStreams52_IsHidden_ = true;
                    else
                        NumberSpaceTimeStreams52_IsHidden_ = false;
                    
                    // Only differing text reaches the store and the NumberSpaceTimeStreams52
                    // change event.
                    if (numberSpaceTimeStreams[52] != value)
                    {
                        numberSpaceTimeStreams[52] = value;
                        OnPropertyChanged(() => NumberSpaceTimeStreams52);
                    }
                }
            }
        #endregion
    }
}
