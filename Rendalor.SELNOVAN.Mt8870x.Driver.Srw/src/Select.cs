/*
 * Builds the SEL command branch and the four standard-specific selection groups beneath it (CW,
 * WLAN, BT and BLE). Each group is created once in the constructor with this branch as parent.
 * Callers reach a group through its property and always get the same instance.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    public class Select : RemoteCommandBranch
    {
        private CwSelectCommandGroup cwSelectCommandGroup;
        private WlanSelectCommandGroup wlanSelectCommandGroup;
        private BtSelectCommandGroup btSelectCommandGroup;
        private BleSelectCommandGroup bleSelectCommandGroup;

        /// <summary>
        /// The base constructor runs before the group constructors, so each group is attached to an
        /// existing SEL branch. The order of the four creations has no dependency between them.
        /// </summary>
        internal Select(IRemoteCommandBranch remoteCommandBranchParent) 
            : base(remoteCommandBranchParent, "SEL")
        {
            this.cwSelectCommandGroup = new CwSelectCommandGroup(this);
            this.wlanSelectCommandGroup = new WlanSelectCommandGroup(this);
            this.btSelectCommandGroup = new BtSelectCommandGroup(this);
            this.bleSelectCommandGroup = new BleSelectCommandGroup(this);
        }

        public CwSelectCommandGroup Cw
        {
            get { return this.cwSelectCommandGroup; }
        }

        public WlanSelectCommandGroup Wlan
        {
            get { return this.wlanSelectCommandGroup; }
        }

        public BtSelectCommandGroup Bt
        {
            get { return this.btSelectCommandGroup; }
        }

        public BleSelectCommandGroup Ble
        {
            get { return this.bleSelectCommandGroup; }
        }
    }
}
