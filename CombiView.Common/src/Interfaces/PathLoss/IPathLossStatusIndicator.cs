/*
 * Reports, with change notification, whether path-loss correction is applied.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss
{
    public interface IPathLossStatusIndicator : INotifyPropertyChanged
    {
        bool IsApplied { get; }
    }
}
