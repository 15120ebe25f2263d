/*
 * A two-state Off/On choice whose members carry their display text through the renaming attribute.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI {
	public enum OnOffSelector {
		/// <summary>
		/// Off状態
		/// </summary>
		[Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "Off" )]
		Off,
		/// <summary>
		/// On状態
		/// </summary>
		[ Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute( DisplayedText = "On" ) ]
		On
	}
}
