// Stand-in for the instrument (an MT8870A mainframe with an MU887000A module) on the network, which cannot be had
// here: listens on 127.0.0.1 on the port given as the first argument or in VISA_STANDIN_INSTR_PORT (the port the
// VISA stand-in stubs/libvisa32 opens for INSTR resources), and answers through the simulator 013 FakeMT8870x;
// answers the VXI-11 search's portmapper broadcast on the loopback card with that port.
using System;
using System.Globalization;
using System.Net.Sockets;

namespace InstrumentStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("VISA_STANDIN_INSTR_PORT");
            if (string.IsNullOrEmpty(port))
            {
                Console.Error.WriteLine("Usage: InstrumentStandIn.exe PORT (or set VISA_STANDIN_INSTR_PORT)");
                return 1;
            }

            using (InstrumentListener listener = new InstrumentListener(int.Parse(port, CultureInfo.InvariantCulture)))
            using (PortmapperListener portmapper = StartPortmapper(listener.EndPoint.Port))
            {
                Console.WriteLine("Instrument stand-in listening on {0}", listener.EndPoint);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }

        /// <summary>
        /// Answers the VXI-11 search on the loopback card; without root, or with UDP port 111 held by another
        /// portmapper (such as the system's rpcbind), the instrument is still found as a known instrument.
        /// </summary>
        private static PortmapperListener StartPortmapper(int instrumentPort)
        {
            try
            {
                PortmapperListener portmapper = new PortmapperListener(instrumentPort);
                Console.WriteLine("Answering VXI-11 searches on 127.255.255.255:111");
                return portmapper;
            }
            catch (SocketException exception)
            {
                Console.Error.WriteLine("Not answering VXI-11 searches (UDP port 111): {0}", exception.Message);
                return null;
            }
        }
    }
}
