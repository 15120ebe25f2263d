using System;
using VXI_11_DiscoveryLib;

namespace Rendalor.SELNOVAN.CombiView.Manager.WPFComponents
{
    /// <summary>
    /// Class for easily interfacing with network card information wrapper class,
    /// and using it for for example combo box collections.
    /// </summary>
    [CLSCompliant(false)]
    public class NetWorkCardInformation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="networkCard">Reference to network card this class wraps.</param>
        /// <exception cref="System.ArgumentNullException">If networkCard is null.</exception>
        public NetWorkCardInformation(InterfaceInfo networkCard)
        {
            if (networkCard == null)
            {
                throw new ArgumentNullException("networkCard");
            }

            NetworkCard = networkCard;
            // Name and IPAddress are copied once here, so later changes to the wrapped fields show
            // in Equals and GetHashCode but not in these properties or Description.
            Name = networkCard.m_strInterfaceName;
            IPAddress = networkCard.m_strIpAddress;
        }

        /// <summary>
        /// Name of the wrapped network card.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// IP address of the wrapped network card.
        /// </summary>
        public string IPAddress { get; private set; }

        /// <summary>
        /// Reference to network card this class wraps.
        /// </summary>
        public InterfaceInfo NetworkCard { get; private set; }

        /// <summary>
        /// Wrapped network card information.
        /// </summary>
        public string Description
        {
            get { return string.Format("{0} ({1})", Name, IPAddress); }
        }

        /// <summary>
        /// Returns description of the network card this class wraps.
        /// <see cref="Description"/>
        /// </summary>
        /// <returns>Description of the network card this class wraps.</returns>
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Check if this object is equal to another.
        /// </summary>
        /// <param name="other">Other network card.</param>
        /// <returns>True if <paramref name="other"/> is equal to this, 
        /// otherwise false.</returns>
        public override bool Equals(object other)
        {
            // A null argument, or any other type, fails this test and gives false before the cast.
            if (!(other is NetWorkCardInformation))
                return false;

            return Equals((NetWorkCardInformation)other);
        }
        /// <summary>
        /// Check if this object is equal to another.
        /// </summary>
        /// <param name="other">Other network card.</param>
        /// <returns>True if <paramref name="other"/> is equal to this,
        /// otherwise false.</returns>
        public bool Equals(NetWorkCardInformation other)
        {
            if (this == null || other == null)
            {
                return false;
            }

            // Two wrappers are equal when interface name, IP address and MAC address all match,
            // even if they wrap different InterfaceInfo objects; the MAC address is compared but
            // never shown.
            return NetworkCard.m_strInterfaceName
                == other.NetworkCard.m_strInterfaceName
                && NetworkCard.m_strIpAddress == other.NetworkCard.m_strIpAddress
                && NetworkCard.m_strMacAddress == other.NetworkCard.m_strMacAddress;
        }

        /// <summary>
        /// Get a hash code for this object.
        /// </summary>
        /// <returns>Hash code for this network card.</returns>
        public override int GetHashCode()
        {
            // Uses the same three fields as Equals so equal objects give equal hash codes; a null
            // field throws NullReferenceException here.
            int hash = 17;
            hash = hash * 23 + NetworkCard.m_strInterfaceName.GetHashCode();
            hash = hash * 23 + NetworkCard.m_strIpAddress.GetHashCode();
            hash = hash * 23 + NetworkCard.m_strMacAddress.GetHashCode();
            return hash;
        }
    }
}
