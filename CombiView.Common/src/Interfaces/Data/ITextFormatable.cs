/*
 * Exposes a text format string for presenting a value.
 */
namespace Rendalor.SELNOVAN.CombiView.Interfaces.Data
{
    public interface ITextFormatable
    {
        string TextFormat { get; }
    }
}
