/*
 * Exposes numbered entries 38 through 43 as bindable string properties, each backed by one slot of
 * a per-field string array and paired with a boolean _IsHidden_ flag backed by a parallel bool
 * array. Each private string setter first derives the flag from the incoming text, with an empty
 * string meaning hidden, and only then stores the text. The flag step and the store step each call
 * OnPropertyChanged only when their own slot actually changes. The ModulationType getters pass the
 * stored text through ModulationTypeCase, and the CodingRate getters upper-case it and pass it
 * through CodingRateCase, while the setters always compare and store the raw text. Every array is
 * indexed with fixed literals, so each one must be long enough for index 43.
 */
using System;

using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
   public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
   {
       /// <summary>
       /// Flag for slot 38 of codingRateIsHidden. Its setter is public, unlike the setters of the
       /// string properties, so code outside the class can hide or show this field without touching
       /// the coding rate text.
       /// </summary>
       [DoNotDisplay]
       public bool CodingRate38_IsHidden_
       {
           get { return this.codingRateIsHidden[38]; }
           set
           {
               // Comparing before writing keeps repeated assignments silent. Setting true twice in
               // a row stores once and notifies once, which matters because the string setters
               // assign their flag on every call.
               if (value != this.codingRateIsHidden[38])
               {
                   this.codingRateIsHidden[38] = value;
                   // The expression passed to OnPropertyChanged selects this flag property and not
                   // the coding rate text, so only the flag is reported as changed here.
                   OnPropertyChanged(() => this.CodingRate38_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Returns slot 38 of numberSignals as stored. Unlike the ModulationType and CodingRate
       /// getters, no formatting helper is applied.
       /// </summary>
       [ReNaming(DisplayedText = "# Signals")]
       public string NumberSignals38
       {
           get { return this.numberSignals[38]; }
           // Private, so only members of this class can assign it. Visibility is settled before
           // the value is stored, and the two steps are guarded independently, so one assignment
           // can raise zero, one or two notifications.
           private set
           {
               // Example: the current value is "2" and the new value is "". The flag goes from
               // false to true and raises its notification. Then "2" differs from "", so "" is
               // stored and a second notification follows.
               if (value == string.Empty)
               {
                   this.NumberSignals38_IsHidden_ = true;
               }
               else
               {
                   // Any non-empty text, and also null, fails the string.Empty test and lands
                   // here, leaving the field shown.
                   NumberSignals38_IsHidden_ = false;
               }
               // C# string != compares content, so assigning identical text again stores nothing
               // and raises no value notification. The flag assignment above still runs, but its
               // own guard also makes it silent.
               if (this.numberSignals[38] != value)
               {
                   this.numberSignals[38] = value;
                   OnPropertyChanged(() => this.NumberSignals38);
               }
           }

       }
       /// <summary>
       /// Slot 38 of numberSignalsIsHidden. NumberSignals38's setter assigns it on every call, and
       /// the guard below turns an unchanged assignment into a no-op.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSignals38_IsHidden_
       {
           get { return this.numberSignalsIsHidden[38]; }
           set
           {
               if (value != this.numberSignalsIsHidden[38])
               {
                   this.numberSignalsIsHidden[38] = value;
                   OnPropertyChanged(() => this.NumberSignals38_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Same empty-means-hidden rule as NumberSignals38, applied to slot 38 of
       /// numberSpatialStreams and its flag. When both notifications fire, the flag notification
       /// always comes first.
       /// </summary>
       [ReNaming(DisplayedText = "# Spatial Streams")]
       public string NumberSpatialStreams38
       {
           get { return this.numberSpatialStreams[38]; }
           // Ordering example: going from "" to "1" first clears the hidden flag and notifies. A
           // handler of that notification that reads NumberSpatialStreams38 still gets "", because
           // the store below happens afterwards.
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpatialStreams38_IsHidden_ = true;
               }
               else
               {
                   NumberSpatialStreams38_IsHidden_ = false;
               }
               // This check is separate from the flag step. Assigning "" when the slot already
               // holds "" still runs the flag setter, but neither guard finds a change, so nothing
               // is raised.
               if (this.numberSpatialStreams[38] != value)
               {
                   this.numberSpatialStreams[38] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams38);
               }
           }

       }
       /// <summary>
       /// Slot 38 of numberSpatialStreamsIsHidden. It is written by NumberSpatialStreams38's setter
       /// and can also be set directly because the setter is public.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSpatialStreams38_IsHidden_
       {
           get { return this.numberSpatialStreamsIsHidden[38]; }
           set
           {
               if (value != this.numberSpatialStreamsIsHidden[38])
               {
                   this.numberSpatialStreamsIsHidden[38] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams38_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 38 of numberSpaceTimeStreams, returned unformatted. It follows the same
       /// hide-on-empty and notify-on-change sequence as the other count properties.
       /// </summary>
       [ReNaming(DisplayedText = "# Space-time Streams")]
       public string NumberSpaceTimeStreams38
       {
           get { return this.numberSpaceTimeStreams[38]; }
           private set
           {
               // Only the exact empty string hides the field. Text made of a single space is not
               // equal to string.Empty, so it keeps the field visible and is stored as given.
               if (value == string.Empty)
               {
                   this.NumberSpaceTimeStreams38_IsHidden_ = true;
               }
               else
               {
                   NumberSpaceTimeStreams38_IsHidden_ = false;
               }
               if (this.numberSpaceTimeStreams[38] != value)
               {
                   this.numberSpaceTimeStreams[38] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams38);
               }
           }

       }
        /// <summary>
        /// Slot 38 of numberSpaceTimeStreamsIsHidden. A direct assignment here can later be
        /// overwritten by the next call to NumberSpaceTimeStreams38's setter, which always
        /// recomputes the flag from the text.
        /// </summary>
        [DoNotDisplay]
       public bool NumberSpaceTimeStreams38_IsHidden_
       {
           get { return this.numberSpaceTimeStreamsIsHidden[38]; }
           set
           {
               if (value != this.numberSpaceTimeStreamsIsHidden[38])
               {
                   this.numberSpaceTimeStreamsIsHidden[38] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams38_IsHidden_);
               }
           }
       }
        /// <summary>
        /// Entry 39 has the full group here: coding type, modulation type, coding rate and the
        /// three counts, each paired with a flag. This one returns slot 39 of codingType
        /// unformatted.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType39
        {
            get { return this.codingType[39]; }
            // Private setter. An empty string hides the coding type, and any other text shows it;
            // the flag is updated before the text is stored.
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingType39_IsHidden_ = true;
                }
                else
                {
                    CodingType39_IsHidden_ = false;
                }
                if (this.codingType[39] != value)
                {
                    this.codingType[39] = value;
                    OnPropertyChanged(() => this.CodingType39);
                }
            }

        }

        /// <summary>
        /// Slot 39 of codingTypeIsHidden, guarded so that only a real change notifies.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType39_IsHidden_
        {
            get { return this.codingTypeIsHidden[39]; }
            set
            {
                if (value != this.codingTypeIsHidden[39])
                {
                    this.codingTypeIsHidden[39] = value;
                    OnPropertyChanged(() => this.CodingType39_IsHidden_);
                }
            }
        }
        /// <summary>
        /// What callers read is ModulationTypeCase applied to the stored text, so the displayed
        /// value can differ from what was assigned. The setter below still works on the raw text.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType39
        {
            get
            {
                // The raw slot is passed straight to ModulationTypeCase with no case conversion,
                // unlike the coding rate getter, which upper-cases first.
                return ModulationTypeCase(this.modulationType[39]);
            }
            private set
            {
                // An empty input hides the modulation type before anything is stored, so a handler
                // of the flag notification still sees the previous formatted value.
                if (value == string.Empty)
                {
                    this.ModulationType39_IsHidden_ = true;
                }
                else
                {
                    ModulationType39_IsHidden_ = false;
                }
                // The change test compares the incoming text with the raw stored slot, not with
                // the ModulationTypeCase result. Whether a notification fires therefore depends
                // only on the raw text.
                if (this.modulationType[39] != value)
                {
                    this.modulationType[39] = value;
                    OnPropertyChanged(() => this.ModulationType39);
                }
            }

        }

         /// <summary>
         /// Slot 39 of modulationTypeIsHidden. It changes only through this guarded setter, whether
         /// it is called from ModulationType39 or from outside.
         /// </summary>
         [DoNotDisplay]
         public bool ModulationType39_IsHidden_
        {
            get { return this.modulationTypeIsHidden[39]; }
            set
            {
                if (value != this.modulationTypeIsHidden[39])
                {
                    this.modulationTypeIsHidden[39] = value;
                    OnPropertyChanged(() => this.ModulationType39_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Reads slot 39 of codingRate, upper-cases it with ToUpper and passes the result to
        /// CodingRateCase. CodingRateCase therefore always receives upper-case input; for example,
        /// stored "ab" reaches it as "AB".
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate39
        {
            get
            {
                // ToUpper is an instance call on the stored string, so slot 39 must hold a
                // non-null string whenever this getter is read. ToUpper uses the current culture's
                // casing rules.
                return CodingRateCase(this.codingRate[39].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate39_IsHidden_ = true;
                }
                else
                {
                    CodingRate39_IsHidden_ = false;
                }
                // Case still matters here even though the getter upper-cases. Replacing "ab" with
                // "AB" counts as a change, so the new text is stored and CodingRate39's
                // notification is raised.
                if (this.codingRate[39] != value)
                {
                    this.codingRate[39] = value;
                    OnPropertyChanged(() => this.CodingRate39);
                }
            }

        }
        /// <summary>
        /// Slot 39 of codingRateIsHidden. It is assigned on every CodingRate39 write, but it
        /// notifies only when the value flips.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate39_IsHidden_
        {
            get { return this.codingRateIsHidden[39]; }
            set
            {
                if (value != this.codingRateIsHidden[39])
                {
                    this.codingRateIsHidden[39] = value;
                    OnPropertyChanged(() => this.CodingRate39_IsHidden_);
                }
            }
        }
        
       /// <summary>
       /// Slot 39 of numberSignals, returned as stored. It uses the same hide-on-empty rule as
       /// entry 38's count.
       /// </summary>
       [ReNaming(DisplayedText = "# Signals")]
       public string NumberSignals39
       {
           get { return this.numberSignals[39]; }
           private set
           {
               // Example: from null to "". The empty test sets the flag to true, and null != ""
               // holds, so "" is stored and both notifications fire.
               if (value == string.Empty)
               {
                   this.NumberSignals39_IsHidden_ = true;
               }
               else
               {
                   NumberSignals39_IsHidden_ = false;
               }
               if (this.numberSignals[39] != value)
               {
                   this.numberSignals[39] = value;
                   OnPropertyChanged(() => this.NumberSignals39);
               }
           }

       }
       /// <summary>
       /// Slot 39 of numberSignalsIsHidden. It is kept in step with NumberSignals39 only when that
       /// setter runs.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSignals39_IsHidden_
       {
           get { return this.numberSignalsIsHidden[39]; }
           set
           {
               if (value != this.numberSignalsIsHidden[39])
               {
                   this.numberSignalsIsHidden[39] = value;
                   OnPropertyChanged(() => this.NumberSignals39_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 39 of numberSpatialStreams. Hiding depends on emptiness alone, so "0" still counts
       /// as a visible value.
       /// </summary>
       [ReNaming(DisplayedText = "# Spatial Streams")]
       public string NumberSpatialStreams39
       {
           get { return this.numberSpatialStreams[39]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpatialStreams39_IsHidden_ = true;
               }
               else
               {
                   NumberSpatialStreams39_IsHidden_ = false;
               }
               // The flag is handled first and then the value, so two notifications in that order
               // result when both change.
               if (this.numberSpatialStreams[39] != value)
               {
                   this.numberSpatialStreams[39] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams39);
               }
           }

       }
       /// <summary>
       /// Slot 39 of numberSpatialStreamsIsHidden, with the usual change-only notification.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSpatialStreams39_IsHidden_
       {
           get { return this.numberSpatialStreamsIsHidden[39]; }
           set
           {
               if (value != this.numberSpatialStreamsIsHidden[39])
               {
                   this.numberSpatialStreamsIsHidden[39] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams39_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 39 of numberSpaceTimeStreams, returned unformatted. It is assigned only through the
       /// private setter.
       /// </summary>
       [ReNaming(DisplayedText = "# Space-time Streams")]
       public string NumberSpaceTimeStreams39
       {
           get { return this.numberSpaceTimeStreams[39]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpaceTimeStreams39_IsHidden_ = true;
               }
               else
               {
                   NumberSpaceTimeStreams39_IsHidden_ = false;
               }
               // A repeat of the same text returns without storing, so handlers see no duplicate
               // notifications.
               if (this.numberSpaceTimeStreams[39] != value)
               {
                   this.numberSpaceTimeStreams[39] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams39);
               }
           }

       }
        /// <summary>
        /// Slot 39 of numberSpaceTimeStreamsIsHidden.
        /// </summary>
        [DoNotDisplay]
       public bool NumberSpaceTimeStreams39_IsHidden_
       {
           get { return this.numberSpaceTimeStreamsIsHidden[39]; }
           set
           {
               if (value != this.numberSpaceTimeStreamsIsHidden[39])
               {
                   this.numberSpaceTimeStreamsIsHidden[39] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams39_IsHidden_);
               }
           }
       }
        /// <summary>
        /// Start of the full group for entry 40. It has the same six values and six flags as entry
        /// 39, all backed by slot 40 of the same arrays.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType40
        {
            get { return this.codingType[40]; }
            private set
            {
                // Example: an assignment of "" when the field is already hidden and already empty
                // runs both guards and changes nothing.
                if (value == string.Empty)
                {
                    this.CodingType40_IsHidden_ = true;
                }
                else
                {
                    CodingType40_IsHidden_ = false;
                }
                if (this.codingType[40] != value)
                {
                    this.codingType[40] = value;
                    OnPropertyChanged(() => this.CodingType40);
                }
            }

        }

        /// <summary>
        /// Slot 40 of codingTypeIsHidden. It is public, so it can be toggled without changing
        /// CodingType40.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType40_IsHidden_
        {
            get { return this.codingTypeIsHidden[40]; }
            set
            {
                if (value != this.codingTypeIsHidden[40])
                {
                    this.codingTypeIsHidden[40] = value;
                    OnPropertyChanged(() => this.CodingType40_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Formatted through ModulationTypeCase on read, while the raw text is stored and compared
        /// on write.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType40
        {
            get
            {
                return ModulationTypeCase(this.modulationType[40]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType40_IsHidden_ = true;
                }
                else
                {
                    ModulationType40_IsHidden_ = false;
                }
                // A change in the raw text always notifies, even if ModulationTypeCase would
                // produce the same display text for the old and new values.
                if (this.modulationType[40] != value)
                {
                    this.modulationType[40] = value;
                    OnPropertyChanged(() => this.ModulationType40);
                }
            }

        }

         /// <summary>
         /// Slot 40 of modulationTypeIsHidden.
         /// </summary>
         [DoNotDisplay]
         public bool ModulationType40_IsHidden_
        {
            get { return this.modulationTypeIsHidden[40]; }
            set
            {
                if (value != this.modulationTypeIsHidden[40])
                {
                    this.modulationTypeIsHidden[40] = value;
                    OnPropertyChanged(() => this.ModulationType40_IsHidden_);
                }
            }
        }
        /// <summary>
        /// The upper-casing happens on every read and is never written back, so slot 40 keeps
        /// whatever casing was assigned.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate40
        {
            get
            {
                // Slot 40 must be non-null when read, because ToUpper is called on it before
                // CodingRateCase.
                return CodingRateCase(this.codingRate[40].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate40_IsHidden_ = true;
                }
                else
                {
                    CodingRate40_IsHidden_ = false;
                }
                if (this.codingRate[40] != value)
                {
                    this.codingRate[40] = value;
                    OnPropertyChanged(() => this.CodingRate40);
                }
            }

        }
        /// <summary>
        /// Slot 40 of codingRateIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate40_IsHidden_
        {
            get { return this.codingRateIsHidden[40]; }
            set
            {
                if (value != this.codingRateIsHidden[40])
                {
                    this.codingRateIsHidden[40] = value;
                    OnPropertyChanged(() => this.CodingRate40_IsHidden_);
                }
            }
        }
        
       /// <summary>
       /// Slot 40 of numberSignals. Empty text hides it, and any other text, including null, shows
       /// it.
       /// </summary>
       [ReNaming(DisplayedText = "# Signals")]
       public string NumberSignals40
       {
           get { return this.numberSignals[40]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSignals40_IsHidden_ = true;
               }
               else
               {
                   NumberSignals40_IsHidden_ = false;
               }
               if (this.numberSignals[40] != value)
               {
                   this.numberSignals[40] = value;
                   OnPropertyChanged(() => this.NumberSignals40);
               }
           }

       }
       /// <summary>
       /// Slot 40 of numberSignalsIsHidden.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSignals40_IsHidden_
       {
           get { return this.numberSignalsIsHidden[40]; }
           set
           {
               if (value != this.numberSignalsIsHidden[40])
               {
                   this.numberSignalsIsHidden[40] = value;
                   OnPropertyChanged(() => this.NumberSignals40_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 40 of numberSpatialStreams, with the same flag-then-store order as the other counts.
       /// </summary>
       [ReNaming(DisplayedText = "# Spatial Streams")]
       public string NumberSpatialStreams40
       {
           get { return this.numberSpatialStreams[40]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpatialStreams40_IsHidden_ = true;
               }
               else
               {
                   NumberSpatialStreams40_IsHidden_ = false;
               }
               if (this.numberSpatialStreams[40] != value)
               {
                   this.numberSpatialStreams[40] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams40);
               }
           }

       }
       /// <summary>
       /// Slot 40 of numberSpatialStreamsIsHidden.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSpatialStreams40_IsHidden_
       {
           get { return this.numberSpatialStreamsIsHidden[40]; }
           set
           {
               if (value != this.numberSpatialStreamsIsHidden[40])
               {
                   this.numberSpatialStreamsIsHidden[40] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams40_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 40 of numberSpaceTimeStreams.
       /// </summary>
       [ReNaming(DisplayedText = "# Space-time Streams")]
       public string NumberSpaceTimeStreams40
       {
           get { return this.numberSpaceTimeStreams[40]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpaceTimeStreams40_IsHidden_ = true;
               }
               else
               {
                   NumberSpaceTimeStreams40_IsHidden_ = false;
               }
               if (this.numberSpaceTimeStreams[40] != value)
               {
                   this.numberSpaceTimeStreams[40] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams40);
               }
           }

       }
        /// <summary>
        /// Slot 40 of numberSpaceTimeStreamsIsHidden.
        /// </summary>
        [DoNotDisplay]
       public bool NumberSpaceTimeStreams40_IsHidden_
       {
           get { return this.numberSpaceTimeStreamsIsHidden[40]; }
           set
           {
               if (value != this.numberSpaceTimeStreamsIsHidden[40])
               {
                   this.numberSpaceTimeStreamsIsHidden[40] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams40_IsHidden_);
               }
           }
       }
        /// <summary>
        /// Full group for entry 41 begins here, backed by slot 41 of each shared array.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType41
        {
            get { return this.codingType[41]; }
            private set
            {
                // Example: from "" to a non-empty code, the flag flips from true to false and
                // notifies, then the code is stored and notifies.
                if (value == string.Empty)
                {
                    this.CodingType41_IsHidden_ = true;
                }
                else
                {
                    CodingType41_IsHidden_ = false;
                }
                if (this.codingType[41] != value)
                {
                    this.codingType[41] = value;
                    OnPropertyChanged(() => this.CodingType41);
                }
            }

        }

        /// <summary>
        /// Slot 41 of codingTypeIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType41_IsHidden_
        {
            get { return this.codingTypeIsHidden[41]; }
            set
            {
                if (value != this.codingTypeIsHidden[41])
                {
                    this.codingTypeIsHidden[41] = value;
                    OnPropertyChanged(() => this.CodingType41_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Returns ModulationTypeCase of slot 41. The raw text itself is not readable through this
        /// property.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType41
        {
            get
            {
                return ModulationTypeCase(this.modulationType[41]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType41_IsHidden_ = true;
                }
                else
                {
                    ModulationType41_IsHidden_ = false;
                }
                // The comparison is on raw text, so it matches what is stored rather than what the
                // getter shows.
                if (this.modulationType[41] != value)
                {
                    this.modulationType[41] = value;
                    OnPropertyChanged(() => this.ModulationType41);
                }
            }

        }

         /// <summary>
         /// Slot 41 of modulationTypeIsHidden.
         /// </summary>
         [DoNotDisplay]
         public bool ModulationType41_IsHidden_
        {
            get { return this.modulationTypeIsHidden[41]; }
            set
            {
                if (value != this.modulationTypeIsHidden[41])
                {
                    this.modulationTypeIsHidden[41] = value;
                    OnPropertyChanged(() => this.ModulationType41_IsHidden_);
                }
            }
        }
        /// <summary>
        /// The getter upper-cases slot 41 before CodingRateCase, so slot 41 must hold a non-null
        /// string when read.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate41
        {
            get
            {
                return CodingRateCase(this.codingRate[41].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate41_IsHidden_ = true;
                }
                else
                {
                    CodingRate41_IsHidden_ = false;
                }
                // Text differing only in letter case still counts as a change and is stored as
                // given.
                if (this.codingRate[41] != value)
                {
                    this.codingRate[41] = value;
                    OnPropertyChanged(() => this.CodingRate41);
                }
            }

        }
        /// <summary>
        /// Slot 41 of codingRateIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate41_IsHidden_
        {
            get { return this.codingRateIsHidden[41]; }
            set
            {
                if (value != this.codingRateIsHidden[41])
                {
                    this.codingRateIsHidden[41] = value;
                    OnPropertyChanged(() => this.CodingRate41_IsHidden_);
                }
            }
        }
        
       /// <summary>
       /// Slot 41 of numberSignals, returned as stored.
       /// </summary>
       [ReNaming(DisplayedText = "# Signals")]
       public string NumberSignals41
       {
           get { return this.numberSignals[41]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSignals41_IsHidden_ = true;
               }
               else
               {
                   NumberSignals41_IsHidden_ = false;
               }
               if (this.numberSignals[41] != value)
               {
                   this.numberSignals[41] = value;
                   OnPropertyChanged(() => this.NumberSignals41);
               }
           }

       }
       /// <summary>
       /// Slot 41 of numberSignalsIsHidden.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSignals41_IsHidden_
       {
           get { return this.numberSignalsIsHidden[41]; }
           set
           {
               if (value != this.numberSignalsIsHidden[41])
               {
                   this.numberSignalsIsHidden[41] = value;
                   OnPropertyChanged(() => this.NumberSignals41_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 41 of numberSpatialStreams.
       /// </summary>
       [ReNaming(DisplayedText = "# Spatial Streams")]
       public string NumberSpatialStreams41
       {
           get { return this.numberSpatialStreams[41]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpatialStreams41_IsHidden_ = true;
               }
               else
               {
                   NumberSpatialStreams41_IsHidden_ = false;
               }
               if (this.numberSpatialStreams[41] != value)
               {
                   this.numberSpatialStreams[41] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams41);
               }
           }

       }
       /// <summary>
       /// Slot 41 of numberSpatialStreamsIsHidden.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSpatialStreams41_IsHidden_
       {
           get { return this.numberSpatialStreamsIsHidden[41]; }
           set
           {
               if (value != this.numberSpatialStreamsIsHidden[41])
               {
                   this.numberSpatialStreamsIsHidden[41] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams41_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 41 of numberSpaceTimeStreams.
       /// </summary>
       [ReNaming(DisplayedText = "# Space-time Streams")]
       public string NumberSpaceTimeStreams41
       {
           get { return this.numberSpaceTimeStreams[41]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpaceTimeStreams41_IsHidden_ = true;
               }
               else
               {
                   NumberSpaceTimeStreams41_IsHidden_ = false;
               }
               if (this.numberSpaceTimeStreams[41] != value)
               {
                   this.numberSpaceTimeStreams[41] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams41);
               }
           }

       }
        /// <summary>
        /// Slot 41 of numberSpaceTimeStreamsIsHidden.
        /// </summary>
        [DoNotDisplay]
       public bool NumberSpaceTimeStreams41_IsHidden_
       {
           get { return this.numberSpaceTimeStreamsIsHidden[41]; }
           set
           {
               if (value != this.numberSpaceTimeStreamsIsHidden[41])
               {
                   this.numberSpaceTimeStreamsIsHidden[41] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams41_IsHidden_);
               }
           }
       }
        /// <summary>
        /// Full group for entry 42, backed by slot 42 of each array.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType42
        {
            get { return this.codingType[42]; }
            private set
            {
                // The flag is recomputed from the text on every assignment, so any earlier direct
                // write to CodingType42_IsHidden_ is replaced here.
                if (value == string.Empty)
                {
                    this.CodingType42_IsHidden_ = true;
                }
                else
                {
                    CodingType42_IsHidden_ = false;
                }
                if (this.codingType[42] != value)
                {
                    this.codingType[42] = value;
                    OnPropertyChanged(() => this.CodingType42);
                }
            }

        }

        /// <summary>
        /// Slot 42 of codingTypeIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType42_IsHidden_
        {
            get { return this.codingTypeIsHidden[42]; }
            set
            {
                if (value != this.codingTypeIsHidden[42])
                {
                    this.codingTypeIsHidden[42] = value;
                    OnPropertyChanged(() => this.CodingType42_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Slot 42 of modulationType is read through ModulationTypeCase.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType42
        {
            get
            {
                return ModulationTypeCase(this.modulationType[42]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType42_IsHidden_ = true;
                }
                else
                {
                    ModulationType42_IsHidden_ = false;
                }
                // The stored raw text is what the next comparison uses.
                if (this.modulationType[42] != value)
                {
                    this.modulationType[42] = value;
                    OnPropertyChanged(() => this.ModulationType42);
                }
            }

        }

         /// <summary>
         /// Slot 42 of modulationTypeIsHidden.
         /// </summary>
         [DoNotDisplay]
         public bool ModulationType42_IsHidden_
        {
            get { return this.modulationTypeIsHidden[42]; }
            set
            {
                if (value != this.modulationTypeIsHidden[42])
                {
                    this.modulationTypeIsHidden[42] = value;
                    OnPropertyChanged(() => this.ModulationType42_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Upper-cased and then passed to CodingRateCase on read. Slot 42 must be non-null at that
        /// point.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate42
        {
            get
            {
                return CodingRateCase(this.codingRate[42].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate42_IsHidden_ = true;
                }
                else
                {
                    CodingRate42_IsHidden_ = false;
                }
                if (this.codingRate[42] != value)
                {
                    this.codingRate[42] = value;
                    OnPropertyChanged(() => this.CodingRate42);
                }
            }

        }
        /// <summary>
        /// Slot 42 of codingRateIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate42_IsHidden_
        {
            get { return this.codingRateIsHidden[42]; }
            set
            {
                if (value != this.codingRateIsHidden[42])
                {
                    this.codingRateIsHidden[42] = value;
                    OnPropertyChanged(() => this.CodingRate42_IsHidden_);
                }
            }
        }
        
       /// <summary>
       /// Slot 42 of numberSignals.
       /// </summary>
       [ReNaming(DisplayedText = "# Signals")]
       public string NumberSignals42
       {
           get { return this.numberSignals[42]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSignals42_IsHidden_ = true;
               }
               else
               {
                   NumberSignals42_IsHidden_ = false;
               }
               if (this.numberSignals[42] != value)
               {
                   this.numberSignals[42] = value;
                   OnPropertyChanged(() => this.NumberSignals42);
               }
           }

       }
       /// <summary>
       /// Slot 42 of numberSignalsIsHidden.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSignals42_IsHidden_
       {
           get { return this.numberSignalsIsHidden[42]; }
           set
           {
               if (value != this.numberSignalsIsHidden[42])
               {
                   this.numberSignalsIsHidden[42] = value;
                   OnPropertyChanged(() => this.NumberSignals42_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 42 of numberSpatialStreams.
       /// </summary>
       [ReNaming(DisplayedText = "# Spatial Streams")]
       public string NumberSpatialStreams42
       {
           get { return this.numberSpatialStreams[42]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpatialStreams42_IsHidden_ = true;
               }
               else
               {
                   NumberSpatialStreams42_IsHidden_ = false;
               }
               if (this.numberSpatialStreams[42] != value)
               {
                   this.numberSpatialStreams[42] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams42);
               }
           }

       }
       /// <summary>
       /// Slot 42 of numberSpatialStreamsIsHidden.
       /// </summary>
       [DoNotDisplay]
       public bool NumberSpatialStreams42_IsHidden_
       {
           get { return this.numberSpatialStreamsIsHidden[42]; }
           set
           {
               if (value != this.numberSpatialStreamsIsHidden[42])
               {
                   this.numberSpatialStreamsIsHidden[42] = value;
                   OnPropertyChanged(() => this.NumberSpatialStreams42_IsHidden_);
               }
           }
       }
       /// <summary>
       /// Slot 42 of numberSpaceTimeStreams.
       /// </summary>
       [ReNaming(DisplayedText = "# Space-time Streams")]
       public string NumberSpaceTimeStreams42
       {
           get { return this.numberSpaceTimeStreams[42]; }
           private set
           {
               if (value == string.Empty)
               {
                   this.NumberSpaceTimeStreams42_IsHidden_ = true;
               }
               else
               {
                   NumberSpaceTimeStreams42_IsHidden_ = false;
               }
               if (this.numberSpaceTimeStreams[42] != value)
               {
                   this.numberSpaceTimeStreams[42] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams42);
               }
           }

       }
        /// <summary>
        /// Slot 42 of numberSpaceTimeStreamsIsHidden.
        /// </summary>
        [DoNotDisplay]
       public bool NumberSpaceTimeStreams42_IsHidden_
       {
           get { return this.numberSpaceTimeStreamsIsHidden[42]; }
           set
           {
               if (value != this.numberSpaceTimeStreamsIsHidden[42])
               {
                   this.numberSpaceTimeStreamsIsHidden[42] = value;
                   OnPropertyChanged(() => this.NumberSpaceTimeStreams42_IsHidden_);
               }
           }
       }
        /// <summary>
        /// Entry 43 here has only coding type and modulation type with their flags. Index 43 is the
        /// highest used, so codingType and the other arrays need at least 44 slots.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType43
        {
            get { return this.codingType[43]; }
            private set
            {
                // The same hide-on-empty rule applies. The flag is set before slot 43 is written.
                if (value == string.Empty)
                {
                    this.CodingType43_IsHidden_ = true;
                }
                else
                {
                    CodingType43_IsHidden_ = false;
                }
                if (this.codingType[43] != value)
                {
                    this.codingType[43] = value;
                    OnPropertyChanged(() => this.CodingType43);
                }
            }

        }

        /// <summary>
        /// Slot 43 of codingTypeIsHidden. It is guarded, so it notifies only on a real change.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType43_IsHidden_
        {
            get { return this.codingTypeIsHidden[43]; }
            set
            {
                if (value != this.codingTypeIsHidden[43])
                {
                    this.codingTypeIsHidden[43] = value;
                    OnPropertyChanged(() => this.CodingType43_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Returns ModulationTypeCase of slot 43 of modulationType. The setter stores and compares
        /// the unformatted text.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType43
        {
            get
            {
                return ModulationTypeCase(this.modulationType[43]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType43_IsHidden_ = true;
                }
                else
                {
                    ModulationType43_IsHidden_ = false;
                }
                // Storing and notifying happen only when the raw text differs, so repeating the
                // same modulation type is silent.
                if (this.modulationType[43] != value)
                {
                    this.modulationType[43] = value;
                    OnPropertyChanged(() => this.ModulationType43);
                }
            }

        }

    }
}
