using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    [SegmentTypeInfo("WLAN Seq 80+80 MIMO True (S)", WirelessStandard.Wlan_Seq_80_80_True_Mimo_S)]
    public class WlanSeq80_80TMimoSlaveSegment : Wlan80_80TMimoSlaveSegment
    {

        #region Constructors
        public WlanSeq80_80TMimoSlaveSegment()
        {
            // Required for WPF designer support
        }

        public WlanSeq80_80TMimoSlaveSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
        }
        #endregion

        /// <summary>
        /// Set apply flag for base properties plus ip address
        /// </summary>
        protected override void SetSettingsToApply()
        {
            // Base flags are set first, and this class adds only the IP address flag to them.
            base.SetSettingsToApply();

            IpAddressIsApplied = true;
        }

        /// <summary>
        /// Event handler for when property is changed in primary segment.
        /// Update the property that is being copied between primary and secondary segment here
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void PrimarySegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property is matched by its name as a string, so renaming IpAddress stops this
            // copy with no compile error. Only IpAddress is handled here; every other property
            // goes to the base handler.
            if (e.PropertyName == "IpAddress")
            {
                IpAddress = PairedSegment.IpAddress;
            }
            else
            {
                base.PrimarySegmentPropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// Copies the master segment's frequency into this segment; other property changes are passed to the base class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void MasterSegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only the frequency is copied from the master segment. The string match here has the
            // same rename risk as IpAddress above.
            if (e.PropertyName == "FrequencyMHz")
            {
                FrequencyMHz = MasterSegment.FrequencyMHz;
            }
            else
            {
                base.MasterSegmentPropertyChangedHandler(sender, e);
            }
        }
    }

}
