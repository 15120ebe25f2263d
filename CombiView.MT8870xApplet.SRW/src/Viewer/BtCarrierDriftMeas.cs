/*
 * Shows the numeric carrier drift results of one Bluetooth measurement and rebuilds its result
 * rows whenever the base class requests a numeric update or the Enabled property changes.
 * UpdateResults clears the rows and, only when enabled, picks one of three layouts. PacketIndex 0
 * gives the summary layout, any other index gives the per-packet layout, and a null result gives
 * empty placeholder rows. Numeric updates are run synchronously on the dispatcher of the thread
 * that built the object, so construction must happen on the thread that owns the view. The limits
 * command edits the first entry of the measurement's limit configurations.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class BtCarrierDriftMeas : BaseSegmentMeasurement
  {
    /// <summary>
    /// Passed as the scale factor for every row that has a value source, bringing readings to the
    /// kHz named in the labels. For example, a reading of 12500 would show as 12.500 with the F3
    /// format.
    /// </summary>
    private const double ResultScaleFactor = 1.0 / 1000.0;
    private BtCarrierDriftMeasurement carrierDriftMeasurement;
    /// <summary>
    /// Captured at construction, so it belongs to the constructing thread, not to whichever thread
    /// later raises updates.
    /// </summary>
    private Dispatcher dispatcher;
    /// <summary>
    /// Stops a second Dispose from unsubscribing again or disposing the base twice.
    /// </summary>
    private bool disposed;

    public BtCarrierDriftMeas(BtCarrierDriftMeasurement carrierDriftMeasurement)
      : base("Carrier Drift", carrierDriftMeasurement)
    {
      this.carrierDriftMeasurement = carrierDriftMeasurement;

      // Enabling limits goes with the command below, which opens the limit editor for this
      // measurement.
      HasLimits = true;

      LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());
      PropertyChanged += ViewerPropertyChanged;

      dispatcher = Dispatcher.CurrentDispatcher;

      // Fills the rows at once, so the view has its four labelled rows before the first numeric
      // update arrives.
      UpdateResults();
    }

    protected override void Dispose(bool disposing)
    {
      if (!disposed)
      {
        PropertyChanged -= ViewerPropertyChanged;
        base.Dispose(disposing);
        disposed = true;
      }
    }

    /// <summary>
    /// Invoke at Send priority blocks until the rows are rebuilt on the dispatcher thread, so the
    /// base update runs against the new row set.
    /// </summary>
    protected override void UpdateNumericResults()
    {
      dispatcher.Invoke(
        DispatcherPriority.Send,
        new Action(() =>
        {
          UpdateResults();
        }));

      base.UpdateNumericResults();
    }

    /// <summary>
    /// Only an Enabled change rebuilds the rows. Disabling leaves them cleared, and re-enabling
    /// restores them from the current result.
    /// </summary>
    private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Enabled")
      {
        UpdateResults();
      }
    }

    private void UpdateResults()
    {
      // Clearing first keeps repeated calls from stacking duplicate rows.
      ClearNumericResults();

      if (Enabled)
      {
        AddResults();
      }
    }

    private void AddResults()
    {
      if (carrierDriftMeasurement.BtCarrierDriftResult != null)
      {
        // A packet index of 0 marks the summary result. The result is then cast with `as` to the
        // summary or packet type in the methods below.
        if (carrierDriftMeasurement.BtCarrierDriftResult.PacketIndex == 0)
        {
          AddSummaryResults();
        }
        else
        {
          AddPacketResults();
        }
      }
      else
      {
        AddEmptyResults();
      }
    }

    /// <summary>
    /// In the summary layout, the current drift and drift rate have no limits, while the worst-case
    /// rows are checked against the upper limits. The lambdas capture this result object and read
    /// it whenever a row is evaluated, not once here.
    /// </summary>
    private void AddSummaryResults()
    {
      BtCarrierDriftSummaryResult results = carrierDriftMeasurement.BtCarrierDriftResult as BtCarrierDriftSummaryResult;

      Add(new BaseNumericResult(
        "Carrier Drift (kHz)",
        () => results.CarrierDrift,
        ResultScaleFactor,
        formatString: "{0:F3}"));

      Add(new BaseNumericResult(
        "Carrier Drift Rate (kHz)",
        () => results.CarrierDriftRate,
        ResultScaleFactor,
        formatString: "{0:F3}"));

      Add(new BaseNumericResult(
      "Summary Worst Case Carrier Drift (kHz)",
      () => results.WorstCaseCarrierDrift,
      ResultScaleFactor,
      () => carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value,
      upperLimitPassPropertyToRead: () => results.CarrierDriftLimitPass,
      formatString: "{0:F3}"));

      Add(new BaseNumericResult(
        "Summary Worst Case Carrier Drift Rate (kHz)",
        () => results.WorstCaseCarrierDriftRate,
        ResultScaleFactor,
        () => carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value,
         upperLimitPassPropertyToRead: () => results.CarrierDriftRateLimitPass,
        formatString: "{0:F3}"));
    }

    /// <summary>
    /// In the per-packet layout, the limits and pass flags attach to the packet's own drift values.
    /// The summary rows keep their labels and scale but have no source, so all four rows stay in
    /// place.
    /// </summary>
    private void AddPacketResults()
    {
      BtCarrierDriftPacketResult results = carrierDriftMeasurement.BtCarrierDriftResult as BtCarrierDriftPacketResult;

      Add(new BaseNumericResult(        
        "Carrier Drift (kHz)",
        () => results.CarrierDrift,
        ResultScaleFactor,
        () => carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value,
        upperLimitPassPropertyToRead: () => results.CarrierDriftLimitPass,
        formatString: "{0:F3}"));

      Add(new BaseNumericResult(       
        "Carrier Drift Rate (kHz)",
        () => results.CarrierDriftRate,
        ResultScaleFactor,
        () => carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value,
        upperLimitPassPropertyToRead: () => results.CarrierDriftRateLimitPass,
        formatString: "{0:F3}"));

      Add(new BaseNumericResult(
        "Summary Worst Case Carrier Drift (kHz)",
        scaleFactor: ResultScaleFactor,
         formatString: "{0:F3}"));

      Add(new BaseNumericResult(
      "Summary Worst Case Carrier Drift Rate (kHz)",
      scaleFactor: ResultScaleFactor,
      formatString: "{0:F3}"));
    }

    /// <summary>
    /// Keeps the same four labels with no value source, so the table layout does not change while
    /// no result exists.
    /// </summary>
    private void AddEmptyResults()
    {
      Add(new BaseNumericResult("Carrier Drift (kHz)", formatString: "{0:F3}"));
      Add(new BaseNumericResult("Carrier Drift Rate (kHz)", formatString: "{0:F3}"));
      Add(new BaseNumericResult("Summary Worst Case Carrier Drift (kHz)", formatString: "{0:F3}"));
      Add(new BaseNumericResult("Summary Worst Case Carrier Drift Rate (kHz)", formatString: "{0:F3}"));
    }

    private void OpenConfigureLimitsWindow()
    {
      // Only the first limits configuration is handed to the window. The window edits that
      // collection directly.
      ObservableCollection<MeasurementLimit> limitsCollection = carrierDriftMeasurement.CarrierDriftLimitsConfig[0].Limits;
      LimitConfigurationWindow window =
        new LimitConfigurationWindow(limitsCollection);
      OpenConfigurationDialog(window);
    }

  }
}
