using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> LIM -> BLU -> CFAC
    /// </summary>
    public class BleCrestFactorLimitConfig : RemoteCommandBranch
    {
        /// <summary>
        /// Each read of UpperLimit queries the instrument and each write sends a command; no value
        /// is kept here.
        /// </summary>
        private UpperLimitCommand upperLimitCommand;

        internal BleCrestFactorLimitConfig(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "CFAC")
        {
            this.upperLimitCommand = new UpperLimitCommand(this);
        }

        /// <summary>
        /// Configured upper limit of Crest Factor display in dB.
        /// </summary>
        public Double UpperLimit
        {
            // Reads go to the instrument every time, so the value reflects its current setting.
            get
            {
                return this.upperLimitCommand.GetValue();
            }
            set
            {
                this.upperLimitCommand.SetValue(value);
            }
        }
    }
}
