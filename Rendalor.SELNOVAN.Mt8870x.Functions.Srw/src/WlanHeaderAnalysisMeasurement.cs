using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
  /// <summary>
  /// Class to retrieve WLAN Header Analysis Results
  /// </summary>
  public class WlanHeaderAnalysisMeasurement : SegmentMeasurement
  {
    /// <summary>
    /// Key in MeasurementStates; the constructors register it so the indexer lookups below find it.
    /// </summary>
    private const string HeaderAnalysisStateName = "HeaderAnalysis";
    private bool disposed;
    /// <summary> 
    /// Default constructor 
    /// </summary>
    internal WlanHeaderAnalysisMeasurement()
    {
      // Both constructors register the state, so an instance built with or without the driver can
      // read HeaderAnalysisEnabled.
      AddMeasurementStates();
    }

    /// <summary> 
    /// Constructor 
    /// </summary> 
    /// <param name="mt8870xSrw">Reference to MT8x2xB SRW driver instance.</param>
    /// <param name="segment">Segment to which this belongs.</param>
    internal WlanHeaderAnalysisMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
      : base(mt8870xSrw, segment)
    {
      AddMeasurementStates();
    }

    #region Properties

    /// <summary>
    /// A boolean indicating whether the header analysis results are enabled or disabled
    /// </summary>
    [DoNotDisplay]
    public bool HeaderAnalysisEnabled
    {
      get
      {
        return MeasurementStates[HeaderAnalysisStateName];
      }
      set
      {
        MeasurementStates[HeaderAnalysisStateName] = value;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Retrieve the instrument configuration and store in our properties
    /// </summary>
    public override void ReadSettings()
    {
      Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.HeaderAnalysis;
      // Keeps the state flag in step with the instrument's enable setting.
      HeaderAnalysisEnabled = Enabled;
      base.ReadSettings();
      EnabledChanged = false;
    }

    /// <summary>
    /// Method to set the properties to the current segments properties
    /// </summary>
    /// <param name="forceUpdate">If true values are written irrelevant of ChangedProperties</param>
    public override void ApplySettings(bool forceUpdate)
    {
      // base.ApplySettings is not called here, unlike the other measurements, so only the header
      // analysis enable is written.
      if (EnabledChanged || forceUpdate)
      {
        Mt8870xSrw.Config.SRWireless.Select.Wlan.HeaderAnalysis = Enabled;
      }
      EnabledChanged = false;
    }

    /// <summary>
    /// Method to set the driver instance and the segment instance for this measurement instance
    /// </summary>
    /// <param name="mt8870xSrw"></param>
    /// <param name="segment"></param>
    internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
    {
      base.Initialize(mt8870xSrw, segment);
    }

    protected override void Dispose(bool disposing)
    {
      // The guard keeps base.Dispose to one run when Dispose is called more than once.
      if (!this.disposed)
      {
        base.Dispose(disposing);

        this.disposed = true;
      }
    }
    #endregion

    #region Private methods

    private void AddMeasurementStates()
    {
      MeasurementStates.Add(HeaderAnalysisStateName);
    }
    #endregion
  }
}
