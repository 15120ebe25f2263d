namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System.ComponentModel;

    /// <summary>
    /// A segment of a sequence that can be repeated multiple times, described by the underlying model Wlan80_80TMimoMasterSegment.
    /// </summary>
    [SegmentTypeInfo("WLAN Con 80+80 MIMO True (P)", WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M)]
    public class WlanConcurrent80_80TMimoMasterSegment : Wlan80_80TMimoMasterSegment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WlanConcurrent80_80TMimoMasterSegment" /> class.
        /// </summary>
        public WlanConcurrent80_80TMimoMasterSegment()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanConcurrent80_80TMimoMasterSegment" /> class.
        /// </summary>
        /// <param name="mt8870xSrw">The Mt8870xSrw instance driving this segment.</param>
        /// <param name="mt8870xOptions">The recognized and unrecognized options passed to the driver.</param>
        /// <param name="container">Parent of this segment</param>
        public WlanConcurrent80_80TMimoMasterSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
        }

        /// <summary>
        /// Called when a property of the paired segment changes. A change of FrequencyMHz
        /// is passed on to the secondary slaves; other changes are handled by the base class.
        /// </summary>
        protected override void SecondarySegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An exact, case-sensitive name match is required. A differently spelled property name
            // falls through to the base class.
            if (e.PropertyName == "FrequencyMHz")
            {
                this.UpdateSecondarySlaveFrequencies();
                // Returning here keeps the base class from ever seeing a FrequencyMHz change, so
                // any base handling for that property no longer runs.
                return;
            }

            base.SecondarySegmentPropertyChanged(sender, e);
        }

        private void UpdateSecondarySlaveFrequencies()
        {
            // Each slave is cast to Wlan80_80TMimoSlaveSegment, so a slave of another type throws
            // InvalidCastException.
            foreach (Wlan80_80TMimoSlaveSegment slave in this.Slaves)
            {
                // Primary slaves and the paired segment itself are skipped. The paired segment is
                // the source of the value and already holds it.
                if (!slave.IsPrimary && !ReferenceEquals(slave, this.PairedSegment))
                {
                    slave.FrequencyMHz = this.PairedSegment.FrequencyMHz;
                }
            }
        }
    }
}
