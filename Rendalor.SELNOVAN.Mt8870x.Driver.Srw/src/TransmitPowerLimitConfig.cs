namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Transmit power limits (POW:ULIM and POW:LLIM)
    /// </summary>
    public class TransmitPowerLimitConfig : UpperLowerLimitConfig
    {
        internal TransmitPowerLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "POW")
        {
        }
    }
}
