/*
 * Exposes a single lower limit under an "RFCS" branch. LowerLimit reads and writes are delegated
 * to a LowerLimitCommand that the constructor creates with this branch as its parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    public class WlanDsssCarrierSuppressionConfig : RemoteCommandBranch
    {
        private LowerLimitCommand lowerLimitCommand;

        internal WlanDsssCarrierSuppressionConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "RFCS")
        {
            lowerLimitCommand = new LowerLimitCommand(this);
        }

        public double LowerLimit
        {
            get { return lowerLimitCommand.GetValue(); }
            set { lowerLimitCommand.SetValue(value); }
        }
    }
}
