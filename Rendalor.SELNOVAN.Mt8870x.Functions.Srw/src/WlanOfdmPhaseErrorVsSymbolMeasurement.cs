using System;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
  /// <summary>
  /// Class to retrieve Wlan Ofdm100 Phase Error Vs Symbol results
  /// </summary>
  public class WlanOfdmPhaseErrorVsSymbolMeasurement : SegmentMeasurement
  {
    /// <summary>
    /// Results and identity are not carried through serialization and are rebuilt at run time.
    /// </summary>
    [NonSerialized]
    private WlanOfdmPhaseErrorVsSymbolResult phaseErrorVsSymbolResult;
    [NonSerialized]
    private Guid phaseErrorVsSymbolUniqueIdentity;

    /// <summary> 
    /// Default constructor 
    /// </summary>
    internal WlanOfdmPhaseErrorVsSymbolMeasurement() { }

    /// <summary> 
    /// Constructor 
    /// </summary> 
    /// <param name="mt8870xSrw">Reference to MT8x2xB SRW driver instance.</param>
    /// <param name="segment">Segment to which this belongs.</param>
    internal WlanOfdmPhaseErrorVsSymbolMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
      : base(mt8870xSrw, segment)
    {      
      // Every instance built with the driver gets a fresh identity, and the setter allows a stored
      // one to replace it.
      this.phaseErrorVsSymbolUniqueIdentity = Guid.NewGuid();
    }

    /// <summary>
    /// The unique id of these measurements
    /// </summary>
    [DoNotDisplay]
    public Guid PhaseErrorVsSymbolUniqueIdentity
    {
      get
      {
        return phaseErrorVsSymbolUniqueIdentity;
      }
      set
      {
        phaseErrorVsSymbolUniqueIdentity = value;
      }
    }


    /// <summary>
    /// WlanOfdm100PhaseErrorVsSymbolResult property
    /// </summary>
    [DoNotDisplay]
    [System.Xml.Serialization.XmlIgnore]
    public WlanOfdmPhaseErrorVsSymbolResult PhaseErrorVsSymbolResult
    {
      get
      {
        return phaseErrorVsSymbolResult;
      }
      private set
      {
        this.phaseErrorVsSymbolResult = value;
        // Raised on every fetch, even when the new result equals the old one.
        OnPropertyChanged(() => PhaseErrorVsSymbolResult);
      }
    }

    /// <summary>
    /// Method to set the properties to the current segments properties
    /// </summary>
    /// <param name="forceUpdate">If true values are written irrelevant of ChangedProperties</param>
    public override void ApplySettings(bool forceUpdate)
    {
      // The instrument is written only when Enabled changed or a full write is forced, which
      // avoids redundant driver calls.
      if (EnabledChanged || forceUpdate)
      {
        Mt8870xSrw.Config.SRWireless.Select.Wlan.PhaseErrorVsSymbol = Enabled;
      }

      base.ApplySettings(forceUpdate);
      EnabledChanged = false;
    }

    /// <summary>
    /// Reads all the settings from the instrument for this result type and stores them in the class properties
    /// </summary>
    public override void ReadSettings()
    {
      this.Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.PhaseErrorVsSymbol;
      base.ReadSettings();
      this.EnabledChanged = false;
    }

    /// <summary>
    /// Read the summary results from the instrument and store them in the results class
    /// </summary>
    public override void ReadSummaryResults()
    {
      int thisSegmentNumber = Segment.SegmentNumber;
      // The last argument 0 is passed on to the driver fetch unchanged.
      this.PhaseErrorVsSymbolResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.PhaseErrorVsSymbol(thisSegmentNumber, 0);
    }

    /// <summary>
    /// Read the packet results from the instrument and store them in the results class
    /// </summary>
    public override void ReadPacketResult(int packetIndex)
    {
      int thisSegmentNumber = Segment.SegmentNumber;
      // packetIndex is passed to the driver unchecked, so range rules are left to the driver.
      this.PhaseErrorVsSymbolResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.PhaseErrorVsSymbol(thisSegmentNumber, packetIndex, 0);
    }
  }
}
