using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Manager
{
    /// <summary>
    /// Builds the viewer for one applet node, reading installed software from the instrument when
    /// it is active; without one the licence check refuses the launch.
    /// </summary>
    public class PanelSelector
    {
        internal static BaseViewer Create(BaseAppletNodeInformation ai, Identity id)
        {
            //Make ActiveInstrument
            var instrument = new MT8870x.Common.Visa.ActiveInstrument(id.Company, id.Model, id.Serial, id.Version.ToString(), id.Resource,
                string.Empty, string.Empty, id.Type == InstrumentType.Real);

            //Notify unexpected error during VISA communication to user(for DEBUG purpose).
            MT8870x.Common.UI.ErrMsgBox.Caption = MT8870x.Common.Config.AppletConf.MbCaption + " - Z-Wave Applet";
            // With no active instrument the VISA layer runs in debug-connect mode, so the offline
            // path below never opens a real session.
            MT8870x.Common.Visa.VisaMain.IsDebugConnect = !(instrument.IsActive);

            if (instrument.IsActive)
            {
                try
                {
                    MT8870x.Common.Visa.VisaMain.Connect(instrument.VisaSrcName);

                    // Soft feeds the licence check below, so it must be read before the session
                    // closes in the finally block.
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
                    throw;
                }
                finally
                {
                    // The session is closed even on success; the panel reconnects on its own when
                    // it needs the instrument.
                    MT8870x.Common.Visa.VisaMain.Disconnect();
                }
            }
            else
            {
                // No instrument, so no installed software: the licence check below refuses the launch.
                instrument.Soft = string.Empty;
            }

            //If License is illegal,the Applet can't do.
            BasePanel bf = null;
            try
            {
                // Checked once for every node name, so a missing licence stops the launch before
                // the name is even looked at.
                MT8870x.Common.Config.AppletConf.CheckLicense("MX887060A", instrument.Soft);
                switch (ai.Name)
                {
                    case "Z-Wave":
                        bf = new App.ZWave.PanelZWave();
                        break;
                    default:
                        // Unknown node names give no viewer, and the caller must handle null.
                        return null;
                }
                return new MT8870x.Common.UI.AppletViewer(id, bf, ai);
            }
            catch (CvLicenceException ex)
            {
                MT8870x.Common.Log.CvLog.ErrorLog(ex.Message);
                MT8870x.Common.UI.ErrMsgBox.Show(ex.Message);
                // Each failure path returns null after closing any VISA session, so no session
                // outlives a failed launch.
                MT8870x.Common.Visa.VisaMain.Disconnect();
                return null;
            }
            catch (Exception ex)
            {
                string eMsg = "An error has occurred.Stop the launch of the applet.\n{0}";
                eMsg = string.Format(eMsg, ex.Message);
                MT8870x.Common.UI.ErrMsgBox.Show(eMsg);
                // Only the stack trace is logged here; the message goes to the user box.
                MT8870x.Common.Log.CvLog.ErrorLog(ex.StackTrace);
                MT8870x.Common.Visa.VisaMain.Disconnect();
                return null;
            }
        }
    }
}
