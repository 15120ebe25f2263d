/*
 * Exposes six kinds of per-slot string data (coding type, modulation type, coding rate, signal
 * count, spatial-stream count and space-time-stream count), each with a matching hidden flag, for
 * array slots 0x43 through 0x48, as change-notifying properties of a BindableObject partial class.
 * Each value property reads and writes one element of a shared array that other members of the
 * class can also reach. Its private setter first derives the hidden flag from whether the new text
 * is empty, then stores the text and raises a notification only when the text differs. Modulation
 * type and coding rate are passed through ModulationTypeCase and CodingRateCase when read.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Functions;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        /// <summary>
        /// Hidden flag for the coding rate in slot 0x43 (67 decimal). Unlike the value properties,
        /// every hidden flag has a public setter, so code outside the class can force a field
        /// hidden or shown.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate67_IsHidden_
        {
            // Reads straight from the shared codingRateIsHidden array, so any other member that
            // writes slot 0x43 changes this result without raising a notification.
            get { return codingRateIsHidden[0x43]; }
            set
            {
                // The equality guard stops a notification from firing when the flag is set to the
                // value it already has, for example true over true, so bound views are not told to
                // refresh for nothing.
                if (value != codingRateIsHidden[0x43])
                {
                    codingRateIsHidden[0x43] = value;
                    // The property is named through a lambda expression rather than a string
                    // literal, so renaming the property also renames the notification and the
                    // compiler rejects a name that does not exist.
                    base.OnPropertyChanged(() => CodingRate67_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The ReNaming attribute supplies the label text for this value. The number 67 in the
        /// property name matches array index 0x43, because 0x43 = 4 × 16 + 3 = 67.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals67
        {
            // Returns the stored text unchanged. This property, like the other number and
            // coding-type properties, has no formatting step in its getter.
            get { return numberSignals[0x43]; }
            private set
            {
                // The hidden flag is set on every assignment, even when the text itself does not
                // change. Assigning "" hides the field; assigning "2" shows it. A null value does
                // not equal string.Empty, so null leaves the field shown.
                if (value == string.Empty) NumberSignals67_IsHidden_ = true;
                else NumberSignals67_IsHidden_ = false;

                // This comparison runs after the hidden flag has already been updated. Listeners
                // to NumberSignals67_IsHidden_ therefore see the new flag while NumberSignals67
                // still returns the old text.
                if (numberSignals[0x43] != value)
                {

                    numberSignals[0x43] = value;
                    // The notification is raised only after the array element has been written, so
                    // a handler that reads NumberSignals67 receives the new value.
                    base.OnPropertyChanged(() => NumberSignals67);
                }
            }
        }

        /// <summary>
        /// Hidden flag for the signal count in slot 0x43. The NumberSignals67 setter changes it on
        /// every assignment, and an outside caller can override it until the next assignment.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals67_IsHidden_
        {
            get { return numberSignalsIsHidden[0x43]; }
            set
            {
                if (value != numberSignalsIsHidden[0x43])
                {
                    numberSignalsIsHidden[0x43] = value;
                    base.OnPropertyChanged(() => NumberSignals67_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for slot 0x43. It follows the same store-and-hide pattern as
        /// NumberSignals67, but it uses its own numberSpatialStreams and
        /// numberSpatialStreamsIsHidden arrays.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams67
        {
            get { return numberSpatialStreams[0x43]; }
            private set
            {
                // Emptiness is tested with ==, which compares string contents. Whitespace such as
                // " " is therefore not empty and leaves the field shown.
                if (value == string.Empty) NumberSpatialStreams67_IsHidden_ = true;
                else NumberSpatialStreams67_IsHidden_ = false;

                if (numberSpatialStreams[0x43] != value)
                {

                    numberSpatialStreams[0x43] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams67);
                }
            }
        }

        /// <summary>
        /// The spatial-stream hidden flag for slot 0x43 is stored separately from the signal-count
        /// flag, so hiding one field never hides the other.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams67_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[0x43]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[0x43])
                {
                    numberSpatialStreamsIsHidden[0x43] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams67_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time-stream count for slot 0x43 (67), backed by numberSpaceTimeStreams. It is the
        /// last member in this block that uses index 0x43.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams67
        {
            get { return numberSpaceTimeStreams[0x43]; }
            private set
            {
                // As in the other setters, the flag write comes first. Reordering it after the
                // guarded store would change when listeners see the flag compared with the value.
                if (value == string.Empty) NumberSpaceTimeStreams67_IsHidden_ = true;
                else NumberSpaceTimeStreams67_IsHidden_ = false;

                if (numberSpaceTimeStreams[0x43] != value)
                {

                    numberSpaceTimeStreams[0x43] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams67);
                }
            }
        }

        /// <summary>
        /// The space-time-stream hidden flag for slot 0x43 raises a notification only on a real
        /// change, so the setter above can assign false over and over without extra refreshes.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams67_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[0x43]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[0x43])
                {
                    numberSpaceTimeStreamsIsHidden[0x43] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams67_IsHidden_);
                }
            }
        }

        /// <summary>
        /// From here the slot moves to 0x44 (68 decimal). Each slot in the file repeats the same
        /// group: coding type, modulation type, coding rate, then the three counts, each followed
        /// by its hidden flag.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType68
        {
            // Coding type is returned as stored. It gets no case mapping, unlike modulation type
            // and coding rate.
            get { return codingType[0x44]; }
            private set
            {
                // An empty coding type hides the field. For example, assigning "" when the stored
                // text is already "" still sets CodingType68_IsHidden_ to true, but no value
                // notification follows.
                if (value == string.Empty) CodingType68_IsHidden_ = true;
                else CodingType68_IsHidden_ = false;

                // The != operator on strings compares contents, so "LDPC" replacing an equal
                // "LDPC" from another source raises nothing.
                if (codingType[0x44] != value)
                {

                    codingType[0x44] = value;
                    base.OnPropertyChanged(() => CodingType68);
                }
            }
        }

        /// <summary>
        /// Hidden flag for the coding type in slot 0x44, stored in codingTypeIsHidden at the same
        /// index as the value.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType68_IsHidden_
        {
            get { return codingTypeIsHidden[0x44]; }
            set
            {
                if (value != codingTypeIsHidden[0x44])
                {
                    codingTypeIsHidden[0x44] = value;
                    base.OnPropertyChanged(() => CodingType68_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The getter returns a mapped form of the stored text, while the setter compares and
        /// stores the raw form. The text read back can therefore differ from the text that was
        /// assigned.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType68
        {
            get
            {
                // The string.Empty default is overwritten on the next line before it is ever used,
                // so the result always comes from ModulationTypeCase.
                string data = string.Empty;
                // The raw stored modulation text is passed to ModulationTypeCase unchanged. No
                // upper-casing happens here, unlike the coding-rate getter.
                data = ModulationTypeCase(modulationType[0x44]);
                return data;
            }

            private set
            {
                // The emptiness test uses the raw incoming text, not the mapped display form, so
                // the field's visibility depends only on what was assigned.
                if (value == string.Empty) ModulationType68_IsHidden_ = true;
                else ModulationType68_IsHidden_ = false;

                // Comparing raw values means two inputs that ModulationTypeCase would map to the
                // same display text still count as different, and switching between them raises a
                // notification.
                if (modulationType[0x44] != value)
                {

                    modulationType[0x44] = value;
                    base.OnPropertyChanged(() => ModulationType68);
                }
            }
        }

        /// <summary>
        /// Hidden flag for the modulation type in slot 0x44. It is driven by the ModulationType68
        /// setter and can also be set directly.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType68_IsHidden_
        {
            get { return modulationTypeIsHidden[0x44]; }
            set
            {
                if (value != modulationTypeIsHidden[0x44])
                {
                    modulationTypeIsHidden[0x44] = value;
                    base.OnPropertyChanged(() => ModulationType68_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for slot 0x44. Its getter upper-cases the stored text before mapping it
        /// through CodingRateCase, but its setter stores the text exactly as given.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate68
        {
            get
            {
                // ToUpper is called on the stored element, so that element must be non-null
                // whenever this getter runs. For example, a stored "rate_a" reaches CodingRateCase
                // as "RATE_A".
                return CodingRateCase(codingRate[0x44].ToUpper());
            }
            private set
            {
                // Visibility is decided from the raw input, so an empty coding rate hides the
                // field whatever CodingRateCase would return for an empty string.
                if (value == string.Empty) CodingRate68_IsHidden_ = true;
                else CodingRate68_IsHidden_ = false;

                // The comparison is case-sensitive on the raw text. Assigning "abc" over a stored
                // "ABC" stores the new text and notifies, even though the getter upper-cases both
                // to the same "ABC".
                if (codingRate[0x44] != value)
                {

                    codingRate[0x44] = value;
                    base.OnPropertyChanged(() => CodingRate68);
                }
            }
        }

        /// <summary>
        /// Hidden flag for the coding rate in slot 0x44. It is kept in codingRateIsHidden, the same
        /// array read by CodingRate67_IsHidden_ at index 0x43.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate68_IsHidden_
        {
            get { return codingRateIsHidden[0x44]; }
            set
            {
                if (value != codingRateIsHidden[0x44])
                {
                    codingRateIsHidden[0x44] = value;
                    base.OnPropertyChanged(() => CodingRate68_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for slot 0x44 (68). It uses the same array as NumberSignals67, one index
        /// higher.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals68
        {
            get { return numberSignals[0x44]; }
            private set
            {
                if (value == string.Empty) NumberSignals68_IsHidden_ = true;
                else NumberSignals68_IsHidden_ = false;

                if (numberSignals[0x44] != value)
                {

                    numberSignals[0x44] = value;
                    base.OnPropertyChanged(() => NumberSignals68);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals68_IsHidden_
        {
            get { return numberSignalsIsHidden[0x44]; }
            set
            {
                if (value != numberSignalsIsHidden[0x44])
                {
                    numberSignalsIsHidden[0x44] = value;
                    base.OnPropertyChanged(() => NumberSignals68_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for slot 0x44, backed by numberSpatialStreams. Its setter is
        /// private, so only members of this class can assign it, and the text is shown exactly as
        /// stored.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams68
        {
            get { return numberSpatialStreams[0x44]; }
            private set
            {
                if (value == string.Empty) NumberSpatialStreams68_IsHidden_ = true;
                else NumberSpatialStreams68_IsHidden_ = false;

                if (numberSpatialStreams[0x44] != value)
                {

                    numberSpatialStreams[0x44] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams68);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams68_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[0x44]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[0x44])
                {
                    numberSpatialStreamsIsHidden[0x44] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams68_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time-stream count for slot 0x44. This completes the group of six fields for index
        /// 0x44.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams68
        {
            get { return numberSpaceTimeStreams[0x44]; }
            private set
            {
                if (value == string.Empty) NumberSpaceTimeStreams68_IsHidden_ = true;
                else NumberSpaceTimeStreams68_IsHidden_ = false;

                if (numberSpaceTimeStreams[0x44] != value)
                {

                    numberSpaceTimeStreams[0x44] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams68);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams68_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[0x44]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[0x44])
                {
                    numberSpaceTimeStreamsIsHidden[0x44] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams68_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 0x45 (69 decimal) begins here. Its members mirror the 0x44 group line for line, so
        /// a change to one slot's logic has to be repeated in every slot.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType69
        {
            get { return codingType[0x45]; }
            private set
            {
                if (value == string.Empty) CodingType69_IsHidden_ = true;
                else CodingType69_IsHidden_ = false;

                if (codingType[0x45] != value)
                {

                    codingType[0x45] = value;
                    base.OnPropertyChanged(() => CodingType69);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType69_IsHidden_
        {
            get { return codingTypeIsHidden[0x45]; }
            set
            {
                if (value != codingTypeIsHidden[0x45])
                {
                    codingTypeIsHidden[0x45] = value;
                    base.OnPropertyChanged(() => CodingType69_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for slot 0x45. It is mapped on read and stored raw on write, as in slot
        /// 0x44.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType69
        {
            get
            {
                string data = string.Empty;
                // Every read calls ModulationTypeCase again, so the mapping is recomputed each
                // time rather than cached.
                data = ModulationTypeCase(modulationType[0x45]);
                return data;
            }

            private set
            {
                if (value == string.Empty) ModulationType69_IsHidden_ = true;
                else ModulationType69_IsHidden_ = false;

                if (modulationType[0x45] != value)
                {

                    modulationType[0x45] = value;
                    base.OnPropertyChanged(() => ModulationType69);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType69_IsHidden_
        {
            get { return modulationTypeIsHidden[0x45]; }
            set
            {
                if (value != modulationTypeIsHidden[0x45])
                {
                    modulationTypeIsHidden[0x45] = value;
                    base.OnPropertyChanged(() => ModulationType69_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for slot 0x45. Values that differ only in letter case display the same but
        /// are stored as different values.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate69
        {
            get
            {
                // The same non-null precondition holds for index 0x45, because ToUpper runs on
                // whatever the array holds there.
                return CodingRateCase(codingRate[0x45].ToUpper());
            }
            private set
            {
                // Setting this coding rate to "" hides only the coding-rate field for slot 0x45.
                // The other fields of that slot keep their own flags.
                if (value == string.Empty) CodingRate69_IsHidden_ = true;
                else CodingRate69_IsHidden_ = false;

                if (codingRate[0x45] != value)
                {

                    codingRate[0x45] = value;
                    base.OnPropertyChanged(() => CodingRate69);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate69_IsHidden_
        {
            get { return codingRateIsHidden[0x45]; }
            set
            {
                if (value != codingRateIsHidden[0x45])
                {
                    codingRateIsHidden[0x45] = value;
                    base.OnPropertyChanged(() => CodingRate69_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for slot 0x45 (69). It is shown as stored text with no parsing, so
        /// non-numeric text is accepted as it is.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals69
        {
            get { return numberSignals[0x45]; }
            private set
            {
                if (value == string.Empty) NumberSignals69_IsHidden_ = true;
                else NumberSignals69_IsHidden_ = false;

                if (numberSignals[0x45] != value)
                {

                    numberSignals[0x45] = value;
                    base.OnPropertyChanged(() => NumberSignals69);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals69_IsHidden_
        {
            get { return numberSignalsIsHidden[0x45]; }
            set
            {
                if (value != numberSignalsIsHidden[0x45])
                {
                    numberSignalsIsHidden[0x45] = value;
                    base.OnPropertyChanged(() => NumberSignals69_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for slot 0x45. As with every value setter, assigning "" marks the
        /// field hidden but still stores the empty text if it differs from the current text.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams69
        {
            get { return numberSpatialStreams[0x45]; }
            private set
            {
                if (value == string.Empty) NumberSpatialStreams69_IsHidden_ = true;
                else NumberSpatialStreams69_IsHidden_ = false;

                if (numberSpatialStreams[0x45] != value)
                {

                    numberSpatialStreams[0x45] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams69);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams69_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[0x45]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[0x45])
                {
                    numberSpatialStreamsIsHidden[0x45] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams69_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time-stream count for slot 0x45. This is the last field of the 0x45 group.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams69
        {
            get { return numberSpaceTimeStreams[0x45]; }
            private set
            {
                if (value == string.Empty) NumberSpaceTimeStreams69_IsHidden_ = true;
                else NumberSpaceTimeStreams69_IsHidden_ = false;

                if (numberSpaceTimeStreams[0x45] != value)
                {

                    numberSpaceTimeStreams[0x45] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams69);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams69_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[0x45]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[0x45])
                {
                    numberSpaceTimeStreamsIsHidden[0x45] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams69_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 0x46 (70 decimal) begins. Its coding type is read and written at codingType[0x46]
        /// with no mapping.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType70
        {
            get { return codingType[0x46]; }
            private set
            {
                if (value == string.Empty) CodingType70_IsHidden_ = true;
                else CodingType70_IsHidden_ = false;

                if (codingType[0x46] != value)
                {

                    codingType[0x46] = value;
                    base.OnPropertyChanged(() => CodingType70);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType70_IsHidden_
        {
            get { return codingTypeIsHidden[0x46]; }
            set
            {
                if (value != codingTypeIsHidden[0x46])
                {
                    codingTypeIsHidden[0x46] = value;
                    base.OnPropertyChanged(() => CodingType70_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for slot 0x46. Bindings read the mapped text, but changes are detected
        /// on the raw text.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType70
        {
            get
            {
                string data = string.Empty;
                // The raw text at index 0x46 goes through ModulationTypeCase. The getter adds no
                // null or empty check of its own.
                data = ModulationTypeCase(modulationType[0x46]);
                return data;
            }

            private set
            {
                if (value == string.Empty) ModulationType70_IsHidden_ = true;
                else ModulationType70_IsHidden_ = false;

                if (modulationType[0x46] != value)
                {

                    modulationType[0x46] = value;
                    base.OnPropertyChanged(() => ModulationType70);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType70_IsHidden_
        {
            get { return modulationTypeIsHidden[0x46]; }
            set
            {
                if (value != modulationTypeIsHidden[0x46])
                {
                    modulationTypeIsHidden[0x46] = value;
                    base.OnPropertyChanged(() => ModulationType70_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for slot 0x46. The getter applies ToUpper and then CodingRateCase, while the
        /// setter leaves the case as given.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate70
        {
            get
            {
                // For example, a stored "x" is read as CodingRateCase("X"). Assigning "X"
                // afterwards is a real change for the setter.
                return CodingRateCase(codingRate[0x46].ToUpper());
            }
            private set
            {
                if (value == string.Empty) CodingRate70_IsHidden_ = true;
                else CodingRate70_IsHidden_ = false;

                if (codingRate[0x46] != value)
                {

                    codingRate[0x46] = value;
                    base.OnPropertyChanged(() => CodingRate70);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate70_IsHidden_
        {
            get { return codingRateIsHidden[0x46]; }
            set
            {
                if (value != codingRateIsHidden[0x46])
                {
                    codingRateIsHidden[0x46] = value;
                    base.OnPropertyChanged(() => CodingRate70_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for slot 0x46 (70). It raises a notification only when the stored text
        /// actually changes.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals70
        {
            get { return numberSignals[0x46]; }
            private set
            {
                if (value == string.Empty) NumberSignals70_IsHidden_ = true;
                else NumberSignals70_IsHidden_ = false;

                if (numberSignals[0x46] != value)
                {

                    numberSignals[0x46] = value;
                    base.OnPropertyChanged(() => NumberSignals70);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals70_IsHidden_
        {
            get { return numberSignalsIsHidden[0x46]; }
            set
            {
                if (value != numberSignalsIsHidden[0x46])
                {
                    numberSignalsIsHidden[0x46] = value;
                    base.OnPropertyChanged(() => NumberSignals70_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for slot 0x46. Its hidden flag is set before the value comparison,
        /// as in every other slot.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams70
        {
            get { return numberSpatialStreams[0x46]; }
            private set
            {
                if (value == string.Empty) NumberSpatialStreams70_IsHidden_ = true;
                else NumberSpatialStreams70_IsHidden_ = false;

                if (numberSpatialStreams[0x46] != value)
                {

                    numberSpatialStreams[0x46] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams70);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams70_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[0x46]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[0x46])
                {
                    numberSpatialStreamsIsHidden[0x46] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams70_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time-stream count for slot 0x46. This closes the 0x46 group.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams70
        {
            get { return numberSpaceTimeStreams[0x46]; }
            private set
            {
                if (value == string.Empty) NumberSpaceTimeStreams70_IsHidden_ = true;
                else NumberSpaceTimeStreams70_IsHidden_ = false;

                if (numberSpaceTimeStreams[0x46] != value)
                {

                    numberSpaceTimeStreams[0x46] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams70);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams70_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[0x46]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[0x46])
                {
                    numberSpaceTimeStreamsIsHidden[0x46] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams70_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 0x47 (71 decimal) begins with its coding type. 0x47 = 4 × 16 + 7 = 71.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType71
        {
            get { return codingType[0x47]; }
            private set
            {
                if (value == string.Empty) CodingType71_IsHidden_ = true;
                else CodingType71_IsHidden_ = false;

                if (codingType[0x47] != value)
                {

                    codingType[0x47] = value;
                    base.OnPropertyChanged(() => CodingType71);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType71_IsHidden_
        {
            get { return codingTypeIsHidden[0x47]; }
            set
            {
                if (value != codingTypeIsHidden[0x47])
                {
                    codingTypeIsHidden[0x47] = value;
                    base.OnPropertyChanged(() => CodingType71_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for slot 0x47. The setter's guard compares the raw incoming text with
        /// the raw stored text, not with the mapped getter output.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType71
        {
            get
            {
                string data = string.Empty;
                data = ModulationTypeCase(modulationType[0x47]);
                return data;
            }

            private set
            {
                if (value == string.Empty) ModulationType71_IsHidden_ = true;
                else ModulationType71_IsHidden_ = false;

                if (modulationType[0x47] != value)
                {

                    modulationType[0x47] = value;
                    base.OnPropertyChanged(() => ModulationType71);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType71_IsHidden_
        {
            get { return modulationTypeIsHidden[0x47]; }
            set
            {
                if (value != modulationTypeIsHidden[0x47])
                {
                    modulationTypeIsHidden[0x47] = value;
                    base.OnPropertyChanged(() => ModulationType71_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for slot 0x47. Its getter depends on the array element being non-null,
        /// because ToUpper is called on it.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate71
        {
            get
            {
                // The upper-casing happens before CodingRateCase, so the mapping always receives
                // upper-case input for this slot.
                return CodingRateCase(codingRate[0x47].ToUpper());
            }
            private set
            {
                if (value == string.Empty) CodingRate71_IsHidden_ = true;
                else CodingRate71_IsHidden_ = false;

                if (codingRate[0x47] != value)
                {

                    codingRate[0x47] = value;
                    base.OnPropertyChanged(() => CodingRate71);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate71_IsHidden_
        {
            get { return codingRateIsHidden[0x47]; }
            set
            {
                if (value != codingRateIsHidden[0x47])
                {
                    codingRateIsHidden[0x47] = value;
                    base.OnPropertyChanged(() => CodingRate71_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for slot 0x47 (71). It follows the same empty-hides rule as the counts of
        /// every other slot.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals71
        {
            get { return numberSignals[0x47]; }
            private set
            {
                if (value == string.Empty) NumberSignals71_IsHidden_ = true;
                else NumberSignals71_IsHidden_ = false;

                if (numberSignals[0x47] != value)
                {

                    numberSignals[0x47] = value;
                    base.OnPropertyChanged(() => NumberSignals71);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals71_IsHidden_
        {
            get { return numberSignalsIsHidden[0x47]; }
            set
            {
                if (value != numberSignalsIsHidden[0x47])
                {
                    numberSignalsIsHidden[0x47] = value;
                    base.OnPropertyChanged(() => NumberSignals71_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial-stream count for slot 0x47. It is backed by the shared numberSpatialStreams
        /// array at index 0x47.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams71
        {
            get { return numberSpatialStreams[0x47]; }
            private set
            {
                if (value == string.Empty) NumberSpatialStreams71_IsHidden_ = true;
                else NumberSpatialStreams71_IsHidden_ = false;

                if (numberSpatialStreams[0x47] != value)
                {

                    numberSpatialStreams[0x47] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams71);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams71_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[0x47]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[0x47])
                {
                    numberSpatialStreamsIsHidden[0x47] = value;
                    base.OnPropertyChanged(() => NumberSpatialStreams71_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time-stream count for slot 0x47. This closes the 0x47 group.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams71
        {
            get { return numberSpaceTimeStreams[0x47]; }
            private set
            {
                if (value == string.Empty) NumberSpaceTimeStreams71_IsHidden_ = true;
                else NumberSpaceTimeStreams71_IsHidden_ = false;

                if (numberSpaceTimeStreams[0x47] != value)
                {

                    numberSpaceTimeStreams[0x47] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams71);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams71_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[0x47]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[0x47])
                {
                    numberSpaceTimeStreamsIsHidden[0x47] = value;
                    base.OnPropertyChanged(() => NumberSpaceTimeStreams71_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 0x48 (72 decimal) begins. 0x48 = 4 × 16 + 8 = 72, the highest index used by these
        /// members.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType72
        {
            get { return codingType[0x48]; }
            private set
            {
                if (value == string.Empty) CodingType72_IsHidden_ = true;
                else CodingType72_IsHidden_ = false;

                if (codingType[0x48] != value)
                {

                    codingType[0x48] = value;
                    base.OnPropertyChanged(() => CodingType72);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType72_IsHidden_
        {
            get { return codingTypeIsHidden[0x48]; }
            set
            {
                if (value != codingTypeIsHidden[0x48])
                {
                    codingTypeIsHidden[0x48] = value;
                    base.OnPropertyChanged(() => CodingType72_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for slot 0x48, and the last property here. Like the other modulation
        /// properties, it is mapped on read and stored raw.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType72
        {
            get
            {
                string data = string.Empty;
                // The mapping reads modulationType[0x48] on every get, so a direct write to that
                // element elsewhere shows up on the next read, even without a notification.
                data = ModulationTypeCase(modulationType[0x48]);
                return data;
            }

            private set
            {
                // The ModulationType72_IsHidden_ flag is assigned on each set, so the flag follows
                // the most recent assignment even when the stored value is unchanged.
                if (value == string.Empty) ModulationType72_IsHidden_ = true;
                else ModulationType72_IsHidden_ = false;

                // When the raw text at index 0x48 is unchanged, no notification is raised, even
                // though the hidden flag may already have been updated above.
                if (modulationType[0x48] != value)
                {

                    modulationType[0x48] = value;
                    base.OnPropertyChanged(() => ModulationType72);
                }
            }
        }
    }
}
