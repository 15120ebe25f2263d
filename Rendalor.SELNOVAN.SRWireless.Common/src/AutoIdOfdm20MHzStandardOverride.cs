/*
 * Holds one WLAN OFDM 20 MHz auto-identify standard override for each of three carrier-frequency
 * bands: below 1 GHz, 1 to 4 GHz inclusive, and above 4 GHz. An instance is built either from an
 * array of short text codes, translated through a lookup table, or with every band set to auto.
 * Each band is exposed as a property whose setter raises PropertyChanged only when the stored
 * value actually changes.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;

    /// <summary>
    /// Stores override behaviour for 20MHz Auto Identify. 
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(AutoIdOfdm20MHzStandardOverrideTypeConverter))]
    public class AutoIdOfdm20MHzStandardOverride : INotifyPropertyChanged
    {
        /// <summary>
        /// The string-array constructor reads exactly this many entries. A shorter array, including
        /// an empty one, leaves every band at auto, and any entries past the third are ignored.
        /// </summary>
        internal const int NumberOfValues = 3;

        private WlanOfdmAutoId20MHzStandardOverride frequencyLessThan1GHz;
        private WlanOfdmAutoId20MHzStandardOverride frequencyBetween1GHzAnd4GHzInclusive;
        private WlanOfdmAutoId20MHzStandardOverride frequencyGreaterThan4GHz;

        /// <summary>
        /// Lookup uses the dictionary's default ordinal comparer, so matching is case-sensitive:
        /// "WLA" maps, but "wla" does not. Field initializers run before constructor bodies, so the
        /// table is ready when the constructor calls GetMappedStandard.
        /// </summary>
        private readonly Dictionary<string, WlanOfdmAutoId20MHzStandardOverride> standardMapping = 
            new Dictionary<string, WlanOfdmAutoId20MHzStandardOverride>
                { { "AUTO", WlanOfdmAutoId20MHzStandardOverride.auto },
                  { "WLA", WlanOfdmAutoId20MHzStandardOverride.wlan80211a },
                  { "WLG", WlanOfdmAutoId20MHzStandardOverride.wlan80211g },
                  { "WLP", WlanOfdmAutoId20MHzStandardOverride.wlan80211p } };

        public AutoIdOfdm20MHzStandardOverride(string[] values)
        {
            // A null array throws here. Codes are positional: for example, {"WLA", "AUTO", "WLP"}
            // gives 802.11a below 1 GHz, auto from 1 to 4 GHz and 802.11p above 4 GHz.
            if (values.Length >= NumberOfValues)
            {
                this.FrequencyLessThan1GHz = this.GetMappedStandard(values[0]);
                this.FrequencyBetween1GHzAnd4GHzInclusive = this.GetMappedStandard(values[1]);
                this.FrequencyGreaterThan4GHz = this.GetMappedStandard(values[2]);
            }
            else
            {
                this.FrequencyLessThan1GHz = WlanOfdmAutoId20MHzStandardOverride.auto;
                this.FrequencyBetween1GHzAnd4GHzInclusive = WlanOfdmAutoId20MHzStandardOverride.auto;
                this.FrequencyGreaterThan4GHz = WlanOfdmAutoId20MHzStandardOverride.auto;
            }
        }

        public AutoIdOfdm20MHzStandardOverride()
        {
            this.FrequencyLessThan1GHz = WlanOfdmAutoId20MHzStandardOverride.auto;
            this.FrequencyBetween1GHzAnd4GHzInclusive = WlanOfdmAutoId20MHzStandardOverride.auto;
            this.FrequencyGreaterThan4GHz = WlanOfdmAutoId20MHzStandardOverride.auto;
        }

        /// <summary>
        /// Starts with an empty handler. The handlers are not serialized, so after deserialization
        /// the event is null until something subscribes.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public WlanOfdmAutoId20MHzStandardOverride FrequencyLessThan1GHz
        {
            get
            {
                return this.frequencyLessThan1GHz;
            }

            set
            {
                // Assigning the current value again, such as auto over auto, stores nothing and
                // raises no event.
                if (value != this.frequencyLessThan1GHz)
                {
                    this.frequencyLessThan1GHz = value;
                    this.OnPropertyChanged(nameof(this.FrequencyLessThan1GHz));
                }
            }
        }

        public WlanOfdmAutoId20MHzStandardOverride FrequencyBetween1GHzAnd4GHzInclusive
        {
            get
            {
                return this.frequencyBetween1GHzAnd4GHzInclusive;
            }

            set
            {
                if (value != this.frequencyBetween1GHzAnd4GHzInclusive)
                {
                    this.frequencyBetween1GHzAnd4GHzInclusive = value;
                    this.OnPropertyChanged(nameof(this.FrequencyBetween1GHzAnd4GHzInclusive));
                }
            }
        }

        public WlanOfdmAutoId20MHzStandardOverride FrequencyGreaterThan4GHz
        {
            get
            {
                return this.frequencyGreaterThan4GHz;
            }

            set
            {
                if (value != this.frequencyGreaterThan4GHz)
                {
                    this.frequencyGreaterThan4GHz = value;
                    this.OnPropertyChanged(nameof(this.FrequencyGreaterThan4GHz));
                }
            }
        }

        /// <summary>
        /// A recognised code returns its mapped value, and a null code makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        private WlanOfdmAutoId20MHzStandardOverride GetMappedStandard(string standard)
        {
            WlanOfdmAutoId20MHzStandardOverride returnValue = WlanOfdmAutoId20MHzStandardOverride.auto;
            this.standardMapping.TryGetValue(standard, out returnValue);
            return returnValue;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call lets the setters run even when no handler is attached.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
