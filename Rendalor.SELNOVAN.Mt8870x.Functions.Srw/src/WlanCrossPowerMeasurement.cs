using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
  /// <summary>
  /// Class to retrieve results for Wlan Cross Power measurement
  /// </summary>
  public class WlanCrossPowerMeasurement : SegmentMeasurement
  {
    /// <summary>
    /// ExtensionCode is not used in the code shown; fetch calls pass a literal 0.
    /// </summary>
    private const int ExtensionCode = 0;
    private const string CrossPowerStateName = "CrossPower";
    /// <summary>
    /// Public upper bound on stream count for users of the cross power results.
    /// </summary>
    public const int MaximumNumberOfStreams = 4;
    private WlanCrossPowerResult wlanCrossPowerResult;
    /// <summary> 
    /// Default constructor 
    /// </summary>
    internal WlanCrossPowerMeasurement()
    {
      AddMeasurementStates();
    }

    /// <summary> 
    /// Constructor 
    /// </summary> 
    /// <param name="mt8870xSrw">Reference to MT8x2xB SRW driver instance.</param>
    /// <param name="segment">Segment to which this belongs.</param>
    internal WlanCrossPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
      : base(mt8870xSrw, segment)
    {
      AddMeasurementStates();
    }

    #region Public Properties
    /// <summary>
    /// WlanCrossPowerResult property
    /// </summary>
    [DoNotDisplay]
    [System.Xml.Serialization.XmlIgnore]
    public WlanCrossPowerResult WlanCrossPowerResult
    {
      get
      {
        return wlanCrossPowerResult;
      }
      private set
      {
        this.wlanCrossPowerResult = value;
        // Notifies listeners on every fetch, including a repeat of the same packet.
        OnPropertyChanged(() => WlanCrossPowerResult);
      }
    }

    /// <summary>
    /// A boolean indicating whether the Cross Power results are enabled or disabled
    /// </summary>
    [DoNotDisplay]
    public bool CrossPowerEnabled
    {
      get
      {
        return MeasurementStates[CrossPowerStateName];
      }
      set
      {
        MeasurementStates[CrossPowerStateName] = value;
      }
    }



    #endregion

    #region Public Methodes

    /// <summary>
    /// Read the summary results from the instrument and store them in the results class
    /// </summary>
    public override void ReadSummaryResults()
    {
      int thisSegmentNumber = Segment.SegmentNumber;
      // Summary across packets for this segment; the final argument is 0.
      WlanCrossPowerResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.CrossPower(thisSegmentNumber, 0);
    }

    /// <summary>
    /// Read the packet results from the instrument and store them in the results class
    /// </summary>
    public override void ReadPacketResult(int packetIndex)
    {
      int thisSegmentNumber = Segment.SegmentNumber;
      // Per-packet result; packetIndex goes to the driver without a range check here.
      WlanCrossPowerResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.CrossPower(thisSegmentNumber, packetIndex, 0);
    }

    /// <summary>
    /// Retrieve the instrument configuration and store in our properties
    /// </summary>
    public override void ReadSettings()
    {
      Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.CrossPower;
      // Mirrors the instrument enable into the state flag so both report the same value after a
      // read.
      this.CrossPowerEnabled = Enabled;
      base.ReadSettings();
      EnabledChanged = false;
    }

    /// <summary>
    /// Method to set the properties to the current segments properties
    /// </summary>
    /// <param name="forceUpdate">If true values are written irrelevant of ChangedProperties</param>
    public override void ApplySettings(bool forceUpdate)
    {
      // Written only on change or when forced; base.ApplySettings then runs with the same force
      // flag.
      if (EnabledChanged || forceUpdate)
      {
        Mt8870xSrw.Config.SRWireless.Select.Wlan.CrossPower = Enabled;
      }
      base.ApplySettings(forceUpdate);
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

    #endregion

    #region Private Methods

    private void AddMeasurementStates()
    {
      // Registers the key so the CrossPowerEnabled indexer can find it; a second Add of the same
      // key depends on MeasurementStates.
      MeasurementStates.Add(CrossPowerStateName);
    }
    #endregion
  }
}
