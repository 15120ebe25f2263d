/*
 * Represents the SRW transmitter viewer as a launchable applet node. Validate and GetHelper both
 * key off the instrument type: Real or Simulated makes the node launchable and selects the usage
 * text, and any other type disables it. GetViewer builds an SRWApplet in three stages (session,
 * Mt8870xSrw driver, applet) and wraps it in an SRWViewer. If a later stage throws, the earlier
 * stages are undone.
 */
using System;
using System.Windows.Forms;

using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class TransmitterAppletNode : AppletNode
    {
        internal TransmitterAppletNode(AppletInformation parentAppletInfo) :
             base("Transmitter", new Guid("E4D984A2-443D-4AE1-AB32-F581879AA615"),
            "Vector Signal Analyzer for the SRW application", parentAppletInfo, true)
        { }

        public override UserControl GetHelper(Identity instrument)
        {
            // Same Real-or-Simulated test as Validate, so the help text matches whether the node
            // can be launched.
            if ((instrument.Type == InstrumentType.Real) || (instrument.Type == InstrumentType.Simulated))
                return new HelpPanel("Double-click this node to launch the viewer for testing the DUT transmitter.");
            return new HelpPanel("This node is currently disabled because no MT8870A has been found and simulation mode is disabled.");
        }

        public override IViewer GetViewer(Identity identity)
        {
            SRWApplet srwApp = TransmitterAppletNode.CreateSRWAppletFromIdentity(identity);
            return (IViewer)new SRWViewer(srwApp, this.AppletNodeBaseInfo);
        }

        public override bool Validate(Identity instrument)
        {
            // Stored on the node as well as returned, so CanBeLaunched reflects the last
            // instrument validated.
            this.CanBeLaunched = (instrument.Type == InstrumentType.Real) ||
                                 (instrument.Type == InstrumentType.Simulated);
            return this.CanBeLaunched;
        }

        private static SRWApplet CreateSRWAppletFromIdentity(Identity identity)
        {
            IMessageBasedSession session = null;

            // Simulated identities get an in-process FakeMT8870x; every other type, Real included,
            // goes through instrument discovery, since neither this method nor GetViewer checks
            // the type first.
            if (identity.Type == InstrumentType.Simulated)
            {
                session = new FakeMT8870x(identity);
            }
            else
            {
                InstrumentDiscovery discovery = InstrumentDiscovery.Create();
                session = discovery.GetSession(identity);

                // The timeout is set only when the discovered session is a concrete
                // MessageBasedSession; other IMessageBasedSession implementations keep their own
                // setting.
                const int timeout = 1000;
                if (session is MessageBasedSession)
                    ((MessageBasedSession)session).Timeout = timeout;
            }

            Mt8870xSrw srwInstrument = null;
            try
            {
                srwInstrument = Mt8870xSrw.Create(session, identity);
            }
            catch
            {
                // If the driver cannot be created, the session is released and the original
                // exception is rethrown.
                DisposeSession(session);
                throw;
            }

            SRWApplet retVal = null;
            try
            {
                retVal = SRWApplet.Create(srwInstrument);
            }
            catch
            {
                // Once the driver exists, a failed applet creation disposes the driver instead of
                // calling DisposeSession.
                srwInstrument.Dispose();
                throw;
            }

            return retVal;
        }
        private static void DisposeSession(IMessageBasedSession session)
        {
            // Only concrete MessageBasedSession instances are disposed; any other session type is
            // left as it is.
            if (session is MessageBasedSession)
            {
                MessageBasedSession oldSession = session as MessageBasedSession;
                oldSession.Dispose();
            }
        }
    }
}
