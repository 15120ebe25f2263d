/*
 * Error detail shown as a read-only list of strings, with a WPF text marker style for its items.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting
{
    public interface IErrorInformationList : IErrorInformation
    {
        TextMarkerStyle MarkerStyle { get; }

        ReadOnlyCollection<string> Items { get; }
    }
}
