/*
 * A named measurement result with a read-only dictionary that maps strings to result format
 * strings.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Collections;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IMeasurementResult : INotifyPropertyChanged
    {
        string Name { get; }
        ReadOnlyDictionary<string, string> ResultFormats { get; }
    }
}
