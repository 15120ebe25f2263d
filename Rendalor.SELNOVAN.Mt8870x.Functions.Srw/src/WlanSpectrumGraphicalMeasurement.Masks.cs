/*
 * Decides, from the segment's wireless standard and its installed measurement options, whether a
 * given spectral mask applies and which mask tab name should be shown. MaskRequired checks the
 * option flag that belongs to the mask's standard, then matches the segment's Standard against
 * that standard or an auto, MIMO or 80+80 variant. SegmentIsMimo and SegmentIs80_80 group the
 * related standards for both MaskRequired and GetCurrentTabName. GetCurrentTabName works from
 * Segment.CurrentStandard instead, reads the PPDU type or bandwidth through a per-standard config
 * interface on the segment, and picks one of the tab name fields. AddMeasurementStates registers
 * the two state names that MeasurementStates is indexed by.
 */
using System;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

using System.Linq.Expressions;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
    {

         //! SM points
          public enum SmPoint
         {
             /// <summary>
             /// Values run from 0 to 5 in declared order, so L3 is 0 and U3 is 5. Inserting or
             /// reordering members shifts every value after the change.
             /// </summary>
             L3 = 0,
             L2,
             L1,
             U1,
             U2,
             U3
         };

        //! SM points 802.11p
        public enum SmPoint80211pPowerClass
        {
            /// <summary>
            /// Values run from 0 to 3 in declared order, UL1 through UL4.
            /// </summary>
            UL1 = 0,
            UL2,
            UL3,
            UL4
        };


        /// <summary>
        /// Method that determines if spectravision mask is required.
        /// </summary>
        /// <param name="maskStandard"></param>
        /// <returns></returns>
        private  bool MaskRequired(WirelessStandard maskStandard)
        {
            // Starts false, so any standard with no case below returns false. A MIMO or 80+80
            // standard passed directly as maskStandard is one such case.
            bool maskRequired = false;

            switch(maskStandard)
            {
                case WirelessStandard.WLan_B:
                    // The B mask is the only case that needs no option flag. A segment set to DSSS
                    // auto also needs the B mask.
                    if(Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Dsss_Auto)
                        maskRequired = true;
                    break;

                 case WirelessStandard.WLan_A:
                 case WirelessStandard.WLan_G:
                    // A and G share one option flag. With that option on, a segment set to OFDM
                    // auto returns true for both the A mask and the G mask.
                    if (Segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                    {
                        if(Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                            maskRequired = true;
                    }
                    break;

                 case WirelessStandard.WLan_P:
                    if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                            maskRequired = true;
                    }
                    break;

                // The N mask also applies to any of the four MIMO standards, as long as the agbn
                // option is on.
                case WirelessStandard.WLan_N:
                    if (Segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto || SegmentIsMimo())
                            maskRequired = true;
                    }
                    break;

                case WirelessStandard.WLan_AC:
                    if (Segment.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn)
                    {
                        // The AC mask accepts OFDM auto, any MIMO standard and any 80+80 standard.
                        // This makes it the widest match in the switch.
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto || SegmentIsMimo() || SegmentIs80_80())
                            maskRequired = true;
                    }
                    break;

                case WirelessStandard.WLan_AX:
                    if (Segment.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn)
                    {
                        // The AX mask matches only the AX standard itself or OFDM auto. MIMO and
                        // 80+80 standards are not accepted here.
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto )
                            maskRequired = true;
                    }
                    break;

                case WirelessStandard.WLan_BE:
                    // BE uses two checks under the same option, and either one can set the flag.
                    // Example: a segment on OFDM auto 320 MHz with the be option on fails this
                    // first check but passes the second, so the method returns true.
                    if (Segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                            maskRequired = true;
                    }

                    if (Segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz)
                            maskRequired = true;
                    }
                    break;
            }

            // No case returns early, so every path ends here with the flag as it was set.
            return maskRequired;

        }

        private bool SegmentIsMimo()
        {
             // True for exactly four MIMO standards: composite, sequential, and the two true MIMO
             // variants.
             return (Segment.Standard == WirelessStandard.WLan_Composite_Mimo || Segment.Standard == WirelessStandard.WLan_Sequential_Mimo || 
                Segment.Standard == WirelessStandard.WLan_True_Mimo_M || Segment.Standard == WirelessStandard.WLan_True_Mimo_S);
        }


        private bool SegmentIs80_80()
        {
              // True for the seven 80+80 standards, sequential and concurrent, in SISO and true
              // MIMO forms.
              return (Segment.Standard == WirelessStandard.Wlan_Seq_80_80_Siso || Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_M || 
                Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_S || Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_M ||
                Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_S || Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M || 
                Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S);
        }


        /// <summary>
        /// Method to set the current Spectralvision mask
        /// </summary>
        /// <returns></returns>
        private string GetCurrentTabName()
        {
            // The tab stays empty when the current standard has no case, when a PPDU type matches
            // no branch, or for P when its option is off.
            string tab = String.Empty;

            // Runs before the switch, so a MIMO segment whose current standard is not N, AC, AX or
            // BE always gets the n 20 MHz tab. Example: a composite MIMO segment whose current
            // standard is A gets the n 20 MHz tab, not the a tab.
            if (SegmentIsMimo() && Segment.CurrentStandard != WirelessStandard.WLan_N &&
                Segment.CurrentStandard != WirelessStandard.WLan_AC && Segment.CurrentStandard != WirelessStandard.WLan_AX &&
                Segment.CurrentStandard != WirelessStandard.WLan_BE)
            {
                return this.wlan80211n20MHzTabName;
            }
            
           // None of the 80+80 standards is in SegmentIsMimo, so such a segment reaches this check
           // and always gets the ac 80 MHz tab, whatever its current standard.
           if (SegmentIs80_80())
            {
                return wlan80211ac80MHzTabName;
            }


            // Switches on CurrentStandard, while MaskRequired tests Standard. An auto segment is
            // therefore resolved here by the standard it currently reports.
            switch (Segment.CurrentStandard)
            {
                case WirelessStandard.WLan_B:
                    {
                        // Only the Ieee mask mode picks the IEEE tab. Every other value of the
                        // mask mode falls to the ARIB tab.
                        if (this.spectralProfileMaskMode == WlanDsssSpectralProfileMaskMode.Ieee)
                            tab = this.wlan80211bIeeeTabName;
                        else
                            tab = this.wlan80211bAribTabName;
                    }
                    break;

                case WirelessStandard.WLan_G:
                    tab = this.wlan80211g20MHzTabName;
                    break;

                case WirelessStandard.WLan_A:
                    tab = this.wlan80211a20MHzTabName;
                    break;

                case WirelessStandard.WLan_N:
                    {
                        // This relies on the segment implementing the n config interface whenever
                        // its current standard is n, because `as` gives null instead of throwing.
                        IWlan80211nConfig configNWlan = Segment as IWlan80211nConfig;

                        // Only 20 MHz PPDUs use the 20 MHz tab; every other n PPDU type gets
                        // the 40 MHz tab.
                        if(configNWlan.nPpduType == Wlan80211nPpduType.Ppdu20MHz)
                            tab = this.wlan80211n20MHzTabName;
                        else
                            tab = this.wlan80211n40MHzTabName;
                    }
                        break;

                case WirelessStandard.WLan_AC:
                    {
                        IWlan80211acConfig configWlanAc = Segment as IWlan80211acConfig;

                        // Each of the four ac widths maps to its own tab. A PPDU type outside
                        // these four leaves the tab empty.
                        if(configWlanAc.acPpduType == Wlan80211acPpduType.Ppdu20MHz)
                            tab = this.wlan80211ac20MHzTabName;
                        else if(configWlanAc.acPpduType == Wlan80211acPpduType.Ppdu40MHz)
                            tab = this.wlan80211ac40MHzTabName;
                        else if(configWlanAc.acPpduType == Wlan80211acPpduType.Ppdu80MHz)
                            tab = this.wlan80211ac80MHzTabName;
                        else if(configWlanAc.acPpduType == Wlan80211acPpduType.Ppdu160MHz)
                            tab = this.wlan80211ac160MHzTabName;
                    }
                    break;

                case WirelessStandard.WLan_AX:
                    {
                        IWlan80211axConfig configWlanAx = Segment as IWlan80211axConfig;

                        // Same width mapping as AC, with 20 to 160 MHz. Any other axPpduType
                        // leaves the tab empty.
                        if (configWlanAx.axPpduType == Wlan80211axPpduType.Ppdu20MHz)
                            tab = wlan80211ax20MHzTabName;
                        else if (configWlanAx.axPpduType == Wlan80211axPpduType.Ppdu40MHz)
                            tab = wlan80211ax40MHzTabName;
                        else if (configWlanAx.axPpduType == Wlan80211axPpduType.Ppdu80MHz)
                            tab = wlan80211ax80MHzTabName;
                        else if (configWlanAx.axPpduType == Wlan80211axPpduType.Ppdu160MHz)
                            tab = wlan80211ax160MHzTabName;
                    }
                    break;

                case WirelessStandard.WLan_BE:
                    {
                        IWlan80211beConfig configWlanBe = Segment as IWlan80211beConfig;

                        // BE adds a 320 MHz branch on top of the four widths used for AX.
                        if (configWlanBe.bePpduType == Wlan80211bePpduType.Ppdu20MHz)
                            tab = wlan80211be20MHzTabName;
                        else if (configWlanBe.bePpduType == Wlan80211bePpduType.Ppdu40MHz)
                            tab = wlan80211be40MHzTabName;
                        else if (configWlanBe.bePpduType == Wlan80211bePpduType.Ppdu80MHz)
                            tab = wlan80211be80MHzTabName;
                        else if (configWlanBe.bePpduType == Wlan80211bePpduType.Ppdu160MHz)
                            tab = wlan80211be160MHzTabName;
                        else if (configWlanBe.bePpduType == Wlan80211bePpduType.Ppdu320MHz)
                            tab = wlan80211be320MHzTabName;
                    }
                    break;

                case WirelessStandard.WLan_P:
                    {
                        // With the P option off, the tab stays empty even when the current
                        // standard is P.
                        if(Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                        {
                            IWlan80211pConfig configP = Segment as IWlan80211pConfig;

                            // Bandwidth picks the 5, 10 or 20 MHz group, and powerClass then picks
                            // the tab within that group. Classes A to D have their own tabs, and
                            // any other class gets the generic tab for that bandwidth. Example:
                            // TenMHz with class C gives the class C 10 MHz tab.
                            if (configP.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                            {
                                switch (this.powerClass)
                                {
                                    case Wlan80211pPowerClass.A:
                                        tab = wlan80211pPowerClassA5MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.B:
                                        tab = wlan80211pPowerClassB5MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.C:
                                        tab = wlan80211pPowerClassC5MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.D:
                                        tab = wlan80211pPowerClassD5MHzTabName;
                                        break;

                                    default:
                                        tab = wlan80211p5MHzTabName;
                                        break;
                                }
                            }
                            else if (configP.PBandwidth == Wlan80211pBandwidth.TenMHz)
                            {
                                switch (this.powerClass)
                                {
                                    case Wlan80211pPowerClass.A:
                                        tab = wlan80211pPowerClassA10MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.B:
                                        tab = wlan80211pPowerClassB10MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.C:
                                        tab = wlan80211pPowerClassC10MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.D:
                                        tab = wlan80211pPowerClassD10MHzTabName;
                                        break;
                                    default:
                                        tab = wlan80211p10MHzTabName;
                                        break;

                                }
                            }
                            else
                            {
                                // Every bandwidth other than five and ten MHz is handled here and
                                // gets a 20 MHz tab.
                                switch (this.powerClass)
                                {
                                    case Wlan80211pPowerClass.A:
                                        tab = wlan80211pPowerClassA20MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.B:
                                        tab = wlan80211pPowerClassB20MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.C:
                                        tab = wlan80211pPowerClassC20MHzTabName;
                                        break;
                                    case Wlan80211pPowerClass.D:
                                        tab = wlan80211pPowerClassD20MHzTabName;
                                        break;
                                    default:
                                        tab = wlan80211p20MHzTabName;
                                        break;
                                }
                            }
                        }
                    }
                    break;

                // Standards with no case here keep the empty tab from the start of the method.
                default:
                    
                    break;
            }

            return tab;
        }

        private void AddMeasurementStates()
        {
            // Registers both names so that later reads and writes of MeasurementStates by these
            // names find an entry.
            MeasurementStates.Add(StandardMeasurementStateName);
            MeasurementStates.Add(CombinedMeasurementStateName);
        }


    }
}
