/*
 * Segment type that is set to the primary role of an 80+80 SISO pair in each constructor, with the
 * attribute giving its display name and wireless standard.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    [SegmentTypeInfo("WLAN Con 80+80 SISO (P)", WirelessStandard.Wlan_Concurrent_80_80_Siso_M)]
    public class WlanConcurrent80_80SisoMasterSegment : Wlan80_80BaseSegment
    {
        #region Constructors

        public WlanConcurrent80_80SisoMasterSegment() 
        {
            // Raises the IsPrimary change, whose base-class handler rebuilds the applied-settings
            // flags for the primary role.
            this.IsPrimary = true;
        }

        public WlanConcurrent80_80SisoMasterSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container) 
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            this.IsPrimary = true;     
        }

        #endregion
    }
}
