/*
 * Registers the WLAN Seq 80+80 SISO segment type with its wireless standard, taking all behaviour
 * from Wlan80_80BaseSegment through its constructors.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    [SegmentTypeInfo("WLAN Seq 80+80 SISO", SRWireless.Common.WirelessStandard.Wlan_Seq_80_80_Siso)]
    public class WlanSeq80_80SisoSegment : Wlan80_80BaseSegment
    {
        public WlanSeq80_80SisoSegment() { }

        public WlanSeq80_80SisoSegment(Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container) : base(mt8870xSrw, mt8870xOptions, container) { }
    }
}
