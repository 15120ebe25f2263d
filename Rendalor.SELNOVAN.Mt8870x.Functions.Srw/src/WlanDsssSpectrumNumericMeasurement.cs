/*
 * Extends the generic WLAN spectrum numeric measurement with a carrier suppression lower limit and
 * an on/off state for DSSS segments. The limit is looked up by name among the limits already in
 * the list, or appended if it is absent, and then bound to the 802.11b carrier suppression setting
 * in the instrument configuration. Its state follows the measurement's Enabled flag whenever
 * settings are read.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanDsssSpectrumNumericMeasurement : WlanSpectrumNumericMeasurement
    {
        #region Constructors

        internal WlanDsssSpectrumNumericMeasurement()
        {
            // No instrument is known yet; the limits are created later by Initialize, while the
            // state is added now.
            this.mt8870xSrw = null;
            this.AddMeasurementStates();
        }

        /// <summary>
        /// The base constructor has already added its own limits and states, so CreateLimits here
        /// searches that list and appends only when the name is missing.
        /// </summary>
        internal WlanDsssSpectrumNumericMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            this.mt8870xSrw = mt8870xSrw;
            this.CreateLimits();
            this.InitializeLimits();
            this.AddMeasurementStates();
        }

        #endregion

        #region Properties

        [DoNotDisplay]
        public MeasurementLimit CarrierSuppressionLowerLimit
        {
            get
            {
                return this.carrierSuppressionLowerLimit;
            }
        }
  
        [DoNotDisplay]
        public bool CarrierSuppressionEnabled
        {
            get
            {
                return this.MeasurementStates[CarrierSuppressionStateName];
            }
            set
            {
                this.MeasurementStates[CarrierSuppressionStateName] = value;
            }
        }

        #endregion

        public override void ReadSettings()
        {
            base.ReadSettings();
            // Carrier suppression has no selector of its own here; it copies the Enabled value the
            // base call just read.
            this.CarrierSuppressionEnabled = this.Enabled;

            // Cleared so the values just loaded are not treated as pending changes by
            // ApplySettings.
            this.EnabledChanged = false;
        }

        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            // Keeps this class's own reference, which the limit lambdas read each time they run.
            this.mt8870xSrw = mt8870xSrw;
            this.CreateLimits();
            this.InitializeLimits();         
        }

        #region Private Methods

        private void CreateLimits()
        {
            int carrierSuppressionLowerLimitIndex = -1;
            // The scan does not stop at the first match, so with duplicate names the last one
            // wins; with no match the index stays -1 and a new limit is created.
            for (int index = 0; index < this.MeasurementLimits.Count; ++index)
            {
                if (this.MeasurementLimits[index].Name == CarrierSuppressionLowerLimitName)
                {
                    carrierSuppressionLowerLimitIndex = index;
                }
            }

            if (carrierSuppressionLowerLimitIndex >= 0)
            {
                this.carrierSuppressionLowerLimit = this.MeasurementLimits[carrierSuppressionLowerLimitIndex];
            }
            else
            {
                this.carrierSuppressionLowerLimit = new MeasurementLimit(CarrierSuppressionLowerLimitName, "dB");            
                this.AddLimit(this.carrierSuppressionLowerLimit);
            }
        }

        private void InitializeLimits()
        {
            // The getter and setter lambdas read and write CarrierSuppression.LowerLimit in the
            // 802.11b configuration through the mt8870xSrw field at the moment they run, so that
            // field must be set before the limit is used.
            this.carrierSuppressionLowerLimit.Initialize(1.0,
                                                         () => this.mt8870xSrw.Config.SRWireless.Wlan80211b.CarrierSuppression.LowerLimit,
                                                         x => this.mt8870xSrw.Config.SRWireless.Wlan80211b.CarrierSuppression.LowerLimit = x,
                                                         2, 100, 0, 15);
        }

        private void AddMeasurementStates()
        {
            this.MeasurementStates.Add(CarrierSuppressionStateName);
        }

        #endregion

        #region Fields

        private const string CarrierSuppressionStateName = "CarrierSuppression";
        // Name of the lower limit for carrier suppression
        private const string CarrierSuppressionLowerLimitName = "Carrier Suppression Lower Limit";
        private MeasurementLimit carrierSuppressionLowerLimit;
        private Mt8870xSrw mt8870xSrw;

        #endregion
    }
}
