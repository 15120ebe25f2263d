using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Threading;
using System.Collections.ObjectModel;

using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Wlan Center Frequency Tolerance Measurement Class
    /// </summary>
    public class WlanDsssEvmCentreFrequencyToleranceMeas : BaseSegmentMeasurement
    {
        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="WlanDsssEvmCentreFrequencyToleranceMeas"/> class.</summary>
        /// <param name="wlanDsssEvmMeasurement">DSSS EVM measurement</param>
        public WlanDsssEvmCentreFrequencyToleranceMeas( WlanDsssEvmMeasurement wlanDsssEvmMeasurement )
            : base( "Center Frequency Tolerance", wlanDsssEvmMeasurement )
        {
            // Initialize pass/fail display
            this.Enabled = wlanDsssEvmMeasurement.CenterFrequencyToleranceEnabled;
            
            // The limit command and the Enabled handler both read this field, so it is assigned
            // before anything that can reach them.
            this.wlanDsssEvmMeasurement = wlanDsssEvmMeasurement;
            this.HasLimits = true;
            this.LimitsConfigurationCommand = new ConfigurationCommand( () =>
            {
                OpenConfigureLimitsWindow();

            } );
            // Subscribed after Enabled is first set, so the initial value does not write back to
            // the measurement or rebuild results twice.
            this.PropertyChanged += ViewerPropertyChanged;

            // Captured on the constructing thread so later result updates, which may arrive on
            // another thread, are marshalled back to it.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            // Builds the first set of rows; with Enabled false the list is left empty.
            this.UpdateResults();
        }

        #endregion

        #region Override Methods

        /// <summary>Helps to dispose resources if needed</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // Guards against a second unsubscribe and a second base dispose when Dispose runs more
            // than once.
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
            // Invoke at Send priority blocks the caller until the rows are rebuilt, so the base
            // update below sees the new rows.
            this.dispatcher.Invoke( DispatcherPriority.Send, new Action( () =>
            {
                this.UpdateResults();
            } ) );
            base.UpdateNumericResults();
        }

        #endregion

        #region Private Methods

        /// <summary>Updates results</summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void ViewerPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Update the pass/fail display
            if( e.PropertyName == "Enabled" )
            {
                // Copies the viewer's Enabled state back to the measurement so both stay in step.
                this.wlanDsssEvmMeasurement.CenterFrequencyToleranceEnabled = this.Enabled;
                this.UpdateResults();
            }
        }

        /// <summary>Clears and recreates the results.</summary>
        private void UpdateResults()
        {
            // Rows are always cleared first; a disabled viewer shows no rows.
            this.ClearNumericResults();
            if( this.Enabled )
            {
                // The closures below capture this result object, so rows keep reading it until the
                // next rebuild.
                AddResults(wlanDsssEvmMeasurement.EvmResult);
            }
        }

        /// <summary>Updates the numeric results.</summary>
        /// <param name="result">The EVM result.</param>
        private void AddResults(WlanDsssEvmResult result)
        {
            // A factor of 1 leaves the value unchanged, since the read value is divided by it.
            double resultScaleFactor = WlanDsssEvmCentreFrequencyToleranceMeas.NumericResultScaleFactor;

            // Only the ppm row carries an upper limit and a pass flag; the limit is read on each
            // refresh so edits show at once.
            Add( new BaseNumericResult( "Center Frequency Tolerance (ppm)", 
                    () => result.CentreFrequencyTolerancePpm,
                    resultScaleFactor,
                    () => { return this.wlanDsssEvmMeasurement.CenterFrequencyToleranceLimit.Value; },
                    null,
                    () => { return result.CentreFrequencyTolerancePassed; },
                    null,
                    "{0:F1}" ) );

            // The Hz row is display only, with no limits or pass state.
            Add( new BaseNumericResult( "Center Frequency Tolerance (Hz)",
                        () => result.CentreFrequencyToleranceHz,
                        resultScaleFactor,
                        null,
                        null,
                        null,
                        null,
                        "{0:F0}" ) );
        }

        #endregion        

        #region Private Properties


        /// <summary>
        /// Opens the user interface to edit limits associated with this measurement.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            // Only the first entry of the limits configuration is edited here.
            ObservableCollection<MeasurementLimit> measurementLimits = wlanDsssEvmMeasurement.TcftLimitsConfig[ 0 ].Limits;
            LimitConfigurationWindow window = new LimitConfigurationWindow( measurementLimits );
            this.OpenConfigurationDialog( window );
        }

        #endregion

        #region Private Constatnts and Fields

        /// <summary>Numeric result scale factor</summary>
        private const double NumericResultScaleFactor = 1;        
        /// <summary>The DSSS EVM measurement</summary>
        private WlanDsssEvmMeasurement wlanDsssEvmMeasurement;                
        /// <summary>The dispatcher associated with this measurement.</summary>
        private Dispatcher dispatcher;
        /// <summary>Cleanup status</summary>
        private bool disposed = false;

        #endregion
    }
}
