/*
 * A string-valued "SMAS:PCL:ULIM" command. The string passes through the inherited value command
 * without any change made by this class.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class Wlan80211pSetPowerClassSpectralMaskLimitsCommand 
        : RemoteValueParamCommand<string>
    {
        internal Wlan80211pSetPowerClassSpectralMaskLimitsCommand(
            IRemoteCommandBranch remoteCommandBranchParent)
            :base(remoteCommandBranchParent, "SMAS:PCL:ULIM")
        {
        }
    }
}
