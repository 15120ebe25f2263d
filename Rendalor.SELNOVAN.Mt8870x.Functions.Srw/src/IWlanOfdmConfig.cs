/*
 * Exposes the read-only OFDM data rate of a WLAN signal.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IWlanOfdmConfig
    {
        WlanOfdmDataRate ofdmDataRate { get; }
    }
}
