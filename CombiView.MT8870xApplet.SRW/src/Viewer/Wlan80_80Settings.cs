/*
 * Presents one 80+80 WLAN capture segment for display by forwarding most of its properties to a
 * wrapped segment object and exposing two settings objects handed in by the caller. The
 * constructor subscribes to the segment's change notifications, and the handler re-raises each
 * recognised name under this object's matching property so bindings on this wrapper refresh. The
 * only state held here besides the three references is a flag that hides the channel settings.
 * Callers should call Dispose when finished, since the subscription keeps this object reachable
 * from the segment until then.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System;
using System.ComponentModel;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class Wlan80_80Settings : BindableObject, IDisposable
  {
    /* Constructor */
    public Wlan80_80Settings(Wlan80_80BaseSegment wlan80_80Segment,
      ChannelOFDMSettings channelOFDMSettings,
      CapturePacketSegmentSettings generalSettings)
    {
      // save reference
      this.wlan80_80Segment = wlan80_80Segment;
      // Subscribing gives the segment a reference back to this object; Dispose removes it.
      this.wlan80_80Segment.PropertyChanged += new PropertyChangedEventHandler(Wlan80_80SegmentPropertyChangedHandler);
      this.channelOFDMSettings = channelOFDMSettings;
      this.generalSettings = generalSettings;
    }

    /* Properties */
    [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
    public TestPort PortNumber
    {
      get { return wlan80_80Segment.PortNumber; }
      set
      {
        // The new port is stored on the segment, and the change is raised here directly rather
        // than waiting for the segment's own event.
        wlan80_80Segment.PortNumber = value;
        this.OnPropertyChanged("PortNumber");
      }
    }
    [ReNaming(DisplayedText = "Channel Info")]
    public ChannelOFDMSettings ChannelOFDMSettings_BorderLess_
    {
      get { return channelOFDMSettings;}
    }
    [DoNotDisplay]
    public bool ChannelOFDMSettings_BorderLess__IsHidden_
    {
      // Backed only by a local field, not by the segment, so changing it never touches segment
      // state.
      get { return hideChannelOFDMSettings; }
      set
      {
        hideChannelOFDMSettings = value;
        this.OnPropertyChanged(() => ChannelOFDMSettings_BorderLess__IsHidden_);
      }
    }
    [ReNaming(DisplayedText = "Segment Info")]
    public CapturePacketSegmentSettings GeneralSettings_BorderLess_
    {
      get { return generalSettings; }
    }
    [ReNaming(DisplayedText = "Auto-ID Standard")]
    public Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard AutoIdWirelessStandard
    {
      get { return wlan80_80Segment.AutoIdWirelessStandard; }
    }
    [ReNaming(DisplayedText = "Data Rate")]
    public string DataRate
    {
      get { return wlan80_80Segment.DataRate; }
    }
    [DoNotDisplay]
    public bool DataRate_IsHidden_
    {
      get { return wlan80_80Segment.DataRate_IsHidden_; }
    }
    [ReNaming(DisplayedText = "Guard Interval")]
    public string GuardInterval
    {
      get { return wlan80_80Segment.GuardInterval; }
    }
    [DoNotDisplay]
    public bool GuardInterval_IsHidden_
    {
      get { return wlan80_80Segment.GuardInterval_IsHidden_; }
    }
    [ReNaming(DisplayedText = "PPDU Type")]
    public string PpduType
    {
      get { return wlan80_80Segment.PpduType; }
    }
    [DoNotDisplay]
    public bool PpduType_IsHidden_
    {
      get { return wlan80_80Segment.PpduType_IsHidden_; }
    }
    [ReNaming(DisplayedText = "MCS Index")]
    public string McsIndex
    {
      get { return wlan80_80Segment.McsIndex; }
    }
    [DoNotDisplay]
    public bool McsIndex_IsHidden_
    {
      get { return wlan80_80Segment.McsIndex_IsHidden_; }
    }
    [ReNaming(DisplayedText = "Auto-ID Information")]
    public WlanOfdmAutoIdInfo AutoIdInformation
    {
      get { return wlan80_80Segment.autoIdInformation; }
    }

    /* Fields */
    private Wlan80_80BaseSegment wlan80_80Segment;

    private ChannelOFDMSettings channelOFDMSettings;
    private CapturePacketSegmentSettings generalSettings;

    /// <summary>
    /// Starts false, so the channel settings are visible until a caller sets the flag.
    /// </summary>
    private bool hideChannelOFDMSettings = false;

    #region IDisposable Implementation
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the first call unsubscribes; later calls see disposed already true and do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        // A freshly created handler still removes the original subscription because delegates
        // compare equal by target object and method.
        this.wlan80_80Segment.PropertyChanged -= new PropertyChangedEventHandler(Wlan80_80SegmentPropertyChangedHandler);
        disposed = true;
      }
    } 

    private bool disposed = false;
    #endregion

    /// <summary>
    /// Maps each segment property name to the wrapper property of the same name and raises a change
    /// for it, so a binding on DataRate refreshes when the segment reports "DataRate".
    /// </summary>
    private void Wlan80_80SegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "AutoIdWirelessStandard":
          this.OnPropertyChanged(() => this.AutoIdWirelessStandard);
          break;
        case "DataRate":
          this.OnPropertyChanged(() => this.DataRate);
          break;
        case "DataRate_IsHidden_":
          this.OnPropertyChanged(() => this.DataRate_IsHidden_);
          break;
        case "GuardInterval":
          this.OnPropertyChanged(() => this.GuardInterval);
          break;
        case "GuardInterval_IsHidden_":
          this.OnPropertyChanged(() => this.GuardInterval_IsHidden_);
          break;
        case "PpduType":
          this.OnPropertyChanged(() => this.PpduType);
          break;
        case "PpduType_IsHidden_":
          this.OnPropertyChanged(() => this.PpduType_IsHidden_);
          break;
        case "McsIndex":
          this.OnPropertyChanged(() => this.McsIndex);
          break;
        case "McsIndex_IsHidden_":
          this.OnPropertyChanged(() => this.McsIndex_IsHidden_);
          break;
        // Names not listed, including PortNumber, raise nothing from here.
        default:
          break;
      }
    }

  }
}
