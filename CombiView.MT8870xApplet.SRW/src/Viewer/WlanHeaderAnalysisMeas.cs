using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Wlan Header Analysis Measurement Class
    /// Built on Wlan 802.11ag specification
    /// </summary>
    public class WlanHeaderAnalysisMeas : BaseSegmentMeasurement
    {
        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="WlanHeaderAnalysisMeas"/> class.</summary>
        /// <param name="wlanHeaderAnalysisMeasurement">Header analysis measurement</param>
        public WlanHeaderAnalysisMeas( WlanHeaderAnalysisMeasurement wlanHeaderAnalysisMeasurement ) : base( WlanHeaderAnalysisMeas.HeaderAnalysisMeasName, wlanHeaderAnalysisMeasurement )
        {
            // Initialize pass/fail display
            this.Enabled = wlanHeaderAnalysisMeasurement.HeaderAnalysisEnabled;

            // Store a reference to the header analysis measurement
            this.transmitterSpectrumMeasurement = wlanHeaderAnalysisMeasurement;

            // Update the result display with place holders.
            this.UpdatePlaceHolderResults();

            // Subscribed after the placeholders are built, so construction does not write Enabled
            // back.
            this.PropertyChanged += ViewerPropertyChanged;

            // Used to marshal result updates onto the constructing thread.
            this.dispatcher = Dispatcher.CurrentDispatcher;
        }

        #endregion

        #region Override Methods

        /// <summary>Helps to dispose resources if needed</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if( !this.disposed )
            {
                this.PropertyChanged -= ViewerPropertyChanged;

                base.Dispose( disposing );
                this.disposed = true;
            }
        }

        /// <summary>
        /// Updates the numeric results.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Blocks until the rebuild runs on the UI thread, then lets the base refresh.
            this.dispatcher.Invoke( DispatcherPriority.Send, new Action( () =>
            {
                this.UpdateResults();
            } ) );
            base.UpdateNumericResults();
        }

        #endregion

        #region Private Methods

        /// <summary>Callback method called when the gate configuration has been changed. Simply updates the displayed results.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void GateConfigurationChanged( object sender, PropertyChangedEventArgs e )
        {
            UpdatePlaceHolderResults();
        }

        /// <summary>Updates the results.</summary>
        private void UpdateResults()
        {
        }
            
        /// <summary>Updates the place holder results.</summary>
        private void UpdatePlaceHolderResults()
        {
            // Rows are always cleared; with Enabled false the list stays empty.
            this.ClearNumericResults();
            if( this.Enabled )
            {
                this.AddPlaceHolderResults( null );
                usingPlaceholders = true;
            }
        }

        /// <summary>Updates the numeric results.</summary>
        /// <param name="result">The result.</param>
        private void AddResults( WlanTransmitSpectrumResult result )
        {
            Add( new BaseNumericResult( WlanHeaderAnalysisMeas.HeaderAnalysisMeasName, null, null, null, null, 
                                                            0, null, null, null, null,
                                                            "{0:F1}" ) );
        }

        /// <summary>Adds the place holder results.</summary>
        /// <param name="gateConfiguration">The gate configuration.</param>
        private void AddPlaceHolderResults( MeasurementGateConfiguration gateConfiguration )
        {
            Add( new BaseNumericResult( WlanHeaderAnalysisMeas.HeaderAnalysisMeasName, null, null, null, null, 
                                                            0, null, null, null, null,
                                                            "{0:F1}" ) );
        }

        /// <summary>Result matches display.</summary>
        /// <param name="result">Spectral mask results</param>
        /// <returns>True if the result matches; else False</returns>
        private bool ResultMatchesDisplay( WlanTransmitSpectrumResult result )
        {
            // Any difference in row count against gate count means the rows must be rebuilt.
            if( this.NumericResults.Count != result.GateResults.Count )
            {
                return ( false );
            }

            // Check that there is a matching result for every gate
            foreach( WlanTransmitSpectrumGateResult gateResult in result.GateResults )
            {
                // Each gate in the result needs its own row, matched by gate number.
                if( !this.ResultExistsForGate( gateResult.GateNumber ) )
                {
                    return ( false );
                }
            }

            return ( true );
        }

        /// <summary>Updates results</summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void ViewerPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Update the pass/fail display
            if( e.PropertyName == "Enabled" )
            {
                // Keeps the measurement's enable flag in step with the viewer.
                this.transmitterSpectrumMeasurement.HeaderAnalysisEnabled = this.Enabled;
                UpdatePlaceHolderResults();
            }
        }

        #endregion

        #region Private Constants and Fields

        /// <summary>Number of results per gate</summary>
        private const int ResultsPerGate = 1;
        /// <summary>
        /// Used both as the viewer title and as the row name.
        /// </summary>
        private const string HeaderAnalysisMeasName = "Header Analysis";
        /// <summary>The header analysis measurement</summary>
        private WlanHeaderAnalysisMeasurement transmitterSpectrumMeasurement;
        private Dispatcher dispatcher;
        /// <summary>Display as place holders</summary>
        private bool usingPlaceholders;

        /// <summary>Cleanup status</summary>
        private bool disposed = false;

        #endregion
    }
}
