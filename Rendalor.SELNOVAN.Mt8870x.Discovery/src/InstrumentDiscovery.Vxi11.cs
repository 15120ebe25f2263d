using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Rendalor.SELNOVAN.Mt8870x.Discovery
{
    public partial class InstrumentDiscovery
    {
        private const int PortmapperPort = 111;
        private const int Vxi11CoreProgram = 0x0607AF;
        private const int Vxi11ReplyWaitMilliseconds = 1000;

        /// <summary>
        /// Broadcasts an RPC portmapper GETPORT call for the VXI-11 core channel on the subnet of
        /// the network card (its address with every host bit set), and adds "TCPIP::ip::INSTR" for
        /// each instrument that answers with a port within the wait time. A card whose address is
        /// not found on this computer is skipped.
        /// </summary>
        private void EnumerateVXI11Resources(VXI_11_DiscoveryLib.InterfaceInfo networkCard)
        {
            IPAddress cardAddress = IPAddress.Parse(networkCard.m_strIpAddress);
            IPAddress mask = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(card => card.GetIPProperties().UnicastAddresses)
                .Where(unicast => unicast.Address.Equals(cardAddress))
                .Select(unicast => unicast.IPv4Mask)
                .FirstOrDefault();
            if (mask == null)
            {
                return;
            }

            byte[] broadcast = cardAddress.GetAddressBytes();
            byte[] maskBytes = mask.GetAddressBytes();
            for (int i = 0; i < broadcast.Length; i++)
            {
                broadcast[i] |= (byte)~maskBytes[i];
            }

            // xid, CALL, RPC version 2, portmapper program 100000 version 2, GETPORT, no credential
            // or verifier, then the VXI-11 core program version 1 over TCP, port 0.
            int xid = Environment.TickCount;
            byte[] call = RpcWords(xid, 0, 2, 100000, 2, 3, 0, 0, 0, 0, Vxi11CoreProgram, 1, (int)ProtocolType.Tcp, 0);

            using (UdpClient client = new UdpClient(new IPEndPoint(cardAddress, 0)))
            {
                client.EnableBroadcast = true;
                client.Send(call, call.Length, new IPEndPoint(new IPAddress(broadcast), PortmapperPort));

                DateTime deadline = DateTime.UtcNow.AddMilliseconds(Vxi11ReplyWaitMilliseconds);
                try
                {
                    while (DateTime.UtcNow < deadline)
                    {
                        client.Client.ReceiveTimeout = Math.Max(1, (int)(deadline - DateTime.UtcNow).TotalMilliseconds);
                        IPEndPoint sender = null;
                        byte[] reply = client.Receive(ref sender);

                        // xid, REPLY, accepted, null verifier, success, then the port; 0 means the
                        // VXI-11 program is not registered there.
                        if (reply.Length >= 28 && RpcWord(reply, 0) == xid && RpcWord(reply, 4) == 1 && RpcWord(reply, 8) == 0 &&
                            RpcWord(reply, 20) == 0 && RpcWord(reply, 24) != 0)
                        {
                            AddResource(string.Format("TCPIP::{0}::INSTR", sender.Address));
                        }
                    }
                }
                catch (SocketException)
                {
                    // The wait time is over.
                }
            }
        }

        private static byte[] RpcWords(params int[] words)
        {
            return words.SelectMany(word => BitConverter.GetBytes(IPAddress.HostToNetworkOrder(word))).ToArray();
        }

        private static int RpcWord(byte[] data, int offset)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, offset));
        }
    }
}
