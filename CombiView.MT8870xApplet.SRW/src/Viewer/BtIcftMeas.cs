/*
 * Shows the Bluetooth initial carrier frequency tolerance as a single numeric result with a limit
 * and a pass flag. UpdateResults rebuilds the result list when the view is constructed, when
 * Enabled changes, and when the base asks for new numeric results. That last rebuild runs on the
 * dispatcher captured in the constructor. A limits command opens the limit dialog over the
 * measurement's limits.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  /// <summary>
  /// Numeric initial carrier frequency tolerance (ICFT) result, shown in kHz, with its limit.
  /// </summary>
  public class BtIcftMeas : BaseSegmentMeasurement
  {
    /// <summary>
    /// Raw results are in Hz and shown in kHz.
    /// </summary>
    private const double ResultScaleFactor = 1.0 / 1000.0;
    private const string IcftResultName = "Initial Carrier Frequency Tolerance (kHz)";
    private BtIcftMeasurement icftMeasurement;
    private Dispatcher dispatcher;
    private bool disposed;

    public BtIcftMeas(BtIcftMeasurement icftMeasurement)
      : base("ICFT", icftMeasurement)
    {
      this.icftMeasurement = icftMeasurement;

      HasLimits = true;

      LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());
      PropertyChanged += ViewerPropertyChanged;

      dispatcher = Dispatcher.CurrentDispatcher;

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

    protected override void UpdateNumericResults()
    {
      // Invoke with Send priority waits until the rebuild has run, so the base update below sees
      // the new list.
      dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateResults(); }));

      base.UpdateNumericResults();
    }

    private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Enabled")
      {
        UpdateResults();
      }
    }

    private void UpdateResults()
    {
      // Clearing first means a disabled view holds no results, and repeated rebuilds never leave
      // more than one entry.
      ClearNumericResults();

      if (Enabled)
      {
        if (icftMeasurement.BtIcftResult != null)
        {
          // The getters are read when the entry is evaluated, not when it is added. A later result
          // object is therefore picked up without a rebuild.
          Add(new BaseNumericResult(
            IcftResultName,
            () => icftMeasurement.BtIcftResult.Icft,
            ResultScaleFactor,
            () => icftMeasurement.IcftLimit.Value,
            null,
            () => icftMeasurement.BtIcftResult.IcftLimitPass,
            null,
            "{0:F3}"));
        }
        else
        {
          // Until a result exists, the entry has only its name and format, with no value, limit or
          // pass getter.
          Add(new BaseNumericResult(IcftResultName, formatString: "{0:F3}"));
        }
      }
    }

    private void OpenConfigureLimitsWindow()
    {
      OpenConfigurationDialog(new LimitConfigurationWindow(icftMeasurement.MeasurementLimits));
    }
  }
}
