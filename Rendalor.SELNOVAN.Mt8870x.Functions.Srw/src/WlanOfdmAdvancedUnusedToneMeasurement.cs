/*
 * Fetches the advanced unused-tone error results, a numeric result and an upper-limit result, for
 * a WLAN OFDM segment, either as a summary or for one packet. Both fetches happen only when
 * MaskRequired finds the segment eligible for 802.11ax or 802.11be. That depends on an installed
 * transmit-measurement option and on the segment's standard; when neither passes, the previous
 * results stay in place. No limits are kept: the limit and default methods are empty or return
 * fixed values, and ApplySettings sends nothing to the instrument. The instrument constructor also
 * gives three of the four identity fields a fresh GUID.
 */
using System;

using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanOfdmAdvancedUnusedToneMeasurement : SegmentMeasurement
    {
        #region Private Fields

        /// <summary>
        /// Both result fields are excluded from serialization and hold only the latest fetch,
        /// whether summary or packet.
        /// </summary>
        [NonSerialized]
        private WlanOfdmAdvancedUTERrorResult advancedUTERrorResult;

        [NonSerialized]
        private WlanOfdmAdvancedUTERrorULIMitResult advancedUTERrorULIMitResult;

        /// <summary>
        /// Not generated by either constructor; it only changes through the
        /// UnusedToneUniqueIdentity setter.
        /// </summary>
        [NonSerialized]
        private Guid unusedToneUniqueIdentity;

        [NonSerialized]
        private Guid spectralFlatnessUniqueIdentity;

        [NonSerialized]
        private Guid evmVsSymbolUniqueIdentity;

        [NonSerialized]
        private Guid evmVsSubcarrierUniqueIdentity;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all identities unset; only the instrument constructor assigns new GUIDs.
        /// </summary>
        internal WlanOfdmAdvancedUnusedToneMeasurement()
        {
        }

        internal WlanOfdmAdvancedUnusedToneMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) : base(mt8870xSrw, segment)
        {
            // Three of the four identities get a new GUID for each instance, so separate instances
            // get distinct values.
            spectralFlatnessUniqueIdentity = Guid.NewGuid();
            evmVsSymbolUniqueIdentity = Guid.NewGuid();
            evmVsSubcarrierUniqueIdentity = Guid.NewGuid();

            CreateLimits();
            InitializeLimits();
        }

        #endregion

        #region Public Properties

        [CombiView.UI.DoNotDisplay]
        public Guid UnusedToneUniqueIdentity
        {
            get { return unusedToneUniqueIdentity; }
            set { unusedToneUniqueIdentity = value; }
        }

        #endregion

        #region WLAN OFDM Unused Tone Read-Only Measurement Properties

        [System.Xml.Serialization.XmlIgnore]
        [CombiView.UI.DoNotDisplay]
        public WlanOfdmAdvancedUTERrorResult UTERrorAdvancedResult
        {
            get { return advancedUTERrorResult; }
            private set
            {
                advancedUTERrorResult = value;
                OnPropertyChanged<WlanOfdmAdvancedUTERrorResult>(() => UTERrorAdvancedResult);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [CombiView.UI.DoNotDisplay]
        public WlanOfdmAdvancedUTERrorULIMitResult UTERrorULIMitAdvancedResult
        {
            get { return advancedUTERrorULIMitResult; }
            private set
            {
                advancedUTERrorULIMitResult = value;
                OnPropertyChanged<WlanOfdmAdvancedUTERrorULIMitResult>(() => UTERrorULIMitAdvancedResult);
            }
        }
        #endregion

        #region Overriden Public Methods

        public override void ReadSummaryResults()
        {
            int segmentNumber = Segment.SegmentNumber;

            // Eligibility is checked for 802.11ax first and 802.11be second, and either one is
            // enough. For example, a WLan_Ofdm_Auto segment with the 802.11ax option on passes,
            // while a WLan_AC segment passes neither check and keeps its old results.
            if (MaskRequired(WirelessStandard.WLan_AX)
                || MaskRequired(WirelessStandard.WLan_BE))
            {
                UTERrorAdvancedResult = 
                    Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.UTERrorNumeric(segmentNumber);
                UTERrorULIMitAdvancedResult = 
                    Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.UTERrorULIMitNumeric(segmentNumber);
            }
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;

            if (MaskRequired(WirelessStandard.WLan_AX)
                || MaskRequired(WirelessStandard.WLan_BE))
            {
                // Same eligibility as the summary path, with packetIndex picking one packet's
                // results.
                UTERrorAdvancedResult =
                    Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.UTERrorNumeric(segmentNumber, packetIndex);
                UTERrorULIMitAdvancedResult =
                    Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.UTERrorULIMitNumeric(segmentNumber, packetIndex);
            }
        }

        public override void ReadSettings()
        {
            // Base settings are read first, then the flag is cleared so loaded values are not
            // treated as pending changes.
            base.ReadSettings();
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // Writes nothing to the instrument and does not call the base; the pending-change flag
            // is only cleared.
            EnabledChanged = false;
        }

        /// <summary>
        /// Returns false for any input, null included, and the two default setters below do nothing
        /// with their argument.
        /// </summary>
        public bool CanDefault(ConfigLimitsStd limits)
        {
            return false;
        }

        public void SetTo2012Default(ConfigLimitsStd limits)
        {
        }

        public void SetToPre2012Default(ConfigLimitsStd limits)
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Only forwards to the base; unlike the instrument constructor it does not call
        /// CreateLimits or InitializeLimits, which are empty.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
        }

        private void CreateLimits()
        {
        }

        private void InitializeLimits()
        {
        }

        /// <summary>
        /// Returns true for every standard.
        /// </summary>
        private bool CheckLimitsExitsFor(WirelessStandard standard) => true;

        #endregion

        #region Private Methods

        private void SetExpectedNumberOfLimits()
        {

        }

        private bool MaskRequired(WirelessStandard maskStandard)
        {
            // Starts false, so a standard without a case below, or a case whose checks fail,
            // yields false.
            bool maskRequired = false;
        
            switch (maskStandard)
            {
                // 802.11a and 802.11g share one branch and the same agbn option that also gates
                // 802.11n.
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_G:
                    {
                        if (Segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                        {
                            // An auto-ID OFDM segment counts as a match for every mask standard
                            // checked here.
                            if (Segment.Standard == maskStandard
                                || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                            {
                                maskRequired = true;
                            }
                        }
                    }
                    break;

                // 802.11p has its own option, and only a matching or auto-ID OFDM standard
                // qualifies.
                case WirelessStandard.WLan_P:
                    {
                        if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                        {
                            if (Segment.Standard == maskStandard
                                || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                            {
                                maskRequired = true;
                            }
                        }
                    }
                    break;

                // Beyond the 802.11a/g rule, any MIMO segment also qualifies for 802.11n when the
                // agbn option is on.
                case WirelessStandard.WLan_N:
                    {
                        if (Segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                        {
                            if (Segment.Standard == maskStandard
                                || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto
                                || SegmentIsMimo())
                            {
                                maskRequired = true;
                            }
                        }
                    }
                    break;

                // The 802.11ac rule adds the MIMO and 80+80 standards, so a
                // Wlan_Concurrent_80_80_Siso_S segment qualifies once the ac option is on.
                case WirelessStandard.WLan_AC:
                    {
                        if (Segment.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn)
                        {
                            if (Segment.Standard == maskStandard 
                                || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto
                                || SegmentIsMimo()
                                || SegmentIs80_80())
                            {
                                maskRequired = true;
                            }
                        }
                    }
                    break;

                // Only an exact 802.11ax standard or auto-ID OFDM qualifies; MIMO and 80+80
                // segments do not.
                case WirelessStandard.WLan_AX:
                    {
                        if (Segment.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn)
                        {
                            if (Segment.Standard == maskStandard
                                || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                            {
                                maskRequired = true;
                            }
                        }
                    }
                    break;

                // Trace: with the be option on, a WLan_Ofdm_Auto_320MHz segment fails the first
                // check and passes the second, so the result is true; with the option off both
                // checks are skipped.
                case WirelessStandard.WLan_BE:
                    {
                        if (Segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                        {
                            if (Segment.Standard == maskStandard
                                || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                            {
                                maskRequired = true;
                            }
                        }

                        // A second check under the same option lets the auto-ID OFDM 320MHz standard
                        // qualify for 802.11be.
                        if (Segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                        {
                            if (Segment.Standard == maskStandard
                                || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz)
                            {
                                maskRequired = true;
                            }
                        }
                    }
                    break;
            }

            return maskRequired;
        }

        /// <summary>
        /// Treats the composite, sequential and true MIMO standards as MIMO for the mask checks.
        /// </summary>
        private bool SegmentIsMimo()
        {
            // Four standards count as MIMO, and both true MIMO variants, M and S, are included.
            return (Segment.Standard == WirelessStandard.WLan_Composite_Mimo
                    || Segment.Standard == WirelessStandard.WLan_Sequential_Mimo
                    || Segment.Standard == WirelessStandard.WLan_True_Mimo_M
                    || Segment.Standard == WirelessStandard.WLan_True_Mimo_S);
        }

        private bool SegmentIs80_80()
        {
            // Seven standards count as 80+80: sequential SISO, concurrent SISO M and S, and
            // sequential and concurrent true MIMO M and S.
            return (Segment.Standard == WirelessStandard.Wlan_Seq_80_80_Siso
                    || Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_M
                    || Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_S
                    || Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_M
                    || Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_S
                    || Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M
                    || Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S);
        }
        #endregion





    }
}
