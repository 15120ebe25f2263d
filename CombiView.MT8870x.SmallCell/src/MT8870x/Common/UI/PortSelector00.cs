namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using Rendalor.SELNOVAN.CombiView.UI;
    

        
    /// <summary>
    /// ポート選択(Test Port 1 - 4)
    /// </summary>
    public enum PortSelector00
    {
        /// <summary>
        /// Port 1
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Port 1")]
        PORT1,

        /// <summary>
        /// Port 2
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Port 2")]
        PORT2,

        /// <summary>
        /// Port 3
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Port 3")]
        PORT3,

        /// <summary>
        /// Port 4
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Port 4")]
        PORT4,
    }
}
