/*
 * Classifies an instrument as unknown, real, simulated or dummy.
 */
namespace Rendalor.SELNOVAN.Instrument
{
    public enum InstrumentType
    {
        Unknown,
        Real,
        Simulated,
        Dummy
    }
}
