/*
 * Exposes per-user auto-identification fields for users 53 to 57, plus one hidden flag for user
 * 52, as bindable string properties that each come with a Boolean hidden flag. Every value and
 * every flag sits in a shared array per field, indexed directly by the user number. A private
 * value setter first sets its paired flag from whether the new text is exactly empty, then stores
 * the text and raises a change notification only when it differs from what was stored. Modulation
 * type and coding rate are stored raw and translated on each read: modulation through
 * ModulationTypeCase, and the rate through CodingRateCase after upper-casing. The user 57 block
 * ends with the spatial stream count.
 */
using System;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        #region autoID53
        /// <summary>
        /// This flag belongs to user 52, whose value property sits outside this file. Only its
        /// hidden state is kept here, in the same index-by-user arrays.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpaceTimeStreams52_IsHidden_
        {
            // The per-field arrays are indexed by the user number itself, not from zero. They must
            // therefore hold at least 58 entries for the users in this file.
            get { return numberSpaceTimeStreamsIsHidden[52]; }
            // Writing the flag changes only the hidden state. The user 52 stream count stays in
            // its own array and is neither cleared nor altered while the field is hidden.
            set
            {
                // Notifying only on a real change keeps the display from redrawing when the same
                // flag is written again. Every value setter rewrites its flag on each assignment.
                if (value != numberSpaceTimeStreamsIsHidden[52])
                {
                    // The array is updated before the notification fires, so a handler that reads
                    // NumberSpaceTimeStreams52_IsHidden_ during the event already sees the new
                    // flag.
                    numberSpaceTimeStreamsIsHidden[52] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams52_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Each user field comes as a pair: a displayed string and a hidden flag marked
        /// DoNotDisplay. The private value setter is the only place in this file that drives the
        /// flag.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public String CodingType53
        {
            // Returns the stored text untranslated, unlike the modulation and coding rate getters.
            // Whatever the setter stored, null included, comes back unchanged.
            get { return codingType[53]; }
            private set
            {
                // Only the exact empty string hides the field. A null value fails this test, so
                // the field is shown.
                if (value == string.Empty)
                {
                    // The hidden flag is updated before the value is stored. The display therefore
                    // gets the visibility change ahead of the value change.
                    CodingType53_IsHidden_ = true;
                }
                else
                {
                    // Any text that is not exactly string.Empty shows the field. Nothing is
                    // trimmed, so a single space " " counts as a value and stays visible.
                    CodingType53_IsHidden_ = false;
                }

                // String inequality compares text, not references. Assigning equal text again
                // raises no notification, although the hidden flag above is still re-evaluated.
                if (codingType[53] != value)
                {
                    // Example: with "x" stored, writing "" first sets the flag to true and raises
                    // CodingType53_IsHidden_. It then finds that "x" differs from "", stores ""
                    // and raises CodingType53, giving two notifications in that order.
                    codingType[53] = value;
                    OnPropertyChanged(() => CodingType53);
                }
            }
        }

        /// <summary>
        /// Written by the CodingType53 setter from whether the value is empty. A direct write from
        /// outside holds only until the next value assignment.
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingType53_IsHidden_
        {
            get { return codingTypeIsHidden[53]; }
            set
            {
                // Equal writes are ignored here, which lets every value setter assign the flag
                // unconditionally. Writing "y" over "x" leaves the flag false and raises only the
                // value notification.
                if (value != codingTypeIsHidden[53])
                {
                    codingTypeIsHidden[53] = value;
                    OnPropertyChanged(() => CodingType53_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The stored modulation text and the displayed text differ. The getter passes the stored
        /// value through ModulationTypeCase, while the setter stores and compares the raw value.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public String ModulationType53
        {
            // Readers always get the result of ModulationTypeCase, never the raw text. Code that
            // needs the stored form has to read modulationType[53] itself.
            get
            {
                String displayedModulationType = String.Empty;

                // The translation is redone on every read, so nothing cached needs updating when
                // modulationType[53] changes.
                displayedModulationType = ModulationTypeCase(modulationType[53]);


                return displayedModulationType;
            }
            private set
            {
                // Visibility is decided from the raw incoming value, not from the translated text
                // the getter returns.
                if (value == string.Empty)
                {
                    // Because the test looks at the raw value, an empty raw value hides the field
                    // even if ModulationTypeCase would map it to visible text. A non-empty one
                    // shows the field even if the mapping yields empty text.
                    ModulationType53_IsHidden_ = true;
                }
                else
                {
                    ModulationType53_IsHidden_ = false;
                }

                // The change check compares raw stored values. A new raw value that translates to
                // the same displayed text still raises a notification.
                if (modulationType[53] != value)
                {
                    // A reader that reacts to this notification goes back through the getter, so
                    // it sees freshly translated text rather than the raw value just stored.
                    modulationType[53] = value;
                    OnPropertyChanged(() => ModulationType53);
                }
            }
        }


        /// <summary>
        /// Records only whether the raw modulation value was empty when it was last written. The
        /// setter above is its only writer here, and that setter never consults the translated
        /// text.
        /// </summary>
        [DoNotDisplay]
        public Boolean ModulationType53_IsHidden_
        {
            get { return modulationTypeIsHidden[53]; }
            set
            {
                if (value != modulationTypeIsHidden[53])
                {
                    modulationTypeIsHidden[53] = value;
                    OnPropertyChanged(() => ModulationType53_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Coding rate is upper-cased and then passed through CodingRateCase on each read. Values
        /// that differ only in letter case therefore display the same.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Rate")]
        public String CodingRate53
        {
            // Reading requires codingRate[53] to be non-null, because ToUpper is called on it
            // directly before the lookup.
            get
            {
                // Upper-casing before the lookup lets CodingRateCase match regardless of the case
                // in which the rate was stored.
                String codingRate_ = CodingRateCase(codingRate[53].ToUpper());

                // The result is exactly what CodingRateCase returns for the upper-cased key.
                // ToUpper without arguments follows the current culture's casing rules, so the key
                // can depend on the culture the program runs under.
                return codingRate_;
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate53_IsHidden_ = true;
                }
                else
                {
                    CodingRate53_IsHidden_ = false;
                }

                // The comparison here is case-sensitive on the raw value. A value differing only
                // in case counts as a change and notifies, even though the displayed text is
                // unchanged.
                if (codingRate[53] != value)
                {
                    // Example: with "abc" stored, writing "ABC" keeps the flag false. It stores
                    // "ABC" because the raw texts differ and raises CodingRate53, yet both values
                    // read back as CodingRateCase("ABC").
                    codingRate[53] = value;
                    OnPropertyChanged(() => CodingRate53);
                }
            }
        }

        /// <summary>
        /// Only an exactly empty rate sets this flag to true. Any other write to CodingRate53, null
        /// included, sets it to false.
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingRate53_IsHidden_
        {
            get { return codingRateIsHidden[53]; }
            set
            {
                if (value != codingRateIsHidden[53])
                {
                    codingRateIsHidden[53] = value;
                    OnPropertyChanged(() => CodingRate53_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The stream-count fields are kept as text, not numbers. The empty string marks "no value"
        /// and hides the field; there is no numeric zero check.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public String NumberSignals53
        {
            // The count is returned as stored text with no parsing, so it is displayed exactly as
            // written, whatever characters it holds.
            get { return numberSignals[53]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals53_IsHidden_ = true;
                }
                else
                {
                    NumberSignals53_IsHidden_ = false;
                }

                // Example: writing "2" over "2" leaves the flag unchanged and silent, and this
                // test fails, so the whole assignment raises no notification.
                if (numberSignals[53] != value)
                {
                    numberSignals[53] = value;
                    OnPropertyChanged(() => NumberSignals53);
                }
            }
        }

        /// <summary>
        /// Mirrors whether NumberSignals53 was empty at its last assignment through the value
        /// setter, unless outside code has written the flag since.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSignals53_IsHidden_
        {
            get { return numberSignalsIsHidden[53]; }
            set
            {
                if (value != numberSignalsIsHidden[53])
                {
                    numberSignalsIsHidden[53] = value;
                    OnPropertyChanged(() => NumberSignals53_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Same pattern as the other fields: the empty string hides it, and any other text,
        /// including "0", shows it.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public String NumberSpatialStreams53
        {
            get { return numberSpatialStreams[53]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams53_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams53_IsHidden_ = false;
                }

                // The test is plain text equality, so "1" and "01" count as different values.
                // Switching between them raises a notification even though both spell the same
                // number.
                if (numberSpatialStreams[53] != value)
                {
                    numberSpatialStreams[53] = value;
                    OnPropertyChanged(() => NumberSpatialStreams53);
                }
            }
        }

        /// <summary>
        /// Shows or hides the user 53 spatial stream count. Like every flag here, it notifies only
        /// when its stored state actually flips.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpatialStreams53_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[53]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[53])
                {
                    numberSpatialStreamsIsHidden[53] = value;
                    OnPropertyChanged(() => NumberSpatialStreams53_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 53. Its flag shares the numberSpaceTimeStreamsIsHidden
        /// array with the user 52 flag above.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public String NumberSpaceTimeStreams53
        {
            get { return numberSpaceTimeStreams[53]; }
            // This setter drives numberSpaceTimeStreamsIsHidden[53], the slot right after the user
            // 52 flag, so the two users never overwrite each other's state.
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams53_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams53_IsHidden_ = false;
                }

                if (numberSpaceTimeStreams[53] != value)
                {
                    // The value is stored before the notification, so a handler that reads
                    // NumberSpaceTimeStreams53 during the event gets the new text.
                    numberSpaceTimeStreams[53] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams53);
                }
            }
        }

        [DoNotDisplay]
        public Boolean NumberSpaceTimeStreams53_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[53]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[53])
                {
                    // Outside writes and the value setter both land in this one slot, so whichever
                    // runs last decides the visibility.
                    numberSpaceTimeStreamsIsHidden[53] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams53_IsHidden_);
                }
            }
        }

        #endregion

        #region autoID54

        /// <summary>
        /// The user 54 region repeats the user 53 layout field for field, using index 54 into the
        /// same shared arrays.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public String CodingType54
        {
            // Reads codingType[54], a slot separate from user 53's, so a write for one user never
            // shows up under another.
            get { return codingType[54]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType54_IsHidden_ = true;
                }
                else
                {
                    CodingType54_IsHidden_ = false;
                }

                // The order matches user 53: a change from "x" to "" raises CodingType54_IsHidden_
                // before CodingType54.
                if (codingType[54] != value)
                {
                    codingType[54] = value;
                    OnPropertyChanged(() => CodingType54);
                }
            }
        }

        /// <summary>
        /// Hidden flag for CodingType54, kept in codingTypeIsHidden[54] and set by the value setter
        /// on every assignment.
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingType54_IsHidden_
        {
            get { return codingTypeIsHidden[54]; }
            set
            {
                if (value != codingTypeIsHidden[54])
                {
                    codingTypeIsHidden[54] = value;
                    OnPropertyChanged(() => CodingType54_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The displayed modulation is translated on read; the raw value is what gets stored and
        /// compared.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public String ModulationType54
        {
            // ModulationTypeCase runs again on every read, so the displayed text never lags behind
            // the raw value in modulationType[54].
            get
            {
                String displayedModulationType = String.Empty;

                displayedModulationType = ModulationTypeCase(modulationType[54]);

                return displayedModulationType;
            }
            private set
            {
                // Hides on the exact empty string only; the decision uses the untranslated value.
                if (value == string.Empty)
                {
                    ModulationType54_IsHidden_ = true;
                }
                else
                {
                    ModulationType54_IsHidden_ = false;
                }

                // When this test fails, only the flag line above can have raised anything, and it
                // stays silent too unless the visibility actually changed.
                if (modulationType[54] != value)
                {
                    modulationType[54] = value;
                    OnPropertyChanged(() => ModulationType54);
                }
            }
        }


        /// <summary>
        /// Flag for ModulationType54. It reflects whether the raw value is empty, not whether the
        /// translated text is.
        /// </summary>
        [DoNotDisplay]
        public Boolean ModulationType54_IsHidden_
        {
            get { return modulationTypeIsHidden[54]; }
            set
            {
                if (value != modulationTypeIsHidden[54])
                {
                    modulationTypeIsHidden[54] = value;
                    OnPropertyChanged(() => ModulationType54_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public String CodingRate54
        {
            // As for user 53, reading needs a non-null codingRate[54], since ToUpper is called on
            // it.
            get
            {
                // Upper-cased before lookup, so the displayed rate does not depend on the letter
                // case in which it was stored.
                String codingRate_ = CodingRateCase(codingRate[54].ToUpper());
                // CodingRateCase only ever receives the upper-cased key, so a mapping keyed on
                // lower-case text is never reached from this getter.
                return codingRate_;
            }
            // The rate is stored as written, in its original case. Upper-casing happens only on
            // read and never changes the array.
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate54_IsHidden_ = true;
                }
                else
                {
                    CodingRate54_IsHidden_ = false;
                }

                // The raw, case-sensitive comparison decides whether a notification is raised.
                if (codingRate[54] != value)
                {
                    codingRate[54] = value;
                    OnPropertyChanged(() => CodingRate54);
                }
            }
        }

        /// <summary>
        /// Written by the CodingRate54 setter from whether the raw rate is empty. Outside writes
        /// land in the same slot.
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingRate54_IsHidden_
        {
            get { return codingRateIsHidden[54]; }
            set
            {
                if (value != codingRateIsHidden[54])
                {
                    codingRateIsHidden[54] = value;
                    OnPropertyChanged(() => CodingRate54_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Every user's signal count carries the same DisplayedText, so the label alone does not
        /// tell users apart. Only the property name and the array index do.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public String NumberSignals54
        {
            get { return numberSignals[54]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals54_IsHidden_ = true;
                }
                else
                {
                    NumberSignals54_IsHidden_ = false;
                }

                // Null counts as a value here. It fails the emptiness test, so the field is shown,
                // and it is stored whenever the previous text was non-null.
                if (numberSignals[54] != value)
                {
                    numberSignals[54] = value;
                    OnPropertyChanged(() => NumberSignals54);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSignals54, held in numberSignalsIsHidden[54].
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSignals54_IsHidden_
        {
            get { return numberSignalsIsHidden[54]; }
            set
            {
                if (value != numberSignalsIsHidden[54])
                {
                    numberSignalsIsHidden[54] = value;
                    OnPropertyChanged(() => NumberSignals54_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The value setter is private, so within this code only members of
        /// WlanOfdmAutoIdInfoUserFields can assign it. The paired flag accepts public writes.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public String NumberSpatialStreams54
        {
            get { return numberSpatialStreams[54]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams54_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams54_IsHidden_ = false;
                }

                // Example: writing "" over "" sets the flag to true, which is silent if it was
                // already true, and raises nothing for the value because the texts are equal.
                if (numberSpatialStreams[54] != value)
                {
                    numberSpatialStreams[54] = value;
                    OnPropertyChanged(() => NumberSpatialStreams54);
                }
            }
        }

        /// <summary>
        /// Flag for the user 54 spatial stream count. It stays true for as long as the last value
        /// written through the setter was empty.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpatialStreams54_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[54]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[54])
                {
                    numberSpatialStreamsIsHidden[54] = value;
                    OnPropertyChanged(() => NumberSpatialStreams54_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 54. The text is kept in numberSpaceTimeStreams[54] and
        /// its flag in numberSpaceTimeStreamsIsHidden[54].
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public String NumberSpaceTimeStreams54
        {
            get { return numberSpaceTimeStreams[54]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams54_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams54_IsHidden_ = false;
                }


                // This runs after the flag is settled, so by the time NumberSpaceTimeStreams54
                // notifies, the matching visibility has already been announced.
                if (numberSpaceTimeStreams[54] != value)
                {
                    numberSpaceTimeStreams[54] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams54);
                }
            }
        }

        /// <summary>
        /// The flag notifies only when its state flips, so repeated empty writes to the value
        /// produce at most one hide notification.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpaceTimeStreams54_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[54]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[54])
                {
                    numberSpaceTimeStreamsIsHidden[54] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams54_IsHidden_);
                }
            }
        }
        #endregion

        #region autoID55

        /// <summary>
        /// The user 55 region uses index 55 into the shared per-field arrays.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public String CodingType55
        {
            // Returns codingType[55] untranslated, exactly as the setter stored it.
            get { return codingType[55]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType55_IsHidden_ = true;
                }
                else
                {
                    CodingType55_IsHidden_ = false;
                }

                // Runs on every write, but the text is stored and announced only when it differs
                // from codingType[55].
                if (codingType[55] != value)
                {
                    codingType[55] = value;
                    OnPropertyChanged(() => CodingType55);
                }
            }
        }

        /// <summary>
        /// True only after an exactly empty write through the value setter or a direct write of
        /// true.
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingType55_IsHidden_
        {
            get { return codingTypeIsHidden[55]; }
            set
            {
                if (value != codingTypeIsHidden[55])
                {
                    codingTypeIsHidden[55] = value;
                    OnPropertyChanged(() => CodingType55_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public String ModulationType55
        {
            // Readers see translated text. The raw modulationType[55] is never returned from this
            // property.
            get
            {
                String displayedModulationType = String.Empty;
                // Translated on each read from the raw stored value.
                displayedModulationType = ModulationTypeCase(modulationType[55]);

                return displayedModulationType;
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType55_IsHidden_ = true;
                }
                else
                {
                    ModulationType55_IsHidden_ = false;
                }

                // The value is compared and stored raw, so the array keeps the untranslated form
                // and the getter redoes the translation.
                if (modulationType[55] != value)
                {
                    modulationType[55] = value;
                    OnPropertyChanged(() => ModulationType55);
                }
            }
        }


        /// <summary>
        /// Flag for ModulationType55. A direct write here does not touch the raw modulation value.
        /// </summary>
        [DoNotDisplay]
        public Boolean ModulationType55_IsHidden_
        {
            get { return modulationTypeIsHidden[55]; }
            set
            {
                if (value != modulationTypeIsHidden[55])
                {
                    modulationTypeIsHidden[55] = value;
                    OnPropertyChanged(() => ModulationType55_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public String CodingRate55
        {
            // Requires codingRate[55] to be non-null, since ToUpper is called on it.
            get
            {
                // Upper-cased, then mapped through CodingRateCase on each read.
                String codingRate_ = CodingRateCase(codingRate[55].ToUpper());

                return codingRate_;
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate55_IsHidden_ = true;
                }
                else
                {
                    CodingRate55_IsHidden_ = false;
                }

                // Example: writing "" over "abc" hides the field, then stores "" and raises
                // CodingRate55. A later read passes "" unchanged by upper-casing to
                // CodingRateCase.
                if (codingRate[55] != value)
                {
                    codingRate[55] = value;
                    OnPropertyChanged(() => CodingRate55);
                }
            }
        }

        /// <summary>
        /// Flag for CodingRate55, held in codingRateIsHidden[55].
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingRate55_IsHidden_
        {
            get { return codingRateIsHidden[55]; }
            set
            {
                if (value != codingRateIsHidden[55])
                {
                    codingRateIsHidden[55] = value;
                    OnPropertyChanged(() => CodingRate55_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Shares the "# Signals" label with the other users. Index 55 keeps its value separate.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public String NumberSignals55
        {
            get { return numberSignals[55]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals55_IsHidden_ = true;
                }
                else
                {
                    NumberSignals55_IsHidden_ = false;
                }

                // Rewriting the same count is silent. Only a real change in the text is stored and
                // announced.
                if (numberSignals[55] != value)
                {
                    numberSignals[55] = value;
                    OnPropertyChanged(() => NumberSignals55);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSignals55. It notifies only when it flips between shown and hidden.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSignals55_IsHidden_
        {
            get { return numberSignalsIsHidden[55]; }
            set
            {
                if (value != numberSignalsIsHidden[55])
                {
                    numberSignalsIsHidden[55] = value;
                    OnPropertyChanged(() => NumberSignals55_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial stream count for user 55, kept as text in numberSpatialStreams[55].
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public String NumberSpatialStreams55
        {
            get { return numberSpatialStreams[55]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams55_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams55_IsHidden_ = false;
                }


                // Example: writing "3" over "" sets the flag to false and raises
                // NumberSpatialStreams55_IsHidden_, then stores "3" and raises
                // NumberSpatialStreams55.
                if (numberSpatialStreams[55] != value)
                {
                    numberSpatialStreams[55] = value;
                    OnPropertyChanged(() => NumberSpatialStreams55);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSpatialStreams55. Its only writers here are the value setter and outside
        /// code.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpatialStreams55_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[55]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[55])
                {
                    numberSpatialStreamsIsHidden[55] = value;
                    OnPropertyChanged(() => NumberSpatialStreams55_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 55, with its flag at
        /// numberSpaceTimeStreamsIsHidden[55].
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public String NumberSpaceTimeStreams55
        {
            get { return numberSpaceTimeStreams[55]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams55_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams55_IsHidden_ = false;
                }


                // The change test runs whatever the flag decision was, so an empty value is still
                // stored and announced when it replaces non-empty text.
                if (numberSpaceTimeStreams[55] != value)
                {
                    numberSpaceTimeStreams[55] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams55);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSpaceTimeStreams55. It is rewritten on every assignment to that value.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpaceTimeStreams55_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[55]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[55])
                {
                    numberSpaceTimeStreamsIsHidden[55] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams55_IsHidden_);
                }
            }
        }

        #endregion

        #region autoID56

        /// <summary>
        /// The user 56 region uses index 56 into the shared per-field arrays.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public String CodingType56
        {
            // Returns codingType[56] as stored. The slot is separate from those of the
            // neighbouring users.
            get { return codingType[56]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType56_IsHidden_ = true;
                }
                else
                {
                    CodingType56_IsHidden_ = false;
                }

                // An unchanged value raises nothing here, but the flag line above still puts the
                // flag back if outside code had changed it. Example: flag forced to true with "x"
                // stored, then writing "x" sets the flag to false and notifies only for the flag.
                if (codingType[56] != value)
                {
                    codingType[56] = value;
                    OnPropertyChanged(() => CodingType56);
                }
            }
        }

        /// <summary>
        /// Flag for CodingType56, held in codingTypeIsHidden[56].
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingType56_IsHidden_
        {
            get { return codingTypeIsHidden[56]; }
            set
            {
                if (value != codingTypeIsHidden[56])
                {
                    codingTypeIsHidden[56] = value;
                    OnPropertyChanged(() => CodingType56_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public String ModulationType56
        {
            // User 56 modulation is translated on each read as well, and nothing caches the
            // displayed text.
            get
            {
                String displayedModulationType = String.Empty;
                // Translated on each read from the raw stored value.
                displayedModulationType = ModulationTypeCase(modulationType[56]);

                return displayedModulationType;
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType56_IsHidden_ = true;
                }
                else
                {
                    ModulationType56_IsHidden_ = false;
                }

                // The raw text alone decides whether this counts as a change. The translated text
                // plays no part in it.
                if (modulationType[56] != value)
                {
                    modulationType[56] = value;
                    OnPropertyChanged(() => ModulationType56);
                }
            }
        }


        /// <summary>
        /// Flag for ModulationType56. It follows whether the raw value is empty.
        /// </summary>
        [DoNotDisplay]
        public Boolean ModulationType56_IsHidden_
        {
            get { return modulationTypeIsHidden[56]; }
            set
            {
                if (value != modulationTypeIsHidden[56])
                {
                    modulationTypeIsHidden[56] = value;
                    OnPropertyChanged(() => ModulationType56_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public String CodingRate56
        {
            // Requires codingRate[56] to be non-null, because ToUpper is called on it before the
            // lookup.
            get
            {
                // Upper-cased, then mapped through CodingRateCase on each read.
                String codingRate_ = CodingRateCase(codingRate[56].ToUpper());

                return codingRate_;
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate56_IsHidden_ = true;
                }
                else
                {
                    CodingRate56_IsHidden_ = false;
                }

                // Writing "x" over "x" is silent for both the flag and the value, provided the
                // flag still matches the stored text.
                if (codingRate[56] != value)
                {
                    codingRate[56] = value;
                    OnPropertyChanged(() => CodingRate56);
                }
            }
        }

        /// <summary>
        /// Flag for CodingRate56, held in codingRateIsHidden[56].
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingRate56_IsHidden_
        {
            get { return codingRateIsHidden[56]; }
            set
            {
                if (value != codingRateIsHidden[56])
                {
                    codingRateIsHidden[56] = value;
                    OnPropertyChanged(() => CodingRate56_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user 56, returned as raw text.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public String NumberSignals56
        {
            get { return numberSignals[56]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals56_IsHidden_ = true;
                }
                else
                {
                    NumberSignals56_IsHidden_ = false;
                }

                // If both the stored and the new value are null, this test fails and nothing is
                // announced, although the flag above is still set to false.
                if (numberSignals[56] != value)
                {
                    numberSignals[56] = value;
                    OnPropertyChanged(() => NumberSignals56);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSignals56. It flips only when the value changes between empty and
        /// non-empty, or when outside code writes it.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSignals56_IsHidden_
        {
            get { return numberSignalsIsHidden[56]; }
            set
            {
                if (value != numberSignalsIsHidden[56])
                {
                    numberSignalsIsHidden[56] = value;
                    OnPropertyChanged(() => NumberSignals56_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Spatial stream count for user 56. Only the exact empty string hides it.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public String NumberSpatialStreams56
        {
            get { return numberSpatialStreams[56]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams56_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams56_IsHidden_ = false;
                }


                // Stored and announced only when the text differs. A rewrite with equal text
                // leaves the array untouched.
                if (numberSpatialStreams[56] != value)
                {
                    numberSpatialStreams[56] = value;
                    OnPropertyChanged(() => NumberSpatialStreams56);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSpatialStreams56, held in numberSpatialStreamsIsHidden[56].
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpatialStreams56_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[56]; }
            set
            {
                if (value != numberSpatialStreamsIsHidden[56])
                {
                    numberSpatialStreamsIsHidden[56] = value;
                    OnPropertyChanged(() => NumberSpatialStreams56_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Space-time stream count for user 56, in numberSpaceTimeStreams[56].
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public String NumberSpaceTimeStreams56
        {
            get { return numberSpaceTimeStreams[56]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpaceTimeStreams56_IsHidden_ = true;
                }
                else
                {
                    NumberSpaceTimeStreams56_IsHidden_ = false;
                }


                // The flag has already been set by the time this check runs, so the visibility
                // notification, if any, always comes first.
                if (numberSpaceTimeStreams[56] != value)
                {
                    numberSpaceTimeStreams[56] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams56);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSpaceTimeStreams56. It notifies only on a real flip.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSpaceTimeStreams56_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[56]; }
            set
            {
                if (value != numberSpaceTimeStreamsIsHidden[56])
                {
                    numberSpaceTimeStreamsIsHidden[56] = value;
                    OnPropertyChanged(() => NumberSpaceTimeStreams56_IsHidden_);
                }
            }
        }
        #endregion

        #region autoID57

        /// <summary>
        /// The user 57 region holds coding type, modulation, coding rate, signal count and spatial
        /// stream count. The arrays need an entry at index 57.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public String CodingType57
        {
            // Returned untranslated, as for the other users' coding types.
            get { return codingType[57]; }
            private set
            {
                if (value == string.Empty)
                {
                    CodingType57_IsHidden_ = true;
                }
                else
                {
                    CodingType57_IsHidden_ = false;
                }

                // Only a change in text is stored and announced. The flag above was already set
                // from the same value.
                if (codingType[57] != value)
                {
                    codingType[57] = value;
                    OnPropertyChanged(() => CodingType57);
                }
            }
        }

        /// <summary>
        /// Flag for CodingType57, held in codingTypeIsHidden[57].
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingType57_IsHidden_
        {
            get { return codingTypeIsHidden[57]; }
            set
            {
                if (value != codingTypeIsHidden[57])
                {
                    codingTypeIsHidden[57] = value;
                    OnPropertyChanged(() => CodingType57_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public String ModulationType57
        {
            // The displayed modulation for user 57 is recomputed from modulationType[57] on every
            // read.
            get
            {
                String displayedModulationType = String.Empty;

                // Translated on each read from the raw stored value.
                displayedModulationType = ModulationTypeCase(modulationType[57]);

                return displayedModulationType;
            }
            private set
            {
                if (value == string.Empty)
                {
                    ModulationType57_IsHidden_ = true;
                }
                else
                {
                    ModulationType57_IsHidden_ = false;
                }

                // The value is stored raw, so the array never holds the translated text.
                if (modulationType[57] != value)
                {
                    modulationType[57] = value;
                    OnPropertyChanged(() => ModulationType57);
                }
            }
        }


        /// <summary>
        /// Flag for ModulationType57. It reflects whether the raw value is empty.
        /// </summary>
        [DoNotDisplay]
        public Boolean ModulationType57_IsHidden_
        {
            get { return modulationTypeIsHidden[57]; }
            set
            {
                if (value != modulationTypeIsHidden[57])
                {
                    modulationTypeIsHidden[57] = value;
                    OnPropertyChanged(() => ModulationType57_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public String CodingRate57
        {
            // Requires codingRate[57] to be non-null, since ToUpper is called on it.
            get
            {
                // Upper-cased, then mapped through CodingRateCase on each read.
                String codingRate_ = CodingRateCase(codingRate[57].ToUpper());

                return codingRate_;
            }
            private set
            {
                if (value == string.Empty)
                {
                    CodingRate57_IsHidden_ = true;
                }
                else
                {
                    CodingRate57_IsHidden_ = false;
                }

                // The comparison is case-sensitive on the raw text, while the getter is not, so a
                // change in letter case alone notifies without changing what is read.
                if (codingRate[57] != value)
                {
                    codingRate[57] = value;
                    OnPropertyChanged(() => CodingRate57);
                }
            }
        }

        /// <summary>
        /// Flag for CodingRate57, held in codingRateIsHidden[57].
        /// </summary>
        [DoNotDisplay]
        public Boolean CodingRate57_IsHidden_
        {
            get { return codingRateIsHidden[57]; }
            set
            {
                if (value != codingRateIsHidden[57])
                {
                    codingRateIsHidden[57] = value;
                    OnPropertyChanged(() => CodingRate57_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Signal count for user 57, returned exactly as stored.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public String NumberSignals57
        {
            get { return numberSignals[57]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSignals57_IsHidden_ = true;
                }
                else
                {
                    NumberSignals57_IsHidden_ = false;
                }

                // Example: writing "4" over "2" keeps the flag false, which raises no flag
                // notification, then stores "4" and raises NumberSignals57.
                if (numberSignals[57] != value)
                {
                    numberSignals[57] = value;
                    OnPropertyChanged(() => NumberSignals57);
                }
            }
        }

        /// <summary>
        /// Flag for NumberSignals57. It is rewritten on every value assignment and notifies only
        /// when it flips.
        /// </summary>
        [DoNotDisplay]
        public Boolean NumberSignals57_IsHidden_
        {
            get { return numberSignalsIsHidden[57]; }
            set
            {
                if (value != numberSignalsIsHidden[57])
                {
                    numberSignalsIsHidden[57] = value;
                    OnPropertyChanged(() => NumberSignals57_IsHidden_);
                }
            }
        }

        /// <summary>
        /// This is the last property for user 57. As with the others, the empty string hides it and
        /// equal text raises no notification.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public String NumberSpatialStreams57
        {
            // Returns numberSpatialStreams[57] as raw text.
            get { return numberSpatialStreams[57]; }
            private set
            {
                if (value == string.Empty)
                {
                    NumberSpatialStreams57_IsHidden_ = true;
                }
                else
                {
                    NumberSpatialStreams57_IsHidden_ = false;
                }

                // The flag for this count has already been set above, from the same raw value that
                // is compared here.
                if (numberSpatialStreams[57] != value)
                {
                    numberSpatialStreams[57] = value;
                    // The last notification in the user 57 block. As elsewhere, it fires after the
                    // flag is set and only when the count text changed.
                    OnPropertyChanged(() => NumberSpatialStreams57);
                }
            }
        }

        #endregion

    }
}
