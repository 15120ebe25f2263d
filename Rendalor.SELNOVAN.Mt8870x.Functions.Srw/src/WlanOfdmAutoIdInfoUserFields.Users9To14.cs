/*
 * Exposes per-user fields for users 9 through 14 as bindable string properties, each paired with a
 * boolean flag that tracks whether its text is empty. Each value property reads and writes one
 * slot of a shared per-field array at the user's index, and each flag property does the same in a
 * parallel flag array, so the index in a property's name and the index in its code must match. A
 * value setter first sets its flag (true exactly when the new text equals string.Empty), then
 * stores the text and raises a change notification only if the stored entry differed. Value
 * setters are private, so only this class writes readings, while flag setters are public and also
 * notify only on a real change. ModulationType and CodingRate getters pass the stored raw text
 * through ModulationTypeCase and CodingRateCase, so what is read back can differ from what was
 * written.
 */
using System;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanOfdmAutoIdInfoUserFields : BindableObject
    {
        /// <summary>
        /// In this part, index 9 starts at the signal count, indices 10 to 13 each carry six
        /// fields, and index 14 stops after the modulation type. Each property below must use its
        /// own index in both the value array and the flag array.
        /// </summary>
        [ReNaming(DisplayedText="# Signals")]
        public string NumberSignals9
        {
            // Returns the raw stored text with no mapping. An empty entry reads back as empty,
            // because hiding is signalled only through the paired flag.
            get { return numberSignals[9]; }
            // Private, so only this class writes the value. The paired flag is public and can
            // still be set on its own.
            private set
            {
                // The flag is refreshed on every assignment, even when the text is unchanged, and
                // before the value notification fires, so a listener reacting to NumberSignals9
                // already sees the new flag. A null value is not equal to string.Empty, so it
                // clears the flag.
                if (value == string.Empty) NumberSignals9_IsHidden_ = true;
                else NumberSignals9_IsHidden_ = false;
                // Example: with "2" stored, assigning "2" again sets the flag to false (already
                // false, so no event) and skips this block, so nothing is raised. Assigning ""
                // instead raises the flag event first and then the value event.
                if (numberSignals[9] != value)
                {
                    numberSignals[9] = value;
                    // The lambda names the property in code rather than as a string literal, so
                    // the compiler checks the name if the property is renamed.
                    OnPropertyChanged(() => this.NumberSignals9);
                }
            }
        }
        /// <summary>
        /// Flag for NumberSignals9, driven by that property's setter but also writable from
        /// outside.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals9_IsHidden_
        {
            // Reads slot 9 of the signal-count flag array, the same slot the value setter above
            // writes through this property.
            get { return numberSignalsIsHidden[9]; }
            set
            {
                // The inequality guard keeps repeated writes of the same state silent, which lets
                // value setters call this on every assignment without flooding listeners.
                if (value != this.numberSignalsIsHidden[9])
                {
                    this.numberSignalsIsHidden[9] = value;
                    OnPropertyChanged(() => this.NumberSignals9_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Same pattern as the signal count, applied to slot 9 of the spatial-stream arrays.
        /// </summary>
        [ReNaming(DisplayedText="# Spatial Streams")]
        public string NumberSpatialStreams9
        {
            get { return numberSpatialStreams[9]; }
            private set
            {
                // Empty text hides the field, and any other text, null included, shows it.
                if (value == string.Empty) NumberSpatialStreams9_IsHidden_ = true;
                else NumberSpatialStreams9_IsHidden_ = false;
                // String != is an ordinal comparison, so "1" and " 1" count as different and both
                // raise a notification.
                if (numberSpatialStreams[9] != value)
                {
                    numberSpatialStreams[9] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams9);
                }
            }
        }
        /// <summary>
        /// Slot 9 of the spatial-stream flag array, which must stay aligned with
        /// NumberSpatialStreams9's value slot.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams9_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[9]; }
            set
            {
                // Only a real switch between shown and hidden raises a notification.
                if (value != this.numberSpatialStreamsIsHidden[9])
                {
                    this.numberSpatialStreamsIsHidden[9] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams9_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Space-time stream count for user 9, stored and read back as raw text.
        /// </summary>
        [ReNaming(DisplayedText="# Space-time Streams")]
        public string NumberSpaceTimeStreams9
        {
            get { return numberSpaceTimeStreams[9]; }
            private set
            {
                // Example: after "2", assigning "" sets the flag to true (flag event), then stores
                // "" and raises the value event. Assigning "" a second time raises nothing.
                if (value == string.Empty) NumberSpaceTimeStreams9_IsHidden_ = true;
                else NumberSpaceTimeStreams9_IsHidden_ = false;
                if (numberSpaceTimeStreams[9] != value)
                {
                    numberSpaceTimeStreams[9] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams9);
                }
            }
        }
        /// <summary>
        /// Flag slot 9 for space-time streams, kept in step by the setter above.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams9_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[9]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[9])
                {
                    this.numberSpaceTimeStreamsIsHidden[9] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams9_IsHidden_);
                }
            }
        }
        /// <summary>
        /// From index 10 on, each user gets coding type, modulation type and coding rate ahead of
        /// the three count fields. The same six-field group repeats at 11, 12 and 13.
        /// </summary>
        [ReNaming(DisplayedText="Coding Type")]
        public string CodingType10
        {
            // Read back exactly as stored, unlike the modulation type and coding rate that follow.
            get { return codingType[10]; }
            private set
            {
                // The flag for coding type 10 follows the same empty-text rule as the counts.
                if (value == string.Empty) CodingType10_IsHidden_ = true;
                else CodingType10_IsHidden_ = false;
                if (codingType[10] != value)
                {
                    codingType[10] = value;
                    OnPropertyChanged(() => this.CodingType10);
                }
            }
        }
        /// <summary>
        /// Flag slot 10 of the coding-type flag array.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType10_IsHidden_
        {
            get { return codingTypeIsHidden[10]; }
            set
            {
                if (value != this.codingTypeIsHidden[10])
                {
                    this.codingTypeIsHidden[10] = value;
                    OnPropertyChanged(() => this.CodingType10_IsHidden_);
                }
            }
        }
        /// <summary>
        /// The modulation type is stored raw but displayed through ModulationTypeCase.
        /// </summary>
        [ReNaming(DisplayedText="Modulation Type")]
        public string ModulationType10
        {
            get {
                string typeString = string.Empty;
                // The mapping runs on every read, so the array keeps the raw text and the display
                // form is never cached.
                return ModulationTypeCase(modulationType[10]); }
            private set
            {
                // Whether the field is hidden depends on the raw input being empty, not on what
                // ModulationTypeCase would return for it.
                if (value == string.Empty) ModulationType10_IsHidden_ = true;
                else ModulationType10_IsHidden_ = false;
                // This compares the new raw text with the stored raw text, not with the mapped
                // result the getter returns. So two raw values that map to the same display text
                // still raise a notification when one replaces the other.
                if (modulationType[10] != value)
                {
                    modulationType[10] = value;
                    OnPropertyChanged(() => this.ModulationType10);
                }
            }
        }
        /// <summary>
        /// Flag slot 10 for modulation type, set from the raw input above.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType10_IsHidden_
        {
            get { return modulationTypeIsHidden[10]; }
            set
            {
                if (value != this.modulationTypeIsHidden[10])
                {
                    this.modulationTypeIsHidden[10] = value;
                    OnPropertyChanged(() => this.ModulationType10_IsHidden_);
                }
            }
        }
        /// <summary>
        /// The coding rate is stored raw, then upper-cased and mapped when it is read.
        /// </summary>
        [ReNaming(DisplayedText="Coding Rate")]
        public string CodingRate10
        {
            // ToUpper runs before CodingRateCase, so stored "abc" and "ABC" reach the mapping as
            // the same "ABC". The parameterless ToUpper uses the current culture's casing rules.
            get { return CodingRateCase(codingRate[10].ToUpper()); }
            private set
            {
                if (value == string.Empty) CodingRate10_IsHidden_ = true;
                else CodingRate10_IsHidden_ = false;
                // Because this compares raw text, replacing "abc" with "ABC" raises a notification
                // even though the getter returns the same result for both.
                if (codingRate[10] != value)
                {
                    codingRate[10] = value;
                    OnPropertyChanged(() => this.CodingRate10);
                }
            }
        }
        /// <summary>
        /// Flag slot 10 for coding rate.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate10_IsHidden_
        {
            get { return codingRateIsHidden[10]; }
            set
            {
                if (value != this.codingRateIsHidden[10])
                {
                    this.codingRateIsHidden[10] = value;
                    OnPropertyChanged(() => this.CodingRate10_IsHidden_);
                }
            }
        }
        /// <summary>
        /// User 10's counts use the same three arrays as user 9, one slot higher. Copying a block
        /// for another user means changing every index in it, in both value and flag.
        /// </summary>
        [ReNaming(DisplayedText="# Signals")]
        public string NumberSignals10
        {
            get { return numberSignals[10]; }
            private set
            {
                // An empty signal count for user 10 hides only this field, not the other fields of
                // the same user.
                if (value == string.Empty) NumberSignals10_IsHidden_ = true;
                else NumberSignals10_IsHidden_ = false;
                if (numberSignals[10] != value)
                {
                    numberSignals[10] = value;
                    OnPropertyChanged(() => this.NumberSignals10);
                }
            }
        }
        /// <summary>
        /// Flag slot 10 for the signal count.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals10_IsHidden_
        {
            get { return numberSignalsIsHidden[10]; }
            set
            {
                if (value != this.numberSignalsIsHidden[10])
                {
                    this.numberSignalsIsHidden[10] = value;
                    OnPropertyChanged(() => this.NumberSignals10_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Spatial-stream count at slot 10.
        /// </summary>
        [ReNaming(DisplayedText="# Spatial Streams")]
        public string NumberSpatialStreams10
        {
            get { return numberSpatialStreams[10]; }
            private set
            {
                if (value == string.Empty) NumberSpatialStreams10_IsHidden_ = true;
                else NumberSpatialStreams10_IsHidden_ = false;
                // The value notification is raised only after the new text is stored, so a handler
                // reading NumberSpatialStreams10 gets the new value.
                if (numberSpatialStreams[10] != value)
                {
                    numberSpatialStreams[10] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams10);
                }
            }
        }
        /// <summary>
        /// Flag slot 10 for spatial streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams10_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[10]; }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[10])
                {
                    this.numberSpatialStreamsIsHidden[10] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams10_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Space-time stream count at slot 10.
        /// </summary>
        [ReNaming(DisplayedText="# Space-time Streams")]
        public string NumberSpaceTimeStreams10
        {
            get { return numberSpaceTimeStreams[10]; }
            private set
            {
                // Example: assigning null after "" clears the flag (flag event), then stores null
                // and raises the value event.
                if (value == string.Empty) NumberSpaceTimeStreams10_IsHidden_ = true;
                else NumberSpaceTimeStreams10_IsHidden_ = false;
                if (numberSpaceTimeStreams[10] != value)
                {
                    numberSpaceTimeStreams[10] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams10);
                }
            }
        }
        /// <summary>
        /// Flag slot 10 for space-time streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams10_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[10]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[10])
                {
                    this.numberSpaceTimeStreamsIsHidden[10] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams10_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Group for user 11: the same six fields, each at index 11.
        /// </summary>
        [ReNaming(DisplayedText="Coding Type")]
        public string CodingType11
        {
            get { return codingType[11]; }
            private set
            {
                // Empty coding type hides this field only.
                if (value == string.Empty) CodingType11_IsHidden_ = true;
                else CodingType11_IsHidden_ = false;
                if (codingType[11] != value)
                {
                    codingType[11] = value;
                    OnPropertyChanged(() => this.CodingType11);
                }
            }
        }
        /// <summary>
        /// Flag slot 11 for coding type.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType11_IsHidden_
        {
            get { return codingTypeIsHidden[11]; }
            set
            {
                if (value != this.codingTypeIsHidden[11])
                {
                    this.codingTypeIsHidden[11] = value;
                    OnPropertyChanged(() => this.CodingType11_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Modulation type for user 11, mapped on read.
        /// </summary>
        [ReNaming(DisplayedText="Modulation Type")]
        public string ModulationType11
        {
            get {
                string typeString = string.Empty;
                // As for user 10, slot 11 keeps the raw text and the mapping is applied on each
                // read.
                return ModulationTypeCase(modulationType[11]); }
            private set
            {
                if (value == string.Empty) ModulationType11_IsHidden_ = true;
                else ModulationType11_IsHidden_ = false;
                // Raw-to-raw comparison, so the notification follows changes in stored text, not
                // in displayed text.
                if (modulationType[11] != value)
                {
                    modulationType[11] = value;
                    OnPropertyChanged(() => this.ModulationType11);
                }
            }
        }
        /// <summary>
        /// Flag slot 11 for modulation type.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType11_IsHidden_
        {
            get { return modulationTypeIsHidden[11]; }
            set
            {
                if (value != this.modulationTypeIsHidden[11])
                {
                    this.modulationTypeIsHidden[11] = value;
                    OnPropertyChanged(() => this.ModulationType11_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Coding rate for user 11.
        /// </summary>
        [ReNaming(DisplayedText="Coding Rate")]
        public string CodingRate11
        {
            // ToUpper is called directly on the stored slot, so the slot must hold a string, not
            // null, whenever this getter is read.
            get { return CodingRateCase(codingRate[11].ToUpper()); }
            private set
            {
                if (value == string.Empty) CodingRate11_IsHidden_ = true;
                else CodingRate11_IsHidden_ = false;
                // A case-only change in the raw text still counts as a change here.
                if (codingRate[11] != value)
                {
                    codingRate[11] = value;
                    OnPropertyChanged(() => this.CodingRate11);
                }
            }
        }
        /// <summary>
        /// Flag slot 11 for coding rate.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate11_IsHidden_
        {
            get { return codingRateIsHidden[11]; }
            set
            {
                if (value != this.codingRateIsHidden[11])
                {
                    this.codingRateIsHidden[11] = value;
                    OnPropertyChanged(() => this.CodingRate11_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Signal count for user 11.
        /// </summary>
        [ReNaming(DisplayedText="# Signals")]
        public string NumberSignals11
        {
            get { return numberSignals[11]; }
            private set
            {
                // The flag is written before the equality check, so it is recomputed even when the
                // text repeats.
                if (value == string.Empty) NumberSignals11_IsHidden_ = true;
                else NumberSignals11_IsHidden_ = false;
                if (numberSignals[11] != value)
                {
                    numberSignals[11] = value;
                    OnPropertyChanged(() => this.NumberSignals11);
                }
            }
        }
        /// <summary>
        /// Flag slot 11 for the signal count.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals11_IsHidden_
        {
            get { return numberSignalsIsHidden[11]; }
            set
            {
                if (value != this.numberSignalsIsHidden[11])
                {
                    this.numberSignalsIsHidden[11] = value;
                    OnPropertyChanged(() => this.NumberSignals11_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Spatial-stream count for user 11.
        /// </summary>
        [ReNaming(DisplayedText="# Spatial Streams")]
        public string NumberSpatialStreams11
        {
            get { return numberSpatialStreams[11]; }
            private set
            {
                // Only exact string.Empty hides the field; whitespace such as " " keeps it shown.
                if (value == string.Empty) NumberSpatialStreams11_IsHidden_ = true;
                else NumberSpatialStreams11_IsHidden_ = false;
                if (numberSpatialStreams[11] != value)
                {
                    numberSpatialStreams[11] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams11);
                }
            }
        }
        /// <summary>
        /// Flag slot 11 for spatial streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams11_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[11]; }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[11])
                {
                    this.numberSpatialStreamsIsHidden[11] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams11_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Space-time stream count for user 11.
        /// </summary>
        [ReNaming(DisplayedText="# Space-time Streams")]
        public string NumberSpaceTimeStreams11
        {
            get { return numberSpaceTimeStreams[11]; }
            private set
            {
                // Hides on empty text before storing it.
                if (value == string.Empty) NumberSpaceTimeStreams11_IsHidden_ = true;
                else NumberSpaceTimeStreams11_IsHidden_ = false;
                if (numberSpaceTimeStreams[11] != value)
                {
                    numberSpaceTimeStreams[11] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams11);
                }
            }
        }
        /// <summary>
        /// Flag slot 11 for space-time streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams11_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[11]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[11])
                {
                    this.numberSpaceTimeStreamsIsHidden[11] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams11_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Group for user 12: the same six fields at index 12.
        /// </summary>
        [ReNaming(DisplayedText="Coding Type")]
        public string CodingType12
        {
            get { return codingType[12]; }
            private set
            {
                // Empty coding type for user 12 sets its flag.
                if (value == string.Empty) CodingType12_IsHidden_ = true;
                else CodingType12_IsHidden_ = false;
                if (codingType[12] != value)
                {
                    codingType[12] = value;
                    OnPropertyChanged(() => this.CodingType12);
                }
            }
        }
        /// <summary>
        /// Flag slot 12 for coding type.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType12_IsHidden_
        {
            get { return codingTypeIsHidden[12]; }
            set
            {
                if (value != this.codingTypeIsHidden[12])
                {
                    this.codingTypeIsHidden[12] = value;
                    OnPropertyChanged(() => this.CodingType12_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Modulation type for user 12.
        /// </summary>
        [ReNaming(DisplayedText="Modulation Type")]
        public string ModulationType12
        {
            get {
                string typeString = string.Empty;
                // Slot 12 holds the raw text, and ModulationTypeCase produces the display form.
                return ModulationTypeCase(modulationType[12]); }
            private set
            {
                if (value == string.Empty) ModulationType12_IsHidden_ = true;
                else ModulationType12_IsHidden_ = false;
                // Compared in raw form against slot 12.
                if (modulationType[12] != value)
                {
                    modulationType[12] = value;
                    OnPropertyChanged(() => this.ModulationType12);
                }
            }
        }
        /// <summary>
        /// Flag slot 12 for modulation type.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType12_IsHidden_
        {
            get { return modulationTypeIsHidden[12]; }
            set
            {
                if (value != this.modulationTypeIsHidden[12])
                {
                    this.modulationTypeIsHidden[12] = value;
                    OnPropertyChanged(() => this.ModulationType12_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Coding rate for user 12.
        /// </summary>
        [ReNaming(DisplayedText="Coding Rate")]
        public string CodingRate12
        {
            // Upper-cased with current-culture rules before mapping, so the slot must not be null
            // when read.
            get { return CodingRateCase(codingRate[12].ToUpper()); }
            private set
            {
                if (value == string.Empty) CodingRate12_IsHidden_ = true;
                else CodingRate12_IsHidden_ = false;
                // The stored raw case is what is compared, not the upper-cased form.
                if (codingRate[12] != value)
                {
                    codingRate[12] = value;
                    OnPropertyChanged(() => this.CodingRate12);
                }
            }
        }
        /// <summary>
        /// Flag slot 12 for coding rate.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate12_IsHidden_
        {
            get { return codingRateIsHidden[12]; }
            set
            {
                if (value != this.codingRateIsHidden[12])
                {
                    this.codingRateIsHidden[12] = value;
                    OnPropertyChanged(() => this.CodingRate12_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Signal count for user 12.
        /// </summary>
        [ReNaming(DisplayedText="# Signals")]
        public string NumberSignals12
        {
            get { return numberSignals[12]; }
            private set
            {
                // Example: "" sets the flag to true, and "1" afterwards sets it back to false,
                // each with one flag event.
                if (value == string.Empty) NumberSignals12_IsHidden_ = true;
                else NumberSignals12_IsHidden_ = false;
                if (numberSignals[12] != value)
                {
                    numberSignals[12] = value;
                    OnPropertyChanged(() => this.NumberSignals12);
                }
            }
        }
        /// <summary>
        /// Flag slot 12 for the signal count.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals12_IsHidden_
        {
            get { return numberSignalsIsHidden[12]; }
            set
            {
                if (value != this.numberSignalsIsHidden[12])
                {
                    this.numberSignalsIsHidden[12] = value;
                    OnPropertyChanged(() => this.NumberSignals12_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Spatial-stream count for user 12.
        /// </summary>
        [ReNaming(DisplayedText="# Spatial Streams")]
        public string NumberSpatialStreams12
        {
            get { return numberSpatialStreams[12]; }
            private set
            {
                // Empty text hides, and any other text shows.
                if (value == string.Empty) NumberSpatialStreams12_IsHidden_ = true;
                else NumberSpatialStreams12_IsHidden_ = false;
                if (numberSpatialStreams[12] != value)
                {
                    numberSpatialStreams[12] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams12);
                }
            }
        }
        /// <summary>
        /// Flag slot 12 for spatial streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams12_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[12]; }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[12])
                {
                    this.numberSpatialStreamsIsHidden[12] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams12_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Space-time stream count for user 12.
        /// </summary>
        [ReNaming(DisplayedText="# Space-time Streams")]
        public string NumberSpaceTimeStreams12
        {
            get { return numberSpaceTimeStreams[12]; }
            private set
            {
                // The flag update comes before the value update, as in every setter here.
                if (value == string.Empty) NumberSpaceTimeStreams12_IsHidden_ = true;
                else NumberSpaceTimeStreams12_IsHidden_ = false;
                if (numberSpaceTimeStreams[12] != value)
                {
                    numberSpaceTimeStreams[12] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams12);
                }
            }
        }
        /// <summary>
        /// Flag slot 12 for space-time streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams12_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[12]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[12])
                {
                    this.numberSpaceTimeStreamsIsHidden[12] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams12_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Group for user 13: the same six fields at index 13.
        /// </summary>
        [ReNaming(DisplayedText="Coding Type")]
        public string CodingType13
        {
            get { return codingType[13]; }
            private set
            {
                // Empty coding type for user 13 sets its flag.
                if (value == string.Empty) CodingType13_IsHidden_ = true;
                else CodingType13_IsHidden_ = false;
                if (codingType[13] != value)
                {
                    codingType[13] = value;
                    OnPropertyChanged(() => this.CodingType13);
                }
            }
        }
        /// <summary>
        /// Flag slot 13 for coding type.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType13_IsHidden_
        {
            get { return codingTypeIsHidden[13]; }
            set
            {
                if (value != this.codingTypeIsHidden[13])
                {
                    this.codingTypeIsHidden[13] = value;
                    OnPropertyChanged(() => this.CodingType13_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Modulation type for user 13.
        /// </summary>
        [ReNaming(DisplayedText="Modulation Type")]
        public string ModulationType13
        {
            get {
                string typeString = string.Empty;
                // Mapped on every read from raw slot 13.
                return ModulationTypeCase(modulationType[13]); }
            private set
            {
                if (value == string.Empty) ModulationType13_IsHidden_ = true;
                else ModulationType13_IsHidden_ = false;
                // Raw comparison against slot 13.
                if (modulationType[13] != value)
                {
                    modulationType[13] = value;
                    OnPropertyChanged(() => this.ModulationType13);
                }
            }
        }
        /// <summary>
        /// Flag slot 13 for modulation type.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType13_IsHidden_
        {
            get { return modulationTypeIsHidden[13]; }
            set
            {
                if (value != this.modulationTypeIsHidden[13])
                {
                    this.modulationTypeIsHidden[13] = value;
                    OnPropertyChanged(() => this.ModulationType13_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Coding rate for user 13.
        /// </summary>
        [ReNaming(DisplayedText="Coding Rate")]
        public string CodingRate13
        {
            // Upper-cased and then mapped, so the slot must hold a non-null string whenever this
            // is read.
            get { return CodingRateCase(codingRate[13].ToUpper()); }
            private set
            {
                if (value == string.Empty) CodingRate13_IsHidden_ = true;
                else CodingRate13_IsHidden_ = false;
                // A raw case change alone raises the value notification.
                if (codingRate[13] != value)
                {
                    codingRate[13] = value;
                    OnPropertyChanged(() => this.CodingRate13);
                }
            }
        }
        /// <summary>
        /// Flag slot 13 for coding rate.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate13_IsHidden_
        {
            get { return codingRateIsHidden[13]; }
            set
            {
                if (value != this.codingRateIsHidden[13])
                {
                    this.codingRateIsHidden[13] = value;
                    OnPropertyChanged(() => this.CodingRate13_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Signal count for user 13.
        /// </summary>
        [ReNaming(DisplayedText="# Signals")]
        public string NumberSignals13
        {
            get { return numberSignals[13]; }
            private set
            {
                // Null clears the flag, since it is not string.Empty.
                if (value == string.Empty) NumberSignals13_IsHidden_ = true;
                else NumberSignals13_IsHidden_ = false;
                if (numberSignals[13] != value)
                {
                    numberSignals[13] = value;
                    OnPropertyChanged(() => this.NumberSignals13);
                }
            }
        }
        /// <summary>
        /// Flag slot 13 for the signal count.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals13_IsHidden_
        {
            get { return numberSignalsIsHidden[13]; }
            set
            {
                if (value != this.numberSignalsIsHidden[13])
                {
                    this.numberSignalsIsHidden[13] = value;
                    OnPropertyChanged(() => this.NumberSignals13_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Spatial-stream count for user 13.
        /// </summary>
        [ReNaming(DisplayedText="# Spatial Streams")]
        public string NumberSpatialStreams13
        {
            get { return numberSpatialStreams[13]; }
            private set
            {
                // The flag follows whether the text is empty.
                if (value == string.Empty) NumberSpatialStreams13_IsHidden_ = true;
                else NumberSpatialStreams13_IsHidden_ = false;
                if (numberSpatialStreams[13] != value)
                {
                    numberSpatialStreams[13] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams13);
                }
            }
        }
        /// <summary>
        /// Flag slot 13 for spatial streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams13_IsHidden_
        {
            get { return numberSpatialStreamsIsHidden[13]; }
            set
            {
                if (value != this.numberSpatialStreamsIsHidden[13])
                {
                    this.numberSpatialStreamsIsHidden[13] = value;
                    OnPropertyChanged(() => this.NumberSpatialStreams13_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Space-time stream count for user 13.
        /// </summary>
        [ReNaming(DisplayedText="# Space-time Streams")]
        public string NumberSpaceTimeStreams13
        {
            get { return numberSpaceTimeStreams[13]; }
            private set
            {
                // Hides before storing, as the other setters do.
                if (value == string.Empty) NumberSpaceTimeStreams13_IsHidden_ = true;
                else NumberSpaceTimeStreams13_IsHidden_ = false;
                if (numberSpaceTimeStreams[13] != value)
                {
                    numberSpaceTimeStreams[13] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams13);
                }
            }
        }
        /// <summary>
        /// Flag slot 13 for space-time streams.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams13_IsHidden_
        {
            get { return numberSpaceTimeStreamsIsHidden[13]; }
            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden[13])
                {
                    this.numberSpaceTimeStreamsIsHidden[13] = value;
                    OnPropertyChanged(() => this.NumberSpaceTimeStreams13_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Index 14 in this part has only coding type and modulation type, each with its flag.
        /// </summary>
        [ReNaming(DisplayedText="Coding Type")]
        public string CodingType14
        {
            get { return codingType[14]; }
            private set
            {
                // Empty coding type for user 14 sets its flag.
                if (value == string.Empty) CodingType14_IsHidden_ = true;
                else CodingType14_IsHidden_ = false;
                if (codingType[14] != value)
                {
                    codingType[14] = value;
                    OnPropertyChanged(() => this.CodingType14);
                }
            }
        }
        /// <summary>
        /// Flag slot 14 for coding type.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType14_IsHidden_
        {
            get { return codingTypeIsHidden[14]; }
            set
            {
                if (value != this.codingTypeIsHidden[14])
                {
                    this.codingTypeIsHidden[14] = value;
                    OnPropertyChanged(() => this.CodingType14_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Modulation type for user 14, mapped through ModulationTypeCase when read.
        /// </summary>
        [ReNaming(DisplayedText="Modulation Type")]
        public string ModulationType14
        {
            get {
                string typeString = string.Empty;
                // Reads raw slot 14 and maps it on each access.
                return ModulationTypeCase(modulationType[14]); }
            private set
            {
                // Hiding follows the raw input, not the mapped display text.
                if (value == string.Empty) ModulationType14_IsHidden_ = true;
                else ModulationType14_IsHidden_ = false;
                // Raw comparison, so the notification follows changes in slot 14's stored text.
                if (modulationType[14] != value)
                {
                    modulationType[14] = value;
                    OnPropertyChanged(() => this.ModulationType14);
                }
            }
        }
        /// <summary>
        /// Flag slot 14 for modulation type, the last flag in this part.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType14_IsHidden_
        {
            get { return modulationTypeIsHidden[14]; }
            set
            {
                // As with every flag, only an actual change in slot 14 raises the flag
                // notification.
                if (value != this.modulationTypeIsHidden[14])
                {
                    this.modulationTypeIsHidden[14] = value;
                    OnPropertyChanged(() => this.ModulationType14_IsHidden_);
                }
            }
        }
    }
}
