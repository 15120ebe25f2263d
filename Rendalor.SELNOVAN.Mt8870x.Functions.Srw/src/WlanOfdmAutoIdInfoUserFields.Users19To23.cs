/*
 * Exposes the decoded per-user OFDM fields for user slots 19 through 23 as bindable string
 * properties, each one reading and writing one element of a per-user array at the slot's index.
 * Each value property has a private setter that also drives a companion hidden flag: an empty
 * string hides the field and any other value shows it. Code inside the class has to assign through
 * these setters rather than the arrays, so that the flags and the change notifications stay in
 * step with the stored text. The modulation-type and coding-rate getters reformat the raw text on
 * the way out. The other getters return the raw text unchanged.
 */
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using System.Windows;


namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        #region OFDM User User Fields       
        /// <summary>
        /// ModulationType19 through ModulationType23 all carry the "Modulation Type" label, so only
        /// the numeric suffix in the property name tells which user slot a row belongs to.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType19
        {
            get
            {
                // Bindings receive ModulationTypeCase applied to the raw modulationType[19]. The
                // setter stores and compares the raw text, so the text shown and the text stored
                // need not match.
                return this.ModulationTypeCase(modulationType[19]);
            }

            // The setter is private, so only this class assigns it. It settles the hidden flag
            // from the new value first, and only then checks whether the value itself changed.
            private set
            {
                // Only the exact empty string hides the field. Under C# string equality, null is
                // not equal to string.Empty, so null, " " and any other text leave the field
                // shown.
                if (value == string.Empty)
                {
                    // When the flag really flips, its notification fires here, before
                    // modulationType[19] is written. A listener on the flag that reads
                    // ModulationType19 at that moment still sees the old value.
                    this.ModulationType19_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType19_IsHidden_ = false;
                }
                // This is an ordinal comparison of the raw text. Assigning the value already
                // stored skips both the write and the notification, although the flag assignment
                // above has still run.
                if (this.modulationType[19] != value)
                {
                    this.modulationType[19] = value;
                    // The lambda names the property to raise, so views bound to ModulationType19
                    // re-read it and get the ModulationTypeCase output rather than the raw text.
                    this.OnPropertyChanged(() => this.ModulationType19);

                }
            }
        }

        /// <summary>
        /// The flag's setter is public, so other code can hide or show this field directly. The
        /// next assignment to ModulationType19 recomputes the flag from emptiness and overrides
        /// that choice.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType19_IsHidden_
        {
            get
            {
                // Index 19 of modulationTypeIsHidden belongs to this slot. The ModulationType20 to
                // ModulationType23 flags read the neighbouring indexes of the same array.
                return this.modulationTypeIsHidden[19];
            }
            set
            {
                // Every value assignment writes this flag, so the guard keeps a repeated write of
                // the same bool from raising an event.
                if (value != this.modulationTypeIsHidden[19])
                {
                    this.modulationTypeIsHidden[19] = value;
                    this.OnPropertyChanged(() => this.ModulationType19_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate19
        {
            get
            {
                // ToUpper runs on the raw text before CodingRateCase, so codingRate[19] must not
                // be null when this getter runs, or it throws. Without arguments, ToUpper follows
                // the current culture's casing rules.
                return this.CodingRateCase(codingRate[19].ToUpper());
            }
            private set
            {
                // Worked case: with the field shown, assigning "x" leaves the flag alone and
                // raises only CodingRate19. Assigning "" afterwards raises CodingRate19_IsHidden_
                // first, then CodingRate19, because "x" differs from "".
                if (value == string.Empty)
                {
                    this.CodingRate19_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate19_IsHidden_ = false;
                }

                // The comparison uses the stored raw text, so "A" replacing "a" counts as a change
                // and raises CodingRate19. This happens even though the getter hands the same
                // uppercase text to CodingRateCase in both cases.
                if (this.codingRate[19] != value)
                {
                    this.codingRate[19] = value;
                    this.OnPropertyChanged(() => this.CodingRate19);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate19_IsHidden_
        {
            get
            {
                // This is the slot-19 entry of codingRateIsHidden, returned as stored. It is not
                // recomputed from the current codingRate[19].
                return this.codingRateIsHidden[19];
            }
            set
            {
                if (value != this.codingRateIsHidden[19])
                {
                    this.codingRateIsHidden[19] = value;
                    // The event is raised only on a real transition, so views bound to the flag
                    // refresh once per hide or show.
                    this.OnPropertyChanged(() => this.CodingRate19_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals19
        {
            get
            {
                // The count is kept and returned as a string, with no parsing or formatting.
                // Whatever text the setter stored is exactly what bindings display.
                return numberSignals[19];
            }
            private set
            {
                // An empty count hides the row instead of showing a blank cell. A non-empty text
                // such as "0" is not empty, so it stays visible.
                if (value == string.Empty)
                {
                    this.NumberSignals19_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals19_IsHidden_ = false;
                }

                if (this.numberSignals[19] != value)
                {
                    // The raw count is written only after the flag has been settled, so the flag's
                    // notification (if any) always precedes this property's notification.
                    this.numberSignals[19] = value;
                    this.OnPropertyChanged(() => this.NumberSignals19);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals19_IsHidden_
        {
            get
            {
                // Index 19 of numberSignalsIsHidden holds this flag. Other slots use the other
                // indexes of the same array.
                return this.numberSignalsIsHidden[19];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[19])
                {
                    this.numberSignalsIsHidden[19] = value;
                    this.OnPropertyChanged(() => this.NumberSignals19_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams19
        {
            get
            {
                // This getter returns the raw numberSpatialStreams[19] with no case handling,
                // unlike the modulation-type and coding-rate getters.
                return numberSpatialStreams[19];
            }
            private set
            {
                if (value == string.Empty)
                {
                    // An empty value hides the spatial-stream row for user 19. The same assignment
                    // still goes on to compare against the stored text and may raise
                    // NumberSpatialStreams19.
                    this.NumberSpatialStreams19_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams19_IsHidden_ = false;
                }

                // Storing the same text twice raises nothing the second time. For example, "2"
                // then "2" gives one notification for NumberSpatialStreams19, and the second
                // call's flag write is also suppressed by the flag's own guard.
                if (this.numberSpatialStreams[19] != value)
                {
                    this.numberSpatialStreams[19] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams19);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams19_IsHidden_
        {
            get
            {
                // This reads index 19 of numberSpatialStreamsIsHidden. It is written here only by
                // the flag's setter, which the value setter calls on every assignment.
                return this.numberSpatialStreamsIsHidden[19];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[19])
                {
                    this.numberSpatialStreamsIsHidden[19] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams19_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams19
        {
            get
            {
                // The getter returns the stored space-time stream text for user 19 as is.
                return numberSpaceTimeStreams[19];
            }

            private set
            {
                // Emptiness decides visibility before the change check. So an assignment of "" to
                // an already empty field re-asserts hidden = true, which is a no-op for the flag's
                // guard.
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams19_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams19_IsHidden_ = false;
                }

                // Only a differing text reaches the write and the NumberSpaceTimeStreams19
                // notification. An identical one returns after the flag step.
                if (this.numberSpaceTimeStreams[19] != value)
                {
                    this.numberSpaceTimeStreams[19] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams19);
                }

            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams19_IsHidden_
        {
            get
            {
                // This is index 19 of numberSpaceTimeStreamsIsHidden. Its setter below only raises
                // when the bool changes.
                return this.numberSpaceTimeStreamsIsHidden[19];
            }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[19])
                {
                    this.numberSpaceTimeStreamsIsHidden[19] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams19_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType20
        {
            get
            {
                // CodingType20 returns codingType[20] unchanged, so bindings show exactly the text
                // the setter stored.
                return codingType[20];
            }
            private set
            {
                // Trace for user 20: moving codingType[20] from "" to "X" sets
                // CodingType20_IsHidden_ from true to false, which raises one event. It then
                // stores "X" and raises CodingType20.
                if (value == string.Empty)
                {
                    this.CodingType20_IsHidden_ = true;
                }
                else
                {
                    this.CodingType20_IsHidden_ = false;
                }

                // A non-changing assignment stops here without a notification for CodingType20.
                // Any change to the flag has already been raised by then.
                if (this.codingType[20] != value)
                {
                    this.codingType[20] = value;
                    this.OnPropertyChanged(() => this.CodingType20);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType20_IsHidden_
        {
            get
            {
                // This reads slot 20 of codingTypeIsHidden, which holds the flags for all the
                // CodingType properties.
                return this.codingTypeIsHidden[20];
            }

            set
            {
                // The guard compares against the stored bool, so setting CodingType20_IsHidden_ to
                // its current value does nothing.
                if (value != this.codingTypeIsHidden[20])
                {
                    this.codingTypeIsHidden[20] = value;
                    this.OnPropertyChanged(() => this.CodingType20_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType20
        {
            get
            {
                // User 20's modulation text also passes through ModulationTypeCase on every read.
                // Nothing formatted is cached in modulationType[20].
                return this.ModulationTypeCase(modulationType[20]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    // The flag is set before the stored text changes, so a handler on
                    // ModulationType20_IsHidden_ that reads ModulationType20 sees the previous
                    // text.
                    this.ModulationType20_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType20_IsHidden_ = false;
                }
                // The check compares the raw stored text with the new raw value, not the
                // ModulationTypeCase output.
                if (this.modulationType[20] != value)
                {
                    this.modulationType[20] = value;
                    this.OnPropertyChanged(() => this.ModulationType20);

                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType20_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[20];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[20])
                {
                    // This writes slot 20 of modulationTypeIsHidden. A later ModulationType20
                    // assignment recomputes it, so a manual value here lasts only until then.
                    this.modulationTypeIsHidden[20] = value;
                    this.OnPropertyChanged(() => this.ModulationType20_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate20
        {
            get
            {
                // As for user 19, codingRate[20] must hold a non-null string when read, because
                // ToUpper is called on it before CodingRateCase.
                return this.CodingRateCase(codingRate[20].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate20_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate20_IsHidden_ = false;
                }

                // Two raw rates that differ only in letter case still count as different here.
                // Either assignment stores its own text and raises CodingRate20.
                if (this.codingRate[20] != value)
                {
                    this.codingRate[20] = value;
                    this.OnPropertyChanged(() => this.CodingRate20);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate20_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[20];
            }
            set
            {
                // A change to codingRateIsHidden[20] raises CodingRate20_IsHidden_ once. Repeated
                // equal writes from the value setter raise nothing.
                if (value != this.codingRateIsHidden[20])
                {
                    this.codingRateIsHidden[20] = value;
                    this.OnPropertyChanged(() => this.CodingRate20_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals20
        {
            get
            {
                // This getter returns the signal count text for user 20 without conversion.
                return numberSignals[20];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSignals20_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals20_IsHidden_ = false;
                }

                // The write and CodingRate-style notification happen only when the new count text
                // differs ordinally from numberSignals[20].
                if (this.numberSignals[20] != value)
                {
                    this.numberSignals[20] = value;
                    this.OnPropertyChanged(() => this.NumberSignals20);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals20_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[20];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[20])
                {
                    this.numberSignalsIsHidden[20] = value;
                    this.OnPropertyChanged(() => this.NumberSignals20_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams20
        {
            get
            {
                // This getter returns numberSpatialStreams[20] directly. An empty entry here
                // coincides with NumberSpatialStreams20_IsHidden_ being true only if it was
                // assigned through the setter.
                return numberSpatialStreams[20];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams20_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams20_IsHidden_ = false;
                }

                // Assigning "1" over "1" leaves numberSpatialStreams[20] and its notification
                // untouched. Assigning "" over "1" first hides the row, then stores "" and raises
                // NumberSpatialStreams20.
                if (this.numberSpatialStreams[20] != value)
                {
                    this.numberSpatialStreams[20] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams20);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams20_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[20];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[20])
                {
                    this.numberSpatialStreamsIsHidden[20] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams20_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams20
        {
            get
            {
                // This getter returns the stored space-time stream text for user 20 unchanged.
                return numberSpaceTimeStreams[20];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams20_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams20_IsHidden_ = false;
                }

                // The raw text is stored and NumberSpaceTimeStreams20 is raised only when the text
                // differs from numberSpaceTimeStreams[20].
                if (this.numberSpaceTimeStreams[20] != value)
                {
                    this.numberSpaceTimeStreams[20] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams20);
                }

            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams20_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[20];
            }
            set
            {
                // Slot 20 of numberSpaceTimeStreamsIsHidden changes and notifies only on a real
                // transition.
                if (value != this.numberSpaceTimeStreamsIsHidden[20])
                {
                    this.numberSpaceTimeStreamsIsHidden[20] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams20_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType21
        {
            get
            {
                // User 21's coding type is passed straight through from codingType[21].
                return codingType[21];
            }
            private set
            {
                // Setting "" hides CodingType21. Setting null does not hide it, because null is
                // not equal to string.Empty.
                if (value == string.Empty)
                {
                    this.CodingType21_IsHidden_ = true;
                }
                else
                {
                    this.CodingType21_IsHidden_ = false;
                }

                // Without a change, codingType[21] keeps its text and no CodingType21 notification
                // is raised.
                if (this.codingType[21] != value)
                {
                    this.codingType[21] = value;
                    this.OnPropertyChanged(() => this.CodingType21);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType21_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[21];
            }

            set
            {
                if (value != this.codingTypeIsHidden[21])
                {
                    this.codingTypeIsHidden[21] = value;
                    this.OnPropertyChanged(() => this.CodingType21_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType21
        {
            get
            {
                // Each read of ModulationType21 reformats modulationType[21] through
                // ModulationTypeCase.
                return this.ModulationTypeCase(modulationType[21]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType21_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType21_IsHidden_ = false;
                }
                // The raw text comparison decides the notification. Two inputs that
                // ModulationTypeCase might show the same way can still raise an update.
                if (this.modulationType[21] != value)
                {
                    this.modulationType[21] = value;
                    this.OnPropertyChanged(() => this.ModulationType21);

                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType21_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[21];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[21])
                {
                    this.modulationTypeIsHidden[21] = value;
                    this.OnPropertyChanged(() => this.ModulationType21_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate21
        {
            get
            {
                // codingRate[21] is uppercased under the current culture, then passed to
                // CodingRateCase. The stored entry must not be null for this read to succeed.
                return this.CodingRateCase(codingRate[21].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate21_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate21_IsHidden_ = false;
                }

                // Only a real change in raw text stores the value and raises CodingRate21. The
                // flag step above runs regardless.
                if (this.codingRate[21] != value)
                {
                    this.codingRate[21] = value;
                    this.OnPropertyChanged(() => this.CodingRate21);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate21_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[21];
            }
            set
            {
                if (value != this.codingRateIsHidden[21])
                {
                    this.codingRateIsHidden[21] = value;
                    this.OnPropertyChanged(() => this.CodingRate21_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals21
        {
            get
            {
                // The signal count for user 21 is returned as the stored text.
                return numberSignals[21];
            }
            private set
            {
                // A blank count hides user 21's row. Any non-empty text, including "0", shows it.
                if (value == string.Empty)
                {
                    this.NumberSignals21_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals21_IsHidden_ = false;
                }

                if (this.numberSignals[21] != value)
                {
                    this.numberSignals[21] = value;
                    this.OnPropertyChanged(() => this.NumberSignals21);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals21_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[21];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[21])
                {
                    this.numberSignalsIsHidden[21] = value;
                    this.OnPropertyChanged(() => this.NumberSignals21_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams21
        {
            get
            {
                // This getter returns numberSpatialStreams[21] unchanged.
                return numberSpatialStreams[21];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams21_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams21_IsHidden_ = false;
                }

                // Equal text leaves the slot and its listeners untouched. Different text is stored
                // first, then announced.
                if (this.numberSpatialStreams[21] != value)
                {
                    this.numberSpatialStreams[21] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams21);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams21_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[21];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[21])
                {
                    this.numberSpatialStreamsIsHidden[21] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams21_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams21
        {
            get
            {
                // This getter returns the stored space-time stream count for user 21 as text.
                return numberSpaceTimeStreams[21];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams21_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams21_IsHidden_ = false;
                }

                // The value is written before NumberSpaceTimeStreams21 is raised, so handlers
                // reading the property see the new text.
                if (this.numberSpaceTimeStreams[21] != value)
                {
                    this.numberSpaceTimeStreams[21] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams21);
                }

            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams21_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[21];
            }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[21])
                {
                    this.numberSpaceTimeStreamsIsHidden[21] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams21_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType22
        {
            get
            {
                // User 22's coding type is returned without any case handling.
                return codingType[22];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingType22_IsHidden_ = true;
                }
                else
                {
                    this.CodingType22_IsHidden_ = false;
                }

                // Slot 22 of codingType changes only through this branch, and each change raises
                // CodingType22 exactly once.
                if (this.codingType[22] != value)
                {
                    this.codingType[22] = value;
                    this.OnPropertyChanged(() => this.CodingType22);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType22_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[22];
            }

            set
            {
                if (value != this.codingTypeIsHidden[22])
                {
                    this.codingTypeIsHidden[22] = value;
                    this.OnPropertyChanged(() => this.CodingType22_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType22
        {
            get
            {
                // ModulationType22 shows the ModulationTypeCase form of modulationType[22],
                // recomputed on every read.
                return this.ModulationTypeCase(modulationType[22]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType22_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType22_IsHidden_ = false;
                }
                // The raw modulation text is compared and stored. The formatted form never reaches
                // the array.
                if (this.modulationType[22] != value)
                {
                    this.modulationType[22] = value;
                    this.OnPropertyChanged(() => this.ModulationType22);

                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType22_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[22];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[22])
                {
                    this.modulationTypeIsHidden[22] = value;
                    this.OnPropertyChanged(() => this.ModulationType22_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate22
        {
            get
            {
                // codingRate[22] must be non-null when read. The uppercase form, not the stored
                // text, is what CodingRateCase receives.
                return this.CodingRateCase(codingRate[22].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate22_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate22_IsHidden_ = false;
                }

                // The case-sensitive comparison means "a" then "A" gives two CodingRate22
                // notifications, even though both reach CodingRateCase as "A".
                if (this.codingRate[22] != value)
                {
                    this.codingRate[22] = value;
                    this.OnPropertyChanged(() => this.CodingRate22);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate22_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[22];
            }
            set
            {
                if (value != this.codingRateIsHidden[22])
                {
                    this.codingRateIsHidden[22] = value;
                    this.OnPropertyChanged(() => this.CodingRate22_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals22
        {
            get
            {
                // User 22's signal count is passed through unchanged.
                return numberSignals[22];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSignals22_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals22_IsHidden_ = false;
                }

                // An unchanged count skips the write and notification for NumberSignals22.
                if (this.numberSignals[22] != value)
                {
                    this.numberSignals[22] = value;
                    this.OnPropertyChanged(() => this.NumberSignals22);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals22_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[22];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[22])
                {
                    this.numberSignalsIsHidden[22] = value;
                    this.OnPropertyChanged(() => this.NumberSignals22_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams22
        {
            get
            {
                // This getter returns numberSpatialStreams[22] directly.
                return numberSpatialStreams[22];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams22_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams22_IsHidden_ = false;
                }

                // The spatial-stream text for user 22 is stored and announced only on a real
                // change.
                if (this.numberSpatialStreams[22] != value)
                {
                    this.numberSpatialStreams[22] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams22);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams22_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[22];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[22])
                {
                    this.numberSpatialStreamsIsHidden[22] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams22_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams22
        {
            get
            {
                // This getter returns the stored space-time stream text for user 22.
                return numberSpaceTimeStreams[22];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams22_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams22_IsHidden_ = false;
                }

                // The change guard for user 22's space-time streams works on raw text, like every
                // other field in this region.
                if (this.numberSpaceTimeStreams[22] != value)
                {
                    this.numberSpaceTimeStreams[22] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams22);
                }

            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams22_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[22];
            }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[22])
                {
                    this.numberSpaceTimeStreamsIsHidden[22] = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams22_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType23
        {
            get
            {
                // User 23's coding type is returned as stored.
                return codingType[23];
            }
            private set
            {
                // Trace for user 23: assigning "" to a shown CodingType23 raises
                // CodingType23_IsHidden_ first. It then raises CodingType23, provided
                // codingType[23] held other text.
                if (value == string.Empty)
                {
                    this.CodingType23_IsHidden_ = true;
                }
                else
                {
                    this.CodingType23_IsHidden_ = false;
                }

                // A repeated value for user 23 changes nothing and raises no CodingType23 event.
                if (this.codingType[23] != value)
                {
                    this.codingType[23] = value;
                    this.OnPropertyChanged(() => this.CodingType23);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType23_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[23];
            }

            set
            {
                if (value != this.codingTypeIsHidden[23])
                {
                    this.codingTypeIsHidden[23] = value;
                    this.OnPropertyChanged(() => this.CodingType23_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType23
        {
            get
            {
                // ModulationType23 formats modulationType[23] through ModulationTypeCase on each
                // read.
                return this.ModulationTypeCase(modulationType[23]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType23_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType23_IsHidden_ = false;
                }
                // The stored raw modulation text for user 23 is compared before it is replaced and
                // announced.
                if (this.modulationType[23] != value)
                {
                    this.modulationType[23] = value;
                    this.OnPropertyChanged(() => this.ModulationType23);

                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType23_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[23];
            }
            set
            {
                if (value != this.modulationTypeIsHidden[23])
                {
                    this.modulationTypeIsHidden[23] = value;
                    this.OnPropertyChanged(() => this.ModulationType23_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate23
        {
            get
            {
                // codingRate[23] is uppercased with current-culture rules before CodingRateCase,
                // and it must be non-null here.
                return this.CodingRateCase(codingRate[23].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate23_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate23_IsHidden_ = false;
                }

                // Raw, case-sensitive comparison decides whether user 23's coding rate is
                // rewritten and announced.
                if (this.codingRate[23] != value)
                {
                    this.codingRate[23] = value;
                    this.OnPropertyChanged(() => this.CodingRate23);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate23_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[23];
            }
            set
            {
                if (value != this.codingRateIsHidden[23])
                {
                    this.codingRateIsHidden[23] = value;
                    this.OnPropertyChanged(() => this.CodingRate23_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals23
        {
            get
            {
                // User 23's signal count is returned as the stored text.
                return numberSignals[23];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSignals23_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals23_IsHidden_ = false;
                }

                // An unchanged count leaves numberSignals[23] and its listeners alone.
                if (this.numberSignals[23] != value)
                {
                    this.numberSignals[23] = value;
                    this.OnPropertyChanged(() => this.NumberSignals23);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals23_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[23];
            }
            set
            {
                if (value != this.numberSignalsIsHidden[23])
                {
                    this.numberSignalsIsHidden[23] = value;
                    this.OnPropertyChanged(() => this.NumberSignals23_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams23
        {
            get
            {
                // This getter returns numberSpatialStreams[23] without conversion.
                return numberSpatialStreams[23];
            }
            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams23_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams23_IsHidden_ = false;
                }

                // User 23's spatial-stream text is written and announced only when it differs from
                // the stored entry.
                if (this.numberSpatialStreams[23] != value)
                {
                    this.numberSpatialStreams[23] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams23);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams23_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[23];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[23])
                {
                    this.numberSpatialStreamsIsHidden[23] = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams23_IsHidden_);

                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams23
        {
            get
            {
                // This getter returns the stored space-time stream text for user 23 as is.
                return numberSpaceTimeStreams[23];
            }

            private set
            {
                // An empty value hides user 23's space-time stream row through
                // NumberSpaceTimeStreams23_IsHidden_. This runs before the value comparison, as in
                // every other setter here.
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams23_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams23_IsHidden_ = false;
                }

                // Only a different raw text is stored and announced. An identical one returns
                // after the flag step.
                if (this.numberSpaceTimeStreams[23] != value)
                {
                    this.numberSpaceTimeStreams[23] = value;
                    // The notification comes after the write, so bound views re-reading
                    // NumberSpaceTimeStreams23 receive the new text.
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams23);
                }

            }
        }
        #endregion
    }
}
