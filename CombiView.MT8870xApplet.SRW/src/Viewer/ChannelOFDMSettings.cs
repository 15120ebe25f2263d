namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  using System.ComponentModel;
  using System.Linq.Expressions;
  using Rendalor.SELNOVAN.CombiView.UI;
  using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
  using Rendalor.SELNOVAN.SRWireless.Common;

  /// <summary>
  /// Viewmodel object to manage SRW ACLR OFDM settings.
  /// </summary>
  public class ChannelOFDMSettings : BindableObject, IDataErrorInfo, System.IDisposable
  {
    /// <summary>
    /// Capture SRW segment object.
    /// </summary>
    private CaptureSegment captureSegment;

    /// <summary>
    /// Indicates whether the instance has been disposed.
    /// </summary>
    private bool disposed = false;

    /// <summary>
    /// Initializes a new instance of the ChannelOFDMSettings class.
    /// </summary>
    /// <param name="captureSegment">Capture SRW segment object.</param>
    public ChannelOFDMSettings(CaptureSegment captureSegment)
    {
      this.captureSegment = captureSegment;
      // captureSegment must not be null, and Dispose removes this subscription.
      this.captureSegment.PropertyChanged += this.CaptureSegmentPropertyChanged;
    }

    /// <summary>
    /// Gets or sets the channel which is related to the capture frequency setting, if any.
    /// </summary>
    [NumericEntry(0, 1, true)]
    [ReNaming(DisplayedText = "Channel")]
    public ChannelOFDM Channel
    {
      get
      {
        int index = 0;
        #region Working loupe New Implementation to fix Index numbers
        // Ordinals are counted across all loops in this order, 20 MHz blocks first and then 40 MHz
        // blocks, so the order and steps of the loops must match the ChannelOFDM declaration
        // order. For example, 2437 gives 5 and 5180 gives 13.
        for (int i = 2412; i <= 2472; i = i + 5)
        {
          // Any fractional MHz is dropped before comparing, so 2412.7 matches 2412.
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }

        for (int i = 5180; i <= 5320; i = i + 20)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }

        for (int i = 5500; i <= 5700; i = i + 20)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }

        for (int i = 5745; i <= 5825; i = i + 20)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }

        for (int i = 5850; i <= 5930; i = i + 5)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }
        // Every frequency in this block also appears in the first loop, so it always returns the
        // 20 MHz ordinal from there.
        for (int i = 2422; i <= 2462; i = i + 5)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }

        for (int i = 5190; i <= 5310; i = i + 40)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }

        for (int i = 5510; i <= 5670; i = i + 40)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }

        for (int i = 5755; i <= 5795; i = i + 40)
        {
          if (i == (int)this.captureSegment.FrequencyMHz)
          {
            return (ChannelOFDM)index;
          }
          index = index + 1;
        }
        #endregion

        // A frequency that matches no channel returns 74, one past the last counted ordinal.
        return (ChannelOFDM)index;
      }

      set
      {
        // The channel number is parsed out of the enum member name, so names must keep the
        // "ChannelN" or "FourtyMHzN" form.
        string strVal = value.ToString();
        // NA leaves the frequency unchanged.
        if (!strVal.Equals("NA"))
        {
          int val;
          if (strVal.Contains("FourtyMHz"))
          {
            strVal = strVal.Replace("FourtyMHz", string.Empty);
            val = System.Convert.ToInt16(strVal);

            // For example, FourtyMHz1 gives 2422 and FourtyMHz10 gives 5190.
            if (val < 10 && val > 0)
            {
              val--;
              val = 2422 + 5 * val;
              this.captureSegment.FrequencyMHz = val;
            }
            else if (val < 14 && val > 9)
            {
              val = val - 10;
              val = 5190 + 40 * val;
              this.captureSegment.FrequencyMHz = val;
            }
            else if (val < 19 && val > 13)
            {
              val = val - 14;
              val = 5510 + 40 * val;
              this.captureSegment.FrequencyMHz = val;
            }
            else
            {
              // Every other number, including 19 and above, maps into the 5755 block, so
              // FourtyMHz19 gives 5755.
              val = val - 19;
              val = 5755 + 40 * val;
              this.captureSegment.FrequencyMHz = val;
            }
          }
          else
          {
            strVal = strVal.Replace("Channel", string.Empty);
            val = System.Convert.ToInt32(strVal);
            // For example, Channel6 gives 2437. A number outside every range below leaves the
            // frequency unchanged.
            if (val < 14 && val > 0)
            {
              val--;
              val = 2412 + 5 * val;
              this.captureSegment.FrequencyMHz = val;
            }
            else if (val >= 170 && val <= 186)
            {
              val = val - 170;
              val = 5850 + 5 * val;
              this.captureSegment.FrequencyMHz = val;
            }
            else if (val >= 36 && val <= 64)
            {
              // Integer division rounds down to the lower channel. Channel40 gives 5200, and
              // Channel38 gives 5180.
              val = (val - 36) / 4;
              val = 5180 + 20 * val;
              this.captureSegment.FrequencyMHz = val;
            }
            else if (val >= 100 && val <= 140)
            {
              val = (val - 100) / 4;
              val = 5500 + 20 * val;
              this.captureSegment.FrequencyMHz = val;
            }
            else if (val >= 149 && val <= 165)
            {
              val = (val - 149) / 4;
              val = 5745 + 20 * val;
              this.captureSegment.FrequencyMHz = val;
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets the validation Error message for combination of all property values of ViewModel.
    /// </summary>
    [DoNotDisplay]
    public string Error
    {
      get
      {
        // Validation is passed through from the capture segment.
        return this.captureSegment.Error;
      }
    }

    /// <summary>
    /// Gets the validation error message for specified property of ViewModel.
    /// </summary>
    [DoNotDisplay]
    public string this[string propertyName]
    {
      get
      {
        return this.captureSegment[propertyName];
      }
    }

    /// <summary>
    /// Peforms object-defined task associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes this instance.
    /// </summary>
    /// <param name="disposing">
    /// A value of true is passed to explicitly dispose this instance.
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        // Unsubscribing stops the segment from notifying this instance, and the flag makes
        // repeated calls no-ops.
        this.captureSegment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
        this.disposed = true;
      }
    }

    /// <summary>
    /// Handles property change notifications from the capture segment.
    /// </summary>
    /// <param name="sender">Object where the event handler is attached.</param>
    /// <param name="e">The event data.</param>
    private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "FrequencyMHz")
      {
        // Any FrequencyMHz change, including one made through the Channel setter, refreshes the
        // displayed channel.
        this.OnPropertyChanged(() => this.Channel);
      }
    }
  }
}
