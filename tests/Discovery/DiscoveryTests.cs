/*
 * Tests how the MT8870x manager and the identity types model instruments: simulation discovery,
 * identity equality that ignores a trailing field, ordering of modules by slot, and clean-up when
 * a transceiver count can't be parsed. The last test answers in place of an instrument with a
 * loopback TCP listener, which records every line it receives and replies only to queries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xManager;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types.InstrumentInformation;
using Xunit;

namespace CombiView.Tests.Discovery
{
    /// <summary>
    /// The MT8870A instrument manager and the identities that discovery builds.
    /// </summary>
    public class DiscoveryTests
    {
        [Fact]
        public void SimulationGivesTheSimulatedMainframeWithItsModuleAndTheirPanels()
        {
            MT8870xManager manager = new MT8870xManager();

            manager.Initialize(new ManagerConfig(DiscoveryMode.Simulation, true, true, null, new IKnownInstrument[0]));

            Identity[] instruments = manager.ConnectedInstruments.ToArray();
            // Simulation yields the mainframe and then one module, in that order, and both are
            // marked Simulated.
            Assert.Equal(new[] { "MT8870A", "MU887000A" }, instruments.Select(instrument => instrument.Model));
            Assert.All(instruments, instrument => Assert.Equal(InstrumentType.Simulated, instrument.Type));
            // Assert.Same requires the very same objects: the module is the mainframe's only child
            // and points back to it as parent.
            Assert.Same(instruments[1], instruments[0].Children.Single());
            Assert.Same(instruments[0], instruments[1].Parent);
            Assert.All(instruments, instrument => Assert.NotNull(manager.GetInstrumentInfo(instrument)));
            Assert.All(instruments, instrument => Assert.NotNull(manager.GetHelper(instrument)));
        }

        [Fact]
        public void AnIdentityWithAModuleIsFoundByTheEqualIdentityWithout()
        {
            // The two identity strings differ only in a trailing fifth field.
            Identity withModule = Identity.Create("Rendalor,MU887000A,101,1.0,1");
            Identity withoutModule = Identity.Create("Rendalor,MU887000A,101,1.0");

            Assert.True(withModule == withoutModule);
            // A HashSet lookup needs equal hash codes as well as equality, so this also checks
            // that the hash ignores the fifth field.
            Assert.True(new HashSet<Identity> { withModule }.Contains(withoutModule));
        }

        [Fact]
        public void ModulesAreOrderedBySlotUnderTheirMainframe()
        {
            Identity mainframe = MT8870xIdentity.Create("Rendalor,MT8870A,1,1.0", "TCPIP::host::INSTR", new MainframeInfo());
            foreach (int slot in new[] { 3, 1, 2 })
            {
                // Modules are added in slot order 3, 1, 2, with the slot given both as the last
                // identity field and as the explicit argument.
                mainframe.AddChild(MU887000xIdentity.Create("Rendalor,MU887000A,10" + slot + ",1.0," + slot, "TCPIP::host::INSTR", new SystemInfo(), new WaveformInfo(), slot));
            }

            // ChildComparer puts the modules in slot order 1, 2, 3 whatever the order they were
            // added in.
            var ordered = mainframe.Children.OrderBy(module => module, mainframe.ChildComparer);

            Assert.Equal(new[] { 1, 2, 3 }, ordered.Select(module => ((MU887000xIdentity)module).MainframeSlotNumber));
        }

        [Fact]
        public void AnUnreadableTransceiverCountPutsTheLanguageBackAndClosesTheSession()
        {
            // Port 0 lets the OS choose a free port, and the chosen one is put in the environment
            // variable before discovery connects.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Environment.SetEnvironmentVariable("VISA_STANDIN_INSTR_PORT", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            List<string> received = new List<string>();
            Task serve = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    // Each line is recorded after its reply is handled, with a leading colon
                    // trimmed so the final check matches either form.
                    for (string line; (line = reader.ReadLine()) != null; received.Add(line.TrimStart(':')))
                    {
                        // LANG? answers NAT, TRX? answers x (not a number), OPC? answers 1, and
                        // every other query answers 0.
                        string reply = line.EndsWith("IDN?") ? "Rendalor,MU887002A,1,1.0" : line.EndsWith("LANG?") ? "NAT" : line.EndsWith("TRX?") ? "x" : line.EndsWith("OPC?") ? "1" : "0";
                        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(reply + "\n");
                        // Only queries get a reply. Set commands are just recorded.
                        if (line.Contains("?")) client.GetStream().Write(bytes, 0, bytes.Length);
                    }
                }
            });

            // The unparsable count yields 0 instead of an exception.
            Assert.Equal(0, InstrumentDiscovery.Create().GetTrxNumber("TCPIP::127.0.0.1::INSTR"));

            // ReadLine returns null only when the client closes the connection, so the task
            // finishing within 3 s shows the session was closed.
            Assert.True(serve.Wait(3000));
            listener.Stop();
            // The language read earlier, NAT, must have been written back.
            Assert.Contains(received, line => line.EndsWith("SYST:LANG NAT"));
        }
    }
}
