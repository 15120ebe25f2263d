/*
 * Fetches Bluetooth spectral profile data for one capture segment from the instrument and keeps
 * two settings in step with the instrument configuration: the spectrum enable flag and the
 * spectrum window. ReadSettings pulls both values from the configuration. Changes made through the
 * properties set dirty flags, and ApplySettings writes back only the flagged values unless forced,
 * then clears the flags. Summary and per-packet fetches are both keyed by the segment number and
 * store into SpectralProfileResult, which raises a property-change notification.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions;

using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
	
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtSpectralProfileMeasurement : SegmentMeasurement
    {
        #region Class Variables

        /// <summary>
        /// Holds the fetched result only in memory and is kept out of serialization, unlike the
        /// settings fields.
        /// </summary>
        [NonSerialized]
        private BtSpectralProfileBinary spectralProfile;

        private SpectrumWindowType spectrumWindow;
        /// <summary>
        /// Set by the SpectrumWindow setter when the value changes and cleared by ApplySettings, so
        /// only edited values are written back.
        /// </summary>
        private bool spectrumWindowChanged;
        
        #endregion

        #region Class Constructors and Destructor

        internal BtSpectralProfileMeasurement()
            : base() {
        }

        internal BtSpectralProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) 
            : base(mt8870xSrw, segment) {
        }

        #endregion

        #region Summary Result Properties

        [XmlIgnore][DoNotDisplay]
        public BtSpectralProfileBinary SpectralProfileResult {
            get { return spectralProfile; }
            protected set { 
                spectralProfile = value;
                OnPropertyChanged(() => this.SpectralProfileResult);
            }
        }

        #endregion

        #region Settings Properties

        public SpectrumWindowType SpectrumWindow {
            get { return this.spectrumWindow; }
            set {
                // Assigning the current value does nothing: no flag is set and no notification is
                // raised.
                if (this.spectrumWindow != value) {
                    this.spectrumWindow = value;
                    this.spectrumWindowChanged = true;

                    OnPropertyChanged(() => this.SpectrumWindow);
                }
            }
        }

        #endregion

        #region Packet Result Properties

        #endregion

        #region Overrides

        public override void ReadSummaryResults() {
            int currentSegment = this.Segment.SegmentNumber;

            // Replaces the stored result with the segment's summary; going through the setter
            // raises the change notification.
            this.SpectralProfileResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Bt.SpectralProfile(currentSegment);
        }

        public override void ReadPacketResult(int packetIndex) {
            int currentSegment = this.Segment.SegmentNumber;

            // Writes to the same property as the summary fetch, so the property holds whichever
            // result was read last.
            this.SpectralProfileResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.SpectralProfile(currentSegment, packetIndex);
        }
		
        public override void ReadSettings() {
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.Spectrum;
            // Assigns the field rather than the property, so a value read from the instrument is
            // neither marked changed nor announced.
            this.spectrumWindow = this.Mt8870xSrw.Config.SRWireless.Spectrum.Window;
            this.EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate) {
            if (this.EnabledChanged || forceUpdate) {
                this.Mt8870xSrw.Config.SRWireless.Select.Bt.Spectrum = this.Enabled;
            }
            // With forceUpdate the window is written even when unchanged, which resends the full
            // configuration.
            if (this.spectrumWindowChanged || forceUpdate) {
                this.Mt8870xSrw.Config.SRWireless.Spectrum.Window = this.spectrumWindow; 
            }

            // Flags are cleared after writing, so a later unforced call sends nothing until a
            // property changes again.
            this.EnabledChanged = false;
            this.spectrumWindowChanged = false;
        }

        #endregion
    }
}
