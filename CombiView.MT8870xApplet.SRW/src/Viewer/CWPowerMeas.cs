/*
 * Shows CW power results as two numeric rows and offers a limits dialog. Average power is checked
 * against the measurement's upper and lower limits; peak power has no limits. Every value is read
 * through a lambda, so each refresh shows the measurement's current result.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class CWPowerMeas : BaseSegmentMeasurement
    {
        private CWPowerMeasurement cwPowerMeasurement;

        public CWPowerMeas(CWPowerMeasurement cwPowerMeasurement) :
            base("Power", cwPowerMeasurement)
        {
            // The limit lambdas and the limits dialog both read from this field.
            this.cwPowerMeasurement = cwPowerMeasurement;

            // --- Average Power ---
            Add(new BaseNumericResult("Average Power (dBm)",
                    () => cwPowerMeasurement.PowerResult.AveragePower,
                    1.0,
                    () => this.cwPowerMeasurement.UpperLimit.Value,
                    () => this.cwPowerMeasurement.LowerLimit.Value,
                    () => cwPowerMeasurement.PowerResult.AveragePowerUpperLimitPassed,
                    () => cwPowerMeasurement.PowerResult.AveragePowerLowerLimitPassed,
                    "{0:F2}"));

            // --- Peak Power ---
            Add(new BaseNumericResult("Peak Power (dBm)",
                    () => cwPowerMeasurement.PowerResult.PeakPower,
                    "{0:F2}"));


            // The command opens a LimitConfigurationWindow on the measurement's MeasurementLimits
            // through the base OpenConfigurationDialog.
            HasLimits = true;
            LimitsConfigurationCommand = new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());
        }


        private void OpenConfigureLimitsWindow()
        {
            var window = new LimitConfigurationWindow(cwPowerMeasurement.MeasurementLimits);
            OpenConfigurationDialog(window);
        }
    }
}
