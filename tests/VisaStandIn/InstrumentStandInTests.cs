using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using InstrumentStandIn;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xManager;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Xunit;

namespace CombiView.Tests.VisaStandIn
{
    /// <summary>
    /// Discovery of known instruments over the native VISA stand-in (bin/libvisa32.so), against the instrument
    /// stand-in listening on this machine.
    /// </summary>
    public class InstrumentStandInTests
    {
        internal static string PointInstrResourcesAt(InstrumentListener instrument)
        {
            Environment.SetEnvironmentVariable("VISA_STANDIN_INSTR_PORT", instrument.EndPoint.Port.ToString(CultureInfo.InvariantCulture));
            return instrument.EndPoint.Address.ToString();
        }

        [Fact]
        public void ApplicationVisaApiFindsTheNextResource()
        {
            // With two resources listed, viFindRsrc writes the first match, port 5025, into desc,
            // so viFindNext must overwrite it with the second, port 5026.
            Environment.SetEnvironmentVariable("VISA_STANDIN_RESOURCES", "TCPIP0::localhost::5025::SOCKET,TCPIP0::localhost::5026::SOCKET");
            try
            {
                uint findList = 0, count = 0;
                StringBuilder desc = new StringBuilder(256);
                // The same builder is reused for both calls, so the final check sees only what
                // viFindNext wrote.
                Assert.Equal(0, VISAAPI.viFindRsrc(0, "TCPIP?*", ref findList, ref count, desc));

                Assert.Equal(0, VISAAPI.viFindNext(findList, desc));

                Assert.Equal("TCPIP0::localhost::5026::SOCKET", desc.ToString());
                VISAAPI.viClose(findList);
            }
            finally
            {
                // Cleared in finally so the resource list does not leak into later tests even when
                // an assertion fails.
                Environment.SetEnvironmentVariable("VISA_STANDIN_RESOURCES", null);
            }
        }

        [Fact]
        public void KnownInstrumentIsFoundWithItsModuleThroughTheDriver()
        {
            using (InstrumentListener instrument = new InstrumentListener(0))
            {
                string address = PointInstrResourcesAt(instrument);
                MT8870xManager manager = new MT8870xManager();

                manager.Initialize(new ManagerConfig(DiscoveryMode.KnownInstruments, false, false, null, new IKnownInstrument[] { new KnownInstrument("MT8870", address, true) }));

                Identity[] instruments = manager.ConnectedInstruments.ToArray();
                // The mainframe comes first and its module second, both in the flat list.
                Assert.Equal(new[] { "MT8870A", "MU887000A" }, instruments.Select(identity => identity.Model));
                Assert.All(instruments, identity => Assert.Equal(InstrumentType.Real, identity.Type));
                // The module also hangs under the mainframe as its only child.
                MU887000xIdentity module = (MU887000xIdentity)instruments[0].Children.Single();
                Assert.Equal(1, module.MainframeSlotNumber);
                // The INSTR resource becomes the socket resource at the port the instrument reports.
                Assert.Equal(string.Format("TCPIP::{0}::{1}::SOCKET", address, instrument.EndPoint.Port), module.Resource);
                Assert.NotEmpty(module.WaveformInfo.WaveformFiles);
            }
        }

        [Fact]
        public void AddressWhereNothingListensGivesNoInstrument()
        {
            string address;
            // Disposing the listener before discovery leaves the port variable naming a port where
            // nothing listens.
            using (InstrumentListener stopped = new InstrumentListener(0))
            {
                address = PointInstrResourcesAt(stopped);
            }

            IEnumerable<Identity> found = InstrumentDiscovery.Create().Discover("MT8870.", new List<string> { address });

            Assert.Empty(found);
        }
    }
}
