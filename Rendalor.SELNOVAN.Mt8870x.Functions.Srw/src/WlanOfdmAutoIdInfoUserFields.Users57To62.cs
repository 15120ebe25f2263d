/*
 * Exposes the per-user fields of WlanOfdmAutoIdInfoUserFields for user slots 57 to 62 as bindable
 * string properties. Each property is backed by one slot of a per-field array indexed by user
 * number, and each is paired with a boolean visibility flag backed by a matching IsHidden array.
 * Every value setter is private. It first derives the flag from the value, where an empty string
 * hides the field and anything else shows it. It then stores the value and raises a change
 * notification only when the stored string differs. The flag setters are public and notify only on
 * a real change. The modulation type and coding rate getters pass the stored string through
 * ModulationTypeCase and CodingRateCase instead of returning it raw.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows.Markup;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        /// <summary>
        /// Visibility flag for the spatial-stream count of user slot 57, kept in
        /// numberSpatialStreamsIsHidden[57]. The setter is public, so code outside the class may
        /// flip it directly. It raises a notification only when the flag actually changes.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams57_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[57]; }
            set
            {
                // Comparing first keeps a repeated write of the same flag silent, so bound
                // listeners are never told about a change that did not happen.
                if (value != numberSpatialStreamsIsHidden[57])
                {
                    // The slot is written before OnPropertyChanged is called, so the getter
                    // already returns the new flag by the time the notification goes out.
                    numberSpatialStreamsIsHidden[57] = value;
                    OnPropertyChanged(() => NumberSpatialStreams57_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user slot 57, labelled "# Space-time Streams" by the
        /// ReNaming attribute. The getter returns numberSpaceTimeStreams[57] as stored. Because the
        /// setter is private, only code inside the class can assign it through this property.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams57
        {
            get { return this.numberSpaceTimeStreams[57]; }
            private set
            {
                // Visibility is derived before the change check, so it is refreshed on every
                // write, even one that repeats the stored value. Only the exact empty string hides
                // the field: null compares unequal to string.Empty and leaves it shown.
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams57_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams57_IsHidden_ = false;
                }
                // Worked case: with "2" stored and "" assigned, the flag turns true first and
                // notifies if it was false. Then the slot becomes "" and NumberSpaceTimeStreams57
                // notifies. Writing "" again changes neither and raises nothing.
                if (this.numberSpaceTimeStreams[57] != value)
                {
                    this.numberSpaceTimeStreams[57] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams57);
                }
            }
        }

        /// <summary>
        /// Paired with NumberSpaceTimeStreams57, whose setter writes this flag on every assignment.
        /// A value placed here by outside code therefore lasts only until the next space-time
        /// stream count is assigned.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams57_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[57]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[57])
                {
                    numberSpaceTimeStreamsIsHidden[57] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams57_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for user slot 58, returned exactly as stored in codingType[58]. Unlike the
        /// modulation type and coding rate of the same slot, no conversion runs on read.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType58
        {
            get
            {
                
                return codingType[58];
            }
            private set
            {
                
                // An empty input hides the coding type, and any other string, whitespace included,
                // shows it. Because the flag is set first, its notification precedes the value's
                // notification whenever both change.
                if (value == string.Empty)
                {
                    CodingType58_IsHidden_ = true;
                }
                else
                {
                    CodingType58_IsHidden_ = false;
                }
                // String != is an ordinal, case-sensitive comparison, so replacing "ab" with "AB"
                // counts as a change: the new text is stored and CodingType58 notifies.
                if (this.codingType[58] != value)
                {
                    this.codingType[58] = value;
                    OnPropertyChanged(() => CodingType58);
                }
            }
        }

        /// <summary>
        /// Holds codingTypeIsHidden[58]. It is true after an empty coding type was assigned and
        /// false after a non-empty or null one, unless outside code has since changed it through
        /// this public setter.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType58_IsHidden_
        {
            get { return codingTypeIsHidden[58]; }
            set
            {
                if (value != codingTypeIsHidden[58])
                {
                    codingTypeIsHidden[58] = value;
                    OnPropertyChanged(() => CodingType58_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user slot 58. The raw string lives in modulationType[58], and every
        /// read returns ModulationTypeCase applied to it, so bindings see converted text while the
        /// setter deals only with raw text.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType58
        {
            get
            {
                string num = string.Empty;
                // The conversion runs on each get rather than once at store time. The result
                // therefore follows whatever ModulationTypeCase returns at the moment of reading,
                // and the raw value is never overwritten by it.
                return ModulationTypeCase(this.modulationType[58]);
            }
            private set
            {
                // Emptiness is judged on the raw input before any conversion. An empty raw value
                // hides the field even if ModulationTypeCase would turn it into visible text.
                if (value == string.Empty)
                {
                    ModulationType58_IsHidden_ = true;
                }
                else
                {
                    ModulationType58_IsHidden_ = false;
                }
                // The change check compares raw strings, not converted output. Two raw values that
                // ModulationTypeCase maps to the same text still count as different, so the new
                // one is stored and notifies.
                if (this.modulationType[58] != value)
                {
                    this.modulationType[58] = value;
                    OnPropertyChanged(() => ModulationType58);
                }
            }
        }

        /// <summary>
        /// Flag for the slot 58 modulation type, held in modulationTypeIsHidden[58]. Every
        /// ModulationType58 assignment writes it, and it notifies only when its value flips.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType58_IsHidden_
        {
            get { return modulationTypeIsHidden[58]; }
            set
            {
                if (value != modulationTypeIsHidden[58])
                {
                    modulationTypeIsHidden[58] = value;
                    OnPropertyChanged(() => ModulationType58_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user slot 58, labelled "Coding Rate". Reads upper-case the raw
        /// codingRate[58] before handing it to CodingRateCase, so that method never receives
        /// lowercase letters from this slot.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate58
        {
            get
            { 
                // Worked case: a stored "abc" becomes "ABC" through ToUpper, and
                // CodingRateCase("ABC") is returned; a stored "" reaches CodingRateCase as "". The
                // parameterless ToUpper follows the current culture's casing rules.
                return CodingRateCase(this.codingRate[58].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate58_IsHidden_ = true;
                }
                else
                {
                    CodingRate58_IsHidden_ = false;
                }
                // The stored value keeps the caller's casing, since upper-casing happens only on
                // read. "abc" and "ABC" are therefore distinct writes here, and each one stores
                // and notifies even though both read back identically.
                if (this.codingRate[58] != value)
                {
                    this.codingRate[58] = value;
                    OnPropertyChanged(() => CodingRate58);
                }
            }
        }

        /// <summary>
        /// Flag in codingRateIsHidden[58], set true by an empty coding rate and false otherwise.
        /// Like every flag here, it can be read and set from outside the class.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate58_IsHidden_
        {
            get { return codingRateIsHidden[58]; }
            set
            {
                if (value != codingRateIsHidden[58])
                {
                    codingRateIsHidden[58] = value;
                    OnPropertyChanged(() => CodingRate58_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user slot 58, labelled "# Signals". The text in numberSignals[58] is
        /// stored and returned without parsing, so non-numeric input is kept exactly as given.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals58
        {
            get { return this.numberSignals[58]; }
            private set
            {
                // The same rule as the other fields applies: "" hides the signal count and
                // anything else shows it, decided before the stored text is compared.
                if (value == string.Empty)
                {
                    NumberSignals58_IsHidden_ = true;
                }
                else
                {
                    NumberSignals58_IsHidden_ = false;
                }
                // Only a real change stores and notifies. The flag above has already been brought
                // in line with the new value, whether or not this branch runs.
                if (this.numberSignals[58] != value)
                {
                    this.numberSignals[58] = value;
                    OnPropertyChanged(() => NumberSignals58);
                }
            }
        }

        /// <summary>
        /// Flag in numberSignalsIsHidden[58]. NumberSignals58's setter rewrites it on each
        /// assignment, so it normally mirrors whether the stored count is empty.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals58_IsHidden_
        {
            get { return numberSignalsIsHidden[58]; }
            set
            {
                if (value != numberSignalsIsHidden[58])
                {
                    numberSignalsIsHidden[58] = value;
                    OnPropertyChanged(() => NumberSignals58_IsHidden_);
                }
            }
        }
      
        /// <summary>
        /// Spatial stream count for user slot 58, labelled "# Spatial Streams". It is backed by
        /// numberSpatialStreams[58] and returned unconverted.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams58
        {
            get { return this.numberSpatialStreams[58]; }
            private set
            {
                // An empty count hides the field through NumberSpatialStreams58_IsHidden_, which
                // raises its own notification when it flips, ahead of the value notification
                // below.
                if (value == string.Empty)
                {
                    NumberSpatialStreams58_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams58_IsHidden_ = false;
                }
                // Worked case: with "1" stored and "2" assigned, the flag is set to false
                // (silently if it is already false). Then numberSpatialStreams[58] becomes "2" and
                // NumberSpatialStreams58 notifies.
                if (this.numberSpatialStreams[58] != value)
                {
                    this.numberSpatialStreams[58] = value;
                    OnPropertyChanged(() => NumberSpatialStreams58);
                }
            }
        }

        /// <summary>
        /// Flag in numberSpatialStreamsIsHidden[58]. The value setter above overwrites any
        /// externally set state on the next assignment.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams58_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[58]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[58])
                {
                    numberSpatialStreamsIsHidden[58] = value;
                    OnPropertyChanged(() => NumberSpatialStreams58_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user slot 58, stored in numberSpaceTimeStreams[58]. It
        /// follows the same hide-on-empty and notify-on-change rules as slot 57.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams58
        {
            get { return this.numberSpaceTimeStreams[58]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams58_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams58_IsHidden_ = false;
                }
                // A write of the value already held leaves the slot and its notification alone.
                // The flag assignment above still ran, however, and may have reset a flag changed
                // from outside.
                if (this.numberSpaceTimeStreams[58] != value)
                {
                    this.numberSpaceTimeStreams[58] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams58);
                }
            }
        }

        /// <summary>
        /// Flag in numberSpaceTimeStreamsIsHidden[58]. A public write here is silent when it
        /// matches the current flag.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams58_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[58]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[58])
                {
                    numberSpaceTimeStreamsIsHidden[58] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams58_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Coding type for user slot 59. Every member of this block touches index 59 only. When a
        /// block like this is copied for another slot, the index in the getter, the change check,
        /// the store and the flag must change together, or one slot's value and flag drift apart.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType59
        {
            get
            {

                return codingType[59];
            }
            private set
            {

                // Setting the flag before the stored value means a listener notified about
                // CodingType59_IsHidden_ still reads the old coding type through CodingType59 at
                // that moment.
                if (value == string.Empty)
                {
                    CodingType59_IsHidden_ = true;
                }
                else
                {
                    CodingType59_IsHidden_ = false;
                }
                // Only a differing string replaces codingType[59] and raises CodingType59; an
                // identical write ends after the flag update.
                if (this.codingType[59] != value)
                {
                    this.codingType[59] = value;
                    OnPropertyChanged(() => CodingType59);
                }
            }
        }

        /// <summary>
        /// Flag in codingTypeIsHidden[59]. It raises CodingType59_IsHidden_ only when it flips,
        /// whether set by the value setter or by outside code.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType59_IsHidden_
        {
            get { return codingTypeIsHidden[59]; }
            set
            {
                if (value != codingTypeIsHidden[59])
                {
                    codingTypeIsHidden[59] = value;
                    OnPropertyChanged(() => CodingType59_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user slot 59. Each read passes modulationType[59] through
        /// ModulationTypeCase.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType59
        {
            get
            {
                string num = string.Empty;
                // Because the getter returns converted text, ModulationType59 and the array slot
                // can disagree. Code inside the class that needs the raw value has to read
                // modulationType[59] directly.
                return ModulationTypeCase(this.modulationType[59]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType59_IsHidden_ = true;
                }
                else
                {
                    ModulationType59_IsHidden_ = false;
                }
                // The raw incoming string is compared with the raw stored one. The converted
                // getter output plays no part in deciding whether to notify.
                if (this.modulationType[59] != value)
                {
                    this.modulationType[59] = value;
                    OnPropertyChanged(() => ModulationType59);
                }
            }
        }

        /// <summary>
        /// Flag in modulationTypeIsHidden[59], rewritten on each ModulationType59 assignment from
        /// whether the raw value is empty.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType59_IsHidden_
        {
            get { return modulationTypeIsHidden[59]; }
            set
            {
                if (value != modulationTypeIsHidden[59])
                {
                    modulationTypeIsHidden[59] = value;
                    OnPropertyChanged(() => ModulationType59_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user slot 59, read as CodingRateCase of the upper-cased codingRate[59].
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate59
        {
            get
            {
                return CodingRateCase(this.codingRate[59].ToUpper());
            }
            private set
            {
                // An empty raw rate hides the field before any conversion, so what CodingRateCase
                // would make of "" has no effect on visibility.
                if (value == string.Empty)
                {
                    CodingRate59_IsHidden_ = true;
                }
                else
                {
                    CodingRate59_IsHidden_ = false;
                }
                // Casing differences in the raw text count as changes here even though the getter
                // upper-cases them away.
                if (this.codingRate[59] != value)
                {
                    this.codingRate[59] = value;
                    OnPropertyChanged(() => CodingRate59);
                }
            }
        }

        /// <summary>
        /// Flag in codingRateIsHidden[59], true only after an empty coding rate or an outside write
        /// of true.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate59_IsHidden_
        {
            get { return codingRateIsHidden[59]; }
            set
            {
                if (value != codingRateIsHidden[59])
                {
                    codingRateIsHidden[59] = value;
                    OnPropertyChanged(() => CodingRate59_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user slot 59, returned as stored in numberSignals[59] with no
        /// conversion.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals59
        {
            get { return this.numberSignals[59]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals59_IsHidden_ = true;
                }
                else
                {
                    NumberSignals59_IsHidden_ = false;
                }
                // The text is replaced and NumberSignals59 notifies only when it differs from what
                // numberSignals[59] already holds.
                if (this.numberSignals[59] != value)
                {
                    this.numberSignals[59] = value;
                    OnPropertyChanged(() => NumberSignals59);
                }
            }
        }

        /// <summary>
        /// Flag in numberSignalsIsHidden[59], kept in step with emptiness of the slot 59 signal
        /// count on every assignment.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals59_IsHidden_
        {
            get { return numberSignalsIsHidden[59]; }
            set
            {
                if (value != numberSignalsIsHidden[59])
                {
                    numberSignalsIsHidden[59] = value;
                    OnPropertyChanged(() => NumberSignals59_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Spatial stream count for user slot 59, backed by numberSpatialStreams[59].
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams59
        {
            get { return this.numberSpatialStreams[59]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams59_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams59_IsHidden_ = false;
                }
                // Worked case: writing "2" over a stored "2" sets the flag to false again
                // (silently) and skips both the store and the NumberSpatialStreams59 notification.
                if (this.numberSpatialStreams[59] != value)
                {
                    this.numberSpatialStreams[59] = value;
                    OnPropertyChanged(() => NumberSpatialStreams59);
                }
            }
        }

        /// <summary>
        /// Flag in numberSpatialStreamsIsHidden[59]. It notifies only on a flip.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams59_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[59]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[59])
                {
                    numberSpatialStreamsIsHidden[59] = value;
                    OnPropertyChanged(() => NumberSpatialStreams59_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user slot 59, held in numberSpaceTimeStreams[59] and
        /// returned as stored.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams59
        {
            get { return this.numberSpaceTimeStreams[59]; }
            private set
            {
                // Null input is treated as visible, since only string.Empty matches this test.
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams59_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams59_IsHidden_ = false;
                }
                if (this.numberSpaceTimeStreams[59] != value)
                {
                    this.numberSpaceTimeStreams[59] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams59);
                }
            }
        }

        /// <summary>
        /// Flag in numberSpaceTimeStreamsIsHidden[59], driven by the setter above on each
        /// assignment.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams59_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[59]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[59])
                {
                    numberSpaceTimeStreamsIsHidden[59] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams59_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Coding type for user slot 60, held raw in codingType[60] and returned without
        /// conversion.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType60
        {
            get
            {

                return codingType[60];
            }
            private set
            {

                // The flag is recomputed first on every write, so an empty coding type hides the
                // field even when it was already stored as empty.
                if (value == string.Empty)
                {
                    CodingType60_IsHidden_ = true;
                }
                else
                {
                    CodingType60_IsHidden_ = false;
                }
                if (this.codingType[60] != value)
                {
                    this.codingType[60] = value;
                    OnPropertyChanged(() => CodingType60);
                }
            }
        }

        /// <summary>
        /// Flag in codingTypeIsHidden[60]. Its public setter lets outside code override visibility
        /// until the next coding type assignment.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType60_IsHidden_
        {
            get { return codingTypeIsHidden[60]; }
            set
            {
                if (value != codingTypeIsHidden[60])
                {
                    codingTypeIsHidden[60] = value;
                    OnPropertyChanged(() => CodingType60_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user slot 60, converted by ModulationTypeCase on every read of
        /// modulationType[60].
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType60
        {
            get
            {
                string num = string.Empty;
                return ModulationTypeCase(this.modulationType[60]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType60_IsHidden_ = true;
                }
                else
                {
                    ModulationType60_IsHidden_ = false;
                }
                // The raw value is stored as given, so a later change to ModulationTypeCase alters
                // what is shown without any new assignment.
                if (this.modulationType[60] != value)
                {
                    this.modulationType[60] = value;
                    OnPropertyChanged(() => ModulationType60);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType60_IsHidden_
        {
            get { return modulationTypeIsHidden[60]; }
            set
            {
                if (value != modulationTypeIsHidden[60])
                {
                    modulationTypeIsHidden[60] = value;
                    OnPropertyChanged(() => ModulationType60_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user slot 60. The getter upper-cases codingRate[60] and converts the
        /// result with CodingRateCase.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate60
        {
            get
            {
                return CodingRateCase(this.codingRate[60].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate60_IsHidden_ = true;
                }
                else
                {
                    CodingRate60_IsHidden_ = false;
                }
                // Assigning "1/2" over "1/2" does nothing here. Assigning "" over "1/2" hides the
                // field first, then stores "" and notifies CodingRate60.
                if (this.codingRate[60] != value)
                {
                    this.codingRate[60] = value;
                    OnPropertyChanged(() => CodingRate60);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate60_IsHidden_
        {
            get { return codingRateIsHidden[60]; }
            set
            {
                if (value != codingRateIsHidden[60])
                {
                    codingRateIsHidden[60] = value;
                    OnPropertyChanged(() => CodingRate60_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user slot 60, stored and returned as text in numberSignals[60].
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals60
        {
            get { return this.numberSignals[60]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals60_IsHidden_ = true;
                }
                else
                {
                    NumberSignals60_IsHidden_ = false;
                }
                if (this.numberSignals[60] != value)
                {
                    this.numberSignals[60] = value;
                    OnPropertyChanged(() => NumberSignals60);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals60_IsHidden_
        {
            get { return numberSignalsIsHidden[60]; }
            set
            {
                if (value != numberSignalsIsHidden[60])
                {
                    numberSignalsIsHidden[60] = value;
                    OnPropertyChanged(() => NumberSignals60_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Spatial stream count for user slot 60 in numberSpatialStreams[60]. Its visibility
        /// follows emptiness as with the other slots.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams60
        {
            get { return this.numberSpatialStreams[60]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams60_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams60_IsHidden_ = false;
                }
                if (this.numberSpatialStreams[60] != value)
                {
                    this.numberSpatialStreams[60] = value;
                    OnPropertyChanged(() => NumberSpatialStreams60);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams60_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[60]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[60])
                {
                    numberSpatialStreamsIsHidden[60] = value;
                    OnPropertyChanged(() => NumberSpatialStreams60_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user slot 60 in numberSpaceTimeStreams[60], returned
        /// unconverted.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams60
        {
            get { return this.numberSpaceTimeStreams[60]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams60_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams60_IsHidden_ = false;
                }
                if (this.numberSpaceTimeStreams[60] != value)
                {
                    this.numberSpaceTimeStreams[60] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams60);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams60_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[60]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[60])
                {
                    numberSpaceTimeStreamsIsHidden[60] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams60_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Coding type for user slot 61, returned as stored in codingType[61].
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType61
        {
            get
            {

                return codingType[61];
            }
            private set
            {

                if (value == string.Empty)
                {
                    CodingType61_IsHidden_ = true;
                }
                else
                {
                    CodingType61_IsHidden_ = false;
                }
                if (this.codingType[61] != value)
                {
                    this.codingType[61] = value;
                    OnPropertyChanged(() => CodingType61);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType61_IsHidden_
        {
            get { return codingTypeIsHidden[61]; }
            set
            {
                if (value != codingTypeIsHidden[61])
                {
                    codingTypeIsHidden[61] = value;
                    OnPropertyChanged(() => CodingType61_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user slot 61. Reads return ModulationTypeCase of the raw
        /// modulationType[61], while writes store and compare raw text.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType61
        {
            get
            {
                string num = string.Empty;
                return ModulationTypeCase(this.modulationType[61]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType61_IsHidden_ = true;
                }
                else
                {
                    ModulationType61_IsHidden_ = false;
                }
                if (this.modulationType[61] != value)
                {
                    this.modulationType[61] = value;
                    OnPropertyChanged(() => ModulationType61);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType61_IsHidden_
        {
            get { return modulationTypeIsHidden[61]; }
            set
            {
                if (value != modulationTypeIsHidden[61])
                {
                    modulationTypeIsHidden[61] = value;
                    OnPropertyChanged(() => ModulationType61_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user slot 61, read through ToUpper and then CodingRateCase on
        /// codingRate[61].
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate61
        {
            get
            {
                return CodingRateCase(this.codingRate[61].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate61_IsHidden_ = true;
                }
                else
                {
                    CodingRate61_IsHidden_ = false;
                }
                if (this.codingRate[61] != value)
                {
                    this.codingRate[61] = value;
                    OnPropertyChanged(() => CodingRate61);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate61_IsHidden_
        {
            get { return codingRateIsHidden[61]; }
            set
            {
                if (value != codingRateIsHidden[61])
                {
                    codingRateIsHidden[61] = value;
                    OnPropertyChanged(() => CodingRate61_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user slot 61 in numberSignals[61], with no parsing or conversion on
        /// read or write.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals61
        {
            get { return this.numberSignals[61]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals61_IsHidden_ = true;
                }
                else
                {
                    NumberSignals61_IsHidden_ = false;
                }
                if (this.numberSignals[61] != value)
                {
                    this.numberSignals[61] = value;
                    OnPropertyChanged(() => NumberSignals61);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals61_IsHidden_
        {
            get { return numberSignalsIsHidden[61]; }
            set
            {
                if (value != numberSignalsIsHidden[61])
                {
                    numberSignalsIsHidden[61] = value;
                    OnPropertyChanged(() => NumberSignals61_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Spatial stream count for user slot 61 in numberSpatialStreams[61].
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams61
        {
            get { return this.numberSpatialStreams[61]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams61_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams61_IsHidden_ = false;
                }
                if (this.numberSpatialStreams[61] != value)
                {
                    this.numberSpatialStreams[61] = value;
                    OnPropertyChanged(() => NumberSpatialStreams61);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams61_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[61]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[61])
                {
                    numberSpatialStreamsIsHidden[61] = value;
                    OnPropertyChanged(() => NumberSpatialStreams61_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user slot 61 in numberSpaceTimeStreams[61].
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams61
        {
            get { return this.numberSpaceTimeStreams[61]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams61_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams61_IsHidden_ = false;
                }
                if (this.numberSpaceTimeStreams[61] != value)
                {
                    this.numberSpaceTimeStreams[61] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams61);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams61_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[61]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[61])
                {
                    numberSpaceTimeStreamsIsHidden[61] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams61_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding type for user slot 62, returned as stored in codingType[62].
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType62
        {
            get
            {

                return codingType[62];
            }
            private set
            {

                if (value == string.Empty)
                {
                    CodingType62_IsHidden_ = true;
                }
                else
                {
                    CodingType62_IsHidden_ = false;
                }
                if (this.codingType[62] != value)
                {
                    this.codingType[62] = value;
                    OnPropertyChanged(() => CodingType62);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType62_IsHidden_
        {
            get { return codingTypeIsHidden[62]; }
            set
            {
                if (value != codingTypeIsHidden[62])
                {
                    codingTypeIsHidden[62] = value;
                    OnPropertyChanged(() => CodingType62_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Modulation type for user slot 62, converted by ModulationTypeCase on every read of
        /// modulationType[62].
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType62
        {
            get
            {
                string num = string.Empty;
                return ModulationTypeCase(this.modulationType[62]);
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType62_IsHidden_ = true;
                }
                else
                {
                    ModulationType62_IsHidden_ = false;
                }
                if (this.modulationType[62] != value)
                {
                    this.modulationType[62] = value;
                    OnPropertyChanged(() => ModulationType62);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType62_IsHidden_
        {
            get { return modulationTypeIsHidden[62]; }
            set
            {
                if (value != modulationTypeIsHidden[62])
                {
                    modulationTypeIsHidden[62] = value;
                    OnPropertyChanged(() => ModulationType62_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate for user slot 62. The raw codingRate[62] is upper-cased, then passed to
        /// CodingRateCase on each read.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate62
        {
            get
            {
                return CodingRateCase(this.codingRate[62].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate62_IsHidden_ = true;
                }
                else
                {
                    CodingRate62_IsHidden_ = false;
                }
                if (this.codingRate[62] != value)
                {
                    this.codingRate[62] = value;
                    OnPropertyChanged(() => CodingRate62);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate62_IsHidden_
        {
            get { return codingRateIsHidden[62]; }
            set
            {
                if (value != codingRateIsHidden[62])
                {
                    codingRateIsHidden[62] = value;
                    OnPropertyChanged(() => CodingRate62_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user slot 62, stored and returned as text in numberSignals[62].
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals62
        {
            get { return this.numberSignals[62]; }
            private set
            {
                // As with every value setter here, NumberSignals62_IsHidden_ is set before the
                // stored text is compared, so the flag's notification comes first.
                if (value == string.Empty)
                {
                    NumberSignals62_IsHidden_ = true;
                }
                else
                {
                    NumberSignals62_IsHidden_ = false;
                }
                // The text in numberSignals[62] is replaced, and NumberSignals62 notifies, only
                // when the new string differs from the stored one.
                if (this.numberSignals[62] != value)
                {
                    this.numberSignals[62] = value;
                    OnPropertyChanged(() => NumberSignals62);
                }
            }
        }
    }
}
