/*
 * Gives access to the data trace an implementer holds.
 */
namespace Rendalor.SELNOVAN.CombiView.Interfaces.Data
{
    public interface IGraphTrace
    {
        IDataTrace Trace { get; }
    }
}
