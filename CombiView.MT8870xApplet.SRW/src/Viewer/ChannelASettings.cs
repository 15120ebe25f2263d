/*
 * Shows a capture segment's centre frequency as a channel choice on a bindable settings view,
 * using three grids from 5180 to 5825 MHz in 20 MHz steps. The Channel getter turns FrequencyMHz
 * into a channel position, and the setter turns a chosen channel back into a frequency. The
 * constructor subscribes to the segment's PropertyChanged, and every FrequencyMHz change is raised
 * again as a Channel change. This keeps the view current whether the frequency was set here or on
 * the segment. Validation is passed through to the segment, and Dispose detaches the handler.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class ChannelASettings : BindableObject, IDataErrorInfo, IDisposable
  {
    private CaptureSegment captureSegment;
    private bool disposed;

    public ChannelASettings(CaptureSegment captureSegment)
    {
      this.captureSegment = captureSegment;
      this.captureSegment.PropertyChanged += new PropertyChangedEventHandler(this.CaptureSegmentPropertyChanged);
    }

    [NumericEntry(0, 1, true)]
    [ReNaming(DisplayedText = "Channel")]
    public ChannelA Channel
    {
      get
      {
        // Index counts grid positions across the three bands in order (8 + 11 + 5 = 24), so 5500
        // MHz gives 8 and 5745 gives 19. FrequencyMHz is truncated to int before each comparison,
        // so 5200.9 matches 5200, while any off-grid frequency falls through to NA.
        int index = 0;
        for (int num = 5180; num <= 5320; num += 20)
        {
          if (num == (int) this.captureSegment.FrequencyMHz)
            return (ChannelA) index;
          ++index;
        }
        for (int num = 5500; num <= 5700; num += 20)
        {
          if (num == (int) this.captureSegment.FrequencyMHz)
            return (ChannelA) index;
          ++index;
        }
        for (int num = 5745; num <= 5825; num += 20)
        {
          if (num == (int) this.captureSegment.FrequencyMHz)
            return (ChannelA) index;
          ++index;
        }
        return ChannelA.NA;
      }
      set
      {
        string str = value.ToString();
        if (str.Equals("NA"))
          return;
        // The number comes from the enum name with "Channel" removed. For example, Channel40 gives
        // (40 - 36) / 4 = 1 and so 5200 MHz, and Channel153 gives 5765 MHz. Numbers outside all
        // three ranges leave the frequency unchanged.
        int int16 = Convert.ToInt16(str.Replace("Channel", string.Empty));
        if (int16 >= 36 && int16 <= 64)
        {
          int num = (int16 - 36) / 4;
          this.captureSegment.FrequencyMHz = (double) (5180 + 20 * num);
        }
        else if (int16 >= 100 && int16 <= 140)
        {
          int num = (int16 - 100) / 4;
          this.captureSegment.FrequencyMHz = (double) (5500 + 20 * num);
        }
        else
        {
          if (int16 < 149 || int16 > 165)
            return;
          int num = (int16 - 149) / 4;
          this.captureSegment.FrequencyMHz = (double) (5745 + 20 * num);
        }
      }
    }

    [DoNotDisplay]
    public string Error
    {
      get
      {
        // Validation messages come straight from the segment; the property name is passed through
        // unchanged.
        return this.captureSegment.Error;
      }
    }

    [DoNotDisplay]
    public string this[string propertyName]
    {
      get
      {
        return this.captureSegment[propertyName];
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Repeated calls return early, so the handler is removed only once and the segment no longer
      // calls into this object.
      if (this.disposed)
        return;
      this.captureSegment.PropertyChanged -= new PropertyChangedEventHandler(this.CaptureSegmentPropertyChanged);
      this.disposed = true;
    }

    private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Changes to other segment properties are ignored, because only FrequencyMHz affects
      // Channel.
      if (!(e.PropertyName == "FrequencyMHz"))
        return;
      this.OnPropertyChanged<ChannelA>((Expression<Func<ChannelA>>) (() => this.Channel));
    }
  }
}
