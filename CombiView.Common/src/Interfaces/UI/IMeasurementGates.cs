/*
 * Says whether a measurement has gates and offers a command to configure them.
 */
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IMeasurementGates
    {
        bool HasGates { get; }
        ICommand GatesConfigurationCommand { get; }
    }
}
