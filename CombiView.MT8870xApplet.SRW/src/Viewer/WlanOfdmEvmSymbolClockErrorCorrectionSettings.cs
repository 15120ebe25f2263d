using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Symbol Clock Error Correction settings for the EVM viewer.
    /// </summary>
    public class WlanOfdmEvmSymbolClockErrorCorrectionSettings
    {
        /// <summary>
        /// The measurement.
        /// </summary>
        private WlanOfdmEvmMeasurement evmMeasurement;

        /// <summary>
        /// Initializes a new instance of the WlanOfdmEvmSymbolClockErrorCorrectionSettings class.
        /// </summary>
        /// <param name="evmMeasurement">The measurement.</param>
        public WlanOfdmEvmSymbolClockErrorCorrectionSettings(WlanOfdmEvmMeasurement evmMeasurement)
            : base()
        {
            // No state is kept here: every property reads or writes the measurement, so its values
            // and errors are always current.
            this.evmMeasurement = evmMeasurement;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Symbol Clock Error Correction is enabled.
        /// </summary>
        [ReNaming(DisplayedText = "Symbol Clock Error Correction Enable")]
        public bool SymbolClockErrorCorrectionEnable
        {
            get { return this.evmMeasurement.SymbolClockErrorCorrectionEnable; }
            set { this.evmMeasurement.SymbolClockErrorCorrectionEnable = value; }
        }

        /// <summary>
        /// Gets the error text (all the errors from the available settings bundled into an error text).
        /// </summary>
        [DoNotDisplay]
        public string Error
        {
            // This passes through the measurement's error text, so the settings view shows the
            // same validation as the measurement.
            get { return this.evmMeasurement.Error; }
        }

        /// <summary>
        /// Gets the individual property errors.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The error text.</returns>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            get { return this.evmMeasurement[propertyName]; }
        }
    }
}
