/*
 * Exposes one upper limit under an "OBW" branch. The UpperLimit property forwards each get and set
 * to an UpperLimitCommand that the constructor creates with this branch as its parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    public class WlanOccupiedBandwidthConfig : RemoteCommandBranch
    {
        private UpperLimitCommand upperLimitCommand;

        internal WlanOccupiedBandwidthConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "OBW")
        {
            upperLimitCommand = new UpperLimitCommand(this);
        }

        public double UpperLimit
        {
            get { return upperLimitCommand.GetValue(); }
            set { upperLimitCommand.SetValue(value); }
        }

    }
}
