using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  /// <summary>
  /// Common base for viewer measurements that mirrors one segment measurement: Enabled flows from
  /// the viewer to the segment, and result changes from the segment trigger numeric updates.
  /// </summary>
  public abstract class BaseSegmentMeasurement : Measurement
  {
    #region Private Fields

    private ISegmentMeasurement segmentMeasurement;
    private SRWViewer parentViewer;
    private bool disposed;

    #endregion

    /// <summary>
    /// Protected constructor to setup the object when inheriting child has called the base constructor.
    /// </summary>
    protected BaseSegmentMeasurement(string name, ISegmentMeasurement segmentMeasurement)
      : base(name)
    {
      // Identity and Enabled are copied from the segment measurement at construction so both start
      // in step.
      UniqueIdentity = segmentMeasurement.UniqueIdentity;
      parentViewer = null;
      this.segmentMeasurement = segmentMeasurement;
      Enabled = this.segmentMeasurement.Enabled;
      PropertyChanged += ViewerSegmentMeasurementPropertyChanged;
      // Derived classes must remove both handlers on dispose, otherwise the segment measurement
      // keeps this viewer alive.
      this.segmentMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;
    }

    /// <summary>
    /// Gets and sets the parent viewer
    /// </summary>
    public SRWViewer ParentViewer
    {
      get { return parentViewer; }
      set { parentViewer = value; }
    }

    /// <summary>
    /// Sets a value indicating whether a limit configuration is supported for the measurement
    /// </summary>
    /// <param name="value">A value indicating true if limits configuration is supported</param>
    public void SetHasLimits(bool value)
    {
      HasLimits = value;
    }

    /// <summary>
    /// Dispose of resources
    /// </summary>
    /// <param name="disposing">True if disposing slot; False for finalization</param>
    protected override void Dispose(bool disposing)
    {
      // The disposed flag makes repeated Dispose calls unsubscribe and call the base only once.
      if (!disposed)
      {
        PropertyChanged -= ViewerSegmentMeasurementPropertyChanged;
        this.segmentMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;
        base.Dispose(disposing);
        disposed = true;
      }
    }

    /// <summary>
    /// Clears the collection of numeric results
    /// </summary>
    protected void ClearNumericResults()
    {
      // Results are copied into a separate list first because removing while enumerating
      // NumericResults directly would invalidate the enumeration.
      List<CombiView.Data.NumericResult> numericResultsToRemove = new List<CombiView.Data.NumericResult>();

      foreach (CombiView.Data.NumericResult numericResult in NumericResults)
      {
        numericResultsToRemove.Add(numericResult);
      }

      foreach (CombiView.Data.NumericResult numericResult in numericResultsToRemove)
      {
        Remove(numericResult);
      }
    }

    /// <summary>
    /// Checks if a results already exists for this gate. 
    /// </summary>
    /// <param name="gateNumber">The gate number to test</param>
    /// <returns>True if a result exists already</returns>
    protected bool ResultExistsForGate(int gateNumber)
    {
      // Every entry is cast to GatedNumericResult, so the collection must hold only gated results
      // when this is called.
      foreach (GatedNumericResult numeric in NumericResults)
      {
        if (numeric.GateNumber == gateNumber)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Checks if a results already exists for this stream. 
    /// </summary>
    /// <param name="streamNumber">The stream number to test</param>
    /// <returns>True if a result exists already</returns>
    protected bool ResultExistsForStream(int streamNumber)
    {
      // Every entry is cast to StreamNumericResult, so the collection must hold only stream
      // results when this is called.
      foreach (StreamNumericResult numeric in NumericResults)
      {
        if (numeric.StreamNumber == streamNumber)
        {
          return true;
        }
      }

      return false;
    }


    /// <summary>
    /// Updates all numeric results
    /// </summary>
    protected virtual void UpdateNumericResults()
    {
      // Every numeric result must implement IUpdatableNumericResult or the cast throws.
      foreach (IUpdatableNumericResult numericResult in NumericResults)
      {
        numericResult.Update();
      }
    }

    /// <summary>
    /// Required delegate for adding, so that OpenConfigurationDialog can be commonly called
    /// </summary>
    /// <param name="configurationDialog">The window the child class has opened.</param>
    protected void OpenConfigurationDialog(Window configurationDialog)
    {
      // Without a parent viewer, the dialog is shown modal and topmost so it does not open behind
      // the main window.
      if (ParentViewer != null)
      {
        ParentViewer.ShowChildDialog(configurationDialog);
      }
      else
      {
        configurationDialog.Topmost = true;
        configurationDialog.ShowDialog();
      }
    }

    /// <summary>
    /// SRW Segment Measurement Property Changed
    /// </summary>
    /// <param name="sender">The sending object</param>
    /// <param name="e">The property changed event arguments</param>
    private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any segment property whose name ends in "Result" refreshes the numeric results; other
      // property changes are ignored.
      if (e.PropertyName.EndsWith("Result"))
      {
        UpdateNumericResults();
      }
    }

    /// <summary>
    /// Perform additional property changed functionality for measurement Enabled
    /// </summary>
    /// <param name="sender">The sending window</param>
    /// <param name="e">The property that was changed</param>
    private void ViewerSegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Enabled")
      {
        UpdateSRWSegmentMeasurement();
      }
    }

    /// <summary>
    /// Updates the SRW Segment Measurement with the UI Properties
    /// </summary>
    private void UpdateSRWSegmentMeasurement()
    {
      // Pushes the viewer's Enabled state down to the segment measurement, keeping the measurement
      // settings in step with the display.
      segmentMeasurement.Enabled = Enabled;
    }
  }
}
