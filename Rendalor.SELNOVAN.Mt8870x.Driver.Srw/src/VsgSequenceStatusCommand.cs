/*
 * Wraps the parent branch's "STAT" boolean parameter as an Enabled property whose getter and
 * setter delegate to the base class's GetValue and SetValue.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class VsgSequenceStatusCommand : RemoteBoolParamCommand
    {
        internal VsgSequenceStatusCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "STAT")
        {
        }

        public bool Enabled
        {
            get { return GetValue();  }
            set { SetValue(value); }
        }
    }
}
