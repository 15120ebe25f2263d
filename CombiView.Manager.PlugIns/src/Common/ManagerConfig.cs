using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using VXI_11_DiscoveryLib;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// The connection choices handed to the instrument managers when they search for instruments.
    /// </summary>
    public class ManagerConfig : IManagerConfig
    {
        public ManagerConfig(DiscoveryMode mode, bool includeEthernetInSearch, bool includeGpibInSearch, InterfaceInfo networkCard, IEnumerable<IKnownInstrument> knownInstruments)
        {
            this.InstrumentDiscoveryMode = mode;
            this.IncludeEthernetInSearch = includeEthernetInSearch;
            this.IncludeGpibInSearch = includeGpibInSearch;
            this.NetworkCard = networkCard;
            // A copy, so later edits of the caller's list do not change a running search.
            this.KnownInstruments = new List<IKnownInstrument>(knownInstruments);
        }

        public DiscoveryMode InstrumentDiscoveryMode { get; private set; }

        public bool IncludeEthernetInSearch { get; private set; }

        public bool IncludeGpibInSearch { get; private set; }

        public InterfaceInfo NetworkCard { get; private set; }

        public IList<IKnownInstrument> KnownInstruments { get; private set; }
    }
}
