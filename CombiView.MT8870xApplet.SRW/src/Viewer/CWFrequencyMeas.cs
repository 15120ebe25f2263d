/*
 * Gives a continuous-wave frequency measurement two numeric results, both built once in the
 * constructor, plus a command that opens its limit dialog. Both results read the measurement's
 * NumericalResult through getters, so they show whatever result the measurement holds when read.
 * Nothing here rebuilds or clears them.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// Frequency view for a CW capture: the offset is checked against an upper limit, while
    /// absolute frequency is shown without a limit.
    /// </summary>
    public class CWFrequencyMeas : BaseSegmentMeasurement
    {
        private CWFrequencyMeasurement cwFrequencyMeasurement;

        public CWFrequencyMeas(CWFrequencyMeasurement cwFrequencyMeasurement)
            : base("Frequency", cwFrequencyMeasurement)
        {
            this.cwFrequencyMeasurement = cwFrequencyMeasurement;

            // Offset is reported in Hz already, so it is shown unscaled.
            const double offsetScale = 1.0;
            // Only the offset has an upper limit and a pass flag. Both values use F0, so 12.6 Hz
            // is shown as "13".
            this.Add(new BaseNumericResult(
                "Frequency Offset (Hz)",
                () => { return cwFrequencyMeasurement.NumericalResult.FrequencyOffsetHz; },
                scaleFactor: offsetScale,
                upperLimitPropertyToRead: () => { return this.cwFrequencyMeasurement.FrequencyLimit.Value; },
                upperLimitPassPropertyToRead: () => { return cwFrequencyMeasurement.NumericalResult.FrequencyOffsetPassed; },
                formatString: "{0:F0}"));

            this.Add(new BaseNumericResult(
                "Frequency (Hz)",
                () => { return cwFrequencyMeasurement.NumericalResult.FrequencyHz; },
                formatString: "{0:F0}"));

            this.HasLimits = true;
            this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => { this.OpenConfigureLimitsWindow(); });
        }

        private void OpenConfigureLimitsWindow()
        {
            // A new window is created on every command run and is given the measurement's own
            // MeasurementLimits object.
            LimitConfigurationWindow configLimitsWindow = new LimitConfigurationWindow(this.cwFrequencyMeasurement.MeasurementLimits);
            this.OpenConfigurationDialog(configLimitsWindow);
        }
    }
}
