/*
 * Provides the tree node that opens the Bluetooth/WLAN viewer for an instrument identity, and
 * enables it only for real or simulated instruments. GetViewer builds the driver stack through
 * CreateSRWAppletFromIdentity in this order: a session, then the Mt8870xSrw driver, then a
 * communication check, then the SRWApplet. Simulated identities get a FakeMT8870x session, and
 * real ones get a session from instrument discovery. When a later stage throws, it disposes what
 * the earlier stages created before the exception leaves the method.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using System;
    using System.Windows.Forms;

    using visa32cs;

    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.Instrument;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.Mt8870x.Discovery;

    public class BluetoothWlanAppletNode : AppletNode
    {
        internal BluetoothWlanAppletNode(AppletInformation parentAppletInfo)
            : base("Bluetooth/WLAN", new Guid("E4D984A2-443D-4AE1-AB32-F581879AA615"), "Short Range Wireless applet for Bluetooth and Wireless LAN", parentAppletInfo, true)
        {
        }

        public override UserControl GetHelper(Identity instrument)
        {
            // Every other instrument type gets the disabled-node help text. Validate accepts the
            // same two types.
            if (instrument.Type == InstrumentType.Real || instrument.Type == InstrumentType.Simulated)
            {
                return new HelpPanel("Double-click this node to launch the viewer for testing Bluetooth and Wireless LAN.");
            }
            else
            {
                return new HelpPanel("This node is currently disabled because no MT8870A has been found and simulation mode is disabled.");
            }
        }

        public override IViewer GetViewer(Identity identity)
        {
            // Exceptions from creating the session, driver or applet reach the caller unchanged.
            // Only an applet whose requirements are not met becomes a null viewer.
            SRWApplet srwApplet = CreateSRWAppletFromIdentity(identity);

            if (srwApplet.RequirementsAreOK)
            {
                return new SRWViewer(srwApplet, this.AppletNodeBaseInfo);
            }
            else
            {
                // No viewer takes ownership of the applet, so it is disposed here. The null return
                // tells the caller there is nothing to show.
                srwApplet.Dispose();
                return null;
            }
        }

        public override bool Validate(Identity instrument)
        {
            // CanBeLaunched is stored as a side effect, so calling Validate is what refreshes the
            // node's launchable state.
            this.CanBeLaunched = instrument.Type == InstrumentType.Real || instrument.Type == InstrumentType.Simulated;
            return this.CanBeLaunched;
        }

        private static SRWApplet CreateSRWAppletFromIdentity(Identity identity)
        {
            visa32 session = null;

            if (identity.Type == InstrumentType.Simulated)
            {
                session = new FakeMT8870x(identity);
            }
            else
            {
                InstrumentDiscovery discovery = InstrumentDiscovery.Create();
                // For a real instrument, the session comes from discovery for this identity.
                session = discovery.GetSession(identity);
            }

            Mt8870xSrw mt8870XSrw = null;

            try
            {
                mt8870XSrw = Mt8870xSrw.Create(session, identity);
            }
            catch
            {
                // The driver was never created, so nothing else owns the session. It is closed
                // here, and the original exception is rethrown with its stack.
                BluetoothWlanAppletNode.DisposeSession(session);
                throw;
            }

            // A failed communication check disposes the driver, which owns the session, before throwing.
            if (!mt8870XSrw.CanCommunicate())
            {
                mt8870XSrw.Dispose();
                throw new Visa32Exception("Cannot communicate with instrument", 3221159957u);
            }

            SRWApplet srwApplet = null;

            try
            {
                srwApplet = SRWApplet.Create(mt8870XSrw);
            }
            catch
            {
                // Applet creation failed after the communication check passed. Disposing the
                // driver also releases the session it owns.
                mt8870XSrw.Dispose();
                throw;
            }

            return srwApplet;
        }

        /// <summary>
        /// Accepts null, so callers need no check of their own.
        /// </summary>
        private static void DisposeSession(visa32 session)
        {
            if (session != null)
            {
                session.Dispose();
            }
        }
    }
}
