// Stand-in for the instrument's SCPI socket: accepts TCP connections on 127.0.0.1 and answers each newline-ended
// command through its own simulator 013 FakeMT8870x, as the simulation mode does: set commands change its state,
// queries are answered with its reply. A query it cannot answer gets no reply, so the caller's read times out.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.Instrument;

namespace InstrumentStandIn
{
    public class InstrumentListener : IDisposable
    {
        private readonly TcpListener listener;

        /// <summary>
        /// Starts listening on 127.0.0.1 at the given port; port 0 takes a free one.
        /// </summary>
        public InstrumentListener(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptConnections) { IsBackground = true }.Start();
        }

        public IPEndPoint EndPoint
        {
            get { return (IPEndPoint)listener.LocalEndpoint; }
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void AcceptConnections()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            // The same instruments as the simulation mode: a module in a mainframe.
            Identity mainframe = Identity.Create("Rendalor, MT8870A, 123456789, 1.0");
            Identity module = Identity.Create("Rendalor, MU887000A, 987654321, 1.0");
            module.Parent = mainframe;
            using (client)
            using (FakeMT8870x instrument = new FakeMT8870x(module))
            {
                // The instrument reports the port it listens on.
                instrument.Write("SYST:COMM:NET:PORT " + EndPoint.Port);
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string command;
                try
                {
                    while ((command = reader.ReadLine()) != null)
                    {
                        Answer(instrument, command, stream);
                    }
                }
                catch (IOException)
                {
                    // The connection was closed.
                }
            }
        }

        private static void Answer(FakeMT8870x instrument, string command, Stream stream)
        {
            string reply;
            uint count;
            try
            {
                instrument.Write(command);
                instrument.Read(out reply, out count);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine("{0}: {1}", command, exception.Message);
                return;
            }
            byte[] bytes = Encoding.ASCII.GetBytes(reply);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
