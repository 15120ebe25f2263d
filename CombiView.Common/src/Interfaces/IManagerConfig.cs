/*
 * Read-only settings for finding instruments: the discovery mode, whether Ethernet and GPIB are
 * searched, which network card to use, and the list of instruments already known.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Manager;
using VXI_11_DiscoveryLib;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
    /// <summary>
    /// interface for Manager Config
    /// </summary>
    public interface IManagerConfig
    {
        DiscoveryMode InstrumentDiscoveryMode { get; }
        bool IncludeEthernetInSearch { get; }
        bool IncludeGpibInSearch { get; }
        InterfaceInfo NetworkCard { get; }
        IList<IKnownInstrument> KnownInstruments { get; }
    }
}
