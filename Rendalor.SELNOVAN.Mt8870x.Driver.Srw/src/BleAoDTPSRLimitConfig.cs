using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> LIM -> BLU -> TPSR
    /// </summary>
    public class BleAoDTPSRLimitConfig : RemoteCommandBranch
    {
        /// <summary>
        /// No local copy of the limit is kept; get and set each reach the instrument.
        /// </summary>
        private LimitCommand limitCommand;

        internal BleAoDTPSRLimitConfig(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "TPSR")
        {
            this.limitCommand = new LimitCommand(this);
        }

        /// <summary>
        /// Configured value used for upper limit testing of Single Reference Mode Tx Power Stability.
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
