using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> LIM -> BLU -> TPSN
    /// </summary>
    public class BleAoDTPSNLimitConfig : RemoteCommandBranch
    {
        /// <summary>
        /// No local copy of the limit is kept; get and set each reach the instrument.
        /// </summary>
        private LimitCommand limitCommand;

        internal BleAoDTPSNLimitConfig(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "TPSN")
        {
            this.limitCommand = new LimitCommand(this);
        }

        /// <summary>
        /// Configured value used for upper limit testing of Neighbour Reference Mode Tx Power Stability.
        /// </summary>
        public Double Limit
        {
            // Queries the instrument on every read.
            get
            {
                return this.limitCommand.GetValue();
            }
            set
            {
                this.limitCommand.SetValue(value);
            }
        }
    }
}
