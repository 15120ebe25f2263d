using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> STATUS
    /// </summary>
    public class SRWirelessStatus : RemoteCommandBranch
    {
        private TrueMimoStatusGroup trueMimo;

        internal SRWirelessStatus(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SRW")
        {
            this.trueMimo = new TrueMimoStatusGroup(this);
        }

        public TrueMimoStatusGroup TrueMimo
        {
            get { return this.trueMimo; }
        }
    }

    /// <summary>
    /// S/RW -> STATUS -> TMIM: the True MIMO connection
    /// </summary>
    public class TrueMimoStatusGroup : RemoteCommandBranch
    {
        private QueryCommand<TrueMimoStatus> connectionQuery;

        internal TrueMimoStatusGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "TMIM")
        {
            this.connectionQuery = new QueryCommand<TrueMimoStatus>(this, "CONN");
        }

        /// <summary>
        /// The connection status of the True MIMO segments, from the given segment on.
        /// </summary>
        public TrueMimoStatus Connection(int segmentIndex)
        {
            return this.connectionQuery.Query(segmentIndex);
        }
    }
}
