/*
 * Keeps a WLAN segment's modulation scheme in step with its settings and can append the HE MU
 * per-resource-unit measurements. Concrete subclasses supply the scheme through
 * GetModulationScheme, which is re-evaluated after the base class has read or applied settings.
 * The stored value is excluded from XML and serialization and rebuilt on each refresh.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public abstract class Wlan80211xSegment : CapturePacketSegment
    {
        [NonSerialized]
        WlanModulationScheme _ModulationScheme;
        [XmlIgnore, DoNotDisplay]
        public WlanModulationScheme ModulationScheme
        {
            get { return _ModulationScheme; }
            protected set
            {
                // Notifies only on a real change, so refreshing with the same scheme raises no
                // property event.
                if (_ModulationScheme != value)
                {
                    _ModulationScheme = value;
                    OnPropertyChanged(() => ModulationScheme);
                }
            }
        }

        internal Wlan80211xSegment() { }
        internal Wlan80211xSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container, true) { }

        public override void ReadSettings()
        {
            base.ReadSettings();
            // Runs after the base call, so the scheme is derived from the settings the base has
            // just read.
            ModulationScheme = GetModulationScheme();
        }

        public override void ApplySettings(bool forceUpdate)
        {
            base.ApplySettings(forceUpdate);
            // Recomputed after applying, so the exposed scheme matches the applied settings.
            ModulationScheme = GetModulationScheme();
        }

        /// <summary>
        /// Subclass hook, called after every ReadSettings and ApplySettings.
        /// </summary>
        internal abstract WlanModulationScheme GetModulationScheme();

        /// <summary>
        /// Adds the HE MU resource unit measurements the segment lacks, at the end of the list.
        /// </summary>
        public void HE_MUErrorCheck_And_Add()
        {
            // Count is re-read for each call, so every added measurement goes to the current end.
            // For example, with 3 existing items and each one added, the seven measurements take
            // indices 3 through 9 in this order.
            AddMeasurementIfMissing(Measurements.Count, new WlanOfdmEvmVsRUMeasurement(Mt8870xSrw, this));
            AddMeasurementIfMissing(Measurements.Count, new WlanOfdmPowerVsRUMeasurement(Mt8870xSrw, this));
            AddMeasurementIfMissing(Measurements.Count, new WlanOfdmIqAmplitudeImbalanceVsRUMeasurement(Mt8870xSrw, this));
            AddMeasurementIfMissing(Measurements.Count, new WlanOfdmIqPhaseImbalanceVsRUMeasurement(Mt8870xSrw, this));
            AddMeasurementIfMissing(Measurements.Count, new WlanOfdmEvmVsRUVsSymbolMeasurement(Mt8870xSrw, this));
            AddMeasurementIfMissing(Measurements.Count, new WlanOfdmDisplayResultVsRUMeasurement(Mt8870xSrw, this));
            AddMeasurementIfMissing(Measurements.Count, new WlanOfdmIqConstellationVsRUMeasurement(Mt8870xSrw, this));
        }
        
    }
}
