/*
 * Create turns the host's identity into an ActiveInstrument and, if the instrument is active,
 * briefly connects to read its software and option strings and set NORMAL mode. It then checks
 * licences against that software string and builds the panel that matches the node name. It also
 * sets shared static state: the error box caption and VisaMain's debug-connect flag. Failures
 * while reading the instrument are rethrown; failures after that, and unknown node names, return
 * null.
 */
using System;

using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Manager
{
    /// <summary>
    /// Builds the viewer of a Small Cell node once the instrument holds the Small Cell Application
    /// licence and the licence of the node's standard; the installed software is read from the
    /// instrument when it is active; without one the licence check refuses the launch.
    /// </summary>
    public class PanelSelector
    {
        private const string LICENSE_SMALL_CELL = "MX887003A";
        private const string LICENSE_WCDMA_BS = "MX887021A";
        private const string LICENSE_LTE_FDD_DL = "MX887023A";

        /// <summary>Node names of the tree TreeCreator builds.</summary>
        internal const string NodeNameWcdmaBs = "WCDMA BS";
        internal const string NodeNameLte = "LTE FDD DL";

        internal static BaseViewer Create(BaseAppletNodeInformation ai, Identity id)
        {
            var instrument = new ActiveInstrument(id.Company, id.Model, id.Serial, id.Version.ToString(), id.Resource,
                string.Empty, string.Empty, id.Type == InstrumentType.Real);

            ErrMsgBox.Caption = AppletConf.MbCaption + " - Small Cell Applet";
            // Debug-connect mode is on exactly when no active instrument is present;
            // PathLossControl checks this flag to skip instrument I/O and return fixed values.
            VisaMain.IsDebugConnect = !(instrument.IsActive);

            if (instrument.IsActive)
            {
                try
                {
                    // The connection is held only for these reads, and the finally block closes it
                    // whether they succeed or fail.
                    VisaMain.Connect(instrument.VisaSrcName);
                    instrument.Soft = VisaMain.Query("MFINFO? 8");
                    instrument.Option = VisaMain.Query("MFINFO? 9");
                    VisaMain.ExecuteModeScpi(() => VisaMain.SetMode("NORMAL"));
                }
                catch (Exception ex)
                {
                    // Errors here are logged and rethrown, so they leave Create as exceptions
                    // instead of the null returned by the later error paths.
                    CvLog.ErrorLog(ex);
                    throw;
                }
                finally
                {
                    VisaMain.Disconnect();
                }
            }
            else
            {
                // No instrument, so no installed software: the licence check below refuses the launch.
                instrument.Soft = string.Empty;
            }

            try
            {
                // The Small Cell licence is checked for every node before the standard's own
                // licence; any exception thrown by a check goes to the catch blocks below.
                AppletConf.CheckLicense(LICENSE_SMALL_CELL, instrument.Soft);
                BasePanel panel;
                switch (ai.Name)
                {
                    case NodeNameWcdmaBs:
                        AppletConf.CheckLicense(LICENSE_WCDMA_BS, instrument.Soft);
                        panel = new App.WcdmaBs.PanelWcdmaBs();
                        break;
                    case NodeNameLte:
                        AppletConf.CheckLicense(LICENSE_LTE_FDD_DL, instrument.Soft);
                        panel = new App.Lte.PanelLte();
                        break;
                    // A node name matching neither constant returns null without showing any
                    // message.
                    default:
                        return null;
                }
                return new AppletViewer(id, panel, ai);
            }
            catch (CvLicenceException ex)
            {
                CvLog.ErrorLog(ex.Message);
                ErrMsgBox.Show(ex.Message);
                // Both error paths disconnect and return null, so the host gets no viewer.
                VisaMain.Disconnect();
                return null;
            }
            catch (Exception ex)
            {
                string eMsg = string.Format("An error has occurred.Stop the launch of the applet.\n{0}", ex.Message);
                ErrMsgBox.Show(eMsg);
                CvLog.ErrorLog(ex.StackTrace);
                VisaMain.Disconnect();
                return null;
            }
        }
    }
}
