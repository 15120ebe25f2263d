/*
 * Holds the startup dialog's discovery choices and round-trips them through an XML file. Save
 * writes Mode, the two search flags, the known instruments and, when set, the network card under a
 * ConnectionSettings root. Load reads the same elements back and only overwrites, so values on a
 * default instance keep their defaults wherever the file is silent or a value does not parse.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using VXI_11_DiscoveryLib;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// The connection choices of the startup dialog, kept in an XML file between runs.
    /// </summary>
    public class ConnectionSettings
    {
        /// <summary>
        /// Default settings: search Ethernet and GPIB on no particular network card.
        /// </summary>
        public ConnectionSettings()
            : this(DiscoveryMode.Search, true, true, null, Enumerable.Empty<IKnownInstrument>())
        {
        }

        public ConnectionSettings(DiscoveryMode mode, bool searchEthernet, bool searchGpib, InterfaceInfo networkCard, IEnumerable<IKnownInstrument> knownInstruments)
        {
            this.Mode = mode;
            this.SearchEthernet = searchEthernet;
            this.SearchGpib = searchGpib;
            this.NetworkCard = networkCard;
            // Copied into a new list, so later changes to the passed sequence do not reach
            // KnownInstruments.
            this.KnownInstruments = new Collection<IKnownInstrument>(knownInstruments.ToList());
        }

        public DiscoveryMode Mode { get; set; }

        public bool SearchEthernet { get; set; }

        public bool SearchGpib { get; set; }

        public InterfaceInfo NetworkCard { get; set; }

        public Collection<IKnownInstrument> KnownInstruments { get; private set; }

        /// <summary>
        /// Reads the settings from <paramref name="fileName"/>. A missing file, or a value missing
        /// from it, leaves the current value.
        /// </summary>
        public void Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            XElement root = XDocument.Load(fileName).Root;
            DiscoveryMode mode;
            // A missing Mode element or an unknown name leaves Mode as it was.
            if (System.Enum.TryParse((string)root.Element("Mode"), out mode))
            {
                this.Mode = mode;
            }

            // The nullable cast gives null for a missing element, which keeps the current flag;
            // text that is not a boolean throws.
            this.SearchEthernet = (bool?)root.Element("SearchEthernet") ?? this.SearchEthernet;
            this.SearchGpib = (bool?)root.Element("SearchGpib") ?? this.SearchGpib;

            XElement card = root.Element("NetworkCard");
            if (card != null)
            {
                this.NetworkCard = new InterfaceInfo((string)card.Attribute("Name"), (string)card.Attribute("IpAddress"), (string)card.Attribute("MacAddress"));
            }

            XElement known = root.Element("KnownInstruments");
            if (known != null)
            {
                // An empty KnownInstruments element clears the list; only a missing element keeps
                // it.
                this.KnownInstruments.Clear();
                foreach (XElement instrument in known.Elements("KnownInstrument"))
                {
                    // Missing Model or Address attributes become null, but IncludeInDiscovery uses
                    // a non-nullable cast and must be present.
                    this.KnownInstruments.Add(new KnownInstrument((string)instrument.Attribute("Model"), (string)instrument.Attribute("Address"), (bool)instrument.Attribute("IncludeInDiscovery")));
                }
            }
        }

        /// <summary>
        /// Writes the settings to <paramref name="fileName"/>, creating its folder if needed.
        /// </summary>
        public void Save(string fileName)
        {
            XElement root = new XElement(
                "ConnectionSettings",
                new XElement("Mode", this.Mode),
                new XElement("SearchEthernet", this.SearchEthernet),
                new XElement("SearchGpib", this.SearchGpib),
                new XElement(
                    "KnownInstruments",
                    this.KnownInstruments.Select(instrument => new XElement(
                        "KnownInstrument",
                        new XAttribute("Model", instrument.Model),
                        new XAttribute("Address", instrument.Address),
                        new XAttribute("IncludeInDiscovery", instrument.IncludeInDiscovery)))));

            // Added last and only when set. Load finds elements by name, so their order does not
            // matter.
            if (this.NetworkCard != null)
            {
                root.Add(new XElement(
                    "NetworkCard",
                    new XAttribute("Name", this.NetworkCard.m_strInterfaceName),
                    new XAttribute("IpAddress", this.NetworkCard.m_strIpAddress),
                    new XAttribute("MacAddress", this.NetworkCard.m_strMacAddress)));
            }

            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            new XDocument(root).Save(fileName);
        }
    }
}
