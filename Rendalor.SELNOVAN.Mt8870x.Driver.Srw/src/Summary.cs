/*
 * Groups the result queries of the SUMM branch by standard. The constructor builds the Wlan, Bt,
 * Ble and CW query groups once, each bound under this branch. The properties return those same
 * instances on every read, so the caller queries through the group objects.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> FETCH -> SUMMARY: the results over all packets of a segment
    /// </summary>
    public class Summary : RemoteCommandBranch
    {
        private WlanSummaryResultQueryGroup wlan;
        private BtSummaryResultQueryGroup bt;
        private BleSummaryResultQueryGroup ble;
        private CwSummaryResultQueryGroup cW;

        /// <summary>
        /// All four groups share this branch as parent, so their headers all sit under SUMM. Adding
        /// a standard means one field, one line here and one property.
        /// </summary>
        internal Summary(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SUMM")
        {
            this.wlan = new WlanSummaryResultQueryGroup(this);
            this.bt = new BtSummaryResultQueryGroup(this);
            this.ble = new BleSummaryResultQueryGroup(this);
            this.cW = new CwSummaryResultQueryGroup(this);
        }

        public WlanSummaryResultQueryGroup Wlan
        {
            get { return this.wlan; }
        }

        public BtSummaryResultQueryGroup Bt
        {
            get { return this.bt; }
        }

        public BleSummaryResultQueryGroup Ble
        {
            get { return this.ble; }
        }

        public CwSummaryResultQueryGroup CW
        {
            get { return this.cW; }
        }
    }
}
