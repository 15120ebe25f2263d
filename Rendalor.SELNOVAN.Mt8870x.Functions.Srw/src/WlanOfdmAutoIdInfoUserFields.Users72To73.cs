/*
 * Exposes the decoded fields of two user slots, 72 and 73, as string properties that read and
 * write fixed positions in per-field arrays kept elsewhere in the class. Each value property is
 * paired with a boolean IsHidden property over a parallel array, and the value's private setter
 * drives that flag: an empty string hides the field, anything else shows it. Both kinds of setter
 * raise a property-change notification only when the stored entry actually changes. Every array
 * indexed here must hold at least 74 entries, because slot 73 is read by direct index.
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
        /// Only the hidden flag of slot 72's modulation type is handled here; it reads and writes
        /// position 72 of modulationTypeIsHidden like the other IsHidden properties.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType72_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[72];
            }
            set
            {
                // Comparing first keeps repeated assignments of the same flag silent, so listeners
                // are not told of a change that did not happen.
                if (value != modulationTypeIsHidden[72])
                {
                    this.modulationTypeIsHidden[72] = value;
                    // The property is named through a lambda expression rather than a string
                    // literal.
                    OnPropertyChanged(() => this.ModulationType72_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public String CodingRate72
        {
            get
            {
                // Reads are normalised: the stored text is upper-cased and then passed through
                // CodingRateCase, so the returned value can differ from the raw entry; the entry
                // must not be null, since ToUpper is called on it directly.
                return CodingRateCase(codingRate[72].ToUpper());
            }
            // The setter is private, so only code inside this class can fill the slot; it updates
            // the hidden flag before the value, which sends any hide or show notification ahead of
            // the value notification.
            private set
            {
                // Only the exact empty string hides the field; a null or whitespace value leaves
                // it shown.
                if (value == String.Empty)
                {
                    CodingRate72_IsHidden_ = true;
                }
                else
                {
                    CodingRate72_IsHidden_ = false;
                }

                // The hidden flag above is written on every call, but the value and its
                // notification change only when the new text differs, so assigning the text
                // already stored just forces the field visible.
                if (codingRate[72] != value)
                {
                    codingRate[72] = value;
                    OnPropertyChanged(() => this.CodingRate72);
                }
            }
        }
        /// <summary>
        /// This flag is public and writable, so outside code can hide the field on its own, but the
        /// next assignment to CodingRate72 sets the flag again from the new value.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate72_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[72];
            }
            set
            {
                if (value != codingRateIsHidden[72])
                {
                    this.codingRateIsHidden[72] = value;
                    OnPropertyChanged(() => this.CodingRate72_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The number of signals is returned exactly as stored, with no case mapping, unlike the
        /// coding rate.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public String NumberSignals72
        {
            get
            {
                return numberSignals[72];
            }
            private set
            {
                // Example: assigning "" while numberSignals[72] holds "2" sets
                // NumberSignals72_IsHidden_ to true, raising its notification if it was false,
                // then stores "" and raises the NumberSignals72 notification.
                if (value == String.Empty)
                {
                    NumberSignals72_IsHidden_ = true;
                }
                else
                {
                    NumberSignals72_IsHidden_ = false;
                }

                // String inequality compares contents, so equal text in a different string
                // instance raises nothing.
                if (numberSignals[72] != value)
                {
                    numberSignals[72] = value;
                    OnPropertyChanged(() => this.NumberSignals72);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals72_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[72];
            }
            set
            {
                if (value != numberSignalsIsHidden[72])
                {
                    this.numberSignalsIsHidden[72] = value;
                    OnPropertyChanged(() => this.NumberSignals72_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public String NumberSpatialStreams72
        {
            get
            {
                return numberSpatialStreams[72];
            }
            private set
            {
                // The flag follows the incoming value, not the stored one, so it is updated even
                // when the value itself ends up unchanged.
                if (value == String.Empty)
                {
                    NumberSpatialStreams72_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams72_IsHidden_ = false;
                }

                if (numberSpatialStreams[72] != value)
                {
                    numberSpatialStreams[72] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams72);
                }
            }
        }
        /// <summary>
        /// Written both by outside code and by the NumberSpatialStreams72 setter, whichever ran
        /// last decides visibility.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams72_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[72];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[72])
                {
                    this.numberSpatialStreamsIsHidden[72] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams72_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public String NumberSpaceTimeStreams72
        {
            get
            {
                // Returned untouched from numberSpaceTimeStreams[72].
                return numberSpaceTimeStreams[72];
            }
            private set
            {
                // Same hide-on-empty rule; the flag changes first, then the value is compared and
                // stored.
                if (value == String.Empty)
                {
                    NumberSpaceTimeStreams72_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams72_IsHidden_ = false;
                }

                if (numberSpaceTimeStreams[72] != value)
                {
                    numberSpaceTimeStreams[72] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams72);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams72_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[72];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[72])
                {
                    this.numberSpaceTimeStreamsIsHidden[72] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams72_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Slot 73 begins with the coding type, which is returned untouched from codingType[73].
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public String CodingType73
        {
            get
            {
                return codingType[73];
            }
            private set
            {
                // CodingType73_IsHidden_ is set first so its notification precedes any
                // notification for the value.
                if (value == String.Empty)
                {
                    CodingType73_IsHidden_ = true;
                }
                else
                {
                    CodingType73_IsHidden_ = false;
                }
                if (codingType[73] != value)
                {
                    codingType[73] = value;
                    OnPropertyChanged(() => this.CodingType73);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType73_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[73];
            }
            set
            {
                if (value != codingTypeIsHidden[73])
                {
                    this.codingTypeIsHidden[73] = value;
                    OnPropertyChanged(() => this.CodingType73_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public String ModulationType73
        {
            get
            {
                // ModulationTypeCase is applied on read with no upper-casing first, so any case
                // handling for this field rests on that method alone.
                return ModulationTypeCase(modulationType[73]);
            }
            private set
            {
                if (value == String.Empty)
                {
                    ModulationType73_IsHidden_ = true;
                }
                else
                {
                    ModulationType73_IsHidden_ = false;
                }

                // The raw stored text is compared, not the mapped text the getter returns, so a
                // change that ModulationTypeCase would display identically still raises a
                // notification.
                if (modulationType[73] != value)
                {
                    modulationType[73] = value;
                    OnPropertyChanged(() => this.ModulationType73);
                }
            }
        }
        /// <summary>
        /// Uses position 73 of the same modulationTypeIsHidden array that
        /// ModulationType72_IsHidden_ reads at position 72.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType73_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[73];
            }
            set
            {
                if (value != modulationTypeIsHidden[73])
                {
                    this.modulationTypeIsHidden[73] = value;
                    OnPropertyChanged(() => this.ModulationType73_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public String CodingRate73
        {
            get
            {
                // Same read path as CodingRate72: upper-case, then CodingRateCase, with a non-null
                // entry required.
                return CodingRateCase(codingRate[73].ToUpper());
            }
            private set
            {
                if (value == String.Empty)
                {
                    CodingRate73_IsHidden_ = true;
                }
                else
                {
                    CodingRate73_IsHidden_ = false;
                }

                // Two entries that differ only in letter case count as different here, even though
                // the getter hands the same upper-cased text to CodingRateCase for both.
                if (codingRate[73] != value)
                {
                    codingRate[73] = value;
                    OnPropertyChanged(() => this.CodingRate73);
                }
            }
        }

        /// <summary>
        /// Set by the CodingRate73 setter on each assignment, and writable from outside between
        /// assignments.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate73_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[73];
            }
            set
            {
                if (value != codingRateIsHidden[73])
                {
                    this.codingRateIsHidden[73] = value;
                    OnPropertyChanged(() => this.CodingRate73_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Signals")]
        public String NumberSignals73
        {
            get
            {
                // Returned as stored, without any mapping.
                return numberSignals[73];
            }
            private set
            {
                if (value == String.Empty)
                {
                    NumberSignals73_IsHidden_ = true;
                }
                else
                {
                    NumberSignals73_IsHidden_ = false;
                }

                // Only a differing text is stored and announced; the hidden flag was already
                // updated above.
                if (numberSignals[73] != value)
                {
                    numberSignals[73] = value;
                    OnPropertyChanged(() => this.NumberSignals73);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals73_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[73];
            }
            set
            {
                if (value != numberSignalsIsHidden[73])
                {
                    this.numberSignalsIsHidden[73] = value;
                    OnPropertyChanged(() => this.NumberSignals73_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Spatial Streams")]
        public String NumberSpatialStreams73
        {
            get
            {
                // Returned as stored from numberSpatialStreams[73].
                return numberSpatialStreams[73];
            }
            private set
            {
                // Example: assigning "1" when the flag is true clears it and raises
                // NumberSpatialStreams73_IsHidden_, then stores "1" if it differs from the old
                // entry.
                if (value == String.Empty)
                {
                    NumberSpatialStreams73_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams73_IsHidden_ = false;
                }

                if (numberSpatialStreams[73] != value)
                {
                    numberSpatialStreams[73] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams73);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams73_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[73];
            }
            set
            {
                // The change test keeps the notification tied to real flag changes, whether the
                // write comes from the value setter or from outside.
                if (value != numberSpatialStreamsIsHidden[73])
                {
                    this.numberSpatialStreamsIsHidden[73] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams73_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "# Space-time Streams")]
        public String NumberSpaceTimeStreams73
        {
            get
            {
                // Returned untouched from numberSpaceTimeStreams[73].
                return numberSpaceTimeStreams[73];
            }
            private set
            {
                if (value == String.Empty)
                {
                    NumberSpaceTimeStreams73_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams73_IsHidden_ = false;
                }

                // Storing and notifying happen only on a real change of the raw text.
                if (numberSpaceTimeStreams[73] != value)
                {
                    numberSpaceTimeStreams[73] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams73);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams73_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[73];
            }
            set
            {
                // Last flag of slot 73; like every IsHidden setter here, it stays quiet when the
                // value is unchanged.
                if (value != numberSpaceTimeStreamsIsHidden[73])
                {
                    this.numberSpaceTimeStreamsIsHidden[73] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams73_IsHidden_);
                }
            }
        }
    }
}
