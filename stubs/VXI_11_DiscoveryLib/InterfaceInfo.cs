// Stand-in for VXI_11_DiscoveryLib.InterfaceInfo (outside library, not served by any registry):
// the name, IP address and MAC address of a network card, with the members the CombiView code calls.
namespace VXI_11_DiscoveryLib
{
    public class InterfaceInfo
    {
        public string m_strInterfaceName;
        public string m_strIpAddress;
        public string m_strMacAddress;

        public InterfaceInfo(string name, string ip, string mac)
        {
            m_strInterfaceName = name;
            m_strIpAddress = ip;
            m_strMacAddress = mac;
        }
    }
}
