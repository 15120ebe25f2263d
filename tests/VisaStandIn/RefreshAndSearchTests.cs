/*
 * Runs the manager's discovery against an InstrumentListener on this machine, with the instrument
 * resources pointed at the listener's address. One test runs Initialize again with the same
 * known-instrument config after marking the second discovered identity in use, and expects each of
 * the two models to be listed once. The other uses Search mode on the loopback interface, with a
 * PortmapperListener given the listener's port, and expects both models, each of type Real.
 */
using System.Linq;
using InstrumentStandIn;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xManager;
using Rendalor.SELNOVAN.Instrument;
using VXI_11_DiscoveryLib;
using Xunit;

namespace CombiView.Tests.VisaStandIn
{
    /// <summary>
    /// The instrument manager's refresh and its Search mode against the instrument stand-in on this machine.
    /// </summary>
    public class RefreshAndSearchTests
    {
        [Fact]
        public void RefreshWithAModuleInUseListsItOnce()
        {
            using (InstrumentListener instrument = new InstrumentListener(0))
            {
                string address = InstrumentStandInTests.PointInstrResourcesAt(instrument);
                // One known instrument at the listener's address, from which discovery yields two
                // identities.
                ManagerConfig config = new ManagerConfig(DiscoveryMode.KnownInstruments, false, false, null, new IKnownInstrument[] { new KnownInstrument("MT8870", address, true) });
                MT8870xManager manager = new MT8870xManager();
                manager.Initialize(config);
                // Index 1 is the second identity, marked in use before the refresh.
                manager.InstrumentIsInUse(manager.ConnectedInstruments[1]);

                // The second Initialize is the refresh; the identity in use must not be listed
                // twice.
                manager.Initialize(config);

                Assert.Equal(new[] { "MT8870A", "MU887000A" }, manager.ConnectedInstruments.Select(identity => identity.Model));
            }
        }

        [Fact]
        public void SearchOnTheLoopbackCardFindsTheInstrument()
        {
            using (InstrumentListener instrument = new InstrumentListener(0))
            using (new PortmapperListener(instrument.EndPoint.Port))
            {
                string address = InstrumentStandInTests.PointInstrResourcesAt(instrument);
                MT8870xManager manager = new MT8870xManager();

                // The InterfaceInfo names the loopback card, with the listener's address.
                manager.Initialize(new ManagerConfig(DiscoveryMode.Search, true, false, new InterfaceInfo("lo", address, "00-00-00-00-00-00"), new IKnownInstrument[0]));

                Assert.Equal(new[] { "MT8870A", "MU887000A" }, manager.ConnectedInstruments.Select(identity => identity.Model));
                Assert.All(manager.ConnectedInstruments, identity => Assert.Equal(InstrumentType.Real, identity.Type));
            }
        }
    }
}
