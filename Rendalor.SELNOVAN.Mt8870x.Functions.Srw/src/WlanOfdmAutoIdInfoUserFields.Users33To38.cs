/*
 * Exposes per-user signal fields for users 33 to 38 as bindable string properties, with a boolean
 * "is hidden" property beside each one. Every property reads and writes one slot of a class-level
 * array, and the slot index is the user number. Each value setter is private and works in two
 * steps. First it sets the matching _IsHidden_ property: true when the new value is the empty
 * string, false otherwise. Then it stores the value and raises OnPropertyChanged, but only if the
 * value differs from what is stored. Because the arrays are indexed directly by user number, each
 * one needs at least 39 elements, or index 38 throws IndexOutOfRangeException.
 */
using System;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        /// <summary>
        /// Number of spatial streams for user 33. The getter returns the stored string unchanged.
        /// The setter is private, so only code inside this class can change the value.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams33
        {
            get { return numberSpatialStreams[33]; }
            private set
            {
                // The hidden flag is set before the change check, so it is refreshed on every
                // assignment, even when the value itself is unchanged. A null value is not equal
                // to string.Empty, so null leaves the field visible.
                if (value == string.Empty)
                    NumberSpatialStreams33_IsHidden_ = true;
                else
                    NumberSpatialStreams33_IsHidden_ = false;

                // This is an ordinal string inequality. Assigning the same text again skips both
                // the store and the notification. Example: with "2" stored, assigning "2" only
                // re-asserts the flag as false.
                if (numberSpatialStreams[33] != value)
                {
                    numberSpatialStreams[33] = value;
                    // The lambda names the property for the change notification, so bindings on
                    // NumberSpatialStreams33 pick up the new value. This fires after any
                    // hidden-flag notification raised above.
                    OnPropertyChanged(() => this.NumberSpatialStreams33);
                }
            }

        }




        /// <summary>
        /// Number of space-time streams for user 33. It uses the same two-step setter: first the
        /// hidden flag in numberSpaceTimeStreamsIsHidden[33], then the guarded store into
        /// numberSpaceTimeStreams[33].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams33
        {
            get { return numberSpaceTimeStreams[33]; }
            private set
            {
                // An empty string is how the field is hidden. Passing "" both hides the field and,
                // if the stored value differed, replaces it with "".
                if (value == string.Empty)
                    NumberSpaceTimeStreams33_IsHidden_ = true;
                else
                    NumberSpaceTimeStreams33_IsHidden_ = false;

                // Worked case: the slot holds "1" and "" is assigned. The flag goes true and
                // notifies if it was false, then "" != "1" holds, so "" is stored and
                // NumberSpaceTimeStreams33 is notified.
                if (numberSpaceTimeStreams[33] != value)
                {
                    numberSpaceTimeStreams[33] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams33);
                }
            }

        }



        /// <summary>
        /// Coding type for user 34. The getter returns codingType[34] as stored, with no case
        /// conversion, unlike the modulation and coding-rate getters.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Type")]
        public string CodingType34
        {
            get { return codingType[34]; }
            private set
            {
                // Visibility depends only on whether the incoming string is empty. No other value
                // hides the field.
                if (value == string.Empty)
                    CodingType34_IsHidden_ = true;
                else
                    CodingType34_IsHidden_ = false;

                // The notification is skipped when the value is unchanged, so repeated refreshes
                // with identical data raise no events.
                if (codingType[34] != value)
                {
                    codingType[34] = value;
                    OnPropertyChanged(() => this.CodingType34);
                }
            }

        }
        

        
        /// <summary>
        /// Modulation type for user 34. The getter does not return the stored text directly. It
        /// passes modulationType[34] to ModulationTypeCase and returns that method's result.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Modulation Type")]
        public string ModulationType34
        {
            get
            {
                // Whatever ModulationTypeCase returns is what bindings display. The raw string
                // stays in the array untouched.
                return ModulationTypeCase(modulationType[34]);
            }
            private set
            {
                if (value == string.Empty)
                    ModulationType34_IsHidden_ = true;
                else
                    ModulationType34_IsHidden_ = false;

                // The comparison uses the raw stored string, not the getter's converted result.
                // Two raw values that convert to the same display text still count as a change and
                // still notify.
                if (modulationType[34] != value)
                {
                    modulationType[34] = value;
                    OnPropertyChanged(() => this.ModulationType34);
                }
            }

        }
        


        /// <summary>
        /// Coding rate for user 34. The getter upper-cases the stored string and passes the result
        /// to CodingRateCase.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Rate")]
        public string CodingRate34
        {
            // ToUpper is an instance call, so reading this property while codingRate[34] is null
            // throws NullReferenceException. The slot must hold a string, even an empty one,
            // before any binding reads it. ToUpper uses the current culture's casing rules.
            get { return CodingRateCase(codingRate[34].ToUpper()); }
            private set
            {

                // As with the other fields, an empty coding rate hides the field and any non-empty
                // one shows it.
                if (value == string.Empty)
                    CodingRate34_IsHidden_ = true;
                else
                    CodingRate34_IsHidden_ = false;

                // The raw value is stored with its original casing. Two values that differ only in
                // letter case count as different here and raise a notification, even though the
                // getter upper-cases both to the same input.
                if (codingRate[34] != value)
                {
                    codingRate[34] = value;
                    // Raised only after the array slot is updated, so a handler that reads
                    // CodingRate34 sees the new value.
                    OnPropertyChanged(() => this.CodingRate34);
                }
            }

        }






        /// <summary>
        /// Number of signals for user 34. It is backed by numberSignals[34], and visibility is
        /// tracked in numberSignalsIsHidden[34].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Signals")]
        public string NumberSignals34
        {
            get { return numberSignals[34]; }
            private set
            {
                // The flag is assigned on every call. Its own setter suppresses the notification
                // when the flag does not actually flip.
                if (value == string.Empty)
                    NumberSignals34_IsHidden_ = true;
                else
                    NumberSignals34_IsHidden_ = false;

                // Skips both the store and the event when the text is unchanged.
                if (numberSignals[34] != value)
                {
                    numberSignals[34] = value;
                    OnPropertyChanged(() => this.NumberSignals34);
                }
            }

        }




        /// <summary>
        /// Number of spatial streams for user 34. It is backed by slot 34 of numberSpatialStreams,
        /// the same array that serves the user-33 and other users' properties.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams34
        {
            get { return numberSpatialStreams[34]; }
            private set
            {
                if (value == string.Empty)
                    NumberSpatialStreams34_IsHidden_ = true;
                else
                    NumberSpatialStreams34_IsHidden_ = false;

                // Ordinal comparison. A null stored slot compared with a non-null value counts as
                // a change, so the first real assignment always stores and notifies.
                if (numberSpatialStreams[34] != value)
                {
                    numberSpatialStreams[34] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams34);
                }
            }

        }




        /// <summary>
        /// Number of space-time streams for user 34. The getter returns the raw string from
        /// numberSpaceTimeStreams[34].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams34
        {
            get { return numberSpaceTimeStreams[34]; }
            private set
            {
                // Setting "" hides the field. Setting any other string, even one made only of
                // whitespace, makes it visible.
                if (value == string.Empty)
                    NumberSpaceTimeStreams34_IsHidden_ = true;
                else
                    NumberSpaceTimeStreams34_IsHidden_ = false;

                if (numberSpaceTimeStreams[34] != value)
                {
                    numberSpaceTimeStreams[34] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams34);
                }
            }

        }



        /// <summary>
        /// Coding type for user 35. It follows the same pattern as user 34, using slot 35 of
        /// codingType and codingTypeIsHidden.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Type")]
        public string CodingType35
        {
            get { return codingType[35]; }
            private set
            {
                if (value == string.Empty)
                    CodingType35_IsHidden_ = true;
                else
                    CodingType35_IsHidden_ = false;

                // Only a real change stores the value and notifies CodingType35.
                if (codingType[35] != value)
                {
                    codingType[35] = value;
                    OnPropertyChanged(() => this.CodingType35);
                }
            }

        }
        

        
        /// <summary>
        /// Modulation type for user 35. Reads go through ModulationTypeCase. Writes store the raw
        /// string in modulationType[35].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Modulation Type")]
        public string ModulationType35
        {
            get
            {
                return ModulationTypeCase(modulationType[35]);
            }
            private set
            {
                if (value == string.Empty)
                    ModulationType35_IsHidden_ = true;
                else
                    ModulationType35_IsHidden_ = false;

                // The setter compares raw strings, so the stored text, not its converted form,
                // decides whether a change is reported.
                if (modulationType[35] != value)
                {
                    modulationType[35] = value;
                    OnPropertyChanged(() => this.ModulationType35);
                }
            }

        }
        


        /// <summary>
        /// Coding rate for user 35. Reading upper-cases codingRate[35] first, so the slot must not
        /// be null when read.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Rate")]
        public string CodingRate35
        {
            get { return CodingRateCase(codingRate[35].ToUpper()); }
            private set
            {

                if (value == string.Empty)
                    CodingRate35_IsHidden_ = true;
                else
                    CodingRate35_IsHidden_ = false;

                // The original casing is kept in storage, and only the getter's view is
                // upper-cased.
                if (codingRate[35] != value)
                {
                    codingRate[35] = value;
                    OnPropertyChanged(() => this.CodingRate35);
                }
            }

        }






        /// <summary>
        /// Number of signals for user 35, stored in numberSignals[35].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Signals")]
        public string NumberSignals35
        {
            get { return numberSignals[35]; }
            private set
            {
                // Assigning "" hides the field before the value check runs, so the hidden event
                // can fire even when the value was already "".
                if (value == string.Empty)
                    NumberSignals35_IsHidden_ = true;
                else
                    NumberSignals35_IsHidden_ = false;

                if (numberSignals[35] != value)
                {
                    numberSignals[35] = value;
                    OnPropertyChanged(() => this.NumberSignals35);
                }
            }

        }




        /// <summary>
        /// Number of spatial streams for user 35, backed by numberSpatialStreams[35] and its hidden
        /// flag at the same index.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams35
        {
            get { return numberSpatialStreams[35]; }
            private set
            {
                if (value == string.Empty)
                    NumberSpatialStreams35_IsHidden_ = true;
                else
                    NumberSpatialStreams35_IsHidden_ = false;

                // A guarded store, so bindings are notified only when the stream count text
                // changes.
                if (numberSpatialStreams[35] != value)
                {
                    numberSpatialStreams[35] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams35);
                }
            }

        }




        /// <summary>
        /// Number of space-time streams for user 35. The getter returns the stored text as is.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams35
        {
            get { return numberSpaceTimeStreams[35]; }
            private set
            {
                if (value == string.Empty)
                    NumberSpaceTimeStreams35_IsHidden_ = true;
                else
                    NumberSpaceTimeStreams35_IsHidden_ = false;

                // Worked case: the slot holds "" and "2" is assigned. The flag goes false, then
                // "2" is stored and the property is notified.
                if (numberSpaceTimeStreams[35] != value)
                {
                    numberSpaceTimeStreams[35] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams35);
                }
            }

        }



        /// <summary>
        /// Coding type for user 36, using slot 36 of codingType. Visibility is driven by empty or
        /// non-empty input.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Type")]
        public string CodingType36
        {
            get { return codingType[36]; }
            private set
            {
                if (value == string.Empty)
                    CodingType36_IsHidden_ = true;
                else
                    CodingType36_IsHidden_ = false;

                // An unchanged value leaves the array and the listeners untouched.
                if (codingType[36] != value)
                {
                    codingType[36] = value;
                    OnPropertyChanged(() => this.CodingType36);
                }
            }

        }
        

        
        /// <summary>
        /// Modulation type for user 36. The display text comes from ModulationTypeCase applied to
        /// the raw slot.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Modulation Type")]
        public string ModulationType36
        {
            get
            {
                return ModulationTypeCase(modulationType[36]);
            }
            private set
            {
                if (value == string.Empty)
                    ModulationType36_IsHidden_ = true;
                else
                    ModulationType36_IsHidden_ = false;

                // The comparison uses the raw slot value rather than the converted getter result.
                if (modulationType[36] != value)
                {
                    modulationType[36] = value;
                    OnPropertyChanged(() => this.ModulationType36);
                }
            }

        }
        


        /// <summary>
        /// Coding rate for user 36. The raw slot is upper-cased with current-culture rules before
        /// it is passed to CodingRateCase.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Rate")]
        public string CodingRate36
        {
            get { return CodingRateCase(codingRate[36].ToUpper()); }
            private set
            {

                if (value == string.Empty)
                    CodingRate36_IsHidden_ = true;
                else
                    CodingRate36_IsHidden_ = false;

                // Storage keeps the raw casing, so a case-only difference is still treated as a
                // new value.
                if (codingRate[36] != value)
                {
                    codingRate[36] = value;
                    OnPropertyChanged(() => this.CodingRate36);
                }
            }

        }






        /// <summary>
        /// Number of signals for user 36, held in numberSignals[36].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Signals")]
        public string NumberSignals36
        {
            get { return numberSignals[36]; }
            private set
            {
                // The hidden flag tracks emptiness of the latest assignment, not of the stored
                // value, so both stay in step only because the store follows below.
                if (value == string.Empty)
                    NumberSignals36_IsHidden_ = true;
                else
                    NumberSignals36_IsHidden_ = false;

                if (numberSignals[36] != value)
                {
                    numberSignals[36] = value;
                    OnPropertyChanged(() => this.NumberSignals36);
                }
            }

        }




        /// <summary>
        /// Number of spatial streams for user 36. The getter returns numberSpatialStreams[36]
        /// directly.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams36
        {
            get { return numberSpatialStreams[36]; }
            private set
            {
                if (value == string.Empty)
                    NumberSpatialStreams36_IsHidden_ = true;
                else
                    NumberSpatialStreams36_IsHidden_ = false;

                // Skips redundant notifications when the same stream count is assigned again.
                if (numberSpatialStreams[36] != value)
                {
                    numberSpatialStreams[36] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams36);
                }
            }

        }




        /// <summary>
        /// Number of space-time streams for user 36, backed by numberSpaceTimeStreams[36].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams36
        {
            get { return numberSpaceTimeStreams[36]; }
            private set
            {
                if (value == string.Empty)
                    NumberSpaceTimeStreams36_IsHidden_ = true;
                else
                    NumberSpaceTimeStreams36_IsHidden_ = false;

                // Only differing text is stored and announced.
                if (numberSpaceTimeStreams[36] != value)
                {
                    numberSpaceTimeStreams[36] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams36);
                }
            }

        }



        /// <summary>
        /// Coding type for user 37, using index 37 of codingType and codingTypeIsHidden.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Type")]
        public string CodingType37
        {
            get { return codingType[37]; }
            private set
            {
                if (value == string.Empty)
                    CodingType37_IsHidden_ = true;
                else
                    CodingType37_IsHidden_ = false;

                // The ordinal comparison means "a" and "A" differ, and each triggers a store and
                // an event.
                if (codingType[37] != value)
                {
                    codingType[37] = value;
                    OnPropertyChanged(() => this.CodingType37);
                }
            }

        }
        

        
        /// <summary>
        /// Modulation type for user 37. Display passes through ModulationTypeCase. Storage holds
        /// the raw string.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Modulation Type")]
        public string ModulationType37
        {
            get
            {
                return ModulationTypeCase(modulationType[37]);
            }
            private set
            {
                if (value == string.Empty)
                    ModulationType37_IsHidden_ = true;
                else
                    ModulationType37_IsHidden_ = false;

                // A change is judged on the raw text stored in modulationType[37].
                if (modulationType[37] != value)
                {
                    modulationType[37] = value;
                    OnPropertyChanged(() => this.ModulationType37);
                }
            }

        }
        


        /// <summary>
        /// Coding rate for user 37. It requires a non-null codingRate[37] when read, because
        /// ToUpper is called before CodingRateCase.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Rate")]
        public string CodingRate37
        {
            get { return CodingRateCase(codingRate[37].ToUpper()); }
            private set
            {

                if (value == string.Empty)
                    CodingRate37_IsHidden_ = true;
                else
                    CodingRate37_IsHidden_ = false;

                // The value is kept as assigned, and upper-casing happens only on read.
                if (codingRate[37] != value)
                {
                    codingRate[37] = value;
                    OnPropertyChanged(() => this.CodingRate37);
                }
            }

        }






        /// <summary>
        /// Number of signals for user 37, stored in numberSignals[37].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Signals")]
        public string NumberSignals37
        {
            get { return numberSignals[37]; }
            private set
            {
                if (value == string.Empty)
                    NumberSignals37_IsHidden_ = true;
                else
                    NumberSignals37_IsHidden_ = false;

                // No event is raised when the count text is unchanged.
                if (numberSignals[37] != value)
                {
                    numberSignals[37] = value;
                    OnPropertyChanged(() => this.NumberSignals37);
                }
            }

        }




        /// <summary>
        /// Number of spatial streams for user 37, backed by numberSpatialStreams[37].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams37
        {
            get { return numberSpatialStreams[37]; }
            private set
            {
                if (value == string.Empty)
                    NumberSpatialStreams37_IsHidden_ = true;
                else
                    NumberSpatialStreams37_IsHidden_ = false;

                // The guard keeps bindings quiet on repeated identical updates.
                if (numberSpatialStreams[37] != value)
                {
                    numberSpatialStreams[37] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams37);
                }
            }

        }




        /// <summary>
        /// Number of space-time streams for user 37. The getter returns the raw slot text.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams37
        {
            get { return numberSpaceTimeStreams[37]; }
            private set
            {
                if (value == string.Empty)
                    NumberSpaceTimeStreams37_IsHidden_ = true;
                else
                    NumberSpaceTimeStreams37_IsHidden_ = false;

                // Stored and announced only when it differs from the current slot.
                if (numberSpaceTimeStreams[37] != value)
                {
                    numberSpaceTimeStreams[37] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams37);
                }
            }

        }



        /// <summary>
        /// Coding type for user 38. Index 38 is the highest slot used here, so the arrays must have
        /// at least 39 elements.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Type")]
        public string CodingType38
        {
            get { return codingType[38]; }
            private set
            {
                if (value == string.Empty)
                    CodingType38_IsHidden_ = true;
                else
                    CodingType38_IsHidden_ = false;

                // Same guarded store as the other users. An unchanged value raises nothing.
                if (codingType[38] != value)
                {
                    codingType[38] = value;
                    OnPropertyChanged(() => this.CodingType38);
                }
            }

        }
        

        
        /// <summary>
        /// Modulation type for user 38. Reads go through ModulationTypeCase. Writes go to
        /// modulationType[38].
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Modulation Type")]
        public string ModulationType38
        {
            get
            {
                return ModulationTypeCase(modulationType[38]);
            }
            private set
            {
                if (value == string.Empty)
                    ModulationType38_IsHidden_ = true;
                else
                    ModulationType38_IsHidden_ = false;

                // Compares the raw strings. The converted display text is not involved in change
                // detection.
                if (modulationType[38] != value)
                {
                    modulationType[38] = value;
                    OnPropertyChanged(() => this.ModulationType38);
                }
            }

        }
        


        /// <summary>
        /// Coding rate for user 38. Reading upper-cases codingRate[38] and then passes it through
        /// CodingRateCase, so a null slot throws on read.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Coding Rate")]
        public string CodingRate38
        {
            get { return CodingRateCase(codingRate[38].ToUpper()); }
            private set
            {

                if (value == string.Empty)
                    CodingRate38_IsHidden_ = true;
                else
                    CodingRate38_IsHidden_ = false;

                // The raw assigned casing is preserved in codingRate[38].
                if (codingRate[38] != value)
                {
                    codingRate[38] = value;
                    OnPropertyChanged(() => this.CodingRate38);
                }
            }

        }






        /// <summary>
        /// Hidden flag for the user-33 signal count, stored in numberSignalsIsHidden[33]. Unlike
        /// the value properties, its setter is public. DoNotDisplayAttribute marks it as a flag
        /// rather than a shown field.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSignals33_IsHidden_
        {
            get { return numberSignalsIsHidden[33]; }
            set
            {
                // The guard matters because the value setters assign the flag on every call.
                // Without it, each refresh would raise a flag notification even when visibility
                // did not change.
                if (value != numberSignalsIsHidden[33])
                {
                    numberSignalsIsHidden[33] = value;
                    OnPropertyChanged(() => this.NumberSignals33_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-33 spatial-stream count. NumberSpatialStreams33 sets it to true
        /// for "" and to false otherwise.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpatialStreams33_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[33]; }
            set
            {
                // Notifies only when visibility actually flips, for example from false to true
                // when the stream count becomes "".
                if (value != numberSpatialStreamsIsHidden[33])
                {
                    numberSpatialStreamsIsHidden[33] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams33_IsHidden_);
                }
            }
        }




        /// <summary>
        /// Hidden flag for the user-33 space-time-stream count, held in
        /// numberSpaceTimeStreamsIsHidden[33] and written by NumberSpaceTimeStreams33's setter.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpaceTimeStreams33_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[33]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[33])
                {
                    numberSpaceTimeStreamsIsHidden[33] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams33_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-34 coding type. It is set before CodingType34 stores its value,
        /// so a binding sees the visibility change before the value change.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingType34_IsHidden_
        {
            get { return codingTypeIsHidden[34]; }
            set
            {
                // Raises an event only on a true-to-false or false-to-true transition.
                if (value != codingTypeIsHidden[34])
                {
                    codingTypeIsHidden[34] = value;
                    OnPropertyChanged(() => this.CodingType34_IsHidden_);
                }
            }
        }
        

        
        /// <summary>
        /// Hidden flag for the user-34 modulation type. It depends only on whether the raw assigned
        /// string was empty, not on ModulationTypeCase's output.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool ModulationType34_IsHidden_
        {
            get { return modulationTypeIsHidden[34]; }
            set
            {
                if (value != modulationTypeIsHidden[34])
                {
                    modulationTypeIsHidden[34] = value;
                    OnPropertyChanged(() => this.ModulationType34_IsHidden_);
                }
            }
        }
        


        /// <summary>
        /// Hidden flag for the user-34 coding rate. The value setter reads emptiness from the raw
        /// string, before any upper-casing.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingRate34_IsHidden_
        {
            get { return codingRateIsHidden[34]; }
            set
            {
                if (value != codingRateIsHidden[34])
                {
                    codingRateIsHidden[34] = value;
                    OnPropertyChanged(() => this.CodingRate34_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-34 signal count, stored in numberSignalsIsHidden[34].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSignals34_IsHidden_
        {
            get { return numberSignalsIsHidden[34]; }
            set
            {
                if (value != numberSignalsIsHidden[34])
                {
                    numberSignalsIsHidden[34] = value;
                    OnPropertyChanged(() => this.NumberSignals34_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-34 spatial-stream count, written by NumberSpatialStreams34 on
        /// every assignment.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpatialStreams34_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[34]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[34])
                {
                    numberSpatialStreamsIsHidden[34] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams34_IsHidden_);
                }
            }
        }




        /// <summary>
        /// Hidden flag for the user-34 space-time-stream count, at index 34 of
        /// numberSpaceTimeStreamsIsHidden.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpaceTimeStreams34_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[34]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[34])
                {
                    numberSpaceTimeStreamsIsHidden[34] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams34_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-35 coding type. Because the setter is public, outside code can
        /// also change it, and the guard still prevents duplicate events.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingType35_IsHidden_
        {
            get { return codingTypeIsHidden[35]; }
            set
            {
                if (value != codingTypeIsHidden[35])
                {
                    codingTypeIsHidden[35] = value;
                    OnPropertyChanged(() => this.CodingType35_IsHidden_);
                }
            }
        }
        

        
        /// <summary>
        /// Hidden flag for the user-35 modulation type, held in modulationTypeIsHidden[35].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool ModulationType35_IsHidden_
        {
            get { return modulationTypeIsHidden[35]; }
            set
            {
                if (value != modulationTypeIsHidden[35])
                {
                    modulationTypeIsHidden[35] = value;
                    OnPropertyChanged(() => this.ModulationType35_IsHidden_);
                }
            }
        }
        


        /// <summary>
        /// Hidden flag for the user-35 coding rate, driven by empty or non-empty input to
        /// CodingRate35.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingRate35_IsHidden_
        {
            get { return codingRateIsHidden[35]; }
            set
            {
                if (value != codingRateIsHidden[35])
                {
                    codingRateIsHidden[35] = value;
                    OnPropertyChanged(() => this.CodingRate35_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-35 signal count, in numberSignalsIsHidden[35].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSignals35_IsHidden_
        {
            get { return numberSignalsIsHidden[35]; }
            set
            {
                if (value != numberSignalsIsHidden[35])
                {
                    numberSignalsIsHidden[35] = value;
                    OnPropertyChanged(() => this.NumberSignals35_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-35 spatial-stream count, in numberSpatialStreamsIsHidden[35].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpatialStreams35_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[35]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[35])
                {
                    numberSpatialStreamsIsHidden[35] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams35_IsHidden_);
                }
            }
        }




        /// <summary>
        /// Hidden flag for the user-35 space-time-stream count, in
        /// numberSpaceTimeStreamsIsHidden[35].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpaceTimeStreams35_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[35]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[35])
                {
                    numberSpaceTimeStreamsIsHidden[35] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams35_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-36 coding type, in codingTypeIsHidden[36].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingType36_IsHidden_
        {
            get { return codingTypeIsHidden[36]; }
            set
            {
                if (value != codingTypeIsHidden[36])
                {
                    codingTypeIsHidden[36] = value;
                    OnPropertyChanged(() => this.CodingType36_IsHidden_);
                }
            }
        }
        

        
        /// <summary>
        /// Hidden flag for the user-36 modulation type, in modulationTypeIsHidden[36].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool ModulationType36_IsHidden_
        {
            get { return modulationTypeIsHidden[36]; }
            set
            {
                if (value != modulationTypeIsHidden[36])
                {
                    modulationTypeIsHidden[36] = value;
                    OnPropertyChanged(() => this.ModulationType36_IsHidden_);
                }
            }
        }
        


        /// <summary>
        /// Hidden flag for the user-36 coding rate, in codingRateIsHidden[36].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingRate36_IsHidden_
        {
            get { return codingRateIsHidden[36]; }
            set
            {
                if (value != codingRateIsHidden[36])
                {
                    codingRateIsHidden[36] = value;
                    OnPropertyChanged(() => this.CodingRate36_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-36 signal count, in numberSignalsIsHidden[36].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSignals36_IsHidden_
        {
            get { return numberSignalsIsHidden[36]; }
            set
            {
                if (value != numberSignalsIsHidden[36])
                {
                    numberSignalsIsHidden[36] = value;
                    OnPropertyChanged(() => this.NumberSignals36_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-36 spatial-stream count, in numberSpatialStreamsIsHidden[36].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpatialStreams36_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[36]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[36])
                {
                    numberSpatialStreamsIsHidden[36] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams36_IsHidden_);
                }
            }
        }




        /// <summary>
        /// Hidden flag for the user-36 space-time-stream count, in
        /// numberSpaceTimeStreamsIsHidden[36].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpaceTimeStreams36_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[36]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[36])
                {
                    numberSpaceTimeStreamsIsHidden[36] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams36_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-37 coding type, in codingTypeIsHidden[37].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingType37_IsHidden_
        {
            get { return codingTypeIsHidden[37]; }
            set
            {
                if (value != codingTypeIsHidden[37])
                {
                    codingTypeIsHidden[37] = value;
                    OnPropertyChanged(() => this.CodingType37_IsHidden_);
                }
            }
        }
        

        
        /// <summary>
        /// Hidden flag for the user-37 modulation type, in modulationTypeIsHidden[37].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool ModulationType37_IsHidden_
        {
            get { return modulationTypeIsHidden[37]; }
            set
            {
                if (value != modulationTypeIsHidden[37])
                {
                    modulationTypeIsHidden[37] = value;
                    OnPropertyChanged(() => this.ModulationType37_IsHidden_);
                }
            }
        }
        


        /// <summary>
        /// Hidden flag for the user-37 coding rate, in codingRateIsHidden[37].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingRate37_IsHidden_
        {
            get { return codingRateIsHidden[37]; }
            set
            {
                if (value != codingRateIsHidden[37])
                {
                    codingRateIsHidden[37] = value;
                    OnPropertyChanged(() => this.CodingRate37_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-37 signal count, in numberSignalsIsHidden[37].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSignals37_IsHidden_
        {
            get { return numberSignalsIsHidden[37]; }
            set
            {
                if (value != numberSignalsIsHidden[37])
                {
                    numberSignalsIsHidden[37] = value;
                    OnPropertyChanged(() => this.NumberSignals37_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-37 spatial-stream count, in numberSpatialStreamsIsHidden[37].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpatialStreams37_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[37]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[37])
                {
                    numberSpatialStreamsIsHidden[37] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams37_IsHidden_);
                }
            }
        }




        /// <summary>
        /// Hidden flag for the user-37 space-time-stream count, in
        /// numberSpaceTimeStreamsIsHidden[37].
        /// </summary>
        [DoNotDisplayAttribute]
        public bool NumberSpaceTimeStreams37_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[37]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[37])
                {
                    numberSpaceTimeStreamsIsHidden[37] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams37_IsHidden_);
                }
            }
        }





        /// <summary>
        /// Hidden flag for the user-38 coding type, in codingTypeIsHidden[38]. That array also
        /// needs at least 39 elements.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool CodingType38_IsHidden_
        {
            get { return codingTypeIsHidden[38]; }
            set
            {
                if (value != codingTypeIsHidden[38])
                {
                    codingTypeIsHidden[38] = value;
                    OnPropertyChanged(() => this.CodingType38_IsHidden_);
                }
            }
        }
        

        
        /// <summary>
        /// Hidden flag for the user-38 modulation type, in modulationTypeIsHidden[38]. It is set to
        /// true whenever ModulationType38 is assigned "".
        /// </summary>
        [DoNotDisplayAttribute]
        public bool ModulationType38_IsHidden_
        {
            get { return modulationTypeIsHidden[38]; }
            set
            {
                // Like every flag here, it notifies only when the stored boolean differs from the
                // incoming one.
                if (value != modulationTypeIsHidden[38])
                {
                    modulationTypeIsHidden[38] = value;
                    OnPropertyChanged(() => this.ModulationType38_IsHidden_);
                }
            }
        }

    }
}
