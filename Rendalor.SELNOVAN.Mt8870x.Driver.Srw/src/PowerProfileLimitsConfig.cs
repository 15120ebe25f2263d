/*
 * Holds the power-on and power-down ramp limit nodes together without adding a command node of its
 * own, since this class is no RemoteCommandBranch.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The DSSS power ramp limits, which stand directly under S/RW (POR and PDR).
    /// </summary>
    public class PowerProfileLimitsConfig
    {
        private WlanPowerProfileOnRampLimitConfig powerOnRamp;
        private WlanPowerProfileDownRampLimitConfig powerDownRamp;

        /// <summary>
        /// Both configs get the caller's parent rather than this object, so their commands sit
        /// directly under that parent.
        /// </summary>
        internal PowerProfileLimitsConfig(IRemoteCommandBranch remoteCommandBranchParent)
        {
            this.powerOnRamp = new WlanPowerProfileOnRampLimitConfig(remoteCommandBranchParent);
            this.powerDownRamp = new WlanPowerProfileDownRampLimitConfig(remoteCommandBranchParent);
        }

        public WlanPowerProfileOnRampLimitConfig PowerOnRamp { get { return this.powerOnRamp; } }

        public WlanPowerProfileDownRampLimitConfig PowerDownRamp { get { return this.powerDownRamp; } }
    }
}
