namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	///     A more specific version of <cref see="ConfigLimitsStd"/> that also contains the power class
	/// </summary>
	public class ConfigLimitsStd80211pPowerClass : ConfigLimitsStd {
		/// <summary>
		/// Set once in the constructor and only exposed through a getter.
		/// </summary>
		private Wlan80211pPowerClass powerClass;

		/// <summary>
		///     Initializes a new instance of the <see cref="ConfigLimitsStd80211pPowerClass" /> class.
		/// </summary>
		/// <param name="name">The name of the Config</param>
		/// <param name="bandwidth">Bandwidth</param>
		/// <param name="powerClass">Power class</param>
		public ConfigLimitsStd80211pPowerClass(string name, LimitBandwidth bandwidth, Wlan80211pPowerClass powerClass)
			: base(name, WirelessStandard.WLan_P, bandwidth) {
			// The base call fixes the standard to WLAN_80211p, so only the bandwidth and power
			// class vary for this type.
			this.powerClass = powerClass;
		}

		/// <summary>
		///     Gets the power class
		/// </summary>
		public Wlan80211pPowerClass PowerClass {
			get { return this.powerClass; }
		}
	}
}
