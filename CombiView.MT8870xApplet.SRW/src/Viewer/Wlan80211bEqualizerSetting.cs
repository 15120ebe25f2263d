using System.Xml.Serialization;
using System.ComponentModel;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>802.11b equalizer settings class.</summary>
    public class Wlan80211bEqualizerSetting : BindableObject, IDataErrorInfo
    {
        #region Class Properties

        /// <summary>Gets or sets adaptive.</summary>
        /// <value>The adaptive.</value>
        [ReNaming( DisplayedText = "Adaptive" )]
        public WlanDsssEqualizerAdptive Adaptive
        {
            // Reads and writes go straight to the measurement; this object holds no copy.
            get { return ( this.evmMeasurement.Adaptive ); }

            set
            {
                this.evmMeasurement.Adaptive = value;
                // Raised after the write so bound views re-read the stored value.
                this.OnPropertyChanged( () => this.Adaptive );
            }
        }

        /// <summary>Gets or sets the filter length.</summary>
        /// <value>The filter length.</value>
        [ReNaming( DisplayedText = "Filter Length" )]
        public WlanDsssEqualizerFilterTap FilterTap
        {
            get { return ( this.evmMeasurement.FilterTap ); }

            set
            {
                this.evmMeasurement.FilterTap = value;
                this.OnPropertyChanged( () => this.FilterTap );
            }
        }

        /// <summary>Gets or sets the convergence.</summary>
        /// <value>The convergence.</value>
        [NumericEntry( 9, 1e-09, false), ReNaming( DisplayedText = "Convergence" )]
        public double Convergence
        {
            get { return ( this.evmMeasurement.Convergence ); }

            set
            {
                // The attribute sets entry in exponential notation with a step of 1e-09.
                this.evmMeasurement.Convergence = value;
                this.OnPropertyChanged( () => this.Convergence );
            }
        }

        /// <summary>Gets a value indicating whether convergence be hidden]]</summary>
        [DoNotDisplay]
        public bool Convergence_IsHidden_
        {
            // The field is only set at creation, so convergence is always hidden.
            get { return ConvergenceIsHidden; }
        }

        /// <summary>Gets an error message indicating what is wrong with this object.</summary>
        [DoNotDisplay]
        public string Error
        {
            // Validation is taken from the measurement, so errors match its own checks.
            get { return ( this.evmMeasurement.Error ); }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <param name="propertyName">Property name or resource</param>
        [DoNotDisplay]
        public string this[ string propertyName ]
        {
            // Property errors are looked up by name on the measurement, so names must match its
            // members.
            get { return ( this.evmMeasurement[ propertyName ] ); }
        }
        /// <summary>Initializes a new instance of the <see cref="Wlan80211bEqualizerSetting"/> class.</summary>
        /// <param name="evmMeasurement">EVM measurement</param>
        public Wlan80211bEqualizerSetting( WlanDsssEvmMeasurement evmMeasurement )
        {
            this.evmMeasurement = evmMeasurement;
        }



        #endregion

        #region Private Constants and Fields

        /// <summary>EVM measurement</summary>
        private WlanDsssEvmMeasurement evmMeasurement;

        /// <summary>Hide convergence</summary>
        private bool ConvergenceIsHidden = true;

        #endregion
    }
}
