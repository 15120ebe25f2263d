using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// An instrument the user entered by address, probed in the KnownInstruments discovery mode.
    /// </summary>
    public class KnownInstrument : IKnownInstrument
    {
        public KnownInstrument(string model, string address, bool includeInDiscovery)
        {
            this.Model = model;
            this.Address = address;
            this.IncludeInDiscovery = includeInDiscovery;
        }

        public string Model { get; private set; }

        public string Address { get; private set; }

        public bool IncludeInDiscovery { get; set; }

        /// <summary>
        /// The text the known instruments list shows, e.g. "MT8870 (192.168.0.2)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", this.Model, this.Address);
        }
    }
}
