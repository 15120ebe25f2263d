using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// The signal packet type that the Bluetooth Tx will be generating.
    /// </summary>
    public enum BlePacketType
    {
        /// <summary>
        /// BLE packet
        /// </summary>
        [ReNaming(DisplayedText = "BLE")]
        B1LE,
        /// <summary>
        /// 2LE packet
        /// </summary>
        [ReNaming(DisplayedText = "2LE")]
        B2LE,
        /// <summary>
        /// LR Layer packet
        /// </summary>
        [ReNaming(DisplayedText = "BLR")]
        BLR,
        /// <summary>
        /// BLEC packet
        /// </summary>
        [ReNaming(DisplayedText = "BLEC")]
        B1LEC,
        /// <summary>
        /// 2LEC packet
        /// </summary>
        [ReNaming(DisplayedText = "2LEC")]
        B2LEC,
    }
}
