/*
 * Turns a chart marker into display strings for its name, X position and Y value, and keeps them
 * current for the UI through change notifications. The constructor subscribes to the marker's
 * MarkerInfo PropertyChanged event, and Close detaches that handler. ChangeTrace supplies the data
 * trace. UpdateMarkerInfo reads the trace point at the marker's position, optionally transforms
 * each axis value, and formats both values with their units. Until a trace with points is set, the
 * readouts show zero.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Markers;
using System.Windows;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    public class MarkerInfoItem : BindableObject
    {
        #region Private members

        /// <summary>
        /// The wrapped marker, set once in the constructor and exposed internally as ActualMarker.
        /// </summary>
        Marker marker;
        /// <summary>
        /// Null until ChangeTrace is called, and UpdateMarkerInfo treats null the same as an empty
        /// trace.
        /// </summary>
        IDataTrace dataTrace;

        string markerName;
        string position;
        string value;

        #endregion


        #region Construction

        /// <summary>
        /// This is the c'tor for the MarkerInfoItem class.
        /// </summary>
        /// <param name="marker"> marker </param>
        public MarkerInfoItem(Marker marker)
        {
            this.marker = marker;
            this.marker.MarkerInfo.PropertyChanged += MarkerPropertyChanged;
            // Position and Value are not computed here, so they stay null until an update runs.
            this.Marker = this.marker.MarkerInfo.Name;
        }
        #endregion


        #region Public properties

        public string Marker
        {
            get { return markerName; }
            set
            {
                markerName = value;
                OnPropertyChanged(() => this.Marker);
            }
        }

        /// <summary>
        /// This is the way the UI get the position of the marker.
        /// </summary>
        public string Position
        {
            get { return position; }
            set
            {
                position = value;
                OnPropertyChanged(() => this.Position);
            }
        }

        /// <summary>
        /// This is the way the UI get the value of the marker.
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                this.value = value;
                OnPropertyChanged(() => this.Value);
            }
        }

        internal Marker ActualMarker
        {
            get { return marker; }
        }
        #endregion

        #region public functions
        /// <summary>
        /// This function is used to change the trace the marker reads its values from.
        /// </summary>
        /// <param name="trace">The new trace.</param>
        public void ChangeTrace(IDataTrace trace)
        {
            dataTrace = trace;
            // The trace is stored locally and passed to the marker's info before the readouts are
            // recomputed.
            this.ActualMarker.MarkerInfo.ChangeTrace(trace);
            UpdateMarkerInfo();
        }

        /// <summary>
        /// Without this, later MarkerInfo changes would keep refreshing this item.
        /// </summary>
        public void Close()
        {
            marker.MarkerInfo.PropertyChanged -= MarkerPropertyChanged;
        }

        /// <summary>
        /// This function update the marker information and values
        /// </summary>
        public void UpdateMarkerInfo()
        {
            if (dataTrace == null || dataTrace.Count == 0)
            {
                // With no data, zero is formatted together with the units, so a format such as
                // "{0:F2} {1}" with units "Hz" gives "0.00 Hz".
                Position = string.Format(marker.MarkerInfo.PositionFormat, 0.0d, marker.MarkerInfo.UnitsX);
                Value = string.Format(marker.MarkerInfo.ValueFormat, 0.0d, marker.MarkerInfo.UnitsY);
                return;
            }

            // Writes the X of the point the trace returns back into the marker, so the marker sits
            // on that X rather than on the requested position.
            Point p = dataTrace.GetValueAt(marker.MarkerInfo.Position);
            marker.Position = p.X;
            double xValue = p.X;
            // Any action other than the two handled cases leaves the raw trace value unchanged.
            switch (dataTrace.XSeriesDisplayAction)
            {
                case ReadoutDisplayAction.ConvertLogToLinear:
                    xValue = ConvertLogToLinear(xValue);
                    break;
                case ReadoutDisplayAction.UseMappingFunction:
                    // If the mapping function is null, the raw value is kept instead of failing.
                    if (dataTrace.XSeriesMappingFunction != null)
                    {
                        xValue = dataTrace.XSeriesMappingFunction(xValue);
                    }
                    break;
            }
            Position = string.Format(marker.MarkerInfo.PositionFormat, xValue, marker.MarkerInfo.UnitsX);

            // The Y axis uses its own display action and mapping function, independent of the X
            // axis.
            double yValue = p.Y;
            switch (dataTrace.YSeriesDisplayAction)
            {
                case ReadoutDisplayAction.ConvertLogToLinear:
                    yValue = ConvertLogToLinear(yValue);
                    break;
                case ReadoutDisplayAction.UseMappingFunction:
                    if (dataTrace.YSeriesMappingFunction != null)
                    {
                        yValue = dataTrace.YSeriesMappingFunction(yValue);
                    }
                    break;
            }
            Value = string.Format(marker.MarkerInfo.ValueFormat, yValue, marker.MarkerInfo.UnitsY);
        }

        /// <summary>
        /// Treats the input as a base-10 exponent, so 2 gives 100 and -1 gives 0.1.
        /// </summary>
        private static double ConvertLogToLinear(double logValue)
        {
            return Math.Pow(10, logValue);
        }
        #endregion


        #region Private functions

        /// <summary>
        /// This event handler handles property changed events for the selected marker.
        /// </summary>
        private void MarkerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these properties affect the readouts, so they trigger a full recompute. A name
            // change only refreshes the label, and all other properties are ignored.
            if (e.PropertyName == "Position" ||
                e.PropertyName == "PositionFormat" ||
                e.PropertyName == "UnitsX" ||
                e.PropertyName == "UnitsY" ||
                e.PropertyName == "ValueFormat")
            {
                this.UpdateMarkerInfo();
            }
            else if (e.PropertyName == "Name")
            {
                Marker = this.marker.MarkerInfo.Name;
            }
        }
        #endregion
    }
}
