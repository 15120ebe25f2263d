/*
 * Builds the viewer for an LRWPAN applet node. Create wraps the instrument identity in an
 * ActiveInstrument, and for an active instrument briefly connects over VISA to read its software
 * and option info and set normal mode, disconnecting afterwards whatever the outcome. For an
 * inactive instrument a fixed software string is used instead. The software info is then checked
 * for the MX887060A license, and only the node name "IEEE802.15.4" yields an AppletViewer wrapping
 * an IEEE 802.15.4 panel; other names and caught errors return null.
 */
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Manager
{
    public class PanelSelector
    {       
        private static Action al;
        
        internal static BaseViewer Create(BaseAppletNodeInformation ai, Identity id)
        {
            //Make ActiveInstrument
            var instrument = new MT8870x.Common.Visa.ActiveInstrument(id.Company, id.Model, id.Serial, id.Version.ToString(), id.Resource,
                string.Empty, string.Empty, id.Type == InstrumentType.Real ? true : false);

            //Notify unexpected error during VISA communication to user(for DEBUG purpose).
            MT8870x.Common.UI.ErrMsgBox.Caption = MT8870x.Common.Config.AppletConf.MbCaption + " - LRWPAN Applet";
            // Debug connect is on exactly when the instrument is not active, which is also when no
            // VISA session is opened below.
            MT8870x.Common.Visa.VisaMain.IsDebugConnect = !(instrument.IsActive);

            if (instrument.IsActive)
            {
                try
                {
                    MT8870x.Common.Visa.VisaMain.Connect(instrument.VisaSrcName);

                    // MFINFO? 8 supplies the software list that CheckLicense reads later; MFINFO?
                    // 9 supplies the option info.
                    instrument.Soft = MT8870x.Common.Visa.VisaMain.Query("MFINFO? 8");
                    instrument.Option = MT8870x.Common.Visa.VisaMain.Query("MFINFO? 9");

                    MT8870x.Common.Visa.VisaMain.ExecuteModeScpi(() =>
                    {
                        MT8870x.Common.Visa.VisaMain.SetMode("NORMAL");
                    });
                }
                catch (Exception ex)
                {
                    //Log the error and pass it on.
                    MT8870x.Common.Log.CvLog.ErrorLog(ex);
                    // Connection or query failures are logged and rethrown; this try lies outside
                    // the catches below, so the exception leaves Create instead of becoming a null
                    // return.
                    throw;
                }
                finally
                {
                    // Runs on success and on failure, so the session is closed before the license
                    // check starts.
                    MT8870x.Common.Visa.VisaMain.Disconnect();
                }
            }
            else
            {
                // Fixed software info used when the instrument is not active, so the license check
                // below still has text to check against.
                instrument.Soft = @"25,MX000000A/6200000000/***/01.00.00,MX887000A/6200887000/""MU887000A Software""/01.00.00,MX887001A/6200887001/""Cellular Application""/01.00.00,MX887002A/6200887002/""SRW Application""/01.06.00,MX887003A/6200887003/""Small Cell Application""/01.00.00,MX887060A/6200887060/""IEEE802.15.4 TX  Measurement""/01.00.00,MX887011A/6200887011/""W-CDMA/HSPA Uplink TX Measurement""/**.**.**,MX887012A/6200887012/""GSM/EDGE Uplink TX Measurement""/**.**.**,MX887013A/6200887013/""LTE FDD Uplink TX Measurement""/**.**.**,MX887014A/6200887014/""LTE TDD Uplink TX Measurement""/**.**.**,MX887015A/6200887015/""CDMA2000 Reverse Link TX Measurement""/**.**.**,MX887016A/6200887016/""1xEV-DO Reverse Link TX Measurement""/**.**.**,MX887017A/6200887017/""TD-SCDMA Uplink TX Measurement""/**.**.**,MX887021A/6200887021/""W-CDMA/HSPA Downlink TX Measurement""/**.**.**,MX887023A/6200887023/""LTE FDD Downlink TX Measurement""/**.**.**,MX887024A/6200887024/""LTE TDD Downlink TX Measurement""/**.**.**,MX887025A/6200887025/""CDMA2000 Forward Link TX Measurement""/**.**.**,MX887026A/6200887026/""1xEV-DO Forward Link TX Measurement""/**.**.**,MX887030A/6200887030/""WLAN 802.11b/g/a/n TX Measurement""/**.**.**,MX887031A/6200887031/""WLAN 802.11ac TX Measurement""/**.**.**,MX887040A/6200887040/""Bluetooth TX Measurement""/**.**.**,MX887050A/6200887050/""Short Range Wireless Average Power and Frequency Measurement""/**.**.**,MX887060A/6200887060/""IEEE 802.15.4 TX Measurement""/**.**.**,MX887070A/6200887070/""FM/Audio TRX Measurement""/00.00.00,MX887080A/6200887080/""NFC TRX Test""/**.**.**";
            }

            //If License is illegal,the Applet can't do.
            BasePanel bf = null;
            try
            {
                MT8870x.Common.Config.AppletConf.CheckLicense("MX887060A", instrument.Soft);
                // Names other than "IEEE802.15.4" return null without creating a viewer or showing
                // an error.
                switch (ai.Name)
                {
                    case "IEEE802.15.4":
                        MT8870x.Common.Config.AppletConf.CheckLicense("MX887060A", instrument.Soft);
                        bf = new App.IEEE802_15_4.PanelIEEE802_15_4();
                        break;
                    default:
                        return null;
                }
                return new MT8870x.Common.UI.AppletViewer(id, bf, ai);
            }
            catch (CvLicenceException ex)
            {
                // A license failure logs and shows only the message, disconnects, and returns null
                // so the applet does not start.
                MT8870x.Common.Log.CvLog.ErrorLog(ex.Message);
                MT8870x.Common.UI.ErrMsgBox.Show(ex.Message);
                MT8870x.Common.Visa.VisaMain.Disconnect();
                return null;
            }
            catch (Exception ex)
            {
                // Any other failure while checking the license or building the panel shows the
                // message to the user but logs the stack trace, then returns null.
                string eMsg = "An error has occurred.Stop the launch of the applet.\n{0}";
                eMsg = string.Format(eMsg, ex.Message);
                MT8870x.Common.UI.ErrMsgBox.Show(eMsg);
                MT8870x.Common.Log.CvLog.ErrorLog(ex.StackTrace);
                MT8870x.Common.Visa.VisaMain.Disconnect();
                return null;
            }
        }
    }
}
