using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Bluetooth Mode
    /// </summary>
    public enum BluetoothMode
    {
        /// <summary>
        /// Standard mode
        /// </summary>
        [ReNaming(DisplayedText = "Standard")]
        Standard,

        /// <summary>
        /// Speed mode, list info, decode packet header 
        /// </summary>
        [ReNaming(DisplayedText = "Speed: Decode Hdr.")]
        Speed,

        /// <summary>
        /// Speed mode, exclude packet header info
        /// </summary>
        [ReNaming(DisplayedText = "Speed: Ignore Hdr.")]
        HdrExclude,
    }
}
