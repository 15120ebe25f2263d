/*
 * Exposes the read-only DSSS data rate of a WLAN signal.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IWlanDsssConfig
    {
        WlanDsssDataRate dsssDataRate { get; }
    }
}
