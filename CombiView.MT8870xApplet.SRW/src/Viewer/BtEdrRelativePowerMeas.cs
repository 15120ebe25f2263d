/*
 * Shows a Bluetooth EDR relative power measurement as five numeric rows: FSK power, PSK power,
 * power difference with limit checking, and summary minimum and average power difference.
 * UpdateResults rebuilds the rows at construction, when the viewer's Enabled property changes, and
 * on each numeric update through the dispatcher captured in the constructor. Each row holds
 * delegates that read the measurement's current result object whenever they run, so a new result
 * object needs no rebuild to be picked up. The limits command opens a dialog over the
 * measurement's limit collection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>Relative Power BT_EDR Measurement class.</summary>
    public class BtEdrRelativePowerMeas : BaseSegmentMeasurement
    {
        public BtEdrRelativePowerMeas( BtEdrRelativePowerMeasurement relativePowerMeasurement )
            : base( "EDR Relative\r\nTransmit Power", relativePowerMeasurement )
        {
            // Set before UpdateResults runs at the end of the constructor, because the row
            // delegates and the limits dialog read this field.
            this.relativePowerMeasurement = relativePowerMeasurement;

            // Initialize pass/fail display
            this.HasLimits = true;
            // The command only opens the limits dialog; the limit values themselves are read back
            // through the delegates of the power difference row.
            this.LimitsConfigurationCommand = new ConfigurationCommand( () =>
            {
                OpenConfigureLimitsWindow();
            } );

            // Listening to its own PropertyChanged lets a change to Enabled rebuild the rows;
            // Dispose removes this handler.
            this.PropertyChanged += ViewerPropertyChanged;

            // Holds the dispatcher of the thread that builds the viewer, so later updates can
            // rebuild the row list on that same thread.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            this.UpdateResults();
        }

        #region Override Methods

        /// <summary>Helps to dispose resources if needed</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // The flag makes repeated Dispose calls remove the handler and call the base only
            // once.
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
            // Invoke is synchronous at Send priority, so the rows are rebuilt on the dispatcher
            // thread before the base update runs on them.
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
                // Only Enabled triggers a rebuild; every other property name is ignored.
                this.UpdateResults();
            }
        }

        /// <summary>Updates results</summary>
        private void UpdateResults()
        {
            // Clearing first means a disabled viewer shows no rows, and an enabled one ends with
            // exactly five rows and no duplicates.
            this.ClearNumericResults();
            if( this.Enabled )
            {
                this.AddResults();
            }
        }

        /// <summary>Updates numeric results</summary>
        private void AddResults()
        {
            // With a factor of 1 values show as read; a PowerDifference of -1.234 is formatted by
            // F2 as -1.23.
            const double ScaleFactor = 1.0;

            this.Add( new BaseNumericResult( "FSK Power (dBm)",
                            () => { return relativePowerMeasurement.BtEdrRelativePowerResult.FskPower; },
                            ScaleFactor,
                            null,
                            null,
                            null,
                            null,
                            "{0:F2}" ) );

            this.Add( new BaseNumericResult("PSK Power (dBm)",
                            () => { return relativePowerMeasurement.BtEdrRelativePowerResult.PskPower; },
                            ScaleFactor,
                            null,
                            null,
                            null,
                            null,
                            "{0:F2}") );

            // The only row with limits: the upper and lower bounds come from the measurement's
            // limit properties and the pass flag from the result's LimitPass.
            this.Add( new BaseNumericResult( "Power Difference (dB)",
                            () => { return relativePowerMeasurement.BtEdrRelativePowerResult.PowerDifference; },
                            ScaleFactor,
                            () => { return relativePowerMeasurement.RelativePowerUpperLimit.Value; },
                            () => { return relativePowerMeasurement.RelativePowerLowerLimit.Value; },
                            () => { return relativePowerMeasurement.BtEdrRelativePowerResult.LimitPass; },
                            null,
                            "{0:F2}" ) );

            // The two summary rows read through helpers that return NaN unless the current result
            // is a summary result.
            BaseNumericResult minPowerDifference = new BaseNumericResult( "Summary Min Power Difference (dB)",
                            () => { return this.GetSummaryMinPowerDifference(); },
                            ScaleFactor,
                            null,
                            null,
                            null,
                            null,
                            "{0:F2}" );

            BaseNumericResult avgPowerDifference = new BaseNumericResult( "Summary Average Power Difference (dB)",
                            () => { return this.GetSummaryAveragePowerDifference(); },
                            ScaleFactor,
                            null,
                            null,
                            null,
                            null,
                            "{0:F2}" );

            this.Add( minPowerDifference );
            this.Add( avgPowerDifference );
        }

        /// <summary>
        /// Helpfer method to get min power difference from result
        /// </summary>
        /// <returns>Summary Min Power Difference</returns>
        private double GetSummaryMinPowerDifference()
        {
            // The is test is false for a null or non-summary result, so the row shows NaN instead
            // of throwing.
            if( this.relativePowerMeasurement.BtEdrRelativePowerResult is BtEdrRelativePowerSummaryResult )
            {
                BtEdrRelativePowerSummaryResult result = this.relativePowerMeasurement.BtEdrRelativePowerResult as BtEdrRelativePowerSummaryResult;
                return result.MinPowerDifference;
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Helpfer method to get avg power difference from result
        /// </summary>
        /// <returns>Summary Avg Power Difference</returns>
        private double GetSummaryAveragePowerDifference()
        {
            if( this.relativePowerMeasurement.BtEdrRelativePowerResult is BtEdrRelativePowerSummaryResult )
            {
                BtEdrRelativePowerSummaryResult result = this.relativePowerMeasurement.BtEdrRelativePowerResult as BtEdrRelativePowerSummaryResult;
                return result.AveragePowerDifference;
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Opens the user interface to edit limits associated with this measurement.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            // The dialog is given the measurement's own MeasurementLimits collection, not a copy
            // made here.
            LimitConfigurationWindow window = new LimitConfigurationWindow( this.relativePowerMeasurement.MeasurementLimits );
            this.OpenConfigurationDialog( window );
        }

        #endregion

        /// <summary>Relative power measurement</summary>
        private BtEdrRelativePowerMeasurement relativePowerMeasurement;
        /// <summary>Dispatcher</summary>
        private Dispatcher dispatcher;
        /// <summary>Cleanup status</summary>
        private bool disposed = false;
    }
}
