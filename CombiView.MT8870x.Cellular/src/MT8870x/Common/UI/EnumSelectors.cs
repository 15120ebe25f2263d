namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI {
	/// <summary>
	/// ポート選択
	/// </summary>
	public enum PortSelector {
		/// <summary>
		/// ポート1
		/// </summary>
		[Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 1" )]
		PORT1,
		/// <summary>
		/// ポート2
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 2" ) ]
		PORT2,
		/// <summary>
		/// ポート3
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 3" ) ]
		PORT3,
		/// <summary>
		/// ポート4
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 4" ) ]
		PORT4,
		/// <summary>
		/// ポート5
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 5" ) ]
		PORT5,
		/// <summary>
		/// ポート6
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 6" ) ]
		PORT6,
		/// <summary>
		/// ポート7
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 7" ) ]
		PORT7,
		/// <summary>
		/// ポート8
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 8" ) ]
		PORT8,
		/// <summary>
		/// ポート9
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 9" ) ]
		PORT9,
		/// <summary>
		/// ポート10
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 10" ) ]
		PORT10,
		/// <summary>
		/// ポート11
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 11" ) ]
		PORT11,
		/// <summary>
		/// ポート12
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 12" ) ]
		PORT12,
		/// <summary>
		/// オフ
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Off" ) ]
		OFF,
	}

	/// <summary>
	/// This holds only PORT1 to PORT4 and has no OFF. Their underlying values, 0 to 3, match the
	/// first four members of PortSelector, so a cast between the two enums keeps those ports. A
	/// PortSelector value of PORT5 (4) or more cannot be cast into this set as a named member, and
	/// OFF is 12 there. Members added before PORT1 in either enum would shift these values and
	/// break that match.
	/// </summary>
	public enum PortSelector00 {
		/// <summary>
		/// ポート1
		/// </summary>
		[Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 1" )]
		PORT1,
		/// <summary>
		/// ポート2
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 2" ) ]
		PORT2,
		/// <summary>
		/// ポート3
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 3" ) ]
		PORT3,
		/// <summary>
		/// ポート4
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Port 4" ) ]
		PORT4,
	}
}
