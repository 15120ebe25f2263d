namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System.Collections.ObjectModel;

	/// <summary>
	///     The configured limits of a measurement: one <see cref="ConfigLimitsStd" /> (tab) per standard/bandwidth
	/// </summary>
	public class ConfigLimitsAll : Collection<ConfigLimitsStd> {
		/// <summary>
		///     Gets or sets the name of the tab shown first
		/// </summary>
		public string InitialTabName { get; set; }

		/// <summary>
		///     Gets the index of the tab named <see cref="InitialTabName" />, or 0 when no tab has that name
		/// </summary>
		public int InitialTabIndex {
			get {
				for (int index = 0; index < this.Count; index++) {
					if (this[index].Name == this.InitialTabName) {
						return index;
					}
				}

				return 0;
			}
		}
	}
}
