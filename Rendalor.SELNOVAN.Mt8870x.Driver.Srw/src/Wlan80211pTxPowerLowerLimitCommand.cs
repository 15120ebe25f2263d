/*
 * Gives the 802.11p transmit power limit command the "LLIM" name. Everything else comes from
 * Wlan80211pTxPowerLimitCommand.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class Wlan80211pTxPowerLowerLimitCommand : Wlan80211pTxPowerLimitCommand
    {
        internal Wlan80211pTxPowerLowerLimitCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, "LLIM")
        {
        }
    }
}
