/*
 * Fetches the CW spectral profile summary for one capture segment and keeps the CW spectrum enable
 * flag in step with the instrument configuration. ReadSettings loads the flag and clears its dirty
 * state. ApplySettings writes the flag back when it changed or when forced, then clears the dirty
 * state. Only summary results are fetched in this class.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions;

using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
	
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class CWSpectralProfileMeasurement : SegmentMeasurement
    {
        #region Class Variables

        /// <summary>
        /// Holds the fetched result only in memory and is kept out of serialization.
        /// </summary>
        [NonSerialized]
        private CwSpectralProfileBinary spectralProfile;

        #endregion

        #region Class Constructors and Destructor

        internal CWSpectralProfileMeasurement()
            : base() {
        }

        internal CWSpectralProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) 
            : base(mt8870xSrw, segment) {
        }

        #endregion

        #region Summary Result Properties

        [XmlIgnore]
        public CwSpectralProfileBinary GraphicalResult {
            get { return spectralProfile; }
            // The setter is private, so only this class's fetch can replace the result, and each
            // replacement raises a change notification.
            private set { 
                spectralProfile = value;
                OnPropertyChanged(() => this.GraphicalResult);
            }
        }

        #endregion

        #region Overrides
		
        public override void ReadSummaryResults() {
            int currentSegment = this.Segment.SegmentNumber;

            // The result is looked up by this measurement's segment number.
            this.GraphicalResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.CW.SpectralProfileBinary(currentSegment);
        }

        public override void ReadSettings() {
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Cw.Spectrum;
            // Clearing the flag after the read keeps the value just loaded from being treated as a
            // user edit.
            this.EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate) {
            // When forced, the flag is written even if it is unchanged.
            if (this.EnabledChanged || forceUpdate) {
                this.Mt8870xSrw.Config.SRWireless.Select.Cw.Spectrum = this.Enabled;
            }

            this.EnabledChanged = false;
        }

        #endregion
    }
}
