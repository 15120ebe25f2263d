/*
 * Builds the DSSS modulation accuracy group under the title "Frequency / Modulation Measurements".
 * The constructor casts the two incoming segment measurements to their concrete types, wraps them
 * in eight measurement items added to the base configuration, and then creates four settings
 * objects tied to the EVM measurement. The settings are exposed as properties whose displayed
 * names come from ReNamingAttribute. EqualizerSetting_IsHidden_ compares the version reported by
 * VersionCheck with a fixed threshold, and Dispose releases two of the settings before the base
 * class.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// This class defines modulation accuracy measurement group
    /// </summary>
    public class WlanDsssModAccuracyMeasGroup : BaseTestConfiguration
    {
        #region Constants

        /// <summary>
        /// Threshold for EqualizerSetting_IsHidden_: a VersionCheck result below this value makes
        /// that property return true, and one equal or above makes it return false.
        /// </summary>
        private const long EqualizerVersion = 20060200000;

        #endregion

        #region Privates

        /// <summary>
        /// Filled by an "as" cast in the constructor, so it is null when the argument is not a
        /// WlanDsssEvmMeasurement, and that null is then handed to every item and setting built
        /// from it.
        /// </summary>
        private WlanDsssEvmMeasurement _evmMeasurement = null;
        /// <summary>
        /// Also set by an "as" cast, so it is null when the second argument is of another type;
        /// only the constellation item uses it.
        /// </summary>
        private WlanEvmConstellationMeasurement _evmConstellationMeasurement = null;

        #endregion

        #region Constructors

        /// <summary>
        /// The four settings objects are created at the end of the constructor and all wrap the
        /// same EVM measurement; they are not added to the group but are reachable through the
        /// properties below, whose setters replace them.
        /// </summary>
        private WlanDsssEvmAnalysisSettings _analysisSetting;
        private WlanDsssEvmClockErrorAnalysisSettings _clockErrorAnalysisSetting;
        private WlanDsssEvmFilterSettings _filterSetting;
        private Wlan80211bEqualizerSetting _equalizerSetting;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wlanDsssEvmMeasurement">DSSS Evm measurement</param>
        /// <param name="evmConstellationMeasurement">Evm constellation measurement</param>
        public WlanDsssModAccuracyMeasGroup(ISegmentMeasurement wlanDsssEvmMeasurement,
            ISegmentMeasurement evmConstellationMeasurement)
            : base("Frequency / Modulation Measurements")
        {
            this._evmMeasurement = wlanDsssEvmMeasurement as WlanDsssEvmMeasurement;
            this._evmConstellationMeasurement = evmConstellationMeasurement as WlanEvmConstellationMeasurement;

            // Add measurements
            WlanDsssEvmMeas dsssEvmMeas = new WlanDsssEvmMeas(this._evmMeasurement);
            // Seven of the eight items built here share the single EVM measurement.
            this.Add(dsssEvmMeas);

            WlanDsssEvmCentreFrequencyToleranceMeas dsssEvmCentreFrequencyToleranceMeas = new WlanDsssEvmCentreFrequencyToleranceMeas(this._evmMeasurement);
            this.Add(dsssEvmCentreFrequencyToleranceMeas);

            WlanDsssEvmIqOffsetMeas dsssEvmIqOffsetMeas = new WlanDsssEvmIqOffsetMeas(this._evmMeasurement);
            this.Add(dsssEvmIqOffsetMeas);

            WlanDsssEvmPhaseAndMagnitudeErrorMeas dsssEvmPhaseAndMagnitudeErrorMeas = new WlanDsssEvmPhaseAndMagnitudeErrorMeas(this._evmMeasurement);
            this.Add(dsssEvmPhaseAndMagnitudeErrorMeas);

            WlanDsssIqImbalanceMeas dsssIqImbalanceMeas = new WlanDsssIqImbalanceMeas(this._evmMeasurement);
            this.Add(dsssIqImbalanceMeas);

            WlanDsssEvmChipClockErrorMeas dsssEvmChipClockErrorMeas = new WlanDsssEvmChipClockErrorMeas(this._evmMeasurement);
            this.Add(dsssEvmChipClockErrorMeas);

            // The constellation item is the only one fed by the second measurement passed to the
            // constructor.
            WlanEvmConstellationMeas wlanEvmConstellationMeas = new WlanEvmConstellationMeas(this._evmConstellationMeasurement);
            this.Add(wlanEvmConstellationMeas);

            WlanDsssEvmCarrierSuppressionIQOffsetMeas dsssEvmCarrierSuppressionIqOffset = new WlanDsssEvmCarrierSuppressionIQOffsetMeas(this._evmMeasurement);
            this.Add(dsssEvmCarrierSuppressionIqOffset);

            // Add setting
            this._analysisSetting = new WlanDsssEvmAnalysisSettings(this._evmMeasurement);
            this._clockErrorAnalysisSetting = new WlanDsssEvmClockErrorAnalysisSettings(this._evmMeasurement);
            this._filterSetting = new WlanDsssEvmFilterSettings(this._evmMeasurement);
            this._equalizerSetting = new Wlan80211bEqualizerSetting(this._evmMeasurement);
        }

        /// <summary>
        /// EVM analysis setting
        /// </summary>
        [ReNamingAttribute(DisplayedText = "EVM Analysis Settings")]
        public WlanDsssEvmAnalysisSettings AnalysisSettings
        {
            get
            {
                return this._analysisSetting;
            }
            set
            {
                this._analysisSetting = value;
            }
        }

        /// <summary>
        /// Clock error analysis setting
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Chip Clock Analysis Settings")]
        public WlanDsssEvmClockErrorAnalysisSettings ClockErrorAnalysisSettings
        {
            get
            {
                return this._clockErrorAnalysisSetting;
            }
            set
            {
                this._clockErrorAnalysisSetting = value;
            }
        }

        /// <summary>
        /// Filter option for test measurements
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Filter Settings")]
        public WlanDsssEvmFilterSettings FilterSettings
        {
            get
            {
                return this._filterSetting;
            }
            set
            {
                this._filterSetting = value;
            }
        }

        /// <summary>
        /// Equalizer setting
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Equalizer Settings")]
        public Wlan80211bEqualizerSetting EqualizerSetting
        {
            get
            {
                return this._equalizerSetting;
            }
            set
            {
                this._equalizerSetting = value;
            }
        }

        #endregion

        /// <summary>
        /// Keeps this flag itself out of the displayed properties.
        /// </summary>
        [DoNotDisplayAttribute]
        public bool EqualizerSetting_IsHidden_
        {
            get
            {
                // Queried on every read with no caching, so the result follows the current
                // VersionCheck value; for example a value one below the threshold gives true.
                long version = SRWireless.Common.WlanSTATSRWVERS.VersionCheck();
                if (version < EqualizerVersion)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Guards Dispose so the settings and the base class are released at most once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls skip the whole block, including the base call.
            if (this.disposed == false)
            {
                // Only the analysis and filter settings are disposed here.
                this._analysisSetting.Dispose();
                this._filterSetting.Dispose();

                base.Dispose(disposing);

                // Set only after the base call returns, so if a Dispose call above throws, the
                // flag stays false and a later call runs the block again.
                this.disposed = true;
            }
        }
    }
}
