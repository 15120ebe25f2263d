/*
 * Shows a capture segment's frequency as a channel choice on the grid from 2412 to 2472 MHz in 5
 * MHz steps, plus 2484 MHz. Channel converts between FrequencyMHz and a channel position in both
 * directions. A FrequencyMHz change on the segment is raised again as a Channel change, validation
 * is passed through to the segment, and Dispose detaches the handler.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class ChannelBSettings : BindableObject, IDataErrorInfo, IDisposable
  {
    private CaptureSegment captureSegment;
    private bool disposed;

    public ChannelBSettings(CaptureSegment captureSegment)
    {
      this.captureSegment = captureSegment;
      this.captureSegment.PropertyChanged += new PropertyChangedEventHandler(this.CaptureSegmentPropertyChanged);
    }

    [NumericEntry(0, 1, true)]
    [ReNaming(DisplayedText = "Channel")]
    public ChannelB Channel
    {
      get
      {
        // Positions 0 to 12 cover 2412 to 2472 MHz. 2484 is checked separately because it lies off
        // the 5 MHz step. The frequency is truncated to int, so any value not on these points
        // gives NA.
        int index = 0;
        for (int num = 2412; num <= 2472; num += 5)
        {
          if (num == (int) this.captureSegment.FrequencyMHz)
            return (ChannelB) index;
          ++index;
        }
        if (2484 == (int) this.captureSegment.FrequencyMHz)
          return ChannelB.Channel14;
        return ChannelB.NA;
      }
      set
      {
        string str = value.ToString();
        if (str.Equals("NA"))
          return;
        // For example, Channel6 gives 2412 + 5 * 5 = 2437 MHz. Channel14 skips the first branch
        // and sets 2484, and any other number, such as 0 or 15, changes nothing.
        int int16 = Convert.ToInt16(str.Replace("Channel", string.Empty));
        if (int16 < 14 && int16 > 0)
        {
          int num = int16 - 1;
          this.captureSegment.FrequencyMHz = (double) (2412 + 5 * num);
        }
        if (int16 != 14)
          return;
        this.captureSegment.FrequencyMHz = 2484.0;
      }
    }

    [DoNotDisplay]
    public string Error
    {
      get
      {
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
      // Later calls return early, so unsubscribing happens once.
      if (this.disposed)
        return;
      this.captureSegment.PropertyChanged -= new PropertyChangedEventHandler(this.CaptureSegmentPropertyChanged);
      this.disposed = true;
    }

    private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only a frequency change can alter Channel, so other properties are ignored.
      if (!(e.PropertyName == "FrequencyMHz"))
        return;
      this.OnPropertyChanged<ChannelB>((Expression<Func<ChannelB>>) (() => this.Channel));
    }
  }
}
