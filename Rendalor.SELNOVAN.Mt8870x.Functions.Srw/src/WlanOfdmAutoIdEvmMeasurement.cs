/*
 * Serves EVM limits for whichever WLAN OFDM standard the segment is currently set to, by keeping
 * one child EVM measurement per supported standard and forwarding to the one that matches. The
 * child list is built by CreateLimits, from the constructor or from Initialize through
 * InitializeLimits, and each child's PropertyChanged is re-raised as a ConfigLimits change. Each
 * single-limit property switches on Segment.CurrentStandard to choose a concrete type and returns
 * the limit of the child whose runtime type is exactly that type. Each config-limits property
 * merges the tables of the licensed children into one ConfigLimitsAll and picks its starting tab
 * from the current standard. ApplySettings and ReadSettings pass through every child before the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
  /// <summary>
  /// Class to retrieve OFDM100WLAN Tx Error Vector Magnitude results
  /// </summary>
  public class WlanOfdmAutoIdEvmMeasurement : WlanOfdmEvmMeasurement
  {
    /// <summary>
    /// Child measurements, one per standard the segment supports; every limit, config, apply, read
    /// and dispose path iterates this list, so its contents decide which standards can answer.
    /// </summary>
    List<WlanOfdmEvmMeasurement> evmMeasurements;
    /// <summary>
    /// Set at the end of Dispose so that unsubscribing and the base dispose run only once, even if
    /// Dispose is called again.
    /// </summary>
    private bool disposed;    

    /// <summary> 
    /// Default constructor 
    /// </summary>
    internal WlanOfdmAutoIdEvmMeasurement() { }

    /// <summary> 
    /// Constructor 
    /// </summary> 
    /// <param name="mt8870xSrw">Reference to MT8x2xB SRW driver instance.</param>
    /// <param name="segment">Segment to which this belongs.</param>
    internal WlanOfdmAutoIdEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
      : base(mt8870xSrw, segment)
    {
      // The child list must exist before anything reads a limit property, because every getter
      // iterates it.
      CreateLimits(mt8870xSrw, segment);
      // This subscription is removed again in Dispose.
      Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
    }

    /// <summary>
    /// Centre Frequency Tolerance limit, takes the active standard and returns the Centre Freq Tol limit
    /// for that standard
    /// </summary>
    [DoNotDisplay]
    [XmlIgnore]
    public override MeasurementLimit CentreFrequencyToleranceLimit
    {
      get
      {
        MeasurementLimit limit = null;
        Type currentType = null;
        // Maps the standard to the child type whose limit is wanted. WLan_P maps only when the
        // 802.11p option is on; otherwise currentType stays null, no child's GetType() equals
        // null, and the getter returns null. Any standard not listed falls back to the 802.11g
        // child.
        switch (Segment.CurrentStandard)
        {
          case WirelessStandard.WLan_G:
            currentType = typeof(Wlan80211gEvmMeasurement);
            break;
          case WirelessStandard.WLan_A:
            currentType = typeof(Wlan80211aEvmMeasurement);
            break;
          case WirelessStandard.WLan_N:
            currentType = typeof(Wlan80211nEvmMeasurement);
            break;
          case WirelessStandard.WLan_AC:
            currentType = typeof(Wlan80211acEvmMeasurement);
            break;
          case WirelessStandard.WLan_AX:
            currentType = typeof(Wlan80211axEvmMeasurement);
            break;
          case WirelessStandard.WLan_BE:
			
			  currentType = typeof(Wlan80211beEvmMeasurement);
			  break;
		  case WirelessStandard.WLan_P:
			if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
			{
			  currentType = typeof(Wlan80211pEvmMeasurement);
			}
			break;
			
          default:
            currentType = typeof(Wlan80211gEvmMeasurement);
            break;
        }

        // The match is on the exact runtime type, so a subclass of the chosen type would not
        // match; the first matching child wins. Example: CurrentStandard WLan_AC on an 80+80
        // segment, whose list holds ac, ax and be, returns the ac child's limit.
        foreach (WlanOfdmEvmMeasurement eachMeasurement in evmMeasurements)
        {
          if (currentType == eachMeasurement.GetType())
          {
            limit = eachMeasurement.CentreFrequencyToleranceLimit;
            break;
          }
        }

        return limit;
      }
    }

    /// <summary>
    /// Symbol clock frequency limit, takes the active standard and returns the Symbol Clock Freq Tol limit
    /// for that standard
    /// </summary>
    [DoNotDisplay]
    [XmlIgnore]
    public override MeasurementLimit SymbolClockFrequencyToleranceLimit
    {
      get
      {
        MeasurementLimit limit = null;
        Type currentType = null;
        // Same mapping as the centre frequency tolerance getter, including the 802.11g fallback
        // for unlisted standards.
        switch (Segment.CurrentStandard)
        {
          case WirelessStandard.WLan_G:
            currentType = typeof(Wlan80211gEvmMeasurement);
            break;
          case WirelessStandard.WLan_A:
            currentType = typeof(Wlan80211aEvmMeasurement);
            break;
          case WirelessStandard.WLan_N:
            currentType = typeof(Wlan80211nEvmMeasurement);
            break;
          case WirelessStandard.WLan_AC:
            currentType = typeof(Wlan80211acEvmMeasurement);
            break;
          case WirelessStandard.WLan_AX:
            currentType = typeof(Wlan80211axEvmMeasurement);
            break;
          case WirelessStandard.WLan_BE:
            currentType = typeof(Wlan80211beEvmMeasurement);
            break;
		  case WirelessStandard.WLan_P:
			if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
			{
			  currentType = typeof(Wlan80211pEvmMeasurement);
			}
			break;
          default:
            currentType = typeof(Wlan80211gEvmMeasurement);
            break;
        }

        foreach (WlanOfdmEvmMeasurement eachMeasurement in evmMeasurements)
        {
          if (currentType == eachMeasurement.GetType())
          {
            limit = eachMeasurement.SymbolClockFrequencyToleranceLimit;
            break;
          }
        }

        return limit;
      }
    }

    /// <summary>
    /// Centre Frequency Leakage Limit, takes the active standard and returns CFL for that standard
    /// </summary>
    [XmlIgnore]
    [DoNotDisplay]
    public override MeasurementLimit CentreFrequencyLeakageLimit
    {
      get
      {
        MeasurementLimit limit = null;
        Type currentType = null;
        // This switch has no default case, so a standard not listed here, such as WLan_B, leaves
        // currentType null and the getter returns null instead of the 802.11g limit.
        switch (Segment.CurrentStandard)
        {
          case WirelessStandard.WLan_G:
            currentType = typeof(Wlan80211gEvmMeasurement);
            break;
          case WirelessStandard.WLan_A:
            currentType = typeof(Wlan80211aEvmMeasurement);
            break;
          case WirelessStandard.WLan_N:
            currentType = typeof(Wlan80211nEvmMeasurement);
            break;
          case WirelessStandard.WLan_AC:
            currentType = typeof(Wlan80211acEvmMeasurement);
            break;
          case WirelessStandard.WLan_AX:
            currentType = typeof(Wlan80211axEvmMeasurement);
            break;
          case WirelessStandard.WLan_BE:
            currentType = typeof(Wlan80211beEvmMeasurement);
            break;
		  case WirelessStandard.WLan_P:
			if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
			{
			  currentType = typeof(Wlan80211pEvmMeasurement);
			}
			break;
        }

        foreach (WlanOfdmEvmMeasurement eachMeasurement in evmMeasurements)
        {
          if (currentType == eachMeasurement.GetType())
          {
            limit = eachMeasurement.CentreFrequencyLeakageLimit;
            break;
          }
        }

        return limit;
      }
    }
    
    /// <summary>
    /// EVM Upper limit of the active standard
    /// </summary>
    [DoNotDisplay]
    [XmlIgnore]
    public override MeasurementLimit EvmUpperLimit
    {
      get
      {
        MeasurementLimit limit = null;
        Type currentType = null;
        // No default case here either: unlisted standards, and WLan_P with its option off, make
        // this getter return null.
        switch (Segment.CurrentStandard)
        {
          case WirelessStandard.WLan_G:
            currentType = typeof(Wlan80211gEvmMeasurement);
            break;
          case WirelessStandard.WLan_A:
            currentType = typeof(Wlan80211aEvmMeasurement);
            break;
          case WirelessStandard.WLan_N:
            currentType = typeof(Wlan80211nEvmMeasurement);
            break;
          case WirelessStandard.WLan_AC:
            currentType = typeof(Wlan80211acEvmMeasurement);
            break;
          case WirelessStandard.WLan_AX:
            currentType = typeof(Wlan80211axEvmMeasurement);
            break;
          case WirelessStandard.WLan_BE:
            currentType = typeof(Wlan80211beEvmMeasurement);
            break;
		  case WirelessStandard.WLan_P:
			if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
			{
			  currentType = typeof(Wlan80211pEvmMeasurement);
			}
			break;
        }

        foreach (WlanOfdmEvmMeasurement eachMeasurement in evmMeasurements)
        {
          if (currentType == eachMeasurement.GetType())
          {
            limit = eachMeasurement.EvmUpperLimit;
            break;
          }
        }

        return limit;

      }
    }

    [DoNotDisplay]
    [XmlIgnore]
    public override ConfigLimitsAll TcftLimitsConfig
    {
      get
      {
        // Builds a fresh merged table on every read; callers get a new object each time.
        ConfigLimitsAll config_all = new ConfigLimitsAll();
        ConfigLimitsAll thisStandardsConfigLimits = null;
        bool distinguishDot11pByBandwidth = false;
        foreach (WlanOfdmEvmMeasurement evmMeas in evmMeasurements)
        {
          // The child's table is read before the licence check, but it is used only if the check
          // passes.
          thisStandardsConfigLimits = evmMeas.TcftLimitsConfig;
          // Only use measurements from options for which the customer is licensed
          if (IsMeasurementValidForLimits(evmMeas))
          {
            // Only the first table of each licensed child is taken. For 802.11p the next two
            // tables are added as well and the tab name is then chosen by bandwidth. Example: a
            // plain segment with the agbn and 802.11p options on and no ac, ax or be option yields
            // g, a, three p tables and n, six entries in all.
            config_all.Add(thisStandardsConfigLimits[0]);
            if (evmMeas is Wlan80211pEvmMeasurement)
            {
              config_all.Add(thisStandardsConfigLimits[1]);
              config_all.Add(thisStandardsConfigLimits[2]);
              distinguishDot11pByBandwidth = true;
            }
          }
        }
        // The tab follows the segment's current standard, so the limits editor opens on the active
        // standard.
        config_all.InitialTabName = GetCurrentTabName(distinguishDot11pByBandwidth);
        return config_all;
      }
    }

    [XmlIgnore]
    [DoNotDisplay]
    public override ConfigLimitsAll ScftLimitsConfig
    {
      get
      {
        ConfigLimitsAll config_all = new ConfigLimitsAll();
        ConfigLimitsAll thisStandardsConfigLimits = null;
        bool distinguishDot11pByBandwidth = false;
        foreach (WlanOfdmEvmMeasurement evmMeas in evmMeasurements)
        {
          // Same merge as TcftLimitsConfig, drawn from each child's ScftLimitsConfig.
          thisStandardsConfigLimits = evmMeas.ScftLimitsConfig;
          // Only use measurements from options for which the customer is licensed
          if (IsMeasurementValidForLimits(evmMeas))
          {
            config_all.Add(thisStandardsConfigLimits[0]);
            if (evmMeas is Wlan80211pEvmMeasurement)
            {
              config_all.Add(thisStandardsConfigLimits[1]);
              config_all.Add(thisStandardsConfigLimits[2]);
              distinguishDot11pByBandwidth = true;
            }
          }
        }
        config_all.InitialTabName = GetCurrentTabName(distinguishDot11pByBandwidth);
        return config_all;
      }
    }
    
    [DoNotDisplay]
    [XmlIgnore]
    public override ConfigLimitsAll TcflLimitsConfig
    {
      get
      {
        ConfigLimitsAll config_all = new ConfigLimitsAll();
        ConfigLimitsAll thisStandardsConfigLimits = null;
        foreach (WlanOfdmEvmMeasurement evmMeas in evmMeasurements)
        {
          // Unlike the other merged tables, only table 0 is taken from every child, including
          // 802.11p, so the tab name is never chosen by bandwidth.
          thisStandardsConfigLimits = evmMeas.TcflLimitsConfig;
          // Only use measurements from options for which the customer is licensed
          if (IsMeasurementValidForLimits(evmMeas))
          {
            config_all.Add(thisStandardsConfigLimits[0]);
          }
        }
        config_all.InitialTabName = GetCurrentTabName(false);
        return config_all;
      }
    }

    [XmlIgnore]
    [DoNotDisplay]
    public override ConfigLimitsAll EvmLimitsConfig
    {
      get
      {
        // Same merge as TcftLimitsConfig, drawn from each child's EvmLimitsConfig.
        ConfigLimitsAll config_all = new ConfigLimitsAll();
        ConfigLimitsAll thisStandardsConfigLimits = null;
        bool distinguishDot11pByBandwidth = false;
        foreach (WlanOfdmEvmMeasurement evmMeas in evmMeasurements)
        {
          thisStandardsConfigLimits = evmMeas.EvmLimitsConfig;
          // Only use measurements from options for which the customer is licensed
          if (IsMeasurementValidForLimits(evmMeas))
          {
            config_all.Add(thisStandardsConfigLimits[0]);
            if (evmMeas is Wlan80211pEvmMeasurement)
            {
              config_all.Add(thisStandardsConfigLimits[1]);
              config_all.Add(thisStandardsConfigLimits[2]);
              distinguishDot11pByBandwidth = true;
            }
          }
        }
        config_all.InitialTabName = GetCurrentTabName(distinguishDot11pByBandwidth);
        return config_all;
      }
    }
    
    /// <summary>
    /// Exposes the live child list. The setter swaps the list without subscribing to the new
    /// children, so their changes are not re-raised until InitializeLimits runs.
    /// </summary>
    public List<WlanOfdmEvmMeasurement> ConfigLimits
    {
      get
      {
        return evmMeasurements;
      }
      set
      {
        evmMeasurements = value;
      }
    }

    /// <summary>
    /// Method to set the current settings of the signaling system to Mt8870x
    /// </summary>
    /// <param name="forceUpdate">If true values are written irrespective 
    ///                             of ChangedProperties</param>
    public override void ApplySettings(bool forceUpdate)
    {
      // Every child is applied with false and so is the base, so forceUpdate is not passed on and
      // only changed values are written.
      foreach (WlanOfdmEvmMeasurement measurement in evmMeasurements)
      {
        measurement.ApplySettings(false);
      }

      base.ApplySettings(false);
      this.EnabledChanged = false;
    }

    /// <summary>
    /// Method to read the current settings of this measurement from Mt8870x
    /// </summary>
    public override void ReadSettings()
    {
      // Children read their settings before the base class; EnabledChanged is cleared only after
      // all reads.
      foreach (WlanOfdmEvmMeasurement measurement in evmMeasurements)
      {
        measurement.ReadSettings();
      }

      base.ReadSettings();
      this.EnabledChanged = false;
    }
    /// <summary>
    /// Method to set the driver instance and the segment instance for this measurement instance
    /// </summary>
    /// <param name="mt8870xSrw"></param>
    /// <param name="segment"></param>
    internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
    {
      // The base call runs first so that Segment is set before InitializeLimits and the
      // subscription below use it.
      base.Initialize(mt8870xSrw, segment);
      InitializeLimits(mt8870xSrw, segment);
      Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
    }

    protected override void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        // Removing a newly built delegate works because delegates compare equal when their target
        // and method match.
        Segment.PropertyChanged -= new PropertyChangedEventHandler(SegmentPropertyChanged);

        foreach (WlanOfdmEvmMeasurement measurement in this.evmMeasurements)
        {
          measurement.PropertyChanged -= new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
        }
        base.Dispose(disposing);

        this.disposed = true;

      }
    }

    /// <summary>
    /// Licence filter for the merged tables: ac, ax and be each need their own option, a, g and n
    /// share the agbn option, and 802.11p needs its own. Any other child type passes.
    /// </summary>
    private bool IsMeasurementValidForLimits(WlanOfdmEvmMeasurement meas)
    {
      if ( meas is Wlan80211acEvmMeasurement && !Segment.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn)
        return false;
      if ( meas is Wlan80211axEvmMeasurement && !Segment.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn)
        return false;
      if ( meas is Wlan80211beEvmMeasurement && !Segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
        return false;
      if ( !Segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn && 
        (meas is Wlan80211aEvmMeasurement || meas is Wlan80211gEvmMeasurement || meas is Wlan80211nEvmMeasurement ))
        return false;
      if (!Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn && meas is Wlan80211pEvmMeasurement)
        return false;
      return true;
    }

    /// <summary>
    /// Returns the tab label for the current standard. Standards not listed, such as AX and BE, and
    /// WLan_P with its option off, return an empty string.
    /// </summary>
    private string GetCurrentTabName(bool distinguishByBandwidth)
    {
      string ret = string.Empty;
      switch (Segment.CurrentStandard)
      {
		case WirelessStandard.WLan_B:
        ret = "802.11b";
		break;
		case WirelessStandard.WLan_G:
        ret = "802.11g";
        break;
		case WirelessStandard.WLan_A:
        ret = "802.11a";
        break;
		case WirelessStandard.WLan_N:
        ret = "802.11n";
        break;
		case WirelessStandard.WLan_AC:
        ret = "802.11ac";
        break;
		case WirelessStandard.WLan_P:
			if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
			{
              if (distinguishByBandwidth)
              {
                // 802.11p limits are split into three bandwidth tables, so the tab is chosen from
                // the segment's 802.11p bandwidth.
                IWlan80211pConfig config = Segment as IWlan80211pConfig;
                switch ( config.PBandwidth)
                {
                  case Wlan80211pBandwidth.FiveMHz:
                    ret = Wlan80211pEvmMeasurement.FiveMHzBWLimitsTabName;
                  break;
                  case Wlan80211pBandwidth.TenMHz:
                    ret = Wlan80211pEvmMeasurement.TenMHzBWLimitsTabName;
                  break;
                  // Any bandwidth value other than 5 or 10 MHz opens the 20 MHz tab.
                  default:
                  case Wlan80211pBandwidth.TwentyMHz:
                    ret = Wlan80211pEvmMeasurement.TwentyMHzBWLimitsTabName;
                  break;
                }
              }
              else
              {
                ret = "802.11p";
              }
			}
        break;
      }

      return ret;
    }

    private void CreateLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
    {
      // Replaces the list. Example: a plain segment gets g, a, p if licensed, n, ac, ax and be; a
      // MIMO segment gets n, ac, ax and be; an 80+80 segment gets only ac, ax and be.
      evmMeasurements = new List<WlanOfdmEvmMeasurement>();
      if (!IsMimoSegment(segment) && !Is80_80Segment(segment))
      {
        evmMeasurements.Add(new Wlan80211gEvmMeasurement(mt8870xSrw, segment));
        evmMeasurements.Add(new Wlan80211aEvmMeasurement(mt8870xSrw, segment));
        
		if (segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
		{
		  evmMeasurements.Add(new Wlan80211pEvmMeasurement(mt8870xSrw, segment));
		}
			
      }

      if (!Is80_80Segment(segment))
      {
        evmMeasurements.Add(new Wlan80211nEvmMeasurement(mt8870xSrw, segment));
      }

      evmMeasurements.Add(new Wlan80211acEvmMeasurement(mt8870xSrw, segment));
      evmMeasurements.Add(new Wlan80211axEvmMeasurement(mt8870xSrw, segment));
      evmMeasurements.Add(new Wlan80211beEvmMeasurement(mt8870xSrw, segment));

      foreach (WlanOfdmEvmMeasurement measurement in this.evmMeasurements)
      {
        // Each child change is re-raised as a ConfigLimits change through
        // ConfigLimitPropertyChanged.
        measurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
      }

      // If this is a segment that can contain (theoretically) an unlimited number of MCS/packet formats,
      // add a limit to the limits list for each format. This is not required for the other preset segments.
      if (segment is WlanSequentialMimoSegment ||
         segment is WlanTrueMimoMasterSegment ||
         segment is WlanTrueMimoSlaveSegment ||
         segment is Wlan80_80BaseSegment
        )
      {
        // For these segment kinds, every limit of every child is also registered on this
        // measurement itself. A composite MIMO segment is excluded here, although IsMimoSegment
        // counts it.
        foreach (WlanOfdmEvmMeasurement eachMeasurement in evmMeasurements)
        {
          foreach (MeasurementLimit limit in eachMeasurement.MeasurementLimits)
          {
            AddLimit(limit);
          }
        }
      }
    }

    private void InitializeLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
    {
      // Non-MIMO segments get a rebuilt child list unless an 802.11p child is already present;
      // MIMO segments keep the list they already have.
      if (!IsMimoSegment(segment) && (!evmMeasurements.OfType<Wlan80211pEvmMeasurement>().Any()))
      {
        CreateLimits(mt8870xSrw, segment);
      }
      
	  foreach (WlanOfdmEvmMeasurement measurement in evmMeasurements)
      {
        // Each child is subscribed and then initialized with the same driver and segment as this
        // measurement.
        measurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
        measurement.Initialize(mt8870xSrw, segment);
      }
    }

    private void ConfigLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Lets bindings on ConfigLimits refresh whenever any child's properties change.
      base.OnPropertyChanged(() => ConfigLimits);
    }

    private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The handler returns early for McsIndex, FrequencyMHz and PpduType; other property names
      // reach the end with no further work.
      if (e.PropertyName == "McsIndex") { return; }

       if (e.PropertyName == "FrequencyMHz") { return; }

      if (e.PropertyName == "PpduType") { return; }
    }

    private bool IsMimoSegment(CaptureSegment segment)
    {
      // These four segment kinds count as MIMO; a MIMO segment gets no g, a or 802.11p children.
      return (segment is WlanCompositeMimoSegment ||
              segment is WlanSequentialMimoSegment ||
              segment is WlanTrueMimoMasterSegment ||
              segment is WlanTrueMimoSlaveSegment);
    }

    private bool Is80_80Segment(CaptureSegment segment)
    {
      // 80+80 segments get neither the legacy children nor 802.11n, only ac, ax and be.
      return (segment is Wlan80_80BaseSegment);
    }
  }
}
