using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Modulation Characteristics Limit Preset
    /// </summary>
    public enum BleModulationCharacteristicsLimitPreset
    {
        /// <summary>
        /// Standard
        /// </summary>
        [ReNaming(DisplayedText = "Standard")]
        Standard,

        /// <summary>
        /// Stable
        /// </summary>
        [ReNaming(DisplayedText = "Stable")]
        Stable,
    }
}
