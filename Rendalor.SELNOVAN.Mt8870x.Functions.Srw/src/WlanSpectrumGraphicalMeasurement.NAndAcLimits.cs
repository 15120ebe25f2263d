/*
 * Builds the upper spectral-mask limits for 802.11n at 20 and 40 MHz and for 802.11ac at 20, 40
 * and 80 MHz. Each Create method appends six named dBr limits to the measurement's limit list
 * through AddLimit, from the farthest negative offset to the farthest positive one. Each
 * Initialize method takes a ref index that points at the first of six existing slots in
 * MeasurementLimits. It binds each slot to a property of the standard's limits object, then
 * gathers the same six slots into a ConfigLimitsStd tagged with a standard and a bandwidth. Slots
 * are matched only by position, so the order in which limits are created and initialized must
 * agree.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
  public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
  {
    #region Initialize Limits Methods

    /// <summary>
    /// Binds six consecutive limits, starting at index, to the 20 MHz mask properties of
    /// wlan80211nLimits and groups them under the 802.11n 20 MHz tab. On return, index has moved
    /// past the six slots. For example, 12 comes back as 18, ready for the next group.
    /// </summary>
    private void Initialize80211n20MHzLimits(ref int index)
    {
      // Keeps the start position so that the second pass below walks over exactly the six slots
      // bound here.
      int baseIndex = index;
      // The getter and setter lambdas capture this and cast the field on every call rather than
      // once. They therefore always act on whatever object wlan80211nLimits holds at that moment,
      // and they throw InvalidCastException if it is not a WlanOfdm20MHzSpectralMaskLimits. Slot
      // order L3, L2, L1, U1, U2, U3 runs from the outermost lower offset to the outermost upper
      // offset.
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskL3, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskL3 = x, 1, 0.0d, -100.0d, -45.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskL2, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskL2 = x, 1, 0.0d, -100.0d, -28.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskL1, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskL1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskU1, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskU1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskU2, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskU2 = x, 1, 0.0d, -100.0d, -28.0d);
      // The last numeric argument mirrors around the centre: -45, -28 and -20 on the lower side,
      // then -20, -28 and -45 on the upper side.
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskU3, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit20MHzMaskU3 = x, 1, 0.0d, -100.0d, -45.0d);

      // Rewinding lets the same six limits, now bound, be added to the tab group in the same
      // order.
      index = baseIndex;

      // A new group object is created on every call, so calling this method again replaces the
      // earlier group instead of adding to it.
      this.maskLimits80211n20MHz = new ConfigLimitsStd(wlan80211n20MHzTabName, WirelessStandard.WLan_N, LimitBandwidth.TwentyMHz);

      // Six Add calls leave index at baseIndex + 6, the same value the binding pass reached.
      this.maskLimits80211n20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n20MHz.Add(this.MeasurementLimits[index++]);
    }

    /// <summary>
    /// Appends the six 40 MHz 802.11n limit entries in offset order. Initialize80211n40MHzLimits
    /// binds them later by position, so reordering these lines changes which property each label
    /// reads.
    /// </summary>
    private void Create80211n40MHzLimits()
    {
      // The first entry, at -60 MHz, is the slot that the Initialize method binds to
      // UpperLimit40MHzMaskL3.
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-60 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-40 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-21 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+21 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+40 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+60 MHz)", "dBr"));
    }

    /// <summary>
    /// Does the same binding and grouping as the 20 MHz 802.11n method, but casts wlan80211nLimits
    /// to WlanOfdm40MHzSpectralMaskLimits and tags the group as FortyMHz.
    /// </summary>
    private void Initialize80211n40MHzLimits(ref int index)
    {
      int baseIndex = index;
      // The same field is cast to the 40 MHz type here, so only the method whose type matches the
      // object currently in wlan80211nLimits can read or write it without a cast failure.
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskL3, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskL3 = x, 1, 0.0d, -100.0d, -45.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskL2, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskL2 = x, 1, 0.0d, -100.0d, -28.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskL1, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskL1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskU1, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskU1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskU2, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskU2 = x, 1, 0.0d, -100.0d, -28.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskU3, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211nLimits).UpperLimit40MHzMaskU3 = x, 1, 0.0d, -100.0d, -45.0d);

      // Rewinds to the first slot so that the grouping pass covers exactly the limits just bound.
      index = baseIndex;

      // The group carries the WLan_N standard with the FortyMHz bandwidth, which sets it apart
      // from the 20 MHz 802.11n group built from the same limits field.
      this.maskLimits80211n40MHz = new ConfigLimitsStd(wlan80211n40MHzTabName, WirelessStandard.WLan_N, LimitBandwidth.FortyMHz);

      this.maskLimits80211n40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211n40MHz.Add(this.MeasurementLimits[index++]);
    }

    /// <summary>
    /// Appends the six 802.11ac 20 MHz limit entries at ±11, ±20 and ±30 MHz.
    /// Initialize80211ac20MHzLimits maps them by position onto L3 to U3.
    /// </summary>
    private void Create80211ac20MHzLimits()
    {
      // The -30 MHz entry ends up as the outermost lower slot, bound to UpperLimit20MHzMaskL3.
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-30 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-11 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+11 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+30 MHz)", "dBr"));
    }

    /// <summary>
    /// Binds six slots to the 20 MHz mask properties of wlan80211acLimits and groups them under the
    /// 802.11ac 20 MHz tab. It advances index by six in the same way as the 802.11n methods.
    /// </summary>
    private void Initialize80211ac20MHzLimits(ref int index)
    {
      int baseIndex = index;
      // The outermost 802.11ac offsets pass -40 as the last argument, where the 802.11n outer
      // slots pass -45. The inner values of -28 and -20 are the same as for 802.11n.
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskL3, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskL3 = x, 1, 0.0d, -100.0d, -40.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskL2, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskL2 = x, 1, 0.0d, -100.0d, -28.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskL1, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskL1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskU1, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskU1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskU2, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskU2 = x, 1, 0.0d, -100.0d, -28.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskU3, (x) => ((WlanOfdm20MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit20MHzMaskU3 = x, 1, 0.0d, -100.0d, -40.0d);

      // Resetting is required because the binding pass has already moved index six places forward.
      index = baseIndex;

      this.maskLimits80211ac20MHz = new ConfigLimitsStd(wlan80211ac20MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.TwentyMHz);

      this.maskLimits80211ac20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac20MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac20MHz.Add(this.MeasurementLimits[index++]);
    }

    /// <summary>
    /// Uses the same offset labels (±21, ±40, ±60 MHz) as the 802.11n 40 MHz set. These entries are
    /// separate MeasurementLimit objects, so their bindings do not affect the 802.11n ones.
    /// </summary>
    private void Create80211ac40MHzLimits()
    {
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-60 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-40 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-21 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+21 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+40 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+60 MHz)", "dBr"));
    }

    /// <summary>
    /// Binds six slots to the 40 MHz properties of wlan80211acLimits, with -40 at the outer slots,
    /// and groups them as WLan_AC FortyMHz.
    /// </summary>
    private void Initialize80211ac40MHzLimits(ref int index)
    {
      int baseIndex = index;
      // Because the field is cast inside the lambda, an object in wlan80211acLimits that is not
      // the 40 MHz type only fails when this limit is read or written, not when it is bound.
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskL3, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskL3 = x, 1, 0.0d, -100.0d, -40.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskL2, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskL2 = x, 1, 0.0d, -100.0d, -28.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskL1, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskL1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskU1, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskU1 = x, 1, 0.0d, -100.0d, -20.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskU2, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskU2 = x, 1, 0.0d, -100.0d, -28.0d);
      this.MeasurementLimits[index++].Initialize(1.0, () => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskU3, (x) => ((WlanOfdm40MHzSpectralMaskLimits)this.wlan80211acLimits).UpperLimit40MHzMaskU3 = x, 1, 0.0d, -100.0d, -40.0d);

      // Rewinds so that the grouping covers the same six limits, leaving index at baseIndex + 6
      // when the method returns.
      index = baseIndex;

      this.maskLimits80211ac40MHz = new ConfigLimitsStd(wlan80211ac40MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.FortyMHz);

      this.maskLimits80211ac40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac40MHz.Add(this.MeasurementLimits[index++]);
      this.maskLimits80211ac40MHz.Add(this.MeasurementLimits[index++]);
    }

    /// <summary>
    /// Appends six 802.11ac 80 MHz limit entries at ±41, ±80 and ±120 MHz, following the same
    /// lower-to-upper order as the other Create methods.
    /// </summary>
    private void Create80211ac80MHzLimits()
    {
      // As in the other sets, the first entry added is the farthest lower offset and the last is
      // the farthest upper offset.
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-120 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-80 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-41 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+41 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+80 MHz)", "dBr"));
      this.AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+120 MHz)", "dBr"));
    }
    #endregion

  }
}
