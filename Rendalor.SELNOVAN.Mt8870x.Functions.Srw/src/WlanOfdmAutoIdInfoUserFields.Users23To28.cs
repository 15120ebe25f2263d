/*
 * Exposes display properties for users 24 to 28, plus one user-23 flag. They cover coding type,
 * modulation type, coding rate, signal count, spatial stream count and space-time stream count,
 * and each is paired with a hidden flag. Every value lives in slot N of a per-field string array
 * shared by all users, and every flag lives in slot N of a matching bool array. A private value
 * setter first sets its flag from whether the text is empty, then stores the text and notifies
 * only when it differs. Flags can also be set directly and notify only on a real change.
 * Modulation and coding rate are converted on read, while the other fields return raw text.
 */
using System;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Security;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        #region Properties

        /// <summary>
        /// This flag belongs to user 23's set of fields and follows the same rule: it notifies only
        /// on a real change.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams23_IsHidden_
        {
            get
            {
                // This reads slot 23 of the same shared flag array that the user 24 to 28 flags
                // use.
                return numberSpaceTimeStreamsIsHidden[23];
            }
            // This setter is public, unlike the private value setters further down. Any holder of
            // this object can therefore show or hide user 23's space-time stream column directly,
            // without going through a text value.
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[23])
                {
                    numberSpaceTimeStreamsIsHidden[23] = value;
                    // The event is raised only after slot 23 holds the new bool, so a handler that
                    // reads the property back sees the updated flag.
                    OnPropertyChanged(() => NumberSpaceTimeStreams23_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Each user repeats the same display label. Only the numeric suffix in the property name
        /// tells the users' columns apart.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType24
        {
            get
            {
                // Every property in this group reads slot 24 of a shared per-user array. Each
                // array must therefore hold at least 29 entries, or these accessors throw.
                return codingType[24];
            }
            // The setter is private, so the value and its hidden flag can only be changed from
            // inside this class.
            private set
            {
                // Empty text hides the field, and any other text, including null, shows it. A null
                // value compares unequal to string.Empty, so it leaves the field visible.
                if (value == string.Empty)
                {
                    // The hidden flag is set before the value is stored, so its change
                    // notification reaches bindings before the value's. Bindings that react to
                    // both see visibility settle first.
                    CodingType24_IsHidden_ = true;
                }
                else
                {
                    // Anything that is not exactly the empty string ends up here, including
                    // whitespace such as " ". Whitespace does not equal string.Empty, so it keeps
                    // user 24's coding type visible even though it shows nothing readable.
                    CodingType24_IsHidden_ = false;
                }
                // The flag is refreshed on every call, even when the value repeats. Only the
                // value's own notification is skipped when nothing changed, and the flag's setter
                // drops its own repeats.
                if (codingType[24] != value)
                {
                    codingType[24] = value;
                    // OnPropertyChanged takes the property from the lambda, so renaming the
                    // property keeps the notification matched to it.
                    OnPropertyChanged(() => CodingType24);
                }
            }
        }

        /// <summary>
        /// The hidden flag carries DoNotDisplay, so it drives visibility but never shows up as a
        /// column itself.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType24_IsHidden_
        {
            // This reads the stored flag only and never looks at codingType[24]. The flag and the
            // text agree only while changes go through the CodingType24 setter.
            get
            {
                return codingTypeIsHidden[24];
            }
            set
            {
                // The check avoids raising a notification when the flag already holds the
                // requested value.
                if (value != codingTypeIsHidden[24])
                {
                    codingTypeIsHidden[24] = value;
                    OnPropertyChanged(() => CodingType24_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType24
        {
            get
            {
                // The empty initial value is always replaced by the converted text on the next
                // line.
                string returnValue = string.Empty;
                // The getter converts the stored text through ModulationTypeCase on every read.
                // Bindings therefore never see the raw value, and the value tested for emptiness
                // in the setter is the raw one.
                returnValue = ModulationTypeCase(modulationType[24]);
                return returnValue;
            }
            private set
            {
                // Empty raw text hides the modulation, even if ModulationTypeCase would map empty
                // to other text.
                if (value == string.Empty)
                {
                    // Trace: setting raw "abc" and then "" with the flag false raises
                    // ModulationType24_IsHidden_ and then ModulationType24. Assigning "" a second
                    // time raises neither, because both checks find no change.
                    ModulationType24_IsHidden_ = true;
                }
                else
                {
                    ModulationType24_IsHidden_ = false;
                }
                // This compares against the raw stored text, while the notification names the
                // converted property. The binding re-reads the property, so it picks up the
                // converted text.
                if (modulationType[24] != value)
                {
                    modulationType[24] = value;
                    OnPropertyChanged(() => ModulationType24);

                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType24_IsHidden_
        {
            get
            {
                // The flag follows the raw text, not the converted text. If ModulationTypeCase
                // maps a non-empty raw value to empty text, the column still shows.
                return modulationTypeIsHidden[24];
            }
            set
            {
                if (value != modulationTypeIsHidden[24])
                {
                    modulationTypeIsHidden[24] = value;
                    OnPropertyChanged(() => ModulationType24_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate24
        {
            get
            {
                
                // Upper-casing happens before CodingRateCase, so the lookup gets the same text
                // whatever case the source used. The stored value must not be null here, because
                // ToUpper would throw on it.
                return CodingRateCase(codingRate[24].ToUpper());
            }
            private set
            {
                // Empty raw text hides the rate. Hiding is decided on the raw value, before any
                // case conversion.
                if (value == string.Empty)
                {
                    // Hiding and storing touch two separate arrays, codingRateIsHidden and
                    // codingRate, both at slot 24. No other user's slot changes.
                    CodingRate24_IsHidden_ = true;
                }
                else
                {
                    CodingRate24_IsHidden_ = false;
                }
                // This compares the raw stored text, not the converted text the getter returns. A
                // new raw value that converts to the same display text still raises a
                // notification.
                if (codingRate[24] != value)
                {
                    // The raw text is stored here. ToUpper and CodingRateCase run only when
                    // CodingRate24 is read, never on the way in.
                    codingRate[24] = value;
                    OnPropertyChanged(() => CodingRate24);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate24_IsHidden_
        {
            get
            {
                // Like the other flag getters, this returns the stored bool and does no case
                // conversion or emptiness check of its own.
                return codingRateIsHidden[24];
            }
            set
            {
                if (value != codingRateIsHidden[24])
                {
                    codingRateIsHidden[24] = value;
                    OnPropertyChanged(() => CodingRate24_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals24
        {
            get
            {
                // The text is returned raw, without the conversion the modulation and rate getters
                // apply. A stored null is returned as null, because no method is called on it.
                return numberSignals[24];
            }
            private set
            {
                // Empty text hides the signal count. The flag is updated before the stored count
                // changes.
                if (value == string.Empty)
                {
                    // Trace: changing NumberSignals24 from "2" to "" raises
                    // NumberSignals24_IsHidden_ first and NumberSignals24 second, so a bound row
                    // hides before its text turns empty.
                    NumberSignals24_IsHidden_ = true;
                }
                else
                {
                    NumberSignals24_IsHidden_ = false;
                }
                // String != compares contents ordinally and case-sensitively. Changing "2" to "02"
                // therefore counts as a change and notifies, even if both mean the same count.
                if (numberSignals[24] != value)
                {
                    numberSignals[24] = value;
                    OnPropertyChanged(() => NumberSignals24);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals24_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[24];
            }
            set
            {
                // Trace: setting NumberSignals24 to "" while this flag is false flips it here and
                // notifies. A later "" finds true already stored, so it stays silent.
                if (value != numberSignalsIsHidden[24])
                {
                    numberSignalsIsHidden[24] = value;
                    OnPropertyChanged(() => NumberSignals24_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams24
        {
            get
            {
                // The text is raw and unconverted, so what the setter tests for emptiness is
                // exactly what this getter returns.
                return numberSpatialStreams[24];
            }
            private set
            {
                // Empty text hides the spatial stream count. The flag is updated before the stored
                // count changes.
                if (value == string.Empty)
                {
                    NumberSpatialStreams24_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams24_IsHidden_ = false;
                }
                // Trace: going from null to "" with the flag false fires both checks. The flag
                // becomes true and notifies, and since null != "", the value is stored and
                // notified too.
                if (numberSpatialStreams[24] != value)
                {
                    numberSpatialStreams[24] = value;
                    OnPropertyChanged(() => NumberSpatialStreams24);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams24_IsHidden_
        {
            get
            {
                // This setter is public, so a caller can force the column hidden. The next
                // NumberSpatialStreams24 assignment always recomputes the flag from its text and
                // overrides that choice.
                return numberSpatialStreamsIsHidden[24];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[24])
                {
                    numberSpatialStreamsIsHidden[24] = value;
                    OnPropertyChanged(() => NumberSpatialStreams24_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams24
        {
            get
            {
                return numberSpaceTimeStreams[24];
            }
            private set
            {
                // Empty text hides the space-time stream count. The flag is updated before the
                // stored count changes.
                if (value == string.Empty)
                {
                    // An empty space-time count hides only user 24's column. The slot-23 flag at
                    // the top of this group keeps whatever value it had.
                    NumberSpaceTimeStreams24_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams24_IsHidden_ = false;
                }
                // Equal text skips the store, so the array keeps its existing string instance and
                // no notification is raised.
                if (numberSpaceTimeStreams[24] != value)
                {
                    numberSpaceTimeStreams[24] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams24);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams24_IsHidden_
        {
            get
            {
                // This is slot 24 of the flag array whose slot 23 is read at the top of the group.
                // Writes through this property never change user 23's flag.
                return numberSpaceTimeStreamsIsHidden[24];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[24])
                {
                    numberSpaceTimeStreamsIsHidden[24] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams24_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType25
        {
            get
            {
                // This is user 25. It uses slot 25 of the same arrays, with the same
                // hide-then-store order as user 24.
                return codingType[25];
            }
            private set
            {
                // Setting CodingType25 never touches slot 24, so users 24 and 25 are hidden or
                // shown independently of each other.
                if (value == string.Empty)
                {
                    CodingType25_IsHidden_ = true;
                }
                else
                {
                    CodingType25_IsHidden_ = false;
                }
                // Trace: changing "abc" to "abd" with the flag false raises only CodingType25,
                // because the flag setter finds false already stored.
                if (codingType[25] != value)
                {
                    codingType[25] = value;
                    OnPropertyChanged(() => CodingType25);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType25_IsHidden_
        {
            get
            {
                // This returns whatever the last write left in slot 25, whether it came from
                // CodingType25 or from a direct assignment to this flag.
                return codingTypeIsHidden[25];
            }
            set
            {
                // The bool equality check means that successive empty assignments to CodingType25
                // produce one hide notification in total, not one per call.
                if (value != codingTypeIsHidden[25])
                {
                    codingTypeIsHidden[25] = value;
                    OnPropertyChanged(() => CodingType25_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType25
        {
            get
            {
                string returnValue = string.Empty;
                // The value is converted on every read. Notifications are raised only when the raw
                // value for user 25 changes.
                returnValue = ModulationTypeCase(modulationType[25]);
                return returnValue;
            }
            private set
            {
                // ModulationTypeCase is not consulted here, so hiding depends only on the raw
                // user-25 text.
                if (value == string.Empty)
                {
                    ModulationType25_IsHidden_ = true;
                }
                else
                {
                    ModulationType25_IsHidden_ = false;
                }
                if (modulationType[25] != value)
                {
                    modulationType[25] = value;
                    OnPropertyChanged(() => ModulationType25);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType25_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[25];
            }
            set
            {
                if (value != modulationTypeIsHidden[25])
                {
                    modulationTypeIsHidden[25] = value;
                    OnPropertyChanged(() => ModulationType25_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate25
        {
            get
            {
                // The stored rate for user 25 must not be null, because ToUpper is called on it
                // before the lookup.
                return CodingRateCase(codingRate[25].ToUpper());
            }
            private set
            {
                // value == string.Empty uses string value equality, so any empty string, however
                // it was produced, hides user 25's rate.
                if (value == string.Empty)
                {
                    CodingRate25_IsHidden_ = true;
                }
                else
                {
                    CodingRate25_IsHidden_ = false;
                }
                // Case matters here even though the getter upper-cases. Replacing raw "abc" with
                // "ABC" notifies, yet the getter passes the same upper-case text to CodingRateCase
                // both times.
                if (codingRate[25] != value)
                {
                    codingRate[25] = value;
                    OnPropertyChanged(() => CodingRate25);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate25_IsHidden_
        {
            get
            {
                return codingRateIsHidden[25];
            }
            set
            {
                if (value != codingRateIsHidden[25])
                {
                    codingRateIsHidden[25] = value;
                    OnPropertyChanged(() => CodingRate25_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals25
        {
            get
            {
                // Nothing is called on the stored text, so user 25's signal count reads back
                // exactly as stored, null included.
                return numberSignals[25];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals25_IsHidden_ = true;
                }
                else
                {
                    NumberSignals25_IsHidden_ = false;
                }
                // Trace: changing "1" to "2" with the flag false stores "2" and raises
                // NumberSignals25 once. The flag setter stays silent.
                if (numberSignals[25] != value)
                {
                    numberSignals[25] = value;
                    OnPropertyChanged(() => NumberSignals25);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals25_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[25];
            }
            set
            {
                if (value != numberSignalsIsHidden[25])
                {
                    numberSignalsIsHidden[25] = value;
                    OnPropertyChanged(() => NumberSignals25_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams25
        {
            get
            {
                return numberSpatialStreams[25];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams25_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams25_IsHidden_ = false;
                }
                // Only slot 25 of numberSpatialStreams is written, so the values for users 24 and
                // 26 keep their text.
                if (numberSpatialStreams[25] != value)
                {
                    numberSpatialStreams[25] = value;
                    OnPropertyChanged(() => NumberSpatialStreams25);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams25_IsHidden_
        {
            get
            {
                // This reflects whichever ran most recently: an assignment to this property or one
                // to NumberSpatialStreams25.
                return numberSpatialStreamsIsHidden[25];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[25])
                {
                    numberSpatialStreamsIsHidden[25] = value;
                    OnPropertyChanged(() => NumberSpatialStreams25_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams25
        {
            get
            {
                return numberSpaceTimeStreams[25];
            }
            private set
            {
                // No count is parsed. Text such as "abc" is stored and returned as is, and only
                // exactly empty text hides user 25's space-time column.
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams25_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams25_IsHidden_ = false;
                }
                // The lambda names NumberSpaceTimeStreams25 only after slot 25 already holds the
                // new text.
                if (numberSpaceTimeStreams[25] != value)
                {
                    numberSpaceTimeStreams[25] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams25);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams25_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[25];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[25])
                {
                    numberSpaceTimeStreamsIsHidden[25] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams25_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType26
        {
            get
            {
                // This is user 26. It uses slot 26 of the same arrays, with the same
                // hide-then-store order as user 24.
                return codingType[26];
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType26_IsHidden_ = true;
                }
                else
                {
                    CodingType26_IsHidden_ = false;
                }
                // Trace for user 26: assigning "" after "abc" sets CodingType26_IsHidden_ true and
                // notifies it, then stores "" and notifies CodingType26. That makes two
                // notifications, in that order.
                if (codingType[26] != value)
                {
                    codingType[26] = value;
                    OnPropertyChanged(() => CodingType26);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType26_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[26];
            }
            set
            {
                if (value != codingTypeIsHidden[26])
                {
                    codingTypeIsHidden[26] = value;
                    OnPropertyChanged(() => CodingType26_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType26
        {
            get
            {
                string returnValue = string.Empty;
                // The value is converted on every read. Notifications are raised only when the raw
                // value for user 26 changes.
                returnValue = ModulationTypeCase(modulationType[26]);
                return returnValue;
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType26_IsHidden_ = true;
                }
                else
                {
                    ModulationType26_IsHidden_ = false;
                }
                // Two raw strings that ModulationTypeCase renders alike still notify, because the
                // test compares the raw slot-26 text.
                if (modulationType[26] != value)
                {
                    modulationType[26] = value;
                    OnPropertyChanged(() => ModulationType26);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType26_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[26];
            }
            set
            {
                // The modulation flag for user 26 is rewritten on every ModulationType26
                // assignment, even when the value comparison then skips the store.
                if (value != modulationTypeIsHidden[26])
                {
                    modulationTypeIsHidden[26] = value;
                    OnPropertyChanged(() => ModulationType26_IsHidden_);
                }
            }
        }
        /// <summary>
        /// ToUpper with no arguments follows the current culture. The text handed to CodingRateCase
        /// for user 26 can therefore differ between cultures for letters such as i.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate26
        {
            get
            {
                // The stored rate for user 26 must not be null, because ToUpper is called on it
                // before the lookup.
                return CodingRateCase(codingRate[26].ToUpper());
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate26_IsHidden_ = true;
                }
                else
                {
                    CodingRate26_IsHidden_ = false;
                }
                if (codingRate[26] != value)
                {
                    codingRate[26] = value;
                    OnPropertyChanged(() => CodingRate26);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate26_IsHidden_
        {
            get
            {
                return codingRateIsHidden[26];
            }
            set
            {
                // Setting this flag directly to true hides user 26's rate only until the next
                // CodingRate26 assignment recomputes it from the text.
                if (value != codingRateIsHidden[26])
                {
                    codingRateIsHidden[26] = value;
                    OnPropertyChanged(() => CodingRate26_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals26
        {
            get
            {
                return numberSignals[26];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals26_IsHidden_ = true;
                }
                else
                {
                    NumberSignals26_IsHidden_ = false;
                }
                // String != handles null, so replacing null with "3", or "3" with null, counts as
                // a change and notifies.
                if (numberSignals[26] != value)
                {
                    numberSignals[26] = value;
                    OnPropertyChanged(() => NumberSignals26);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals26_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[26];
            }
            set
            {
                if (value != numberSignalsIsHidden[26])
                {
                    numberSignalsIsHidden[26] = value;
                    OnPropertyChanged(() => NumberSignals26_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams26
        {
            get
            {
                return numberSpatialStreams[26];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams26_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams26_IsHidden_ = false;
                }
                // Trace: assigning "1" over "1" runs the flag setter with false and stores
                // nothing, so no event is raised for user 26's spatial stream count.
                if (numberSpatialStreams[26] != value)
                {
                    numberSpatialStreams[26] = value;
                    OnPropertyChanged(() => NumberSpatialStreams26);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams26_IsHidden_
        {
            get
            {
                return numberSpatialStreamsIsHidden[26];
            }
            set
            {
                if (value != numberSpatialStreamsIsHidden[26])
                {
                    numberSpatialStreamsIsHidden[26] = value;
                    OnPropertyChanged(() => NumberSpatialStreams26_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams26
        {
            get
            {
                return numberSpaceTimeStreams[26];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams26_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams26_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[26] != value)
                {
                    numberSpaceTimeStreams[26] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams26);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams26_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[26];
            }
            set
            {
                // This writes slot 26 only, so hiding user 26's space-time count leaves the
                // columns of users 24, 25, 27 and 28 untouched.
                if (value != numberSpaceTimeStreamsIsHidden[26])
                {
                    numberSpaceTimeStreamsIsHidden[26] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams26_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType27
        {
            get
            {
                // This is user 27. It uses slot 27 of the same arrays, with the same
                // hide-then-store order as user 24.
                return codingType[27];
            }
            private set
            {
                // Any non-empty text, even a single character, makes CodingType27_IsHidden_ false,
                // so user 27's coding type shows as soon as it holds anything.
                if (value == string.Empty)
                {
                    CodingType27_IsHidden_ = true;
                }
                else
                {
                    CodingType27_IsHidden_ = false;
                }
                if (codingType[27] != value)
                {
                    codingType[27] = value;
                    OnPropertyChanged(() => CodingType27);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType27_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[27];
            }
            set
            {
                if (value != codingTypeIsHidden[27])
                {
                    codingTypeIsHidden[27] = value;
                    OnPropertyChanged(() => CodingType27_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType27
        {
            get
            {
                string returnValue = string.Empty;
                // The value is converted on every read. Notifications are raised only when the raw
                // value for user 27 changes.
                returnValue = ModulationTypeCase(modulationType[27]);
                return returnValue;
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType27_IsHidden_ = true;
                }
                else
                {
                    ModulationType27_IsHidden_ = false;
                }
                // Trace: assigning "abc" twice in a row raises at most one ModulationType27 event,
                // from the first call. The second call still runs the flag setter, which finds
                // false and stays silent.
                if (modulationType[27] != value)
                {
                    modulationType[27] = value;
                    OnPropertyChanged(() => ModulationType27);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType27_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[27];
            }
            set
            {
                if (value != modulationTypeIsHidden[27])
                {
                    modulationTypeIsHidden[27] = value;
                    OnPropertyChanged(() => ModulationType27_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate27
        {
            get
            {
                // The stored rate for user 27 must not be null, because ToUpper is called on it
                // before the lookup.
                return CodingRateCase(codingRate[27].ToUpper());
            }
            private set
            {
                // An empty rate hides user 27's column before the new text is stored. This setter
                // never calls the getter, so ToUpper does not run during assignment.
                if (value == string.Empty)
                {
                    CodingRate27_IsHidden_ = true;
                }
                else
                {
                    CodingRate27_IsHidden_ = false;
                }
                if (codingRate[27] != value)
                {
                    codingRate[27] = value;
                    OnPropertyChanged(() => CodingRate27);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate27_IsHidden_
        {
            get
            {
                return codingRateIsHidden[27];
            }
            set
            {
                if (value != codingRateIsHidden[27])
                {
                    codingRateIsHidden[27] = value;
                    OnPropertyChanged(() => CodingRate27_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals27
        {
            get
            {
                return numberSignals[27];
            }
            private set
            {
                // Hiding follows the text only. "0" is not empty, so a zero signal count for user
                // 27 stays visible.
                if (value == string.Empty)
                {
                    NumberSignals27_IsHidden_ = true;
                }
                else
                {
                    NumberSignals27_IsHidden_ = false;
                }
                if (numberSignals[27] != value)
                {
                    numberSignals[27] = value;
                    OnPropertyChanged(() => NumberSignals27);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals27_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[27];
            }
            set
            {
                if (value != numberSignalsIsHidden[27])
                {
                    numberSignalsIsHidden[27] = value;
                    OnPropertyChanged(() => NumberSignals27_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams27
        {
            get
            {
                return numberSpatialStreams[27];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams27_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams27_IsHidden_ = false;
                }
                if (numberSpatialStreams[27] != value)
                {
                    numberSpatialStreams[27] = value;
                    OnPropertyChanged(() => NumberSpatialStreams27);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams27_IsHidden_
        {
            get
            {
                return numberSpatialStreamsIsHidden[27];
            }
            set
            {
                // A direct assignment here lasts only until the next NumberSpatialStreams27 set,
                // which always rewrites the flag from the text.
                if (value != numberSpatialStreamsIsHidden[27])
                {
                    numberSpatialStreamsIsHidden[27] = value;
                    OnPropertyChanged(() => NumberSpatialStreams27_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams27
        {
            get
            {
                return numberSpaceTimeStreams[27];
            }
            private set
            {
                // Whitespace-only counts keep user 27's space-time column visible, because only
                // exactly empty text sets the flag.
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams27_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams27_IsHidden_ = false;
                }
                if (numberSpaceTimeStreams[27] != value)
                {
                    numberSpaceTimeStreams[27] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams27);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams27_IsHidden_
        {
            get
            {
                return numberSpaceTimeStreamsIsHidden[27];
            }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[27])
                {
                    numberSpaceTimeStreamsIsHidden[27] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams27_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType28
        {
            get
            {
                // This is user 28. It uses slot 28, so every array read in this class needs at
                // least 29 entries.
                return codingType[28];
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType28_IsHidden_ = true;
                }
                else
                {
                    CodingType28_IsHidden_ = false;
                }
                // Trace for user 28: after null, which left the flag false, assigning "abc" calls
                // the flag setter with false again, which stays silent. It then raises
                // CodingType28 once, because null != "abc".
                if (codingType[28] != value)
                {
                    codingType[28] = value;
                    OnPropertyChanged(() => CodingType28);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType28_IsHidden_
        {
            get
            {
                return codingTypeIsHidden[28];
            }
            set
            {
                if (value != codingTypeIsHidden[28])
                {
                    codingTypeIsHidden[28] = value;
                    OnPropertyChanged(() => CodingType28_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType28
        {
            get
            {
                string returnValue = string.Empty;
                // The value is converted on every read. Notifications are raised only when the raw
                // value for user 28 changes.
                returnValue = ModulationTypeCase(modulationType[28]);
                return returnValue;
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType28_IsHidden_ = true;
                }
                else
                {
                    ModulationType28_IsHidden_ = false;
                }
                if (modulationType[28] != value)
                {
                    modulationType[28] = value;
                    OnPropertyChanged(() => ModulationType28);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType28_IsHidden_
        {
            get
            {
                return modulationTypeIsHidden[28];
            }
            set
            {
                if (value != modulationTypeIsHidden[28])
                {
                    modulationTypeIsHidden[28] = value;
                    OnPropertyChanged(() => ModulationType28_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate28
        {
            get
            {
                // The stored rate for user 28 must not be null, because ToUpper is called on it
                // before the lookup.
                return CodingRateCase(codingRate[28].ToUpper());
            }
            private set
            {
                // An empty rate hides user 28's column. Reading the property still passes the
                // empty text through ToUpper and CodingRateCase.
                if (value == string.Empty)
                {
                    CodingRate28_IsHidden_ = true;
                }
                else
                {
                    CodingRate28_IsHidden_ = false;
                }
                if (codingRate[28] != value)
                {
                    codingRate[28] = value;
                    OnPropertyChanged(() => CodingRate28);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate28_IsHidden_
        {
            get
            {
                return codingRateIsHidden[28];
            }
            set
            {
                if (value != codingRateIsHidden[28])
                {
                    codingRateIsHidden[28] = value;
                    OnPropertyChanged(() => CodingRate28_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals28
        {
            get
            {
                // The value is returned as stored. An empty slot reads back as empty text while
                // its flag keeps the column hidden.
                return numberSignals[28];
            }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals28_IsHidden_ = true;
                }
                else
                {
                    NumberSignals28_IsHidden_ = false;
                }
                // Trace: replacing "4" with "" sets NumberSignals28_IsHidden_ true and notifies
                // it, then stores "" and notifies NumberSignals28.
                if (numberSignals[28] != value)
                {
                    numberSignals[28] = value;
                    OnPropertyChanged(() => NumberSignals28);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals28_IsHidden_
        {
            get
            {
                return numberSignalsIsHidden[28];
            }
            set
            {
                // The bool check keeps repeated hide requests for user 28's signal count silent
                // after the first.
                if (value != numberSignalsIsHidden[28])
                {
                    numberSignalsIsHidden[28] = value;
                    OnPropertyChanged(() => NumberSignals28_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams28
        {
            get
            {
                return numberSpatialStreams[28];
            }
            private set
            {
                // Empty text hides user 28's spatial stream count. The flag is updated before the
                // stored count changes.
                if (value == string.Empty)
                {
                    NumberSpatialStreams28_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams28_IsHidden_ = false;
                }
                // This is the last value in the group. It uses the same compare-then-store rule as
                // every other value, applied to slot 28 of numberSpatialStreams.
                if (numberSpatialStreams[28] != value)
                {
                    numberSpatialStreams[28] = value;
                    OnPropertyChanged(() => NumberSpatialStreams28);
                }
            }
        }
        #endregion Properties
    }
}
