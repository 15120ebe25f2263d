/*
 * Chooses how instruments are found: by search, from known instruments, or by simulation.
 */
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    public enum DiscoveryMode { Search, KnownInstruments, Simulation }
}
