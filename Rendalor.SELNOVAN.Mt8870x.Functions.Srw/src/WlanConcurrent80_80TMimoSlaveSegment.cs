using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// WLAN Concurrent T-MiMO 80+80 MHz Slave Segment class.
	/// </summary>
	[SegmentTypeInfoAttribute("WLAN Con 80+80 MIMO True (S)", WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S)]
	public class WlanConcurrent80_80TMimoSlaveSegment : Wlan80_80TMimoSlaveSegment
	{
		#region Constructors

		/// <summary>
		/// Constructor used by reflection
		/// </summary>
		public WlanConcurrent80_80TMimoSlaveSegment()
		{

		}

		/// <summary>
		/// Constructor which takes extended objects
		/// </summary>
		/// <param name="mt8870xSrw">driver object</param>
		/// <param name="mt8870xOptions">options object</param>
		/// <param name="container">container with other segments in it</param>
		public WlanConcurrent80_80TMimoSlaveSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
			: base(mt8870xSrw, mt8870xOptions, container)
		{

		}

		#endregion
		#region Methods

		/// <summary>
		/// Sets the settings to apply, marking the IP address as already applied.
		/// </summary>
		protected override void SetSettingsToApply()
		{
			base.SetSettingsToApply();
			// Set after the base call, so this value stands once the settings are collected.
			IpAddressIsApplied = true;
		}

		/// <summary>
		/// This handles property change events on the master segment, to keep primary and secondary in sync.
		/// </summary>
		/// <param name="sender">Should be the master segment</param>
		/// <param name="e">the change event</param>
		protected override void MasterSegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			// Frequency is copied only in the concurrent variant, and only while IsPrimary. All
			// other names go to the base handler, which applies its own IsPrimary check.
			if (e.PropertyName == "FrequencyMHz")
			{
				if (IsPrimary)
				{
					FrequencyMHz = MasterSegment.FrequencyMHz;
				}
			}
			else
			{
				base.MasterSegmentPropertyChangedHandler(sender, e);
			}
		}
		#endregion
	}
}
