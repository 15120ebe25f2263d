/*
 * Pushes the WLAN spectrum graphical measurement's settings and spectral mask limits to the
 * instrument driver, and answers mask limit lookups for each standard and bandwidth. ApplySettings
 * works in two passes. The first pass reads each required standard's driver limits once, caches
 * them in fields, and combines the Changed state of that standard's mask limit objects into one
 * local flag. The base class is then called, and the second pass writes every setting and limit
 * set whose flag is set, or all of them when forced, before clearing the flags. Initialize
 * compares a limit count stored under this measurement's name, which CreateLimits records, with
 * the current count to decide whether 160 MHz 802.11ax or 802.11be limits must be added. The
 * driver's 802.11b mask mode is shared state: reads and writes of 802.11b limits switch it, so
 * each block restores the user's mode afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Spectrum graphical measurement.
    /// </summary>
    public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
    {
        #region Public methods

        /// <summary>
        /// The method checks what changed, then writes to the driver, and clears the change flags
        /// only at its very end. If a driver write throws partway through, the flags stay set and
        /// the next call tries the writes again. When forceUpdate is true, every setting and every
        /// required limit set is written whatever its flag says.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            // Each standard has its own flag. For a standard whose mask is not required, its flag
            // stays false and none of its limits are written.
            bool maskChanged80211bIeee = false;
            bool maskChanged80211g = false;
            bool maskChanged80211a = false;
            bool maskChanged80211n = false;
            bool maskChanged80211ac = false;
            bool maskChanged80211ax = false;
            bool maskChanged80211be = false;
            bool maskChanged80211p = false;

            // Ensure we have created the limits.
            if (MaskRequired(WirelessStandard.WLan_B))
            {
                // This is so we don't have to set the spectral profile mask mode back.
                WlanDsssSpectralProfileMaskMode initialMode = spectralProfileMaskMode;
                // The driver exposes the 802.11b limits only for the current mask mode. To read
                // both the IEEE and ARIB defaults it switches the mode, reads, and then restores
                // the user's mode below.
                if (wlan80211bIeeeLimits == null)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = WlanDsssSpectralProfileMaskMode.Ieee;
                    wlan80211bIeeeLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits;
                }
                // This read runs after the IEEE read, so on the first call the driver goes IEEE,
                // then ARIB, then back to the user's mode. If the IEEE limits are already cached,
                // the driver switches straight to ARIB.
                if (wlan80211bAribLimits == null)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = WlanDsssSpectralProfileMaskMode.AribStd33;
                    wlan80211bAribLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits;
                }
                // This write runs whenever the 802.11b mask is required, even when both limit sets
                // were already cached. So the driver takes the mode held in the field here, before
                // the mode write further down.
                Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = initialMode;
                // A change in either the IEEE or the ARIB limit object drives the 802.11b push,
                // and that push always writes both the IEEE and ARIB sets.
                maskChanged80211bIeee = maskLimits80211bIeee.Changed || maskLimits80211bArib.Changed;
            }

            // Limits are read from the driver only while the cached field is null. Later calls
            // reuse the same object, which is then written back whole in the second pass.
            if (MaskRequired(WirelessStandard.WLan_G))
            {
                if (wlan80211gLimits == null)
                {
                    wlan80211gLimits = Mt8870xSrw.Config.SRWireless.Wlan80211g.SpectralMaskLimits;
                }
                // 802.11g has a single 20 MHz mask, so its one limit object decides whether the
                // limits are written.
                maskChanged80211g = maskLimits80211g20MHz.Changed;
            }

            if (MaskRequired(WirelessStandard.WLan_A))
            {
                if (wlan80211aLimits == null)
                {
                    wlan80211aLimits = Mt8870xSrw.Config.SRWireless.Wlan80211a.SpectralMaskLimits;
                }
                // 802.11a also has only a 20 MHz mask object.
                maskChanged80211a = maskLimits80211a20MHz.Changed;
            }

            if (MaskRequired(WirelessStandard.WLan_N))
            {
                if (wlan80211nLimits == null)
                {
                    wlan80211nLimits = Mt8870xSrw.Config.SRWireless.Wlan80211n.SpectralMaskLimits;
                }
                // A change in the 20 MHz or the 40 MHz mask object leads to the same single write
                // of wlan80211nLimits.
                maskChanged80211n = maskLimits80211n20MHz.Changed || maskLimits80211n40MHz.Changed;
            }

            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                if (wlan80211acLimits == null)
                {
                    wlan80211acLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ac.SpectralMaskLimits;
                }
                // A change in any of the four bandwidth objects leads to one write of the whole
                // 802.11ac limit set.
                maskChanged80211ac = maskLimits80211ac20MHz.Changed || 
                                     maskLimits80211ac40MHz.Changed || 
                                     maskLimits80211ac80MHz.Changed ||
                                     maskLimits80211ac160MHz.Changed;
            }

            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                if (wlan80211axLimits == null)
                {
                    wlan80211axLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.SpectralMaskLimits;
                }
                // The option version decides whether the 160 MHz object counts. With 20030, only
                // the 20/40/80 MHz objects are checked, so an edit to the 160 MHz mask alone would
                // not cause a write. With 20040 or above, all four are checked.
                if ( WlanSTATSRWVERS.OptionCheckTB_160MHz() < 20040 ) // < 20.40, old option, which does not have 160MHz
                {
                    maskChanged80211ax = maskLimits80211ax20MHz.Changed || 
                                         maskLimits80211ax40MHz.Changed ||
                                         maskLimits80211ax80MHz.Changed;
                }
                else  // >= 20.40
                {
                    maskChanged80211ax = maskLimits80211ax20MHz.Changed ||
                                         maskLimits80211ax40MHz.Changed ||
                                         maskLimits80211ax80MHz.Changed ||
                                         maskLimits80211ax160MHz.Changed;
                }
            }

            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                if (wlan80211beLimits == null)
                {
                    wlan80211beLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.SpectralMaskLimits;
                }

                // The 160 MHz 802.11be object exists only after CreateLimits or the migration in
                // Initialize has made it, and both do so only when the option version is 20040 or
                // above. When it is null, only the three smaller bandwidths are checked, which
                // avoids touching a missing object.
                if (maskLimits80211be160MHz != null)
                {
                    // This test uses 20030 or below as its cut-off. A version of 20030 leaves out
                    // the 160 MHz flag, while any version above 20030 includes it.
                    if (WlanSTATSRWVERS.OptionCheckTB_160MHz() <= 20030) // < 20.40, old option, which does not have 160MHz
                    {
                        maskChanged80211be = maskLimits80211be20MHz.Changed ||
                                             maskLimits80211be40MHz.Changed ||
                                             maskLimits80211be80MHz.Changed;
                    }
                    else  // >= 20.40
                    {
                        maskChanged80211be = maskLimits80211be20MHz.Changed ||
                                             maskLimits80211be40MHz.Changed ||
                                             maskLimits80211be80MHz.Changed ||
                                             maskLimits80211be160MHz.Changed;
                    }
                }
                else
                {
                    maskChanged80211be = maskLimits80211be20MHz.Changed ||
                                         maskLimits80211be40MHz.Changed ||
                                         maskLimits80211be80MHz.Changed;
                }
            }

            if (MaskRequired(WirelessStandard.WLan_P))
            {
                // All thirteen cached 802.11p sets are read again as soon as any one of them is
                // null. This overwrites sets that were already cached, so the group stays read as
                // one consistent whole.
                if (Wlan80211pLimitsAreNull())
                {
                    Read80211pLimits();
                }
                // There are fifteen objects: the three bandwidth masks plus twelve power-class
                // masks (classes A to D, each at 5, 10 and 20 MHz). A change in any one of them
                // makes the whole 802.11p group be written.
                maskChanged80211p = maskLimits80211p5MHz.Changed ||
                                    maskLimits80211p10MHz.Changed ||
                                    maskLimits80211p20MHz.Changed ||
                                    maskLimits80211pPowerClassA5MHz.Changed ||
                                    maskLimits80211pPowerClassA10MHz.Changed ||
                                    maskLimits80211pPowerClassA20MHz.Changed ||
                                    maskLimits80211pPowerClassB5MHz.Changed ||
                                    maskLimits80211pPowerClassB10MHz.Changed ||
                                    maskLimits80211pPowerClassB20MHz.Changed ||
                                    maskLimits80211pPowerClassC5MHz.Changed ||
                                    maskLimits80211pPowerClassC10MHz.Changed ||
                                    maskLimits80211pPowerClassC20MHz.Changed ||
                                    maskLimits80211pPowerClassD5MHz.Changed ||
                                    maskLimits80211pPowerClassD10MHz.Changed ||
                                    maskLimits80211pPowerClassD20MHz.Changed;
            }

            // This call comes after the mask flags are gathered and before any driver write.
            // EnabledChanged is read after it returns and is cleared only at the end of this
            // method.
            base.ApplySettings(forceUpdate);

            // Update the settings on the driver.

            if (EnabledChanged || forceUpdate)
            {
                // Each driver setting is written only when its own flag is set or forceUpdate is
                // true. Nothing is read back to check the write.
                Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumGraphical = Enabled;
            }
            if (fullSpanEnableChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumFullSpan = fullSpanEnable;
            }
            // The full span offset only lives on the 802.11ac configuration, so it is written only
            // when that mask is required. Its flag is cleared at the end either way, so a later
            // call will not write it unless it changes again or forceUpdate is set.
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                if (fullSpanOffsetChanged || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211ac.FullSpanOffset = fullSpanOffset;
                }
            }
            if (fullMaskEnableChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumFullMask = fullMaskEnable;
            }
            if (spectrumWindowChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Spectrum.Window = spectrumWindow;
            }
            // The power class is sent to the 802.11p configuration whether or not the 802.11p mask
            // is required.
            if (powerClassChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211p.SpectralMaskPowerClass = powerClass;
            }
            // This mode write comes before the 802.11b limit block below. That block treats
            // spectralProfileMaskMode as the mode the driver currently holds, so the two must
            // match.
            if (spectralProfileMaskModeChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = spectralProfileMaskMode;
            }

            if (MaskRequired(WirelessStandard.WLan_B))
            {
                // Both sets are written whenever either one changed, because the IEEE flag above
                // already includes the ARIB object's Changed state.
                if (maskChanged80211bIeee || forceUpdate)
                {
                    // Each limit write goes to whichever mode the driver currently holds. The set
                    // for the current mode is written first, then the mode is switched and the
                    // other set is written, and finally the mode is restored. With IEEE current
                    // the order is: write IEEE limits, switch to ARIB, write ARIB limits, then
                    // return to IEEE at the end of this block.
                    WlanDsssSpectralProfileMaskMode initialMode = spectralProfileMaskMode;
                    if (initialMode == WlanDsssSpectralProfileMaskMode.Ieee)
                    {
                        Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits = wlan80211bIeeeLimits;
                        Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = WlanDsssSpectralProfileMaskMode.AribStd33;
                        Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits = wlan80211bAribLimits;
                    }
                    else
                    {
                        Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits = wlan80211bAribLimits;
                        Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = WlanDsssSpectralProfileMaskMode.Ieee;
                        Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits = wlan80211bIeeeLimits;
                    }
                    // The driver ends in the user's mode, so the mode written just above stays in
                    // effect after the limits are pushed.
                    Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = initialMode;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_G))
            {
                if (maskChanged80211g || forceUpdate)
                {
                    // The cached object read in the first pass is written back. Edits made through
                    // that cached object are what reach the driver.
                    Mt8870xSrw.Config.SRWireless.Wlan80211g.SpectralMaskLimits = wlan80211gLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_A))
            {
                if (maskChanged80211a || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211a.SpectralMaskLimits = wlan80211aLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_N))
            {
                if (maskChanged80211n || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211n.SpectralMaskLimits = wlan80211nLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                if (maskChanged80211ac || forceUpdate)
                {
                    // One write covers all 802.11ac bandwidths, whichever of the four flags caused
                    // it.
                    Mt8870xSrw.Config.SRWireless.Wlan80211ac.SpectralMaskLimits = wlan80211acLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                if (maskChanged80211ax || forceUpdate)
                {
                    // This write happens whether or not a 160 MHz limit object exists, because the
                    // version gate only affected which flags were checked.
                    Mt8870xSrw.Config.SRWireless.Wlan80211ax.SpectralMaskLimits = wlan80211axLimits;
                }
            }
            
            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                if (maskChanged80211be || forceUpdate)
                {
                    // As with 802.11ax, the whole cached 802.11be set is written when the combined
                    // flag is set.
                    Mt8870xSrw.Config.SRWireless.Wlan80211be.SpectralMaskLimits = wlan80211beLimits;
                }
            }

            if (MaskRequired(WirelessStandard.WLan_P))
            {
                if (maskChanged80211p || forceUpdate)
                {
                    // The general 802.11p limits go first. The twelve power-class sets then go
                    // through the same setter, one call each, in class order A to D and 5, 10, 20
                    // MHz within each class.
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SpectralMaskLimits = wlan80211pLimits;
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassA5MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassA10MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassA20MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassB5MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassB10MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassB20MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassC5MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassC10MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassC20MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassD5MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassD10MHzLimits);
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SetPowerClassSpectralMaskLimits(wlan80211pPowerClassD20MHzLimits);
                }
            }

            // EnabledChanged is cleared here, apart from ResetSettingsChangedFlags. The Changed
            // state of the mask limit objects is not reset by any shown code in this method.
            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        #region 80211b

        /// <summary>
        /// Passes the IEEE 802.11b mask object and the requested point to Get80211bSmLimit, which
        /// produces the limit value.
        /// </summary>
        public double SmLimit80211bIeee(SmPoint point)
        {
            return Get80211bSmLimit(maskLimits80211bIeee, point);
        }

        /// <summary>
        /// Like the IEEE lookup, but it uses the ARIB mask object, so the same point can give a
        /// different limit.
        /// </summary>
        public double SmLimit80211bArib(SmPoint point)
        {
            return Get80211bSmLimit(maskLimits80211bArib, point);
        }

        #endregion
            
        #region 80211g, 80211a, 80211n, 80211ac, 80211ax, and 80211be

        /// <summary>
        /// The OFDM-based lookups each pass their own standard and bandwidth mask object, together
        /// with the point, to GetOfdmSmLimit.
        /// </summary>
        public double SmLimit20MHz80211g(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211g20MHz, point);
        }

        public double SmLimit20MHz80211a(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211a20MHz, point);
        }

        public double SmLimit20MHz80211n(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211n20MHz, point);
        }

        public double SmLimit40MHz80211n(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211n40MHz, point);
        }

        public double SmLimit20MHz80211ac(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ac20MHz, point);
        }

        public double SmLimit40MHz80211ac(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ac40MHz, point);
        }

        public double SmLimit80MHz80211ac(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ac80MHz, point);
        }

        /// <summary>
        /// This 160 MHz 802.11ac mask object is created in CreateLimits without any option version
        /// check.
        /// </summary>
        public double SmLimit160MHz80211ac(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ac160MHz, point);
        }

        public double SmLimit20MHz80211ax(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ax20MHz, point);
        }

        public double SmLimit40MHz80211ax(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ax40MHz, point);
        }

        public double SmLimit80MHz80211ax(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ax80MHz, point);
        }

        /// <summary>
        /// The 160 MHz 802.11ax mask object is created only when the option version is 20040 or
        /// above, either in CreateLimits or through the migration in Initialize.
        /// </summary>
        public double SmLimit160MHz80211ax(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211ax160MHz, point);
        }

        public double SmLimit20MHz80211be(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211be20MHz, point);
        }

        public double SmLimit40MHz80211be(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211be40MHz, point);
        }

        public double SmLimit80MHz80211be(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211be80MHz, point);
        }

        /// <summary>
        /// Like the 802.11ax 160 MHz lookup, this relies on an object that exists only at option
        /// version 20040 or above.
        /// </summary>
        public double SmLimit160MHz80211be(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211be160MHz, point);
        }

        #endregion

        #region 80211p

        /// <summary>
        /// The three plain 802.11p bandwidth lookups use GetOfdmSmLimit, the same as the other OFDM
        /// standards.
        /// </summary>
        public double SmLimit5MHz80211p(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211p5MHz, point);
        }

        public double SmLimit10MHz80211p(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211p10MHz, point);
        }

        public double SmLimit20MHz80211p(SmPoint point)
        {
            return GetOfdmSmLimit(maskLimits80211p20MHz, point);
        }

        /// <summary>
        /// The power-class lookups take an SmPoint80211pPowerClass instead of an SmPoint. Each one
        /// passes its own class and bandwidth object to Get80211pPowerClassSmLimit.
        /// </summary>
        public double SmLimit5MHz80211pPowerClassA(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassA5MHz, point);
        }

        public double SmLimit10MHz80211pPowerClassA(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassA10MHz, point);
        }

        public double SmLimit20MHz80211pPowerClassA(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassA20MHz, point);
        }

        public double SmLimit5MHz80211pPowerClassB(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassB5MHz, point);
        }

        public double SmLimit10MHz80211pPowerClassB(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassB10MHz, point);
        }

        public double SmLimit20MHz80211pPowerClassB(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassB20MHz, point);
        }

        public double SmLimit5MHz80211pPowerClassC(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassC5MHz, point);
        }

        public double SmLimit10MHz80211pPowerClassC(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassC10MHz, point);
        }

        public double SmLimit20MHz80211pPowerClassC(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassC20MHz, point);
        }

        public double SmLimit5MHz80211pPowerClassD(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassD5MHz, point);
        }

        public double SmLimit10MHz80211pPowerClassD(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassD10MHz, point);
        }

        public double SmLimit20MHz80211pPowerClassD(SmPoint80211pPowerClass point)
        {
            return Get80211pPowerClassSmLimit(maskLimits80211pPowerClassD20MHz, point);
        }

        #endregion
        
        /// <summary>
        /// The base is initialized first. The option version is then read once and reused for both
        /// migration checks, and InitializeLimits runs last.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            int optionVersion = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // The migration is only needed when the instrument option supports 160 MHz (20040 or
            // above) and the 802.11ax mask is required. With an older option, no 160 MHz limits
            // are added.
            if (MaskRequired(WirelessStandard.WLan_AX) && optionVersion >= 20040 ) // >= 20.40
            {
                // Migration. Need to add the 160MHz 80211ax limits. If not open the user's sequence file,
                // we do not need to take care of this conversion. Because all the new options can be taken
                // into the first initialisation.
                int countOpen = WlanMeasurementLimits.Count_get("WlanSpectrumGraphicalMeasurement");
                // The stored count is the value CreateLimits recorded for this measurement name.
                // For example, if the stored count is 12 and the loaded collection holds 11, the
                // 160 MHz limits are created; if the two are equal, nothing is added.
                if (countOpen > MeasurementLimits.Count)
                {
                    Create80211ax160MHzLimits();
                }
            }

            // This is the same check for 802.11be. It reads the stored count again and compares it
            // with the current MeasurementLimits.Count.
            if (MaskRequired(WirelessStandard.WLan_BE) && optionVersion >= 20040 ) // >= 20.40
            {
                // Migration. Need to add the 160MHz 80211be limits. If not open the user's sequence file,
                // we do not need to take care of this conversion. Because all the new options can be taken
                // into the first initialisation.
                int countOpen = WlanMeasurementLimits.Count_get("WlanSpectrumGraphicalMeasurement");
                if (countOpen > MeasurementLimits.Count)
                {
                    Create80211be160MHzLimits();
                }
            }

            // InitializeLimits runs after any 160 MHz limits have been added by the migration
            // checks above.
            InitializeLimits();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Fills the thirteen cached 802.11p fields: the general mask plus one set for each power
        /// class (A to D) and bandwidth (5, 10, 20 MHz). ApplySettings writes these same fields
        /// back in the same order.
        /// </summary>
        private void Read80211pLimits()
        {
            wlan80211pLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.SpectralMaskLimits;
            wlan80211pPowerClassA5MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.A, Wlan80211pBandwidth.FiveMHz);
            wlan80211pPowerClassA10MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.A, Wlan80211pBandwidth.TenMHz);
            wlan80211pPowerClassA20MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.A, Wlan80211pBandwidth.TwentyMHz);
            wlan80211pPowerClassB5MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.B, Wlan80211pBandwidth.FiveMHz);
            wlan80211pPowerClassB10MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.B, Wlan80211pBandwidth.TenMHz);
            wlan80211pPowerClassB20MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.B, Wlan80211pBandwidth.TwentyMHz);
            wlan80211pPowerClassC5MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.C, Wlan80211pBandwidth.FiveMHz);
            wlan80211pPowerClassC10MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.C, Wlan80211pBandwidth.TenMHz);
            wlan80211pPowerClassC20MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.C, Wlan80211pBandwidth.TwentyMHz);
            wlan80211pPowerClassD5MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.D, Wlan80211pBandwidth.FiveMHz);
            wlan80211pPowerClassD10MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.D, Wlan80211pBandwidth.TenMHz);
            wlan80211pPowerClassD20MHzLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.GetPowerClassSpectralMaskLimits(Wlan80211pPowerClass.D, Wlan80211pBandwidth.TwentyMHz);
        }

        /// <summary>
        /// Returns true when at least one of the thirteen cached 802.11p sets is missing. This is
        /// what makes ApplySettings re-read the whole group.
        /// </summary>
        private bool Wlan80211pLimitsAreNull()
        {
            return (wlan80211pLimits == null ||
                    wlan80211pPowerClassA5MHzLimits == null ||
                    wlan80211pPowerClassA10MHzLimits == null ||
                    wlan80211pPowerClassA20MHzLimits == null ||
                    wlan80211pPowerClassB5MHzLimits == null ||
                    wlan80211pPowerClassB10MHzLimits == null ||
                    wlan80211pPowerClassB20MHzLimits == null ||
                    wlan80211pPowerClassC5MHzLimits == null ||
                    wlan80211pPowerClassC10MHzLimits == null ||
                    wlan80211pPowerClassC20MHzLimits == null ||
                    wlan80211pPowerClassD5MHzLimits == null ||
                    wlan80211pPowerClassD10MHzLimits == null ||
                    wlan80211pPowerClassD20MHzLimits == null);
        }

        /// <summary>
        /// Clears the six driver-setting flags. EnabledChanged and the mask objects' Changed flags
        /// are left alone; ApplySettings clears EnabledChanged itself.
        /// </summary>
        private void ResetSettingsChangedFlags()
        {
            fullSpanEnableChanged = false;
            fullSpanOffsetChanged = false;
            fullMaskEnableChanged = false;
            spectrumWindowChanged = false;
            powerClassChanged = false;
            spectralProfileMaskModeChanged = false;
        }

        /// <summary>
        /// Creates the limits. This only creates the limits that we need at the moment - the
        /// ones which it would be useful to have on first download to the UI.
        /// </summary>
        private void CreateLimits()
        {
            // 802.11b needs both the IEEE and the ARIB masks, because ApplySettings reads and
            // writes both of them.
            if (MaskRequired(WirelessStandard.WLan_B))
            {
                Create80211bIeeeLimits();
                Create80211bAribLimits();
            }
            if (MaskRequired(WirelessStandard.WLan_G))
            {
                Create80211g20MHzLimits();
            }
            if (MaskRequired(WirelessStandard.WLan_A))
            {
                Create80211a20MHzLimits();
            }
            if (MaskRequired(WirelessStandard.WLan_N))
            {
                Create80211n20MHzLimits();
                Create80211n40MHzLimits();
            }
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                Create80211ac20MHzLimits();
                Create80211ac40MHzLimits();
                Create80211ac80MHzLimits();
                // The 160 MHz 802.11ac mask is created here with no option version check, unlike
                // the 802.11ax and 802.11be ones.
                Create80211ac160MHzLimits();
            }
            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                Create80211ax20MHzLimits();
                Create80211ax40MHzLimits();
                Create80211ax80MHzLimits();
                // With an option version of 20040 or above, the 160 MHz mask is part of the first
                // creation. The migration in Initialize is then not needed for it.
                if (WlanSTATSRWVERS.OptionCheckTB_160MHz() >= 20040) // >= 20.40
                {
                    Create80211ax160MHzLimits();
                }
                // Records the current limit count under this measurement's name. Initialize later
                // compares this stored value with MeasurementLimits.Count to decide whether the
                // 160 MHz limits must be added.
                WlanMeasurementLimits.Count_set("WlanSpectrumGraphicalMeasurement", MeasurementLimits.Count);
            }
            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                Create80211be20MHzLimits();
                Create80211be40MHzLimits();
                Create80211be80MHzLimits();
                if (WlanSTATSRWVERS.OptionCheckTB_160MHz() >= 20040) // >= 20.40
                {
                    Create80211be160MHzLimits();
                }
                // Overwrites the count recorded above when 802.11be is also required, so the
                // recorded value includes the 802.11be masks as well.
                WlanMeasurementLimits.Count_set("WlanSpectrumGraphicalMeasurement", MeasurementLimits.Count);
            }
            // The three 802.11p bandwidth masks are created first. Then the power-class creators
            // run in repeated 5, 10, 20 MHz groups, four groups in all.
            if (MaskRequired(WirelessStandard.WLan_P))
            {
                Create80211p5MHzLimits();
                Create80211p10MHzLimits();
                Create80211p20MHzLimits();
                Create80211pPowerClass5MHzLimits();
                Create80211pPowerClass10MHzLimits();
                Create80211pPowerClass20MHzLimits();
                Create80211pPowerClass5MHzLimits();
                Create80211pPowerClass10MHzLimits();
                Create80211pPowerClass20MHzLimits();
                Create80211pPowerClass5MHzLimits();
                Create80211pPowerClass10MHzLimits();
                Create80211pPowerClass20MHzLimits();
                Create80211pPowerClass5MHzLimits();
                Create80211pPowerClass10MHzLimits();
                Create80211pPowerClass20MHzLimits();
            }
        }

        #endregion
    }
}
