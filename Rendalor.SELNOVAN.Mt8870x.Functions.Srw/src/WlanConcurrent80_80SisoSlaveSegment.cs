using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// A capture segment for WLAN 802.11ac 80+80 SISO (S)
    /// </summary>
    [SegmentTypeInfo("WLAN Con 80+80 SISO (S)", WirelessStandard.Wlan_Concurrent_80_80_Siso_S)]
    public class WlanConcurrent80_80SisoSlaveSegment : Wlan80_80BaseSegment
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor required for serialisation
        /// </summary>
        public WlanConcurrent80_80SisoSlaveSegment()
        {
            // Set in both constructors so a deserialised segment is also marked secondary.
            IsSecondary = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanConcurrent80_80SisoSlaveSegment" /> class.
        /// </summary>
        /// <param name="mt8870xSrw">The virtual instrument.</param>
        /// <param name="mt8870xOptions">The mt8870x options configured for the rack.</param>
        /// <param name="container">The container which holds this segment.</param>
        public WlanConcurrent80_80SisoSlaveSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container) :
            base(mt8870xSrw, mt8870xOptions, container)
        {
            IsSecondary = true;
        }

        #endregion

        protected override void SetSettingsToApply()
        {
            base.SetSettingsToApply();

            // Marks the IP address as already applied, so applying this segment's settings does
            // not send it again.
            IpAddressIsApplied = true; 
        }
    }

}
