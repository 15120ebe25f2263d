/*
 * Input and output loss for one port, with units, display accuracy and validation through
 * IDataErrorInfo.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss
{
    public interface IPortLoss : INotifyPropertyChanged, IDataErrorInfo
    {
        string PortIdentity { get; }

        bool IsSingleLoss { get; }

        double InLoss { get; set; }

        double OutLoss { get; set; }

        string LossUnits { get; }

        int LossAccuracy { get; }
    }
}
