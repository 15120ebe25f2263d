/*
 * Defines a plottable series of WPF points that reports both item and property changes, and
 * carries titles, units, a pen, a plotter type name and a settings object. ReadoutDisplayAction
 * chooses, for each axis, whether a readout is shown as is, converted from log to linear, or
 * passed through that axis's mapping function.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.Data
{
    public enum ReadoutDisplayAction
    {
        Nothing,
        ConvertLogToLinear,
        UseMappingFunction
    }

    public interface IDataTrace : ICollection<Point>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        string Title { get; set; }

        string XSeriesTitle { get; set; }

        string XSeriesUnits { get; set; }

        string YSeriesTitle { get; set; }

        string YSeriesUnits { get; set; }

        ReadoutDisplayAction XSeriesDisplayAction { get; set; }

        Func<double, double> XSeriesMappingFunction { get; set; }

        ReadoutDisplayAction YSeriesDisplayAction { get; set; }

        Func<double, double> YSeriesMappingFunction { get; set; }

        Pen Pen { get; set; }

        string TracePlotterTypeName { get; }

        object Settings { get; }

        Point this[int index] { get; }

        /// <summary>
        /// Looks up by position along the trace, unlike the indexer, which takes a point index.
        /// </summary>
        Point GetValueAt(double position);

        int GetIndexAt(double position);

        int IndexOf(Point dataPoint);
    }
}
