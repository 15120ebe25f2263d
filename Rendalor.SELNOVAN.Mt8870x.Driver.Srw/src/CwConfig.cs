/*
 * Gathers the CW limit settings under one "CW" branch: a frequency limit node and a power node
 * with upper and lower limits. Both are created once in the constructor and exposed read-only.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// CW limits
    /// </summary>
    public class CwConfig : RemoteCommandBranch
    {
        private CwFrequencyLimitConfig frequency;
        private UpperLowerLimitConfig power;

        internal CwConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "CW")
        {
            this.frequency = new CwFrequencyLimitConfig(this);
            // "POW" becomes the branch that owns the upper and lower power limit commands.
            this.power = new UpperLowerLimitConfig(this, "POW");
        }

        public CwFrequencyLimitConfig Frequency
        {
            get { return this.frequency; }
        }

        public UpperLowerLimitConfig Power
        {
            get { return this.power; }
        }
    }
}
