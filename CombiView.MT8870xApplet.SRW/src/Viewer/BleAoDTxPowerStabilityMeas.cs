/*
 * Presents the BLE AoD Tx power stability measurement as six numeric results, rebuilding the list
 * whenever the viewer's Enabled state changes or the segment measurement raises a property ending
 * in "Result". The constructor registers the Enabled handler, captures the current dispatcher and
 * builds the first list. Result notifications arrive through the base class's
 * UpdateNumericResults, which this class overrides to rebuild on that dispatcher before each
 * result is refreshed. The limits command opens an editor for the first limits configuration
 * entry.
 */
using System;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.ComponentModel;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class BleAoDTxPowerStabilityMeas : BaseSegmentMeasurement
  {
    #region Private Fields
    //####################################################################   
    private BleAoDTxPowerStabilityMeasurement aoDTxPowerStabilityMeasurement;
    private Dispatcher dispatcher;
    private bool disposed;
    //####################################################################
    #endregion Private Fields

    /// <summary>
    /// BLE AoD Tx Power Stability Viewer 
    /// </summary>
    public BleAoDTxPowerStabilityMeas(BleAoDTxPowerStabilityMeasurement aoDTxPowerStabilityMeasurement)
      : base("AoD Tx Power Stability", aoDTxPowerStabilityMeasurement)
    {
      this.aoDTxPowerStabilityMeasurement = aoDTxPowerStabilityMeasurement;
      HasLimits = true;
      LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => OpenConfigureLimitsWindow());
      this.PropertyChanged += ViewerPropertyChanged;
      // Captured on the constructing thread so that every later rebuild in UpdateNumericResults
      // runs on that same thread.
      this.dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
      // The base constructor has already copied Enabled from the segment measurement, so a
      // disabled measurement starts with an empty list.
      UpdateResults();
    }

    /// <summary>
    /// Dispose of resources
    /// </summary>
    /// <param name="disposing">True if disposing slot; False for finalization</param>
    protected override void Dispose(bool disposing)
    {
      // Guards against a second removal of the handler and a second base disposal; the base class
      // keeps its own separate flag.
      if (!disposed)
      {
        this.PropertyChanged -= ViewerPropertyChanged;
        base.Dispose(disposing);
        disposed = true;
      }
    }

    /// <summary>
    /// Updates the numeric results on the dispatcher thread
    /// </summary>
    protected override void UpdateNumericResults()
    {
      // Invoke is synchronous, so the caller waits until the list has been cleared and rebuilt;
      // the base call then runs Update on the fresh results rather than the removed ones.
      dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
        {
          UpdateResults();
        }
      ));

      base.UpdateNumericResults();
    }

    #region Private Methods

    /// <summary>
    /// Perform additional property changed functionality
    /// </summary>
    /// <param name="sender">The sending window</param>
    /// <param name="e">The property that was changed</param>
    private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The base class also handles Enabled by pushing the value to the segment measurement; this
      // handler only rebuilds the list.
      if (e.PropertyName == "Enabled")
      {
        UpdateResults();
      }
    }

    /// <summary>
    /// Updates the results of the measurement with potential power levels
    /// </summary>
    private void UpdateResults()
    {
      // Clear numeric results
      ClearNumericResults();
      // When disabled, the list stays empty after the clear.
      if (Enabled)
      {
        AddResults();
      }
    }

    /// <summary>
    /// Add Results
    /// </summary>
    private void AddResults()
    {
      // Each value is read through a lambda, so it comes from whatever result object the
      // measurement holds at update time; "{0:F2}" shows two decimals, for example 1.234 as
      // "1.23".
      Add(new BaseNumericResult("Average of P_REF (dBm)", () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.AverageOfP_REF, "{0:F2}"));
      Add(new BaseNumericResult("Maximum deviation of P_REF (dB)", () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.MaximumDeviationOfP_REF, "{0:F2}"));
      Add(new BaseNumericResult("Average of P_n (dBm)", () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.AverageOfP_n, "{0:F2}"));
      Add(new BaseNumericResult("Maximum deviation of P_n (dB)", () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.MaximumDeviationOfP_n, "{0:F2}"));
      // The two ratio results also pass a fixed 1.0, a limit read from the measurement's limit
      // setting and a pass flag from the result, so they carry a verdict as well as a value.
      Add(new BaseNumericResult("P_REF ratio", () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.P_REFRatio, 1.0, () => aoDTxPowerStabilityMeasurement.TxPowerStabilityREFLimit.Value, null, () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.P_REFRatioTestPassed, null, "{0:F2}"));
      Add(new BaseNumericResult("Maximum of P_n ratio", () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.MaximumOfP_nRatio, 1.0, () => aoDTxPowerStabilityMeasurement.TxPowerStabilityNLimit.Value, null, () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.P_nRatioTestPassed, null, "{0:F2}"));
    }

    /// <summary>
    /// Open Configure Limts Window
    /// </summary>
    private void OpenConfigureLimitsWindow()
    {

      // OpenConfigurationDialog shows the window as a child of the parent viewer, or as a topmost
      // modal dialog when no parent is set.
      var limitsConfiguration = aoDTxPowerStabilityMeasurement.AoDTxPowerStabilityLimitsConfig[0].Limits;
      var limitEdit = new UI.LimitConfigurationWindow(limitsConfiguration);
      OpenConfigurationDialog(limitEdit);
    }

    #endregion Private Methods
  }
}
