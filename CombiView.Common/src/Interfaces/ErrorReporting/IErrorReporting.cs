/*
 * Marks an object that exposes an error reporter.
 */
namespace Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting
{
    public interface IErrorReporting
    {
        IErrorReporter ErrorReporter { get; }
    }
}
