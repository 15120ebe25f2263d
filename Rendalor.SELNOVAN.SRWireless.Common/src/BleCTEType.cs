using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// The Constant Tone Extension type
    /// </summary>
    public enum BleCTEType
    {
        /// <summary>
        /// Angle of Arrival
        /// </summary>
        [ReNaming(DisplayedText="AOA")]
        AOA,

        /// <summary>
        /// Angle of Departure 1 µs slots
        /// </summary>
        [ReNaming(DisplayedText="AOD1")]
        AOD1,

        /// <summary>
        /// Angle of Departure 2 µs slots
        /// </summary>
        [ReNaming(DisplayedText="AOD2")]
        AOD2
    }
}
