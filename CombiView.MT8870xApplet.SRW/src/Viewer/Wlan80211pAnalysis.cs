/*
 * Presents an 802.11p capture segment in the settings and analysis tabs. The constructor gathers
 * the segment's named measurements into output power, OFDM modulation accuracy and frequency
 * groups, and exposes the port, channel and segment settings for display. A data-rate choice is
 * kept in step with the segment both ways: a bandwidth change on the segment rebuilds the offered
 * rates, and a rate picked in the list is written to PDataRate. Dispose removes both
 * subscriptions.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Runtime;

using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using NumericResult = Rendalor.SELNOVAN.CombiView.Interfaces.UI.INumericResult;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Configurable WLAN SISO data placed in Settings and Analysis tabs.
    /// </summary>
    [Mapping(typeof(Wlan80211pSegment))]
    public class Wlan80211pAnalysis : BaseSegmentAnalysis
    {
        #region Constructors (1) 

        /// <summary>
        /// Configurable WLAN SISO 
        /// </summary>
        public Wlan80211pAnalysis(Wlan80211pSegment wlan80211pSegment) : base("WLAN SISO 802.11p", wlan80211pSegment)
        {
            this.wlan80211pSegment = wlan80211pSegment;
            // Subscribing here lets the data-rate list follow later bandwidth changes on the
            // segment.
            this.wlan80211pSegment.PropertyChanged += Wlan80211pSegmentPropertyChangedHandler;
            // Measurements are looked up by name string, so each string must match a name the
            // segment knows. Each group receives whatever the lookup returns.
            Add(new Wlan80211pOutputPowerMeasGroup(
                wlan80211pSegment.Measurement("WlanTransmitPowerMeasurement"),
                wlan80211pSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
				wlan80211pSegment.Measurement("WlanCcdfMeasurement")));
            Add(new WlanOfdmModAccuracyMeasGroup(
                wlan80211pSegment.Measurement("Wlan80211pEvmMeasurement"),
                wlan80211pSegment.Measurement("Wlan80211pAdvancedEvmMeasurement"),
                wlan80211pSegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
                wlan80211pSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                wlan80211pSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement")));
            Add(new Wlan80211pFrequencyMeasGroup(
                wlan80211pSegment.Measurement("WlanSpectrumNumericMeasurement"),
                wlan80211pSegment.Measurement("WlanSpectrumGraphicalMeasurement")));

            // DataRate must exist before UpdateAvailableDataRates runs, because that method
            // dereferences it. Subscribing first means the initial rate taken from the segment
            // also reaches DataRatePropertyChangedHandler if the enum raises a change for it.
            DataRate = new ConfigurableEnum<Wlan80211pDataRate>();
            DataRate.PropertyChanged += DataRatePropertyChangedHandler;
            UpdateAvailableDataRates();
        }
        #endregion 
        #region Properties (5) 

        /// <summary>
        /// The port is edited through PortNumberEntryControl. Reads and writes pass straight to
        /// CaptureSegment, and the setter raises PortNumber so bound views refresh.
        /// </summary>
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            set
            {
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }

        /// <summary>
        /// These read-only properties re-expose existing settings objects under the shown display
        /// names and add no state of their own.
        /// </summary>
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelPSettings ChannelPSettings_BorderLess_
        {
            get
            {
                return ChannelPSettings;
            }

        }

        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get
            {
                return CapturePacketSegmentSettings;
            }

        }

        public Wlan80211pSegment Settings_BorderLess_
        {
            get
            {
                return this.wlan80211pSegment;
            }

        }
		
        [ReNaming(DisplayedText = "Data Rate")]
        public ConfigurableEnum<Wlan80211pDataRate> DataRate { get; set; }
        #endregion Properties 
        #region Methods (3) 
        #region Public Methods (1) 

        /// <summary>
        /// Unsubscribing and base cleanup happen only when disposing is true. disposed is set on
        /// either path, so any later call, including a second Dispose, does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    wlan80211pSegment.PropertyChanged -= Wlan80211pSegmentPropertyChangedHandler;
                    DataRate.PropertyChanged -= DataRatePropertyChangedHandler;
                    base.Dispose(disposing);
                }
                disposed = true;
            }
        }

        #endregion Public Methods 
        #region Private Methods (2) 

        /// <summary>
        /// Updates the available data rates when the bandwidth of the segment changes.
        /// </summary>
        private void Wlan80211pSegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only a PBandwidth change alters which rates are valid, so changes to other segment
            // properties are ignored.
            if (e.PropertyName == "PBandwidth")
            {
                UpdateAvailableDataRates();
            }
        }

        private void UpdateAvailableDataRates()
        {
            // First, put back everything
            DataRate.RestoreAll();
            // Restoring everything first undoes removals made for the previous bandwidth. For
            // example, going from FiveMHz to TenMHz brings back 18, 24 and 27 Mbps, which TenMHz
            // keeps, before its own removals run.
            DataRate.CurrentValue = wlan80211pSegment.PDataRate;

            // Then hide invalid ones
            if (wlan80211pSegment.PBandwidth == Wlan80211pBandwidth.FiveMHz)
            {
                // At 5 MHz the six highest rates, 18 through 54 Mbps, are hidden.
                DataRate.Remove(Wlan80211pDataRate.EighteenMbps);
                DataRate.Remove(Wlan80211pDataRate.TwentyFourMbps);
                DataRate.Remove(Wlan80211pDataRate.TwentySevenMbps);
                DataRate.Remove(Wlan80211pDataRate.ThirtySixMbps);
                DataRate.Remove(Wlan80211pDataRate.FortyEightMbps);
                DataRate.Remove(Wlan80211pDataRate.FiftyFourMbps);
            }
            else if (wlan80211pSegment.PBandwidth == Wlan80211pBandwidth.TenMHz)
            {
                // At 10 MHz the 1.5, 2.25 and 13.5 Mbps rates and the top three, 36, 48 and 54
                // Mbps, are hidden.
                DataRate.Remove(Wlan80211pDataRate.OnePointFiveMbps);
                DataRate.Remove(Wlan80211pDataRate.TwoPointTwoFiveMbps);
                DataRate.Remove(Wlan80211pDataRate.ThirteenPointFiveMbps);
                DataRate.Remove(Wlan80211pDataRate.ThirtySixMbps);
                DataRate.Remove(Wlan80211pDataRate.FortyEightMbps);
                DataRate.Remove(Wlan80211pDataRate.FiftyFourMbps);
            }
            else
            {
                // Any other bandwidth value lands here and hides 1.5, 2.25, 3, 4.5, 13.5 and 27
                // Mbps. Each branch removes six rates.
                DataRate.Remove(Wlan80211pDataRate.OnePointFiveMbps);
                DataRate.Remove(Wlan80211pDataRate.TwoPointTwoFiveMbps);
                DataRate.Remove(Wlan80211pDataRate.ThreeMbps);
                DataRate.Remove(Wlan80211pDataRate.FourPointFiveMbps);
                DataRate.Remove(Wlan80211pDataRate.ThirteenPointFiveMbps);
                DataRate.Remove(Wlan80211pDataRate.TwentySevenMbps);
            }
        }

        private void DataRatePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentValue")
            {
                // Only CurrentValue changes are copied to PDataRate; other property changes on the
                // enum leave the segment untouched.
                wlan80211pSegment.PDataRate = DataRate.CurrentValue;
            }
        }

        #endregion Private Methods 
        #endregion Methods 

        #region Fields (3) 

        /// <summary>
        /// This typed reference gives the handlers PBandwidth and PDataRate, and lets Dispose
        /// unsubscribe from the same instance.
        /// </summary>
        private Wlan80211pSegment wlan80211pSegment;
        private bool disposed;

        #endregion Fields 
    }
}
