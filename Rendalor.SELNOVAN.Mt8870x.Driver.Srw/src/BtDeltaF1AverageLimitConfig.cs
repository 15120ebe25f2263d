/*
 * Exposes the upper and lower limits of an "F1AV" command branch as two double properties. Each
 * get or set is handed straight to one of two limit commands that the constructor creates with
 * this branch as their parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    public class BtDeltaF1AverageLimitConfig : RemoteCommandBranch
    {
        private UpperLimitCommand upperLimitCommand;
        private LowerLimitCommand lowerLimitCommand;

        internal BtDeltaF1AverageLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "F1AV")
        {
            // Passing this as the parent places both limit commands under "F1AV". The properties
            // depend on these fields, which are assigned only here.
            upperLimitCommand = new UpperLimitCommand(this);
            lowerLimitCommand = new LowerLimitCommand(this);
        }

        public double UpperLimit
        {
            get { return upperLimitCommand.GetValue(); }
            set { upperLimitCommand.SetValue(value);}
        }

        public double LowerLimit
        {
            get { return lowerLimitCommand.GetValue(); }
            set { lowerLimitCommand.SetValue(value); }
        }
    }

}
