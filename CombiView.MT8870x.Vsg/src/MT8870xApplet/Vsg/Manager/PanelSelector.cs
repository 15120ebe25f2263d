/*
 * Creates the viewer for a requested applet node. It first wraps the identity in an
 * ActiveInstrument, switches the shared VISA layer to debug connection when the instrument is not
 * active, and sets the error-box caption. Then it picks the VSG panel by node name and wraps it in
 * a BaseAppletViewer.
 */
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Manager
{
    public class PanelSelector
    {
        internal static BaseViewer Create(BaseAppletNodeInformation ai, Identity id)
        {
            // Only a real instrument is active; the debug connection below is turned on for any
            // other identity.
            ActiveInstrument instrument = new ActiveInstrument(id.Company, id.Model, id.Serial, id.Version.ToString(), id.Resource, string.Empty, string.Empty, (id.Type == InstrumentType.Real));

            VisaMain.SetIsDebugConnect(!(instrument.IsActive));
            ErrMsgBox.Caption = AppletConf.MbCaption + " - Vector Signal Generator Applet";

            try
            {
                BasePanelNoCapture panel;
                // This is a prefix match, so "Vector Signal Generator Applet" also selects the VSG
                // panel; any other name returns null without creating a viewer.
                if (ai.Name.StartsWith(NodeNameTable.Vsg))
                {
                    panel = new Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg.PanelVsg() as BasePanelNoCapture;
                }
                else
                {
                    return null;
                }
                return new BaseAppletViewer(id, panel, ai);
            }
            catch (System.Exception ex)
            {
                CvLog.ErrorLog(ex.StackTrace);
                ErrMsgBox.Show("Error occurred, To abort the launch of the applet.\n" + ex.Message);
                VisaMain.Disconnect();
                return null;
            }
        }
    }
}
