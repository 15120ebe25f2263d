namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
    using Rendalor.SELNOVAN.Mt8870x.Driver;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// WLAN 80+80M master segment
    /// </summary>
    [SegmentTypeInfo("WLAN Seq 80+80 MIMO True (P)", WirelessStandard.Wlan_Seq_80_80_True_Mimo_M)]
    public class WlanSeq80_80TMimoMasterSegment : Wlan80_80TMimoMasterSegment {
        #region Constructors

        /// <summary>
        /// WLAN (SRW) Modulation Analysis Mimo Rx master segment constructor
        /// </summary>
        public WlanSeq80_80TMimoMasterSegment() {
            // WLAN segment constructor
        }

        /// <summary>
        /// WLAN (SRW) Modulation Analysis Mimo Rx master segment constructor
        /// </summary>
        /// <param name="mt8870xSrw">MT8870x-SRW driver object</param>
        /// <param name="mt8870xOptions">MT8870x-SRW hardware options object</param>
        /// <param name="container">ISegmentContainer interfaceIC type:(ISegmentContainer)</param>
        public WlanSeq80_80TMimoMasterSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container) {
            // WLAN segment constructor
        }
        #endregion
    }
}
