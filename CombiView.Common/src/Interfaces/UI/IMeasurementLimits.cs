/*
 * Says whether a measurement has limits and offers a command to configure them.
 */
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IMeasurementLimits
    {
        bool HasLimits { get; }
        ICommand LimitsConfigurationCommand { get; }
    }
}
