/*
 * Builds the viewer for a cellular applet node. It describes the instrument from the Identity and,
 * for a real instrument, reads its software and option strings over VISA; otherwise it uses a
 * fixed software string. It then checks the base licence and the per-standard licence against that
 * software string and picks the panel class that matches the node name. A connection error is
 * shown, logged and rethrown. Licence failures, other errors and unknown node names give a null
 * result, and on success the panel is wrapped in an AppletViewer.
 */
using System;

using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Manager
{
    public class PanelSelector
    {
        /// <summary>
        /// These option codes are searched for in the software string; the LTE and NR cases accept
        /// either of two codes.
        /// </summary>
        private const string NODE_11_WCDMA = "MX887011A";
        private const string NODE_12_GSM = "MX887012A";
        private const string NODE_13_LTE_FDD = "MX887013A";
        private const string NODE_14_LTE_TDD = "MX887014A";
        private const string NODE_15_CDMA2000 = "MX887015A";
        private const string NODE_16_1xEV_DO = "MX887016A";
        private const string NODE_17_TD_SCDMA = "MX887017A";
        private const string NODE_18_NR_FDD = "MX887018A";
        private const string NODE_19_NR_TDD = "MX887019A";
        private const string NODE_67_NB_IOT = "MX887067A";
        private const string NODE_65_CAT_M = "MX887065A";
        private const string NODE_68_LTEV2X = "MX887068A";

        internal static BaseViewer Create(BaseAppletNodeInformation ai, Identity id)
        {
            // The last argument is true only when the identity's type is InstrumentType.Real.
            ActiveInstrument activeInstrument = new ActiveInstrument(id.Company, id.Model, id.Serial, id.Version.ToString(), id.Resource, string.Empty, string.Empty, id.Type == InstrumentType.Real);

            // Debug-connect mode is set to the inverse of IsActive before any VISA call is made.
            VisaMain.SetIsDebugConnect(!activeInstrument.IsActive);
            if (activeInstrument.IsActive)
            {
                try
                {
                    // MTX接続開始
                    VisaMain.Connect(activeInstrument.VisaSrcName);
                    // The two query replies are stored as Soft and Option; Soft is the string that
                    // every licence check below searches.
                    activeInstrument.Soft = VisaMain.Query("MFINFO? 8");
                    activeInstrument.Option = VisaMain.Query("MFINFO? 9");
                    VisaMain.ExecuteModeScpi(() => VisaMain.SetMode("NORMAL"));
                }
                catch (Exception e)
                {
                    ErrMsgBox.Show(e.Message);
                    CvLog.ErrorLog(e);
                    // The rethrow happens outside the later try block, so a connection failure
                    // leaves Create by exception instead of returning null.
                    throw;
                }
                finally
                {
                    // This runs on both success and failure, so the session is closed before any
                    // licence check.
                    VisaMain.Disconnect();
                }
            }
            else
            {
                // With no hardware, a fixed software string is used. It names every option code
                // the switch tests, so the Contains checks for LTE and NR find a match.
                activeInstrument.Soft = "17,MX887000A/1234567800/***/**.**.**,MX887001A/1234567880/***/00.00.00,MX887002A/1234567880/***/**.**.**,MX887010A/1234567890/\"Cellular Standards Sequence Measurement\"/**.**.**,MX887011A/1234567891/\"W-CDMA/HSPA Uplink TX Measurement\"/**.**.**,MX887012A/1234567892/\"GSM/EDGE Uplink TX Measurement\"/**.**.**,MX887013A/1234567893/\"LTE FDD Uplink TX Measurement\"/**.**.**,MX887014A/1234567894/\"LTE TDD Uplink TX Measurement\"/**.**.**,MX887015A/1234567895/\"CDMA2000 Reverse Link TX Measurement\"/**.**.**,MX887016A/1234567896/\"1xEV-DO Reverse Link TX Measurement\"/**.**.**,MX887017A/1234567897/\"TD-SCDMA Reverse Link TX Measurement\"/**.**.**,MX887018A/1234567897/\"NR FDD sub-6GHz Uplink TX Measurement\"/**.**.**,MX887019A/1234567897/\"NR TDD sub-6GHz Uplink TX Measurement\"/**.**.**,MX887030A/1234567881/\"WLAN 802.11b/g/a/n TX Measurement\"/**.**.**,MX887031A/1234567882/\"WLAN 802.11ac TX Measurement\"/**.**.**,MX887040A/1234567883/\"Bluetooth TX Measurement\"/**.**.**,MX887050A/1234567884/\"Short Range Wireless Average Power and Frequency Measurement\"/**.**.**,MX887067A/1234567897/\"NB-IoT Up Link TX Measurement\"/**.**.**,MX887065A/1234567897/\"Category M Uplink TX Measurement\"/**.**.**,MX887068A/1234567897/\"LTE-V2X TX Measuremen\"/**.**.**,MX887090A/1234567890/***/**.**.**,";
            }
            // The caption is rebuilt on each call and gets the node name in brackets when one is
            // set, for example MbCaption followed by " - Cellular Applet (GSM)".
            ErrMsgBox.Caption = AppletConf.MbCaption + " - Cellular Applet";
            if (!ExString.IsEmpty(ai.Name))
            {
                ErrMsgBox.Caption += " (" + ai.Name + ")";
            }

            BasePanel basePanel;
            string message;
            try
            {
                // The base option is checked for every node, including Spectrum Monitor, which has
                // no check of its own.
                AppletConf.CheckLicense("MX887001A", activeInstrument.Soft);
                // The name must match a case exactly, including case and spacing; an unmatched or
                // null name goes to default and returns null with no message.
                switch (ai.Name)
                {
                    case "Spectrum Monitor":
                        basePanel = new App.SpectrumMonitor.PanelSpectrumMonitor();
                        break;
                    case "WCDMA":
                        AppletConf.CheckLicense(NODE_11_WCDMA, activeInstrument.Soft);
                        basePanel = new App.Wcdma.PanelWcdma();
                        break;
                    case "GSM":
                        AppletConf.CheckLicense(NODE_12_GSM, activeInstrument.Soft);
                        basePanel = new App.Gsm.PanelGsm();
                        break;
                    case "LTE":
                        // LTE needs only one of the FDD or TDD codes. If neither is present, the
                        // licence error names both codes joined by "/".
                        if (!activeInstrument.Soft.Contains(NODE_13_LTE_FDD) 
                            && !activeInstrument.Soft.Contains(NODE_14_LTE_TDD))
                            throw new CvLicenceException(NODE_13_LTE_FDD + "/" + NODE_14_LTE_TDD);
                        basePanel = new App.Lte.PanelLte();
                        break;
                    case "CDMA2000":
                        AppletConf.CheckLicense(NODE_15_CDMA2000, activeInstrument.Soft);
                        basePanel = new App.C2k.PanelC2k();
                        break;
                    case "EV-DO":
                        AppletConf.CheckLicense(NODE_16_1xEV_DO, activeInstrument.Soft);
                        basePanel = new App.Evdo.PanelEvdo();
                        break;
                    case "TD-SCDMA":
                        AppletConf.CheckLicense(NODE_17_TD_SCDMA, activeInstrument.Soft);
                        basePanel = new App.TdScdma.PanelTdScdma();
                        break;
                    case "NR":
                        // NR uses the same either-of-two rule as LTE, for the NR FDD and TDD
                        // codes.
                        if (!activeInstrument.Soft.Contains(NODE_18_NR_FDD) && !activeInstrument.Soft.Contains(NODE_19_NR_TDD))
                            throw new CvLicenceException(NODE_18_NR_FDD + "/" + NODE_19_NR_TDD);
                        basePanel = new App.NR.PanelNR();
                        break;
                    case "NB-IoT":
                        AppletConf.CheckLicense(NODE_67_NB_IOT, activeInstrument.Soft);
                        basePanel = new App.NBiot.PanelNBiot();
                        break;
                    case "Category M":
                        AppletConf.CheckLicense(NODE_65_CAT_M, activeInstrument.Soft);
                        basePanel = new App.CatM.PanelCatM();
                        break;
                    case "LTEV2X":
                        AppletConf.CheckLicense(NODE_68_LTEV2X, activeInstrument.Soft);
                        basePanel = new App.Ltev2x.PanelLtev2x();
                        break;
                    default:
                        return null;
                }
                // The viewer gets the identity, the chosen panel and the node information.
                return new AppletViewer(id, basePanel, ai);
            }
            catch (CvLicenceException ce)
            {
                // Licence errors are logged by message only and shown unchanged, and the result is
                // null.
                CvLog.ErrorLog(ce.Message);
                ErrMsgBox.Show(ce.Message);
                VisaMain.Disconnect();
                return null;
            }
            catch (Exception e)
            {
                // Other errors are shown with a generic prefix and a newline before the message,
                // for example the prefix followed by "Timeout". The log entry also appends the
                // stack trace.
                message = "An error has occurred.Stop the launch of the applet.\n{0}";
                message = string.Format(message, e.Message);
                ErrMsgBox.Show(message);
                CvLog.ErrorLog(message + e.StackTrace);
                VisaMain.Disconnect();
                return null;
            }
        }
    }
}
