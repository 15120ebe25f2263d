/*
 * Error detail that carries a single block of text.
 */
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting
{
    public interface IErrorInformationText : IErrorInformation
    {
        string Text { get; }
    }
}
