using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface INumericResult : IMeasurementResult, INotifyPropertyChanged
    {
        /// <summary>
        /// The current most recent value
        /// </summary>
        [DisplayedMeasurementResultValue("Current")]
        double Current { get; }

        /// <summary>
        /// The average of the values
        /// </summary>
        [DisplayedMeasurementResultValue("Average")]
        double Average { get; }

        /// <summary>
        /// The maximum value
        /// </summary>
        [DisplayedMeasurementResultValue("Maximum")]
        double Maximum { get; }

        /// <summary>
        /// The minimum value
        /// </summary>
        [DisplayedMeasurementResultValue("Minimum")]
        double Minimum { get; }

        /// <summary>
        /// The Lower Limit value
        /// </summary>
        [DisplayedMeasurementResultValue("Lower Limit")]
        double LowerLimit { get; }

        /// <summary>
        /// The Upper limit value
        /// </summary>
        [DisplayedMeasurementResultValue("Upper Limit")]
        double UpperLimit { get; }

        /// <summary>
        /// The pass/fail state of the result
        /// </summary>
        [DisplayedMeasurementResultValue("Result")]
        Nullable<bool> Passed { get; }

        /// <summary>
        /// Format used when showing the numeric values as text.
        /// </summary>
        string FormatString {get;}
    }
}
