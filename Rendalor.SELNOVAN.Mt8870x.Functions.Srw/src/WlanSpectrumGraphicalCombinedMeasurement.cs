/*
 * Segment measurement for the combined 80+80 spectrum profile. It holds the combined signal state
 * and mirrors it to and from the driver configuration. It also fetches the combined spectral
 * profile and the mask trace for each gate. ReadSummaryResults and ReadPacketResult store the
 * profile and record whether the last fetch was a summary or for which packet. The mask getters
 * return null unless a profile has been fetched, the gate number is 1 to 8 and that gate's profile
 * is present; only then do they call the driver. A changed flag limits ApplySettings to writing
 * the signal state only when it was changed or the update is forced.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Measurement for Wlan 802.11ac 80+80 spectrum graphical measurement.
    /// </summary>
    public class WlanSpectrumGraphicalCombinedMeasurement : SegmentMeasurement
    {
        #region attributes

        /// <summary>
        /// Local copy of the driver's Combined80_80SignalState; written to the driver only through
        /// ApplySettings.
        /// </summary>
        private Wlan80211ac80_80SignalState combinedSignalState;
        /// <summary>
        /// Set only when the setter receives a different value, and cleared by
        /// ResetSettingsChangedFlags after both read and apply.
        /// </summary>
        private bool combinedSignalStateChanged;

        /// <summary>
        /// The fetched profile is not serialized; it stays null until one of the read methods runs.
        /// </summary>
        [NonSerialized]
        private WlanSpectralProfileCombined combinedSpectralProfile;

        /// <summary>
        /// Together these record which fetch last filled GraphicalResult. LastPacketUpdated is only
        /// set by packet fetches, so after a summary fetch it still holds the previous packet
        /// index.
        /// </summary>
        private MeasurementResultsType lastResultUpdateType;
        private int lastPacketUpdated;

        #endregion attributes

        #region constructors

        /// <summary>
        /// Unlike the power-vs-RU measurement, no MeasurementStates entry is added; the
        /// constructors only clear the change flag.
        /// </summary>
        internal WlanSpectrumGraphicalCombinedMeasurement()
        {
            ResetSettingsChangedFlags();
        }

        internal WlanSpectrumGraphicalCombinedMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            ResetSettingsChangedFlags();
        }

        #endregion constructors

        #region parameters

        /// <summary>
        /// Gets or sets the combined signal state
        /// </summary>
        public Wlan80211ac80_80SignalState CombinedSignalState
        {
            get
            {
                return combinedSignalState;
            }

            set
            {
                // An equal value neither marks the setting changed nor notifies.
                if (combinedSignalState != value)
                {
                    combinedSignalState = value;
                    combinedSignalStateChanged = true;
                    OnPropertyChanged(() => CombinedSignalState);
                }
            }
        }

        #endregion parameters

        #region results

        /// <summary>
        /// Gets the graphical result.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public WlanSpectralProfileCombined GraphicalResult
        {
            get
            {
                return combinedSpectralProfile;
            }

            private set
            {
                combinedSpectralProfile = value;
                // Notifies on every fetch, including a null result.
                OnPropertyChanged(() => GraphicalResult);
            }
        }

        /// <summary>
        /// Gets which type of measurement results was updated last - summary or packet
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public MeasurementResultsType LastResultUpdateType
        {
            get
            {
                return lastResultUpdateType;
            }

            private set
            {
                lastResultUpdateType = value;
            }
        }

        /// <summary>
        /// Gets packet index for which packet results where updated last
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public int LastPacketUpdated
        {
            get
            {
                return lastPacketUpdated;
            }

            private set
            {
                lastPacketUpdated = value;
            }
        }

        /// <inheritdoc/>
        public override void ReadSummaryResults()
        {
            int segmentNumber = Segment.SegmentNumber;

            // Recorded before the fetch so observers of GraphicalResult can tell whether it came
            // from a summary or a packet fetch.
            LastResultUpdateType = MeasurementResultsType.Summary;

            // Summary profile for this segment; the packet form adds packetIndex after the segment
            // number.
            GraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.TransmitterSpectrum.CombinedProfileBinary(segmentNumber, 0);
        }

        /// <inheritdoc/>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;

            LastResultUpdateType = MeasurementResultsType.Packet;
            LastPacketUpdated = packetIndex;

            GraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.TransmitterSpectrum.CombinedProfileBinary(segmentNumber, packetIndex, 0);
        }

        /// <summary>
        /// Gets the fetch results for mask trace.
        /// </summary>
        /// <param name="gateNumber">Gate number to be fetched results for.</param>
        /// <returns>Wlan spectral profile combined mask.</returns>
        public WlanSpectralProfileCombinedMask GetSummaryMask(int gateNumber)
        {
            // No mask is fetched until a profile exists, because the gate check below reads from
            // it.
            if (null == GraphicalResult)
            {
                return null;
            }

            WlanSpectralProfileCombinedGate gate;

            // Example: gateNumber 3 selects Gate3Profile; 0 or 9 return null without calling the
            // driver.
            switch (gateNumber)
            {
                case 1:
                    gate = GraphicalResult.Gate1Profile;
                    break;
                case 2:
                    gate = GraphicalResult.Gate2Profile;
                    break;
                case 3:
                    gate = GraphicalResult.Gate3Profile;
                    break;
                case 4:
                    gate = GraphicalResult.Gate4Profile;
                    break;
                case 5:
                    gate = GraphicalResult.Gate5Profile;
                    break;
                case 6:
                    gate = GraphicalResult.Gate6Profile;
                    break;
                case 7:
                    gate = GraphicalResult.Gate7Profile;
                    break;
                case 8:
                    gate = GraphicalResult.Gate8Profile;
                    break;
                default:
                    return null;
            }

            // A gate absent from the current profile yields null rather than a driver fetch.
            if (null == gate)
            {
                return null;
            }

            // The gate object only decides whether to fetch; the mask itself is requested from the
            // driver by gate number.
            return Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.TransmitterSpectrum.CombinedProfileMaskBinary(Segment.SegmentNumber, 0, gateNumber);
        }

        /// <summary>
        /// Gets the fetch results for mask trace.
        /// </summary>
        /// <param name="packetIndex">Packet index to be fetched results for.</param>
        /// <param name="gateNumber">Gate number to be fetched results for.</param>
        /// <returns>Wlan spectral profile combined mask.</returns>
        public WlanSpectralProfileCombinedMask GetPacketMask(int packetIndex, int gateNumber)
        {
            // Checks that some profile exists, whether from a summary or any packet; packetIndex
            // is not compared with LastPacketUpdated.
            if (null == GraphicalResult)
            {
                return null;
            }

            WlanSpectralProfileCombinedGate gate;

            // Same gate selection as GetSummaryMask: 1 to 8 map to the matching gate profile, and
            // anything else returns null.
            switch (gateNumber)
            {
                case 1:
                    gate = GraphicalResult.Gate1Profile;
                    break;
                case 2:
                    gate = GraphicalResult.Gate2Profile;
                    break;
                case 3:
                    gate = GraphicalResult.Gate3Profile;
                    break;
                case 4:
                    gate = GraphicalResult.Gate4Profile;
                    break;
                case 5:
                    gate = GraphicalResult.Gate5Profile;
                    break;
                case 6:
                    gate = GraphicalResult.Gate6Profile;
                    break;
                case 7:
                    gate = GraphicalResult.Gate7Profile;
                    break;
                case 8:
                    gate = GraphicalResult.Gate8Profile;
                    break;
                default:
                    return null;
            }

            if (null == gate)
            {
                return null;
            }

            // Packet mask fetch takes packetIndex after the segment number, then the gate number.
            return Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.TransmitterSpectrum.CombinedProfileMaskBinary(Segment.SegmentNumber, packetIndex, 0, gateNumber);
        }

        #endregion results

        #region overrides

        /// <inheritdoc/>
        public override void ReadSettings()
        {
            // The base reads first, then the signal state is loaded from the driver. The setter
            // may set the changed flag, and ResetSettingsChangedFlags clears it so the value just
            // read is not written back on the next apply.
            base.ReadSettings();

            CombinedSignalState = Mt8870xSrw.Config.SRWireless.Wlan80211ac.Combined80_80SignalState;

            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        /// <inheritdoc/>
        public override void ApplySettings(bool forceUpdate)
        {
            // Base settings are applied first; the signal state is sent only when it was changed
            // locally or forceUpdate is true.
            base.ApplySettings(forceUpdate);

            if (combinedSignalStateChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211ac.Combined80_80SignalState = CombinedSignalState;
            }

            // Clearing both flags after applying makes the next ApplySettings(false) a no-op until
            // something changes again.
            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        #endregion overrides

        /// <summary>
        /// The only local change flag; called by both constructors, ReadSettings and ApplySettings.
        /// </summary>
        private void ResetSettingsChangedFlags()
        {
            combinedSignalStateChanged = false;
        }
    }
}
