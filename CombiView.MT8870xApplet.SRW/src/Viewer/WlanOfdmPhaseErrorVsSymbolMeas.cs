using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;
using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Wlan Phase Error V Symbol  Measurement Class
    /// Built on Wlan 802.11ag specification
    /// </summary>
    public class WlanOfdmPhaseErrorVsSymbolMeas : BaseSegmentMeasurementWithScalableGraph
    {
        #region Constants

        private const int InitialxMin = 1;
        private const int InitialxMax = 40;
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 20;
        private const double MinimumReferenceValue = -180.0;
        private const double MaximumReferenceValue = 180.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;
        /// <summary>Number of parts the visible range is divided in for the default marker positions</summary>
        private const double InitialMarkerPositionDividerForSymbols = 3.0;
        /// <summary>Multiplier of the range part for the second marker's default position</summary>
        private const double InitialMarkerPositionMultiplierForSymbols = 2.0;
        private static readonly double InitialyScalePerDivision = 0.5;

        /// <summary>Initial reference value</summary>
        private static readonly double InitialyReferenceValue = 0.0;
        /// <summary>
        /// With a scale of 0.5 per division and N tick marks the range spans N-1 divisions centred
        /// on the reference; for 11 marks, 0.5 * 10 / 2 = 2.5, giving -2.5 to 2.5 degrees.
        /// </summary>
        private static readonly double InitialyMax = InitialyReferenceValue + ( InitialyScalePerDivision * ( ScalableTickMark.NumberOfTickMarks - 1 ) / 2 );
        private static readonly double InitialyMin = -InitialyMax;

        #endregion

        /// <summary>Initializes a new instance of the <see cref="WlanOfdmPhaseErrorVsSymbolMeas"/> class.</summary>
        /// <param name="wlanOfdmPhaseErrorVsSymbolMeasurement">Phase error versus symbol measurement</param>
        public WlanOfdmPhaseErrorVsSymbolMeas( WlanOfdmPhaseErrorVsSymbolMeasurement wlanOfdmPhaseErrorVsSymbolMeasurement ) : base( "Phase Error v Symbol", wlanOfdmPhaseErrorVsSymbolMeasurement, new GraphSize( new Point( InitialxMin, InitialyMin ), new Point( InitialxMax, InitialyMax ) ), "Phase Error (°)",
                                                                                                                                       true, InitialyScalePerDivision, "°",
                                                                                                                                       MinimumScalePerDivision, MaximumScalePerDivision,
                                                                                                                                       InitialyReferenceValue, "°",
                                                                                                                                       MinimumReferenceValue, MaximumReferenceValue,
                                                                                                                                       InitialReferenceLinePosition, false, "Symbols", 1, 40, 1 )
        {
            this.UniqueIdentity = wlanOfdmPhaseErrorVsSymbolMeasurement.PhaseErrorVsSymbolUniqueIdentity;

            // Must be set before CreateAxes and CreateMarkers, which branch on it.
            this.currentNumberofSymbols = InitialxMax;

            // Create Axes and Markers first
            // CreateAxes calls CreateXAxisTickMarks which uses XMin and XMax
            // CreateMarkers which sets default marker positions using XMin and XMax
            // Update these values before calling CreateAxes or CreateMarkers
            this.CreateAxes();
            // Markers need XMin and XMax from the axes, so this follows CreateAxes.
            this.CreateMarkers();

            // Lets the first real trace spread the markers across its own range.
            this.firstTraceUpdate = true;

            this.trace = new DataTrace( "Phase Error v Symbol", "Phase Error", "degrees", "Symbols", string.Empty, "ScatterPlot" );
            this.TraceCollection.Add( this.trace );

            this.wlanOfdmPhaseErrorVsSymbolMeasurement = wlanOfdmPhaseErrorVsSymbolMeasurement;
            // The dispatcher is captured after subscribing; a result notice raised before it is
            // set would find it null.
            this.wlanOfdmPhaseErrorVsSymbolMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;
            
            this.dispatcher = Dispatcher.CurrentDispatcher;
        }

        #region Overriden methods

        /// <summary>Helps to dispose resources if needed</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if( !this.disposed )
            {

                this.wlanOfdmPhaseErrorVsSymbolMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                base.Dispose( disposing );
                this.disposed = true;
            }
        }

        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark tickMark = null;

            // With one symbol or fewer a single tick at 1 is drawn instead of the scaled ticks.
            if( this.currentNumberofSymbols > 1 )
            {
                tickMark = base.CreateXAxisTickMarks();
            }
            else
            {
                // Create a tick mark collection with one value 1
                tickMark = new TickMarkCollection( string.Format( "F{0}", this.XScaleAccuracy ) );
                ( tickMark as TickMarkCollection ).Add( 1 );

                // Set Placement for tick mark 
                tickMark.Placement = Placement.Below;
            }

            return tickMark;
        }

        #endregion

        #region Markers

        /// <summary>
        /// Creates the markers.
        /// </summary>
        private void CreateMarkers()
        {
            // Create a marker
            marker1Info = new MarkerInfo(); ;

            marker1Info.UnitsX = string.Empty;
            marker1Info.UnitsY = "degrees";
            marker1Info.PositionFormat = "{0} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}";
            // Both markers start at XMin and are then moved apart below.
            marker1Info.Position = XMin;           

            // Add marker to marker collection
            this.MarkerCollection.Add( marker1Info );

            marker2Info = new MarkerInfo(); ;

            marker2Info.UnitsX = string.Empty;
            marker2Info.UnitsY = "degrees";
            marker2Info.PositionFormat = "{0} {1}";
            marker2Info.ValueFormat = "{0:F2} {1}";
            marker2Info.Position = XMin;
            
            // Add marker to marker collection
            this.MarkerCollection.Add( marker2Info );

            this.SetDefaultMarkerPositions();
        }

        /// <summary>
        /// The first traces will move the markers to different positions
        /// There are subsequent traces that may happen before the 
        /// display is drawn. That would put the markers back on top of
        /// each other, this prevent that from happening.
        /// </summary>
        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            // In case number of symbols is > 1, we want to 
            // Divide the visible range in 3 parts
            if( this.currentNumberofSymbols > 1 )
            {
                // One third across the visible range; for 1 to 40 that is 39 / 3 + 1 = 14.
                marker1Info.Position = ( XMax - XMin ) / ( InitialMarkerPositionDividerForSymbols ) + XMin;
            }
            // If nothing or only 1 symbol is there, put the markers above each other
            else
            {
                // With one symbol the axis runs 0 to 2, so both markers sit on the lone point at
                // 1.
                marker1Info.Position = 1;
            }
        }

        private void SetMarker2DefaultPosition()
        {
            // In case number of symbols is > 1, we want to 
            // Divide the visible range in 3 parts
            if( this.currentNumberofSymbols > 1 )
            {
                // Two thirds across the visible range; for 1 to 40 that is 13 * 2 + 1 = 27.
                marker2Info.Position = ( XMax - XMin ) / ( InitialMarkerPositionDividerForSymbols ) * InitialMarkerPositionMultiplierForSymbols + XMin;
            }
            // If nothing or only 1 symbol is there, put the markers above each other
            else
            {
                marker2Info.Position = 1;
            }
        }

        #endregion

        #region Private methods
        
        /// <summary>Updates results</summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void SegmentMeasurementPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // When number of symbols changes a new Results object will be created
            // So don't need to add any logic to handle when the number of symbols changes
            if( e.PropertyName.EndsWith( "Result" ) )
            {
                // Driver notices can come from another thread, so the trace is rebuilt on the UI
                // thread and the caller waits.
                this.dispatcher.Invoke( DispatcherPriority.Send, ( Action ) ( () =>
                                                                               {
                                                                                   this.UpdateTrace( this.wlanOfdmPhaseErrorVsSymbolMeasurement.PhaseErrorVsSymbolResult );
                                                                               } ) );
            }
        }

        /// <summary>Updates trace.</summary>
        /// <param name="wlanPhaseErrorVsSymbolResult">Phase error result</param>
        private void UpdateTrace( WlanOfdmPhaseErrorVsSymbolResult  wlanPhaseErrorVsSymbolResult)
        {
            // A null or empty result clears the trace and leaves the axis as it was.
            if( wlanPhaseErrorVsSymbolResult != null && wlanPhaseErrorVsSymbolResult.NumberOfPoints > 0)
            {
                // Update x-axix width

                // If the numer of symbols are different update graph and trace width
                if( wlanPhaseErrorVsSymbolResult.NumberOfPoints != this.currentNumberofSymbols )
                {
                    // Restore full view if zoomed
                    if( this.IsZoomed )
                    {
                        // Zoom is dropped first so the resize applies to the full view.
                        this.RestoreFullView();
                    }

                    this.currentNumberofSymbols = wlanPhaseErrorVsSymbolResult.NumberOfPoints;

                    // A single symbol gets a 0 to 2 axis so the point at 1 is centred rather than
                    // on a zero-width range.
                    this.XMin = ( this.currentNumberofSymbols > 1 ) ? 1 : 0;
                    this.XMax = ( this.currentNumberofSymbols > 1 ) ? this.currentNumberofSymbols : 2;

                    // Now update the X min and max in Graph and TickMark
                    this.MaximumXValue = this.XMax;
                    this.ReSize();
                }

                // Prepare list of points
                List<Point> points = new List<Point>();
                for( int symbol = 0; symbol < wlanPhaseErrorVsSymbolResult.NumberOfPoints; symbol++ )
                {
                    // Symbols are numbered from 1 on the x axis while the array is indexed from 0.
                    points.Add( new Point( symbol + 1, wlanPhaseErrorVsSymbolResult.PhaseError[ symbol ] ) );
                }

                // Replace the points with new values					
                this.trace.Replace( points );


                // Move markers
                // The first traces will move the markers to different positions
                // There are subsequent traces that may happen before the 
                // display is drawn. That would put the markers back on top of
                // each other, this prevent that from happening.                               
                if( this.firstTraceUpdate )
                {
                    // Done once only, so later traces do not move markers the user has placed.
                    SetDefaultMarkerPositions();
                    this.firstTraceUpdate = false;
                }
            }
            else
            {
                this.trace.Clear();
            }
        }

        #endregion

        #region Private fields

        private WlanOfdmPhaseErrorVsSymbolMeasurement wlanOfdmPhaseErrorVsSymbolMeasurement;
        private Dispatcher dispatcher;

        private DataTrace trace;

        private MarkerInfo marker1Info;

        private MarkerInfo marker2Info;

        private bool firstTraceUpdate;

        /// <summary>Number of symbols</summary>
        private int currentNumberofSymbols;

        /// <summary>Cleanup status</summary>
        private bool disposed = false;
        #endregion
    }
}
