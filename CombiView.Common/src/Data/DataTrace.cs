/*
 * Concrete trace type whose constructors all delegate to BaseDataTrace. The shorter forms fill in
 * defaults: Nothing as the readout display action for both series, and a transparent pen of width
 * 1 when the full base constructor is reached.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

namespace Rendalor.SELNOVAN.CombiView.Data
{
	public class DataTrace : BaseDataTrace
    {
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "This is an obsolete constructor")]
        [System.Obsolete("The pen parameter will be ignored. Use the DataTrace(string title, string tracePlotterTypeName) constructor instead.")]
        public DataTrace(string title, Pen pen, string tracePlotterTypeName)
            : base(title, tracePlotterTypeName)
        {
        }

        [System.Obsolete("Use the DataTrace(string title, string xSeriesTitle, string xSeriesUnits, string ySeriesTitle, string ySeriesUnits, string tracePlotterTypeName) constructor instead.")]
        public DataTrace(string title, string tracePlotterTypeName)
            : base(title, tracePlotterTypeName)
        {
        }

        public DataTrace(string title, string xSeriesTitle, string xSeriesUnits, string ySeriesTitle, string ySeriesUnits, string tracePlotterTypeName)
            : this(title, xSeriesTitle, xSeriesUnits, ReadoutDisplayAction.Nothing, ySeriesTitle, ySeriesUnits, ReadoutDisplayAction.Nothing, tracePlotterTypeName)
        {
        }

        public DataTrace(string title, string xSeriesTitle, string xSeriesUnits, ReadoutDisplayAction xSeriesDisplayAction, string ySeriesTitle, string ySeriesUnits, ReadoutDisplayAction ySeriesDisplayAction, string tracePlotterTypeName)
            : base(title, xSeriesTitle, xSeriesUnits, xSeriesDisplayAction, ySeriesTitle, ySeriesUnits, ySeriesDisplayAction, new Pen(Brushes.Transparent, 1), tracePlotterTypeName)
        {
        }

    }
}
