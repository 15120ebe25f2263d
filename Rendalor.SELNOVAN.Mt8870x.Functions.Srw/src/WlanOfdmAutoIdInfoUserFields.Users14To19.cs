/*
 * Exposes fields for slots 14 through 19 as bindable string properties, each reading and writing
 * one element of a shared array indexed by the slot number, such as codingRate[15] or
 * numberSignals[17]. Every string property has a private setter that works in a fixed order. It
 * first sets a companion boolean _IsHidden_ flag from whether the new value is the empty string,
 * then stores the value and raises OnPropertyChanged only when the value differs from what is
 * stored. The flags live in parallel arrays, such as codingRateIsHidden, at the same index, so a
 * value and its flag always share one slot. Coding-rate and modulation-type getters pass the
 * stored text through CodingRateCase and ModulationTypeCase, and the other getters return the
 * stored string unchanged.
 */
using System;

using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        #region WLanOFDM Auto ID 

        /// <summary>
        /// Coding rate of slot 14, read from codingRate[14]. Every CodingRateN property in this
        /// file carries the same ReNaming text, so the label alone does not identify the slot. When
        /// copying one of these blocks for another slot, the number at the end of each property
        /// name and every array index inside the block must be changed together.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate14
        {
            get
            {
                // The stored string is uppercased before CodingRateCase sees it, using the current
                // culture's casing rules because no culture is passed. For example, codingRate[14]
                // holds "x" and the setter is then given "X". The setter sees "x" != "X", stores
                // "X" and raises a change notification, even though CodingRateCase receives "X"
                // both times.
                return CodingRateCase(codingRate[14].ToUpper());
            }
            // The setter is private, so only code inside this class can change the coding rate.
            // Outside code can read it and observe change notifications, but it cannot assign it.
            private set
            {
                // Only the exact empty string hides the field. A value such as " " or null is not
                // equal to string.Empty, so it sets the flag to false and the field counts as
                // shown.
                if (value == string.Empty)
                {
                    // The flag is set through its property rather than by writing
                    // codingRateIsHidden[14] directly, so a change of visibility raises its own
                    // CodingRate14_IsHidden_ notification.
                    CodingRate14_IsHidden_ = true;
                }
                else
                {
                    CodingRate14_IsHidden_ = false;
                }
                // The flag is refreshed before this comparison, so it runs on every call even when
                // the value does not change. Example: outside code sets CodingRate14_IsHidden_ to
                // true while codingRate[14] holds "a". A later call of the setter with "a" sets
                // the flag back to false and notifies that change. It then skips the store and the
                // CodingRate14 notification because the value is equal.
                if (codingRate[14] != value)
                {
                    codingRate[14] = value;
                    // The notification names the property through a lambda rather than a string
                    // literal, so the compiler checks that CodingRate14 exists.
                    OnPropertyChanged(() => CodingRate14);
                }
            }
        }

        /// <summary>
        /// Visibility flag for the slot 14 coding rate, backed by codingRateIsHidden[14]. Its
        /// setter is public, unlike the value setter, so other code can hide or show the field on
        /// its own. That choice lasts only until the next call of the CodingRate14 setter, which
        /// recomputes the flag from whether the value is empty.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate14_IsHidden_
        {
            get
            {
                return codingRateIsHidden[14];
            }

            set
            {
                // Comparing first keeps repeated assignments quiet. Setting true twice raises
                // CodingRate14_IsHidden_ once, and only the first call writes the array.
                if (value != codingRateIsHidden[14])
                {
                    codingRateIsHidden[14] = value;
                    OnPropertyChanged(() => CodingRate14_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Number of signals for slot 14, stored as text in numberSignals[14]. Unlike the
        /// coding-rate getter, this getter applies no case conversion or mapping, so readers get
        /// exactly the string the setter last stored.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals14
        {
            get
            {
                return numberSignals[14];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals14_IsHidden_ = true;
                }
                else
                {
                    NumberSignals14_IsHidden_ = false;
                }
                // String inequality compares contents ordinally and is case-sensitive. So "2" and
                // "02" count as different values, and each switch between them stores and
                // notifies, although no number is parsed anywhere in this property.
                if (numberSignals[14] != value)
                {
                    numberSignals[14] = value;
                    // When the value goes from "" to "4", two notifications fire in this order:
                    // first NumberSignals14_IsHidden_, raised by the flag setter above, then
                    // NumberSignals14. A handler reacting to the flag change still reads the old
                    // empty value through NumberSignals14 at that moment. This is because the
                    // array element is written only after the flag.
                    OnPropertyChanged(() => NumberSignals14);
                }
            }
        }

        /// <summary>
        /// Reads and writes numberSignalsIsHidden[14], the same index as the value it describes.
        /// Pairing a flag with another slot's index would hide one field based on a different
        /// field's content.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals14_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[14];
            }

            set
            {
                if (value != numberSignalsIsHidden[14])
                {
                    numberSignalsIsHidden[14] = value;
                    OnPropertyChanged(() => NumberSignals14_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial stream count for slot 14, kept as a string in numberSpatialStreams[14]. The
        /// setter accepts any text, including non-numeric text, and only tells empty from non-empty
        /// when deciding visibility.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams14
        {
            get
            {
                return numberSpatialStreams[14];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams14_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams14_IsHidden_ = false;
                }
                if (numberSpatialStreams[14] != value)
                {
                    numberSpatialStreams[14] = value;
                    OnPropertyChanged(() => NumberSpatialStreams14);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams14_IsHidden_
        {
            get
            {
                return numberSpatialStreamsIsHidden[14];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[14])
                {
                    numberSpatialStreamsIsHidden[14] = value;
                    OnPropertyChanged(() => NumberSpatialStreams14_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for slot 14, held in numberSpaceTimeStreams[14] with its flag in
        /// numberSpaceTimeStreamsIsHidden[14].
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams14
        {
            get
            {
                return numberSpaceTimeStreams[14];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams14_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams14_IsHidden_ = false;
                }
                // Clearing a value runs both steps in order. Starting from "2", a call with ""
                // first sets the flag to true and notifies NumberSpaceTimeStreams14_IsHidden_. It
                // then finds "2" != "", stores "" and notifies NumberSpaceTimeStreams14, so the
                // field is marked hidden before its text becomes empty.
                if (numberSpaceTimeStreams[14] != value)
                {
                    numberSpaceTimeStreams[14] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams14);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams14_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[14];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[14])
                {
                    numberSpaceTimeStreamsIsHidden[14] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams14_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for slot 15, read straight from codingType[15] without any conversion. Slot
        /// 15 is independent of slot 14: its setters touch only index 15 of each array, so changing
        /// it never raises notifications for slot 14 properties.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType15
        {
            get
            {
                return codingType[15];
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType15_IsHidden_ = true;
                }
                else
                {
                    CodingType15_IsHidden_ = false;
                }
                if (codingType[15] != value)
                {
                    codingType[15] = value;
                    OnPropertyChanged(() => CodingType15);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType15_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[15];
            }

            set
            {
                if (value != codingTypeIsHidden[15])
                {
                    codingTypeIsHidden[15] = value;
                    OnPropertyChanged(() => CodingType15_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for slot 15. The raw stored text goes to ModulationTypeCase without the
        /// ToUpper step that the coding-rate getters apply, so input reaches ModulationTypeCase in
        /// whatever casing it was stored.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType15
        {
            get
            {
                return ModulationTypeCase(modulationType[15]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType15_IsHidden_ = true;
                }
                else
                {
                    ModulationType15_IsHidden_ = false;
                }
                // The comparison uses the raw stored string, not the value the getter returns
                // after ModulationTypeCase. So two inputs that the getter would present
                // identically still count as a change when their text differs.
                if (modulationType[15] != value)
                {
                    modulationType[15] = value;
                    OnPropertyChanged(() => ModulationType15);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType15_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[15];
            }

            set
            {
                if (value != modulationTypeIsHidden[15])
                {
                    modulationTypeIsHidden[15] = value;
                    OnPropertyChanged(() => ModulationType15_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 15 coding rate, shaped like CodingRate14 but bound to index 15 of codingRate and
        /// codingRateIsHidden. Because of the ToUpper step, CodingRateCase receives the same input
        /// whether "ab" or "AB" is stored here.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate15
        {
            get
            {
                return CodingRateCase(codingRate[15].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate15_IsHidden_ = true;
                }
                else
                {
                    CodingRate15_IsHidden_ = false;
                }
                if (codingRate[15] != value)
                {
                    codingRate[15] = value;
                    OnPropertyChanged(() => CodingRate15);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate15_IsHidden_
        {
            get
            {
                return codingRateIsHidden[15];
            }

            set
            {
                if (value != codingRateIsHidden[15])
                {
                    codingRateIsHidden[15] = value;
                    OnPropertyChanged(() => CodingRate15_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for slot 15. The getter is a plain read of numberSignals[15], so reading
        /// never alters the stored text.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals15
        {
            get
            {
                return numberSignals[15];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals15_IsHidden_ = true;
                }
                else
                {
                    NumberSignals15_IsHidden_ = false;
                }
                if (numberSignals[15] != value)
                {
                    numberSignals[15] = value;
                    OnPropertyChanged(() => NumberSignals15);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals15_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[15];
            }

            set
            {
                if (value != numberSignalsIsHidden[15])
                {
                    numberSignalsIsHidden[15] = value;
                    OnPropertyChanged(() => NumberSignals15_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams15
        {
            get
            {
                return numberSpatialStreams[15];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams15_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams15_IsHidden_ = false;
                }
                if (numberSpatialStreams[15] != value)
                {
                    numberSpatialStreams[15] = value;
                    OnPropertyChanged(() => NumberSpatialStreams15);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams15_IsHidden_
        {
            get
            {
                return numberSpatialStreamsIsHidden[15];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[15])
                {
                    numberSpatialStreamsIsHidden[15] = value;
                    OnPropertyChanged(() => NumberSpatialStreams15_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams15
        {
            get
            {
                return numberSpaceTimeStreams[15];
            }
            // As in every value setter here, visibility is derived from the new value alone. The
            // previous value of numberSpaceTimeStreams[15] plays no part in setting the flag.
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams15_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams15_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[15] != value)
                {
                    numberSpaceTimeStreams[15] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams15);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams15_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[15];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[15])
                {
                    numberSpaceTimeStreamsIsHidden[15] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams15_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for slot 16, from codingType[16]. The getter ignores codingTypeIsHidden[16],
        /// so a hidden field still returns its stored text. Readers that care about visibility must
        /// check CodingType16_IsHidden_ themselves.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType16
        {
            get
            {
                return codingType[16];
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType16_IsHidden_ = true;
                }
                else
                {
                    CodingType16_IsHidden_ = false;
                }
                if (codingType[16] != value)
                {
                    codingType[16] = value;
                    OnPropertyChanged(() => CodingType16);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType16_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[16];
            }

            set
            {
                if (value != codingTypeIsHidden[16])
                {
                    codingTypeIsHidden[16] = value;
                    OnPropertyChanged(() => CodingType16_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType16
        {
            get
            {
                // The converted text is not kept. Each read calls ModulationTypeCase again on
                // modulationType[16], and the array keeps the setter's original input.
                return ModulationTypeCase(modulationType[16]);

            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType16_IsHidden_ = true;
                }
                else
                {
                    ModulationType16_IsHidden_ = false;
                }
                if (modulationType[16] != value)
                {
                    modulationType[16] = value;
                    OnPropertyChanged(() => ModulationType16);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType16_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[16];
            }

            set
            {
                if (value != modulationTypeIsHidden[16])
                {
                    modulationTypeIsHidden[16] = value;
                    OnPropertyChanged(() => ModulationType16_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for slot 16. Two consecutive settings of the same non-empty text raise one
        /// notification. The first call stores and notifies. The second finds codingRate[16] equal
        /// and only reassigns the flag, which raises nothing because the flag is already false.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate16
        {
            get
            {
                return CodingRateCase(codingRate[16].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate16_IsHidden_ = true;
                }
                else
                {
                    CodingRate16_IsHidden_ = false;
                }
                if (codingRate[16] != value)
                {
                    codingRate[16] = value;
                    OnPropertyChanged(() => CodingRate16);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate16_IsHidden_
        {
            get
            {
                return codingRateIsHidden[16];
            }

            set
            {
                if (value != codingRateIsHidden[16])
                {
                    codingRateIsHidden[16] = value;
                    OnPropertyChanged(() => CodingRate16_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The value setter is private and the flag setter is public, so this pair can disagree.
        /// After outside code sets NumberSignals16_IsHidden_ to false, an empty numberSignals[16]
        /// is reported as shown until the value setter runs again.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals16
        {
            get
            {
                return numberSignals[16];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals16_IsHidden_ = true;
                }
                else
                {
                    NumberSignals16_IsHidden_ = false;
                }
                if (numberSignals[16] != value)
                {
                    numberSignals[16] = value;
                    OnPropertyChanged(() => NumberSignals16);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals16_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[16];
            }

            set
            {
                if (value != numberSignalsIsHidden[16])
                {
                    numberSignalsIsHidden[16] = value;
                    OnPropertyChanged(() => NumberSignals16_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial stream count for slot 16, stored as text. The empty string is the only marker of
        /// absence that this setter recognises; a "0" is stored and shown like any other value.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams16
        {
            get
            {
                return numberSpatialStreams[16];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams16_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams16_IsHidden_ = false;
                }
                if (numberSpatialStreams[16] != value)
                {
                    numberSpatialStreams[16] = value;
                    OnPropertyChanged(() => NumberSpatialStreams16);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams16_IsHidden_
        {
            get
            {
                return numberSpatialStreamsIsHidden[16];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[16])
                {
                    numberSpatialStreamsIsHidden[16] = value;
                    OnPropertyChanged(() => NumberSpatialStreams16_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams16
        {
            get
            {
                return numberSpaceTimeStreams[16];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams16_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams16_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[16] != value)
                {
                    numberSpaceTimeStreams[16] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams16);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams16_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[16];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[16])
                {
                    numberSpaceTimeStreamsIsHidden[16] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams16_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for slot 17, read from codingType[17]. Its setter raises at most two
        /// notifications per call: one for the flag when emptiness flips, and one for the value
        /// when the text differs. A call that changes neither raises none.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType17
        {
            get
            {
                return codingType[17];
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType17_IsHidden_ = true;
                }
                else
                {
                    CodingType17_IsHidden_ = false;
                }
                if (codingType[17] != value)
                {
                    codingType[17] = value;
                    OnPropertyChanged(() => CodingType17);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType17_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[17];
            }

            set
            {
                if (value != codingTypeIsHidden[17])
                {
                    codingTypeIsHidden[17] = value;
                    OnPropertyChanged(() => CodingType17_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType17
        {
            get
            {
                return ModulationTypeCase(modulationType[17]);

            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType17_IsHidden_ = true;
                }
                else
                {
                    ModulationType17_IsHidden_ = false;
                }
                if (modulationType[17] != value)
                {
                    modulationType[17] = value;
                    OnPropertyChanged(() => ModulationType17);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType17_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[17];
            }

            set
            {
                if (value != modulationTypeIsHidden[17])
                {
                    modulationTypeIsHidden[17] = value;
                    OnPropertyChanged(() => ModulationType17_IsHidden_);
                }
            }
        }

        /// <summary>
        /// CodingRateCase receives codingRate[17] uppercased. ToUpper returns a new string, so the
        /// array element keeps the casing the setter stored.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate17
        {
            get
            {
                return CodingRateCase(codingRate[17].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate17_IsHidden_ = true;
                }
                else
                {
                    CodingRate17_IsHidden_ = false;
                }
                if (codingRate[17] != value)
                {
                    codingRate[17] = value;
                    OnPropertyChanged(() => CodingRate17);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate17_IsHidden_
        {
            get
            {
                return codingRateIsHidden[17];
            }

            set
            {
                if (value != codingRateIsHidden[17])
                {
                    codingRateIsHidden[17] = value;
                    OnPropertyChanged(() => CodingRate17_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for slot 17; the flag and value notifications follow the same flag-first
        /// order as the slot 14 signal count.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals17
        {
            get
            {
                return numberSignals[17];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals17_IsHidden_ = true;
                }
                else
                {
                    NumberSignals17_IsHidden_ = false;
                }
                if (numberSignals[17] != value)
                {
                    numberSignals[17] = value;
                    OnPropertyChanged(() => NumberSignals17);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals17_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[17];
            }

            set
            {
                if (value != numberSignalsIsHidden[17])
                {
                    numberSignalsIsHidden[17] = value;
                    OnPropertyChanged(() => NumberSignals17_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams17
        {
            get
            {
                return numberSpatialStreams[17];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams17_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams17_IsHidden_ = false;
                }
                if (numberSpatialStreams[17] != value)
                {
                    numberSpatialStreams[17] = value;
                    OnPropertyChanged(() => NumberSpatialStreams17);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams17_IsHidden_
        {
            get
            {
                return numberSpatialStreamsIsHidden[17];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[17])
                {
                    numberSpatialStreamsIsHidden[17] = value;
                    OnPropertyChanged(() => NumberSpatialStreams17_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams17
        {
            get
            {
                return numberSpaceTimeStreams[17];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams17_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams17_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[17] != value)
                {
                    numberSpaceTimeStreams[17] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams17);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams17_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[17];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[17])
                {
                    numberSpaceTimeStreamsIsHidden[17] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams17_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for slot 18, using index 18 of codingType and codingTypeIsHidden.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType18
        {
            get
            {
                return codingType[18];
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType18_IsHidden_ = true;
                }
                else
                {
                    CodingType18_IsHidden_ = false;
                }
                if (codingType[18] != value)
                {
                    codingType[18] = value;
                    OnPropertyChanged(() => CodingType18);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType18_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[18];
            }

            set
            {
                if (value != codingTypeIsHidden[18])
                {
                    codingTypeIsHidden[18] = value;
                    OnPropertyChanged(() => CodingType18_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType18
        {
            get
            {
                // Modulation type for slot 18; as with the other slots, an empty stored value
                // still goes through ModulationTypeCase on read, and the flag marks it hidden.
                return ModulationTypeCase(modulationType[18]);

            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType18_IsHidden_ = true;
                }
                else
                {
                    ModulationType18_IsHidden_ = false;
                }
                if (modulationType[18] != value)
                {
                    modulationType[18] = value;
                    OnPropertyChanged(() => ModulationType18);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType18_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[18];
            }

            set
            {
                if (value != modulationTypeIsHidden[18])
                {
                    modulationTypeIsHidden[18] = value;
                    OnPropertyChanged(() => ModulationType18_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate18
        {
            get
            {
                return CodingRateCase(codingRate[18].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate18_IsHidden_ = true;
                }
                else
                {
                    CodingRate18_IsHidden_ = false;
                }
                if (codingRate[18] != value)
                {
                    codingRate[18] = value;
                    OnPropertyChanged(() => CodingRate18);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate18_IsHidden_
        {
            get
            {
                return codingRateIsHidden[18];
            }

            set
            {
                if (value != codingRateIsHidden[18])
                {
                    codingRateIsHidden[18] = value;
                    OnPropertyChanged(() => CodingRate18_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for slot 18. Setting it touches only numberSignals[18] and
        /// numberSignalsIsHidden[18], and raises notifications only for NumberSignals18 and its
        /// flag.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals18
        {
            get
            {
                return numberSignals[18];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals18_IsHidden_ = true;
                }
                else
                {
                    NumberSignals18_IsHidden_ = false;
                }
                if (numberSignals[18] != value)
                {
                    numberSignals[18] = value;
                    OnPropertyChanged(() => NumberSignals18);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals18_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[18];
            }

            set
            {
                if (value != numberSignalsIsHidden[18])
                {
                    numberSignalsIsHidden[18] = value;
                    OnPropertyChanged(() => NumberSignals18_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams18
        {
            get
            {
                return numberSpatialStreams[18];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams18_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams18_IsHidden_ = false;
                }
                if (numberSpatialStreams[18] != value)
                {
                    numberSpatialStreams[18] = value;
                    OnPropertyChanged(() => NumberSpatialStreams18);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams18_IsHidden_
        {
            get
            {
                return numberSpatialStreamsIsHidden[18];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[18])
                {
                    numberSpatialStreamsIsHidden[18] = value;
                    OnPropertyChanged(() => NumberSpatialStreams18_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams18
        {
            get
            {
                return numberSpaceTimeStreams[18];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams18_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams18_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[18] != value)
                {
                    numberSpaceTimeStreams[18] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams18);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams18_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[18];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[18])
                {
                    numberSpaceTimeStreamsIsHidden[18] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams18_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for slot 19, the highest index in this file. codingType and
        /// codingTypeIsHidden must therefore each hold at least 20 elements. A shorter array makes
        /// the first read or write of this property throw IndexOutOfRangeException.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType19
        {
            get
            {
                return codingType[19];
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType19_IsHidden_ = true;
                }
                else
                {
                    CodingType19_IsHidden_ = false;
                }
                if (codingType[19] != value)
                {
                    codingType[19] = value;
                    OnPropertyChanged(() => CodingType19);
                }
            }
        }

        /// <summary>
        /// Visibility flag for the slot 19 coding type, backed by codingTypeIsHidden[19]. The
        /// CodingType19 setter sets it on every call, and outside code can also set it directly.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType19_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[19];
            }

            set
            {
                // The equality check limits this setter to one array write and one
                // CodingType19_IsHidden_ notification per actual change of the flag.
                if (value != codingTypeIsHidden[19])
                {
                    codingTypeIsHidden[19] = value;
                    OnPropertyChanged(() => CodingType19_IsHidden_);
                }
            }
        }

        #endregion
    }
}
