/*
 * Declares an int-valued "ESL" command that keeps the inherited value formatting and parsing
 * unchanged.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class ESLengthCommand : RemoteValueParamCommand<int>
    {
        internal ESLengthCommand(IRemoteCommandBranch remoteCommandParentBranch)
            :base(remoteCommandParentBranch, "ESL")
        {
        }
    }
}
