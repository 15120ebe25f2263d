 /*
  * Extends the WLAN frequency measurement group with 802.11ac spectral profile settings, built
  * from the graphical spectrum measurement passed to the constructor.
  */
 using Rendalor.SELNOVAN.CombiView.UI;
 using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
 using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;

 namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
 {
   public class WlanFrequencyMeasGroup11ac : WlanFrequencyMeasGroup
   {
      private Wlan80211acSpectralProfileSettings acSpectralProfileSettings;

      public WlanFrequencyMeasGroup11ac(ISegmentMeasurement wlanSpectrumNumericMeasurement,
         ISegmentMeasurement wlanSpectrumGraphicalMeasurement)
         : base(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement)
      {
         // The as cast yields null when the graphical measurement is not a
         // WlanSpectrumGraphicalMeasurement, and the settings object then receives that null.
         acSpectralProfileSettings = new Wlan80211acSpectralProfileSettings(wlanSpectrumGraphicalMeasurement
            as WlanSpectrumGraphicalMeasurement);
      }

      /// <summary>
      /// The attribute supplies the text displayed for this property.
      /// </summary>
      [ReNamingAttribute(DisplayedText = "Spectral Profile Settings")]
      public Wlan80211acSpectralProfileSettings AcSpectralProfileSettings
      {
         get { return acSpectralProfileSettings; }
         set { acSpectralProfileSettings = value; }
      }
   }
}
