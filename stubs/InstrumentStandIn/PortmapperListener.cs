// Stand-in for the instrument's ONC RPC portmapper (UDP port 111), as far as the VXI-11 search of 016 uses it:
// answers each portmapper GETPORT call with the TCP port the instrument stand-in listens on for the VXI-11 core
// program over TCP, and with port 0 (not registered) for any other program. It listens on the loopback broadcast
// address only, so a search on the loopback card (broadcast 127.255.255.255) finds the instrument at 127.0.0.1 and
// no other machine sees it. Binding port 111 needs root.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace InstrumentStandIn
{
    public class PortmapperListener : IDisposable
    {
        private const int PortmapperPort = 111;
        private const int PortmapperProgram = 100000;
        private const int GetPortProcedure = 3;
        private const int Vxi11CoreProgram = 0x0607AF;

        private readonly UdpClient client = new UdpClient();
        private readonly int instrumentPort;

        /// <summary>
        /// Starts answering GETPORT calls broadcast on the loopback card with the given TCP port.
        /// </summary>
        public PortmapperListener(int instrumentPort)
        {
            this.instrumentPort = instrumentPort;
            // Several stand-ins may run at once: each gets the broadcast and answers it.
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            client.Client.Bind(new IPEndPoint(IPAddress.Parse("127.255.255.255"), PortmapperPort));
            new Thread(AnswerCalls) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            client.Close();
        }

        private void AnswerCalls()
        {
            try
            {
                while (true)
                {
                    IPEndPoint caller = null;
                    byte[] call = client.Receive(ref caller);
                    byte[] reply = Answer(call);
                    if (reply != null)
                    {
                        client.Send(reply, reply.Length, caller);
                    }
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

        /// <summary>
        /// The reply to a GETPORT call: its xid, REPLY, accepted, a null verifier, success and the port. Anything
        /// else gets no reply.
        /// </summary>
        private byte[] Answer(byte[] call)
        {
            // xid, CALL, RPC version, program, version, procedure, then the credential and the verifier (each a
            // flavour and a length-counted body padded to four bytes), then program, version, protocol and port.
            if (call.Length < 56 || Word(call, 4) != 0 || Word(call, 12) != PortmapperProgram || Word(call, 20) != GetPortProcedure)
            {
                return null;
            }
            int offset = 24;
            for (int i = 0; i < 2 && offset >= 24 && offset + 8 <= call.Length; i++)
            {
                offset += 8 + (Word(call, offset + 4) + 3) / 4 * 4;
            }
            if (offset < 40 || offset + 16 > call.Length)
            {
                return null;
            }

            bool vxi11Core = Word(call, offset) == Vxi11CoreProgram && Word(call, offset + 8) == (int)ProtocolType.Tcp;
            return new[] { Word(call, 0), 1, 0, 0, 0, 0, vxi11Core ? instrumentPort : 0 }
                .SelectMany(word => BitConverter.GetBytes(IPAddress.HostToNetworkOrder(word))).ToArray();
        }

        private static int Word(byte[] data, int offset)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, offset));
        }
    }
}
