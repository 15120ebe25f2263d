/*
 * Enum command for ADPT that maps the instrument strings OFF and ON onto
 * WlanDsssEqualizerAdptive.Off and On; no other values are registered.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanDsssAdptiveCommand : RemoteEnumParamCommand<WlanDsssEqualizerAdptive>
    {
        internal WlanDsssAdptiveCommand(IRemoteCommandBranch remoteCommandBranchParent) :
            base(remoteCommandBranchParent, "ADPT")
        {
            this.AddEnumMapping("OFF", WlanDsssEqualizerAdptive.Off);
            this.AddEnumMapping("ON", WlanDsssEqualizerAdptive.On);
        }
    }
}
