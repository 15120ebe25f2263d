/*
 * Exposes spectrum-profile settings for WLAN OFDM auto-identify measurements. SpectrumWindow and
 * FullMaskEnable pass through to the base settings, while FullSpanEnable and PowerClass read and
 * write the shared SpectrumGraphicalMeasurement directly. The constructor hides the power-class
 * setting when the 802.11p TX option is off.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmAutoIdentifySpectralProfileSettings : WlanSpectralProfileSettings, INotifyPropertyChanged
    {
        bool powerClassSettingIsHidden;

        public WlanOfdmAutoIdentifySpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement, Mt8870xOptions options)
            : base(spectrumGraphicalMeasurement)
        {
            // The PropertyChanged field initializer runs before this body, so the notification
            // raised here reaches the empty handler instead of null, even though nothing has
            // subscribed yet.
            PowerClass_IsHidden_ = !options.Wlan80211pTxMeasurementsOptionOn;
        }

        /// <summary>
        /// The no-op handler lets OnPropertyChanged raise the event without a null check. Because
        /// the event is declared new, listeners attached through a base-typed reference do not
        /// receive these notifications.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged = (s, e) => { };

        [ReNaming(DisplayedText = "Spectrum Window")]
        public override SpectrumWindowType SpectrumWindow
        {
            get { return base.SpectrumWindow; }
            set { base.SpectrumWindow = value; }
        }

        [ReNaming(DisplayedText = "Full Mask Enable")]
        public override bool FullMaskEnable
        {
            get { return base.FullMaskEnable; }
            set { base.FullMaskEnable = value; }
        }

        [ReNaming(DisplayedText = "80211ac/80211ax/80211be\r\nFull Span Enable")]
        public bool FullSpanEnable
        {
            get { return SpectrumGraphicalMeasurement.FullSpanEnable; }
            set { SpectrumGraphicalMeasurement.FullSpanEnable = value; }
        }

        [ReNaming(DisplayedText = "802.11p Power Class")]
        public Wlan80211pPowerClass PowerClass
        {
            get { return SpectrumGraphicalMeasurement.PowerClass; }
            set { SpectrumGraphicalMeasurement.PowerClass = value; }
        }

        [DoNotDisplay]
        public bool PowerClass_IsHidden_
        {
            get { return powerClassSettingIsHidden; }
            // Each assignment raises a notification, even when the value is unchanged.
            private set { powerClassSettingIsHidden = value; OnPropertyChanged("PowerClass_IsHidden_"); }
        }

        /// <summary>
        /// OnPropertyChanged calls PropertyChanged
        /// </summary>
        /// <param name="propertyName">Name of property that cahnged</param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
