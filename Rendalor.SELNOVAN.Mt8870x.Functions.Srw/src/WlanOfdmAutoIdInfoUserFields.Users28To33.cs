/*
 * Holds, for user slots 28 through 33, the per-user WLAN OFDM fields as bindable string
 * properties, each paired with a boolean visibility flag. Every property reads and writes one slot
 * of a shared, user-indexed store such as codingType, modulationType or numberSignals and its
 * ...IsHidden twin, so the number in a property name is the index it touches. Value setters are
 * private; each write first derives the matching hidden flag from whether the text is empty, then
 * stores the text and notifies only if it changed. Modulation type and coding rate are read
 * through ModulationTypeCase and CodingRateCase, the rate upper-cased first.
 */
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// WLAN(OFDM) Auto ID用のユーザフィールドデータを保持するクラス。
    /// </summary>
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        /// <summary>
        /// Visibility flag for user 28's spatial-stream count. Its setter is public, unlike the
        /// value setters in this class, so code outside the class can show or hide the field
        /// regardless of its text.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams28_IsHidden_
        {
            get
            {
                // Reads slot 28 of the shared spatial-stream flag store; the same store serves
                // users 29 to 32 further down through their own indices.
                return this.numberSpatialStreamsIsHidden[28];
            }

            set
            {
                // The guard makes reassigning the current flag a no-op, so repeated writes raise
                // no PropertyChanged; value setters assign their flag on every write and rely on
                // this to stay quiet when visibility does not move.
                if (value != this.numberSpatialStreamsIsHidden[28])
                {
                    this.numberSpatialStreamsIsHidden[28] = value;
                    // Raised after the store is updated, so a handler that reads
                    // NumberSpatialStreams28_IsHidden_ during the notification already sees the
                    // new flag.
                    this.OnPropertyChanged(() => NumberSpatialStreams28_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Read straight from the store with no case helper, unlike the modulation type and coding
        /// rate properties of the same user.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams28
        {
            get
            {
                return this.numberSpaceTimeStreams[28];
            }

            // Private, so values only enter through code inside this class, while the paired
            // ..._IsHidden_ flag can also be set from outside.
            private set
            {
                // Visibility is derived before the change check, so the flag is reassigned even
                // when the text is unchanged. Only the empty string hides the field; any other
                // text, null included, shows it, because null does not equal string.Empty.
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams28_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams28_IsHidden_ = false;
                }

                // String comparison by value: writing "2" over "2" stores nothing and raises
                // nothing, while writing "2" over "" stores and notifies, after the hidden flag
                // has already gone from true to false.
                if (this.numberSpaceTimeStreams[28] != value)
                {
                    this.numberSpaceTimeStreams[28] = value;
                    // Because the flag was assigned first, listeners receive
                    // NumberSpaceTimeStreams28_IsHidden_ before NumberSpaceTimeStreams28 when both
                    // change; a handler reacting to the flag alone still reads the old text at
                    // that moment.
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams28);
                }
            }
        }

        /// <summary>
        /// Reads slot 28 of numberSpaceTimeStreamsIsHidden, the same index the value uses in
        /// numberSpaceTimeStreams, so the value store and its flag store must be indexed alike for
        /// the pair to describe one user.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams28_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[28];
            }

            set
            {
                // Without this guard the value setter above, which assigns the flag on every
                // write, would raise a flag notification on every write as well.
                if (value != this.numberSpaceTimeStreamsIsHidden[28])
                {
                    this.numberSpaceTimeStreamsIsHidden[28] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams28_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 29's block runs in the order coding type, modulation type, coding rate, signal
        /// count, spatial streams, space-time streams, each value followed by its ..._IsHidden_
        /// flag.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType29
        {
            get
            {
                // Returned unchanged; coding type, signal count and stream counts skip the case
                // helpers that modulation type and coding rate go through.
                return this.codingType[29];
            }

            private set
            {
                // Example: writing "" sets CodingType29_IsHidden_ to true, then clears slot 29 and
                // notifies if it held text; writing "" a second time changes nothing and raises
                // nothing.
                if (value == string.Empty)
                {
                    this.CodingType29_IsHidden_ = true;
                }
                else
                {
                    this.CodingType29_IsHidden_ = false;
                }

                // The check compares against the store, not against the getter, so the value
                // written is kept exactly as given.
                if (this.codingType[29] != value)
                {
                    this.codingType[29] = value;
                    this.OnPropertyChanged(() => CodingType29);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType29_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[29];
            }

            set
            {
                if (value != this.codingTypeIsHidden[29])
                {
                    this.codingTypeIsHidden[29] = value;
                    this.OnPropertyChanged(() => CodingType29_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType29
        {
            get
            {
                // The getter returns ModulationTypeCase applied to the stored text, so what a
                // binding reads may differ from what was stored; the setter below still works on
                // the raw stored text.
                return ModulationTypeCase(this.modulationType[29]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType29_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType29_IsHidden_ = false;
                }

                // Comparison is on the raw text, not on the ModulationTypeCase result, so two
                // inputs that differ only in letter case count as a change and raise a
                // notification.
                if (this.modulationType[29] != value)
                {
                    this.modulationType[29] = value;
                    this.OnPropertyChanged(() => ModulationType29);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType29_IsHidden_
        {
            get
            {
                // Flag and value share index 29 in their respective modulation stores; hiding
                // depends only on the raw text being empty, not on what ModulationTypeCase
                // returns.
                return this.modulationTypeIsHidden[29];
            }

            set
            {
                if (value != this.modulationTypeIsHidden[29])
                {
                    this.modulationTypeIsHidden[29] = value;
                    this.OnPropertyChanged(() => ModulationType29_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate29
        {
            get
            {
                // The stored rate is upper-cased with the current culture before CodingRateCase
                // sees it, so the slot must hold a string, not null, whenever this property is
                // read.
                return CodingRateCase(this.codingRate[29].ToUpper());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate29_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate29_IsHidden_ = false;
                }

                // Raw comparison: storing "r1/2" after "R1/2" counts as a change and notifies,
                // although both reach CodingRateCase as "R1/2" through ToUpper.
                if (this.codingRate[29] != value)
                {
                    this.codingRate[29] = value;
                    this.OnPropertyChanged(() => CodingRate29);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate29_IsHidden_
        {
            get
            {
                // Visibility comes from the raw rate text, so a non-empty rate shows the field
                // whatever CodingRateCase later makes of it.
                return this.codingRateIsHidden[29];
            }

            set
            {
                if (value != this.codingRateIsHidden[29])
                {
                    this.codingRateIsHidden[29] = value;
                    this.OnPropertyChanged(() => CodingRate29_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The signal count is kept as text, not a number; "0" is non-empty and therefore shows the
        /// field, since only the empty string hides it.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals29
        {
            get
            {
                return this.numberSignals[29];
            }

            private set
            {
                // Whitespace counts as content here: " " is not string.Empty, so it leaves the
                // field visible.
                if (value == string.Empty)
                {
                    this.NumberSignals29_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals29_IsHidden_ = false;
                }

                if (this.numberSignals[29] != value)
                {
                    this.numberSignals[29] = value;
                    this.OnPropertyChanged(() => NumberSignals29);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals29_IsHidden_
        {
            get
            {
                // Same slot layout as the value: index 29 in numberSignalsIsHidden pairs with
                // index 29 in numberSignals.
                return this.numberSignalsIsHidden[29];
            }

            set
            {
                if (value != this.numberSignalsIsHidden[29])
                {
                    this.numberSignalsIsHidden[29] = value;
                    this.OnPropertyChanged(() => NumberSignals29_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 29's spatial-stream count, stored as text in slot 29 and returned as stored.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams29
        {
            get
            {
                return this.numberSpatialStreams[29];
            }

            private set
            {
                // The flag is assigned through its property rather than the store, so the flag's
                // own equality check and notification apply on each write.
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams29_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams29_IsHidden_ = false;
                }

                // When the text is unchanged, the only possible effect of this setter is the flag
                // assignment above, which itself stays silent unless visibility flips.
                if (this.numberSpatialStreams[29] != value)
                {
                    this.numberSpatialStreams[29] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams29);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams29_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[29];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[29])
                {
                    this.numberSpatialStreamsIsHidden[29] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams29_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 29's space-time stream count, kept separately from the spatial-stream count in its
        /// own store, each with its own visibility.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams29
        {
            get
            {
                return this.numberSpaceTimeStreams[29];
            }

            private set
            {
                if (value == string.Empty)
                {
                    // Emptiness, not the previous value, decides visibility: clearing the text
                    // hides the field, and any later non-empty write shows it again.
                    this.NumberSpaceTimeStreams29_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams29_IsHidden_ = false;
                }

                if (this.numberSpaceTimeStreams[29] != value)
                {
                    this.numberSpaceTimeStreams[29] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams29);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams29_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[29];
            }

            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[29])
                {
                    this.numberSpaceTimeStreamsIsHidden[29] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams29_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Start of user 30's block; every property in it must use index 30 in both its value and
        /// flag stores and name itself in OnPropertyChanged, or it would read, hide or notify
        /// another user's data.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType30
        {
            get
            {
                return this.codingType[30];
            }

            private set
            {
                // Example: writing "x" over "" first flips CodingType30_IsHidden_ from true to
                // false and notifies that flag, then stores "x" and notifies CodingType30.
                if (value == string.Empty)
                {
                    this.CodingType30_IsHidden_ = true;
                }
                else
                {
                    this.CodingType30_IsHidden_ = false;
                }

                if (this.codingType[30] != value)
                {
                    this.codingType[30] = value;
                    this.OnPropertyChanged(() => CodingType30);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType30_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[30];
            }

            set
            {
                if (value != this.codingTypeIsHidden[30])
                {
                    this.codingTypeIsHidden[30] = value;
                    this.OnPropertyChanged(() => CodingType30_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType30
        {
            get
            {
                // Case-adjusted on read through ModulationTypeCase; slot 30 itself keeps the text
                // exactly as written.
                return ModulationTypeCase(this.modulationType[30]);
            }

            private set 
            {
                if (value == string.Empty)
                {
                    this.ModulationType30_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType30_IsHidden_ = false;
                }

                // Raw comparison against slot 30; the hidden flag above has already been updated
                // whether or not this branch runs.
                if (this.modulationType[30] != value)
                {
                    this.modulationType[30] = value;
                    this.OnPropertyChanged(() => ModulationType30);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType30_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[30];
            }

            set
            {
                if (value != this.modulationTypeIsHidden[30])
                {
                    this.modulationTypeIsHidden[30] = value;
                    this.OnPropertyChanged(() => ModulationType30_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate30
        {
            get
            {
                // Same path as user 29: a stored "x" reaches CodingRateCase as "X", so stored
                // letter case never affects what the helper receives.
                return CodingRateCase(this.codingRate[30].ToUpper());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate30_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate30_IsHidden_ = false;
                }

                // A rewrite of the same raw rate stores nothing and raises no CodingRate30
                // notification.
                if (this.codingRate[30] != value)
                {
                    this.codingRate[30] = value;
                    this.OnPropertyChanged(() => CodingRate30);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate30_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[30];
            }

            set
            {
                if (value != this.codingRateIsHidden[30])
                {
                    this.codingRateIsHidden[30] = value;
                    this.OnPropertyChanged(() => CodingRate30_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 30's signal count, returned as stored without conversion.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals30
        {
            get
            {
                return this.numberSignals[30];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSignals30_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals30_IsHidden_ = false;
                }

                // Changing the count from "1" to "2" stores and notifies; the flag stays false and
                // raises nothing because both values are non-empty.
                if (this.numberSignals[30] != value)
                {
                    this.numberSignals[30] = value;
                    this.OnPropertyChanged(() => NumberSignals30);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals30_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[30];
            }

            set
            {
                if (value != this.numberSignalsIsHidden[30])
                {
                    this.numberSignalsIsHidden[30] = value;
                    this.OnPropertyChanged(() => NumberSignals30_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 30's spatial-stream count in slot 30 of numberSpatialStreams.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams30
        {
            get
            {
                return this.numberSpatialStreams[30];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams30_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams30_IsHidden_ = false;
                }

                // Going from "2" to "" takes two notifications in order: first the flag turns
                // true, then the value is cleared and announced.
                if (this.numberSpatialStreams[30] != value)
                {
                    this.numberSpatialStreams[30] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams30);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams30_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[30];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[30])
                {
                    this.numberSpatialStreamsIsHidden[30] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams30_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 30's space-time stream count, paired with NumberSpaceTimeStreams30_IsHidden_ below.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams30
        {
            get
            {
                return this.numberSpaceTimeStreams[30];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams30_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams30_IsHidden_ = false;
                }

                if (this.numberSpaceTimeStreams[30] != value)
                {
                    this.numberSpaceTimeStreams[30] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams30);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams30_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[30];
            }

            set
            {
                // Guard keeps repeated assignments of the same visibility silent.
                if (value != this.numberSpaceTimeStreamsIsHidden[30])
                {
                    this.numberSpaceTimeStreamsIsHidden[30] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams30_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Start of user 31's block, using index 31 in every store.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType31
        {
            get
            {
                return this.codingType[31];
            }

            private set
            {
                // An empty coding type hides the field before the value is compared or stored.
                if (value == string.Empty)
                {
                    this.CodingType31_IsHidden_ = true;
                }
                else
                {
                    this.CodingType31_IsHidden_ = false;
                }

                if (this.codingType[31] != value)
                {
                    this.codingType[31] = value;
                    this.OnPropertyChanged(() => CodingType31);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType31_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[31];
            }

            set
            {
                if (value != this.codingTypeIsHidden[31])
                {
                    this.codingTypeIsHidden[31] = value;
                    this.OnPropertyChanged(() => CodingType31_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType31
        {
            get
            {
                // Read through ModulationTypeCase; callers comparing this property to the stored
                // text should expect they may differ.
                return ModulationTypeCase(this.modulationType[31]);
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.ModulationType31_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType31_IsHidden_ = false;
                }

                // Slot 31 is compared as raw text, so a write that differs only in letter case
                // still triggers a notification.
                if (this.modulationType[31] != value)
                {
                    this.modulationType[31] = value;
                    this.OnPropertyChanged(() => ModulationType31);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType31_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[31];
            }

            set
            {
                if (value != this.modulationTypeIsHidden[31])
                {
                    this.modulationTypeIsHidden[31] = value;
                    this.OnPropertyChanged(() => ModulationType31_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate31
        {
            get
            {
                // Current-culture upper-casing precedes CodingRateCase, so the slot must not be
                // null when read.
                return CodingRateCase(this.codingRate[31].ToUpper());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate31_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate31_IsHidden_ = false;
                }

                // Example: slot 31 holds "" and "a" is written; the flag turns false, slot 31
                // becomes "a", and a later read passes "A" to CodingRateCase.
                if (this.codingRate[31] != value)
                {
                    this.codingRate[31] = value;
                    this.OnPropertyChanged(() => CodingRate31);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate31_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[31];
            }

            set
            {
                if (value != this.codingRateIsHidden[31])
                {
                    this.codingRateIsHidden[31] = value;
                    this.OnPropertyChanged(() => CodingRate31_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 31's signal count, kept as text; "0" still counts as content and shows the field.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals31
        {
            get
            {
                return this.numberSignals[31];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSignals31_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals31_IsHidden_ = false;
                }

                if (this.numberSignals[31] != value)
                {
                    this.numberSignals[31] = value;
                    this.OnPropertyChanged(() => NumberSignals31);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals31_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[31];
            }

            set
            {
                if (value != this.numberSignalsIsHidden[31])
                {
                    this.numberSignalsIsHidden[31] = value;
                    this.OnPropertyChanged(() => NumberSignals31_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 31's spatial-stream count, returned as stored.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams31
        {
            get
            {
                return this.numberSpatialStreams[31];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams31_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams31_IsHidden_ = false;
                }

                // The value store changes only when the text differs, so listeners on
                // NumberSpatialStreams31 see one event per actual change.
                if (this.numberSpatialStreams[31] != value)
                {
                    this.numberSpatialStreams[31] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams31);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams31_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[31];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[31])
                {
                    this.numberSpatialStreamsIsHidden[31] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams31_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 31's space-time stream count, slot 31 of numberSpaceTimeStreams.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams31
        {
            get
            {
                return this.numberSpaceTimeStreams[31];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams31_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams31_IsHidden_ = false;
                }

                // If the same text is written twice, the second write raises nothing for either
                // the value or the flag.
                if (this.numberSpaceTimeStreams[31] != value)
                {
                    this.numberSpaceTimeStreams[31] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams31);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams31_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[31];
            }

            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[31])
                {
                    this.numberSpaceTimeStreamsIsHidden[31] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams31_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Start of user 32's block, using index 32 in every store.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType32
        {
            get
            {
                return this.codingType[32];
            }

            private set
            {

                // Visibility is derived first, so a listener on CodingType32_IsHidden_ runs before
                // slot 32 receives the new text.
                if (value == string.Empty)
                {
                    this.CodingType32_IsHidden_ = true;
                }
                else
                {
                    this.CodingType32_IsHidden_ = false;
                }

                if (this.codingType[32] != value)
                {
                    this.codingType[32] = value;
                    this.OnPropertyChanged(() => CodingType32);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType32_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[32];
            }

            set
            {
                if (value != this.codingTypeIsHidden[32])
                {
                    this.codingTypeIsHidden[32] = value;
                    this.OnPropertyChanged(() => CodingType32_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType32
        {
            get
            {
                // ModulationTypeCase is applied on every read; slot 32 never stores its result.
                return ModulationTypeCase(this.modulationType[32]);
            }

            private set
            {

                if (value == string.Empty)
                {
                    this.ModulationType32_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType32_IsHidden_ = false;
                }

                // Raw comparison keeps exactly the written text in slot 32, whatever form
                // ModulationTypeCase later gives it.
                if (this.modulationType[32] != value)
                {
                    this.modulationType[32] = value;
                    this.OnPropertyChanged(() => ModulationType32);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType32_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[32];
            }

            set
            {
                if (value != this.modulationTypeIsHidden[32])
                {
                    this.modulationTypeIsHidden[32] = value;
                    this.OnPropertyChanged(() => ModulationType32_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate32
        {
            get
            {
                // Upper-cased with the current culture, then handed to CodingRateCase; a null slot
                // would make this read throw.
                return CodingRateCase(this.codingRate[32].ToUpper());
            }

            private set
            {

                if (value == string.Empty)
                {
                    this.CodingRate32_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate32_IsHidden_ = false;
                }

                // "R1/2" written over "r1/2" is still a change here and notifies, even though the
                // upper-cased read is identical.
                if (this.codingRate[32] != value)
                {
                    this.codingRate[32] = value;
                    this.OnPropertyChanged(() => CodingRate32);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate32_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[32];
            }

            set
            {
                if (value != this.codingRateIsHidden[32])
                {
                    this.codingRateIsHidden[32] = value;
                    this.OnPropertyChanged(() => CodingRate32_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 32's signal count; only the empty string hides it.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals32
        {
            get
            {
                return this.numberSignals[32];
            }

            private set
            {

                if (value == string.Empty)
                {
                    this.NumberSignals32_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals32_IsHidden_ = false;
                }

                // Unchanged text leaves slot 32 and its listeners untouched.
                if (this.numberSignals[32] != value)
                {
                    this.numberSignals[32] = value;
                    this.OnPropertyChanged(() => NumberSignals32);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSignals32_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden[32];
            }

            set
            {
                if (value != this.numberSignalsIsHidden[32])
                {
                    this.numberSignalsIsHidden[32] = value;
                    this.OnPropertyChanged(() => NumberSignals32_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 32's spatial-stream count, paired with NumberSpatialStreams32_IsHidden_ below.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams32
        {
            get
            {
                return this.numberSpatialStreams[32];
            }

            private set
            {

                if (value == string.Empty)
                {
                    this.NumberSpatialStreams32_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams32_IsHidden_ = false;
                }

                if (this.numberSpatialStreams[32] != value)
                {
                    this.numberSpatialStreams[32] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams32);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpatialStreams32_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden[32];
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden[32])
                {
                    this.numberSpatialStreamsIsHidden[32] = value;
                    this.OnPropertyChanged(() => NumberSpatialStreams32_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 32's space-time stream count in slot 32.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams32
        {
            get
            {
                return this.numberSpaceTimeStreams[32];
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams32_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams32_IsHidden_ = false;
                }

                // The flag was set before this check, so for a write from "" to "4" the flag's
                // event fires before this value's event.
                if (this.numberSpaceTimeStreams[32] != value)
                {
                    this.numberSpaceTimeStreams[32] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams32);
                }
            }
        }

        [DoNotDisplay]
        public bool NumberSpaceTimeStreams32_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden[32];
            }

            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[32])
                {
                    this.numberSpaceTimeStreamsIsHidden[32] = value;
                    this.OnPropertyChanged(() => NumberSpaceTimeStreams32_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Start of user 33's block, using index 33 in every store.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType33
        {
            get
            {
                return this.codingType[33];
            }

            private set
            {
                // Any non-empty text, even " ", makes CodingType33 visible.
                if (value == string.Empty)
                {
                    this.CodingType33_IsHidden_ = true;
                }
                else
                {
                    this.CodingType33_IsHidden_ = false;
                }

                if (this.codingType[33] != value)
                {
                    this.codingType[33] = value;
                    this.OnPropertyChanged(() => CodingType33);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingType33_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden[33];
            }

            set
            {
                if (value != this.codingTypeIsHidden[33])
                {
                    this.codingTypeIsHidden[33] = value;
                    this.OnPropertyChanged(() => CodingType33_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType33
        {
            get
            {
                // Passed through ModulationTypeCase on read, as for the other users.
                return ModulationTypeCase(this.modulationType[33]);
            }

            private set
            {

                if (value == string.Empty)
                {
                    this.ModulationType33_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType33_IsHidden_ = false;
                }

                // Raw comparison against slot 33; case-only differences still notify.
                if (this.modulationType[33] != value)
                {
                    this.modulationType[33] = value;
                    this.OnPropertyChanged(() => ModulationType33);
                }
            }
        }

        [DoNotDisplay]
        public bool ModulationType33_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden[33];
            }

            set
            {
                if (value != this.modulationTypeIsHidden[33])
                {
                    this.modulationTypeIsHidden[33] = value;
                    this.OnPropertyChanged(() => ModulationType33_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate33
        {
            get
            {
                // The stored rate is upper-cased before CodingRateCase, so "a" and "A" in slot 33
                // read back alike.
                return CodingRateCase(this.codingRate[33].ToUpper());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.CodingRate33_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate33_IsHidden_ = false;
                }

                // Stores and notifies only on a raw text change; the visibility flag was already
                // settled above.
                if (this.codingRate[33] != value)
                {
                    this.codingRate[33] = value;
                    this.OnPropertyChanged(() => CodingRate33);
                }
            }
        }

        [DoNotDisplay]
        public bool CodingRate33_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden[33];
            }

            set
            {
                if (value != this.codingRateIsHidden[33])
                {
                    this.codingRateIsHidden[33] = value;
                    this.OnPropertyChanged(() => CodingRate33_IsHidden_);
                }
            }
        }

        /// <summary>
        /// User 33's signal count, read as stored and hidden when empty.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals33
        {
            get
            {
                return this.numberSignals[33];
            }

            private set
            {
                // As elsewhere, null text sets the flag false, because only string.Empty hides the
                // field.
                if (value == string.Empty)
                {
                    this.NumberSignals33_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals33_IsHidden_ = false;
                }

                // "3" written over "3" leaves slot 33 alone and raises nothing, while "" written
                // over "3" hides the field first and then clears and announces the value.
                if (this.numberSignals[33] != value)
                {
                    this.numberSignals[33] = value;
                    this.OnPropertyChanged(() => NumberSignals33);
                }
            }
        }
    }
}
