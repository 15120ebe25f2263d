namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// The coding scheme for Long range Bluetooth 
    /// </summary>
    public enum BleLRCodingScheme
    {
        /// <summary>
        /// 2 symbols/bit
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNaming(DisplayedText = "S2")]
        S2,

        /// <summary>
        /// 8 symbols/bit
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNaming(DisplayedText = "S8")]
        S8,
    }
}
