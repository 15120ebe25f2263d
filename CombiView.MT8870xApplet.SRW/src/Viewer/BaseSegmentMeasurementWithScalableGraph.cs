/*
 * Adds a user-set Y scale, zoom and pan to the segment graph. When unzoomed, the Y range is
 * derived from ScalePerDivision, ReferenceValue and ReferenceLinePosition. When zoomed, the X and
 * Y ranges come straight from a selected rectangle and the Y axis switches to 1-2-5 tick marks.
 * The first zoom saves the current ranges and disables scaling, and Autoscale, SetScale and
 * RestoreFullView leave zoom again. Each change ends in ReSize, which recomputes the range, sets
 * GraphSize and rebuilds the axes. Validate checks a proposed scale and stores the messages that
 * the IDataErrorInfo indexer returns.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    public class BaseSegmentMeasurementWithScalableGraph :
        BaseSegmentMeasurementWithGraph,
        IGraphYScale,
        INotifyPropertyChanged,
        IDataErrorInfo,
        IGraphZoom,
        IGraphPan
    {
        /// <summary>
        /// Upper tick count for the 1-2-5 axes. It is used for the X axis and the zoomed Y axis,
        /// and to judge whether a zoom rectangle is large enough.
        /// </summary>
        protected readonly int MaximumOneTwoFiveTickMarks = 11;

        private bool canAutoscale;

        private bool canChangeReferenceLinePosition;

        private double yScalePerDivision;
        private double yReferenceValue;
        private GraphReferenceLinePosition referenceLinePosition;

        private string scaleUnits;
        private string referenceUnits;
        private int scaleAccuracy;

        private string yScalePerDivisionError;
        private string yReferenceValueError;

        private bool yScalingEnabled;
        
        /// <summary>
        /// These ranges are filled by SaveOriginalGraphData and read back by RestoreFullView and
        /// Autoscale. originalXMax is declared further down as a protected property.
        /// </summary>
        private double originalXMin;
        private double originalYMin;
        private double originalYMax;

        private string yAxisLabel;
        private string xAxisLabel;

        private bool disposed = false;

        public BaseSegmentMeasurementWithScalableGraph(
            string name, 
            ISegmentMeasurement segmentMeasurement,
            GraphSize graphSize,
            string yAxisLabel,
            bool canAutoscale,
            double scalePerDivision,
            string scaleUnits,
            double minimumScalePerDivision, 
            double maximumScalePerDivision,
            double referenceValue,
            string referenceUnits,
            double minimumReferenceValue,
            double maximumReferenceValue,
            GraphReferenceLinePosition referenceLinePosition,
            bool canChangeReferenceLinePosition,
            string xAxisLabel,
            double minimumXValue,
            double maximumXValue,
            double minimumXSpacing)
            : base(name, segmentMeasurement, graphSize)
        {
            this.CanAutoscale = canAutoscale;
            this.ScalePerDivision = scalePerDivision;
            this.ScaleUnits = scaleUnits;
            this.MinimumScalePerDivision = minimumScalePerDivision;
            this.MaximumScalePerDivision = maximumScalePerDivision;
            this.ReferenceValue = referenceValue;
            this.ReferenceLinePosition = referenceLinePosition;
            this.ReferenceUnits = referenceUnits;
            this.MinimumReferenceValue = minimumReferenceValue;
            this.MaximumReferenceValue = maximumReferenceValue;
            this.CanChangeReferenceLinePosition = canChangeReferenceLinePosition;
            this.MinimumXValue = minimumXValue;
            this.MaximumXValue = maximumXValue;
            this.MinimumXSpacing = minimumXSpacing;
            // Label precision follows the smallest allowed step. For example, a minimum scale of
            // 0.25 gives two decimals, so Y labels use the format F2.
            this.ScaleAccuracy = GetDecimalPlaces(this.MinimumScalePerDivision);
            this.XScaleAccuracy = GetDecimalPlaces(this.MinimumXSpacing);

            this.yAxisLabel = yAxisLabel;
            this.xAxisLabel = xAxisLabel;
            // Scaling starts enabled and unzoomed, and the graph size set by the base constructor
            // is saved as the range to return to after a zoom.
            this.ScalingEnabled = true;
            this.IsZoomed = false;
            this.SaveOriginalGraphData();

            // Lets this class leave zoom when the measurement is disabled.
            this.SegmentMeasurement.PropertyChanged += new PropertyChangedEventHandler(this.SegmentMeasurementPropertyChanged);
        }

        public bool CanAutoscale
        {
            get
            {
                return this.canAutoscale;
            }

            private set
            {
                this.canAutoscale = value;
            }
        }
        
        /// <summary>
        /// Only a changed value raises PropertyChanged. The same guard applies to ReferenceValue,
        /// ReferenceLinePosition and ScalingEnabled.
        /// </summary>
        public double ScalePerDivision
        {
            get
            {
                return this.yScalePerDivision;
            }

            private set
            {
                if (value != this.yScalePerDivision)
                {
                    this.yScalePerDivision = value;
                    this.OnPropertyChanged("ScalePerDivision");
                }
            }
        }
	            
        public double ReferenceValue
        {
            get
            {
                return this.yReferenceValue;
            }

            private set
            {
                if (value != this.yReferenceValue)
                {
                    this.yReferenceValue = value;
                    this.OnPropertyChanged("ReferenceValue");
                }
            }
        }
	            
        public bool CanChangeReferenceLinePosition 
        {
            get
            {
                return this.canChangeReferenceLinePosition;
            }

            private set
            {
                this.canChangeReferenceLinePosition = value;
            }
        }

        public GraphReferenceLinePosition ReferenceLinePosition
        {
            get
            {
                return this.referenceLinePosition;
            }

            private set
            {
                if (value != this.referenceLinePosition)
                {
                    this.referenceLinePosition = value;
                    this.OnPropertyChanged("ReferenceLinePosition");
                }
            }
        }

        public string ScaleUnits
        {
            get
            {
                return this.scaleUnits;
            }

            private set
            {
                this.scaleUnits = value;
            }
        }

        public string ReferenceUnits
        {
            get
            {
                return this.referenceUnits;
            }

            private set
            {
                this.referenceUnits = value;
            }
        }

        public int ScaleAccuracy
        {
            get
            {
                return this.scaleAccuracy;
            }

            private set
            {
                this.scaleAccuracy = value;
            }
        }

        public bool ScalingEnabled
        {
            get
            {
                return this.yScalingEnabled;
            }

            private set
            {
                if (value != this.yScalingEnabled)
                {
                    this.yScalingEnabled = value;
                    this.OnPropertyChanged("ScalingEnabled");
                }
            }
        }

        /// <summary>
        /// Restoring and panning are both offered only while zoomed.
        /// </summary>
        public bool CanRestore
        {
            get
            {
                return this.IsZoomed;
            }
        }

        public virtual bool PanningEnabled
        {
            get
            {
                return this.IsZoomed;
            }
        }
        
        /// <summary>
        /// No object-level error is reported; errors are given per property through the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// IsZoomed decides whether ReSize derives Y from the scale settings, and which kind of Y
        /// tick marks is built.
        /// </summary>
        protected bool IsZoomed { get; set; }
        /// <summary>
        /// These are the X limits for zooming and panning; derived graphs may move them when the
        /// data span changes.
        /// </summary>
        protected double MinimumXValue { get; set; }
        protected double MaximumXValue { get; set; }
        protected double MinimumXSpacing { get; set; }
        protected int XScaleAccuracy { get; set; }
        protected double originalXMax { get; set; }
        private double MinimumScalePerDivision { get; set; }
        private double MaximumScalePerDivision { get; set; }
        private double MinimumReferenceValue { get; set; }
        private double MaximumReferenceValue { get; set; }

        private string YScalePerDivisionError
        {
            get
            {
                return this.yScalePerDivisionError;
            }

            set
            {
                if (this.yScalePerDivisionError != value)
                {
                    this.yScalePerDivisionError = value;
                }
            }
        }

        private string YReferenceValueError
        {
            get
            {
                return this.yReferenceValueError;
            }

            set
            {
                if (this.yReferenceValueError != value)
                {
                    this.yReferenceValueError = value;
                }
            }
        }

        /// <summary>
        /// Returns the message stored by the last Validate or Autoscale call. Before either runs,
        /// both fields are null; other property names give an empty string.
        /// </summary>
        public string this[string propertyName]
        {
            get 
            {
                switch (propertyName)
                {
                    case "ScalePerDivision":
                        return this.YScalePerDivisionError;
                    case "ReferenceValue":
                        return this.YReferenceValueError;
                    default:
                        return string.Empty;
                }
            }
        }
        
        public void Autoscale()
        {
            // Picks a 1-2-5 reference value (Item1) and scale per division (Item2) from the
            // current traces. It keeps within the configured limits and uses NumberOfTickMarks - 1
            // divisions.
            var newScale = GraphAutoscale.OneTwoFive(this.TraceCollection, this.ReferenceLinePosition, TickMarks.ScalableTickMark.NumberOfTickMarks - 1, this.MinimumScalePerDivision, this.MaximumScalePerDivision, this.MinimumReferenceValue, this.MaximumReferenceValue);

            // The autoscaled values lie within the limits, so any earlier validation messages are
            // cleared.
            this.YScalePerDivisionError = string.Empty;
            this.YReferenceValueError = string.Empty;
            this.ReferenceValue = newScale.Item1;
            this.ScalePerDivision = newScale.Item2;

            // Only X is restored here. Once IsZoomed is false, ReSize recomputes Y from the new
            // scale.
            if (this.IsZoomed)
            {
                this.XMin = this.originalXMin;
                this.XMax = this.originalXMax;
                this.IsZoomed = false;
            }

            this.ReSize();
            this.ScalingEnabled = true;
        }

        /// <summary>
        /// Applies the values without checking them, so call Validate first. Clearing IsZoomed
        /// makes ReSize derive the Y range from the new scale. The X range stays as it is and
        /// ScalingEnabled is not changed.
        /// </summary>
        public void SetScale(double scalePerDivision, double referenceValue, GraphReferenceLinePosition referenceLinePosition)
        {
            this.ScalePerDivision = scalePerDivision;
            this.ReferenceValue = referenceValue;
            this.ReferenceLinePosition = referenceLinePosition;

            this.IsZoomed = false;
            this.ReSize();      
        }

        public bool Validate(double scalePerDivision, double referenceValue, GraphReferenceLinePosition referenceLinePosition)
        {
            bool valid = true;
            
            // Both checks run even if the first one fails, so each field gets its own message.
            if (scalePerDivision < this.MinimumScalePerDivision || scalePerDivision > this.MaximumScalePerDivision)
            {
                this.YScalePerDivisionError = string.Format("The scale/division value must be between {0} to {1} {2}", this.MinimumScalePerDivision, this.MaximumScalePerDivision, this.ScaleUnits);
                valid = false;
            }
            else
            {
                this.YScalePerDivisionError = string.Empty;
            }
                
            double minimumValue;
            double maximumValue;
                        
            // The reference value is limited so that the whole grid of NumberOfTickMarks - 1
            // divisions stays inside the reference limits. At Bottom the reference is the lowest
            // line and at Top the highest. At Middle it sits NumberOfTickMarks / 2 divisions
            // (integer division) from either end. For example, with 10 divisions, scale 20 and
            // maximum 1000, Bottom allows a reference of at most 800.
            switch (referenceLinePosition)
            {
                case GraphReferenceLinePosition.Bottom:
                    minimumValue = this.MinimumReferenceValue;
                    maximumValue = this.MaximumReferenceValue - (TickMarks.ScalableTickMark.NumberOfTickMarks - 1) * scalePerDivision;
                    break;
                case GraphReferenceLinePosition.Middle:
                    minimumValue = this.MinimumReferenceValue + (TickMarks.ScalableTickMark.NumberOfTickMarks / 2) * scalePerDivision;
                    maximumValue = this.MaximumReferenceValue - (TickMarks.ScalableTickMark.NumberOfTickMarks / 2) * scalePerDivision;
                    break;
                case GraphReferenceLinePosition.Top:
                default:
                    minimumValue = this.MinimumReferenceValue + (TickMarks.ScalableTickMark.NumberOfTickMarks - 1) * scalePerDivision;
                    maximumValue = this.MaximumReferenceValue;
                    break;
            }

            if (referenceValue < minimumValue || referenceValue > maximumValue)
            {
                this.YReferenceValueError = string.Format("The reference value must be between {0} to {1} {2}", minimumValue, maximumValue, this.ReferenceUnits);
                valid = false;
            }
            else
            {
                this.YReferenceValueError = string.Empty;
            }
            
            return valid;
        }

        public void RestoreFullView()
        {
            this.XMin = this.originalXMin;
            this.XMax = this.originalXMax;
            // The restored Y values are overwritten in ReSize, which derives Y from the scale
            // settings because IsZoomed is now false.
            this.YMin = this.originalYMin;
            this.YMax = this.originalYMax;
            this.IsZoomed = false;
            this.ReSize();
            this.ScalingEnabled = true;
        }

        /// <summary>
        /// topLeft carries the upper Y value and bottomRight the lower one. The rectangle is
        /// clipped to the limits: with MinimumXValue 0, a selection starting at X = -1 starts at 0.
        /// </summary>
        public void ZoomTo(Point topLeft, Point bottomRight)
        {
            //force values to successfully create scalable data
            double newXMin = topLeft.X < this.MinimumXValue ? this.MinimumXValue : topLeft.X;
            double newXMax = bottomRight.X > this.MaximumXValue ? this.MaximumXValue : bottomRight.X;
            double newYMin = bottomRight.Y < this.MinimumReferenceValue ? this.MinimumReferenceValue : bottomRight.Y;
            double newYMax = topLeft.Y > this.MaximumReferenceValue ? this.MaximumReferenceValue : topLeft.Y;
            
            // Computes a 1-2-5 spacing for up to 11 ticks over the new Y span. A spacing outside
            // the allowed scale-per-division range means the selection is too short or too tall,
            // and the current Y range is kept.
            var yScaleData = new TickMarks.OneTwoFiveData(
                newYMin,
                newYMax,
                this.MaximumOneTwoFiveTickMarks,
                false);
            
            if (yScaleData.Spacing < this.MinimumScalePerDivision || yScaleData.Spacing > this.MaximumScalePerDivision)
            {
                //revert to original settings - not enough room to zoom to selected height
                newYMin = this.YMin;
                newYMax = this.YMax;
            }

            var xScaleData = new TickMarks.OneTwoFiveData(
                newXMin,
                newXMax,
                this.MaximumOneTwoFiveTickMarks,
                false);
            
            // Only a too-small X spacing rejects the X selection. The current X range is then
            // kept, while the Y part may still apply.
            if (xScaleData.Spacing < this.MinimumXSpacing)
            {
                //revert to original settings - not enough room to zoom to selected length
                newXMin = this.XMin;
                newXMax = this.XMax;
            }

            // Only the first zoom saves the ranges, so after repeated zooms restoring still
            // returns to the unzoomed view. Scale controls stay disabled while zoomed.
            if (!this.IsZoomed)
            {
                this.IsZoomed = true;
                this.SaveOriginalGraphData();
                this.ScalingEnabled = false;
            }

            this.XMin = newXMin;
            this.XMax = newXMax;
            this.YMin = newYMin;
            this.YMax = newYMax;
            this.ReSize();
        }

        public void PanBy(double deltaX, double deltaY)
        {
            // Panning works only while zoomed and ignores a zero move.
            if (!this.IsZoomed)
            {
                return;
            }

            if (deltaX == 0 && deltaY == 0)
            {
                return;
            }

            // A move toward a limit that the range already touches cancels the whole pan,
            // including movement on the other axis. Exact equality works because the clamps below
            // set the edge to the limit value itself.
            if (deltaX < 0 && this.XMin == this.MinimumXValue)
            {
                return;
            }

            if (deltaX > 0 && this.XMax == this.MaximumXValue)
            {
                return;
            }

            if (deltaY < 0 && this.YMin == this.MinimumReferenceValue)
            {
                return;
            }

            if (deltaY > 0 && this.YMax == this.MaximumReferenceValue)
            {
                return;
            }

            // Both ends shift, then get clamped so the span is kept. For example, XMin 2, XMax 5,
            // limit 0 and deltaX -3 give -1..2, which is clamped to 0..3.
            double newXMin = this.XMin + deltaX;
            double newXMax = this.XMax + deltaX;
            double newYMin = this.YMin + deltaY;
            double newYMax = this.YMax + deltaY;

            //if new scaling is outside limits - adjust appropriately
            if (newXMin < this.MinimumXValue)
            {
                newXMin = this.MinimumXValue;  //assign the new minimum to theoretical minimum
                newXMax = newXMin + (this.XMax - this.XMin); //maintain existing x span
            }
            else if (newXMax > this.MaximumXValue)
            {
                newXMax = this.MaximumXValue; //assign the new maximum to theoretical maximum
                newXMin = newXMax - (this.XMax - this.XMin); //maintain existing x span
            }

            if (newYMin < this.MinimumReferenceValue)
            {
                newYMin = this.MinimumReferenceValue;  //assign the new minimum to theoretical minimum
                newYMax = newYMin + (this.YMax - this.YMin); //maintain existing y span
            }
            else if (newYMax > this.MaximumReferenceValue)
            {
                newYMax = this.MaximumReferenceValue; //assign the new maximum to theoretical maximum
                newYMin = newYMax - (this.YMax - this.YMin); //maintain existing y span
            }

            //reassign values (for consistency) and readjust graph
            this.XMin = newXMin;
            this.XMax = newXMax;
            this.YMin = newYMin;
            this.YMax = newYMax;
            this.ReSize();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated calls a no-op.
            if (!this.disposed)
            {
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        protected virtual void CreateAxes()
        {
            // Both axes are anchored at the lower-left corner (XMin, YMin). Axes are appended, so
            // callers must clear AxisCollection first, as ReSize does.
            AxisInfo xAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.XMin, this.XMax, Orientation.Horizontal, this.xAxisLabel);
            xAxis.TickMark = this.CreateXAxisTickMarks();
            AxisInfo yAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.YMin, this.YMax, Orientation.Vertical, this.yAxisLabel);
            yAxis.TickMark = this.CreateYAxisTickMarks();

            this.AxisCollection.Add(xAxis);
            this.AxisCollection.Add(yAxis);
        }

        protected virtual TickMarks.TickMark CreateXAxisTickMarks()
        {
            // X labels use XScaleAccuracy decimals and sit below the axis, with at most 11 ticks.
            var tickMark = new TickMarks.OneTwoFiveTickMark(string.Format("F{0}", this.XScaleAccuracy), !this.IsZoomed) { Placement = TickMarks.Placement.Below, MaxNumberOfTicks = this.MaximumOneTwoFiveTickMarks };
            return tickMark;
        }

        protected virtual TickMarks.TickMark CreateYAxisTickMarks()
        {
            TickMarks.TickMark tickMark;
            // When unzoomed, Y ticks follow the scale, reference value and line position. When
            // zoomed, the range no longer matches that grid, so 1-2-5 ticks with at most 11 marks
            // are used.
            if (!this.IsZoomed)
            {
                tickMark = new TickMarks.ScalableTickMark(this.ScalePerDivision, this.ReferenceValue, this.ReferenceLinePosition, string.Format("F{0}", this.ScaleAccuracy));
            }
            else
            {
                tickMark = new TickMarks.OneTwoFiveTickMark(string.Format("F{0}", this.ScaleAccuracy), false);
                (tickMark as TickMarks.OneTwoFiveTickMark).MaxNumberOfTicks = this.MaximumOneTwoFiveTickMarks;
            }
            tickMark.Placement = TickMarks.Placement.Left;
            return tickMark;
        }

        /// <summary>
        /// Empty hook run after every rebuild, so derived graphs can adjust markers to the new
        /// range.
        /// </summary>
        protected virtual void CheckMarkers()
        {
        }

        protected void ReSize()
        {
            // Old axes are removed because CreateAxes adds new ones.
            this.AxisCollection.Clear();

            if (!this.IsZoomed)
            {
                // FindMinMax returns the minimum in Item1 and the maximum in Item2.
                Tuple<double, double> maxMin = TickMarks.ScalableTickMark.FindMinMax(this.ScalePerDivision, this.ReferenceValue, this.ReferenceLinePosition);
                this.YMin = maxMin.Item1;
                this.YMax = maxMin.Item2;
            }

            this.GraphSize = new GraphSize(new Point(this.XMin, this.YMin), new Point(this.XMax, this.YMax));

            this.CreateAxes();
            this.CheckMarkers();
        }

        private void SaveOriginalGraphData()
        {
            this.originalXMin = this.XMin;
            this.originalXMax = this.XMax;
            this.originalYMin = this.YMin;
            this.originalYMax = this.YMax;
        }

        private int GetDecimalPlaces(double value)
        {
            // Counts fractional decimal digits by shifting them past the point one at a time. For
            // 0.25, the remainder goes 0.25 to 0.5 to 0, giving 2; a whole number gives 0.
            value = Math.Abs(value);
            value = value - (int)value;

            int count = 0;
            while (value > 0)
            {
                count++;
                value = value * 10;
                value = value - (int)value;
            }

            return count;
        }
        
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Disabling the measurement while zoomed returns the graph to its full view.
            if (e.PropertyName == "Enabled" && this.SegmentMeasurement.Enabled == false)
            {
                if (this.IsZoomed)
                {
                    this.RestoreFullView();
                }
            }
        }
    }
}
