/*
 * Reports, with change notification, whether a trigger wait is in progress and which trigger type
 * applies.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface ITriggerIndicator : INotifyPropertyChanged
    {
        bool IsWaiting { get; }
        TriggerType TriggerType { get; }
    }
}
