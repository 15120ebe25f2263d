namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	using System.Linq;
	using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
	using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

	/// <summary>
	/// Analysis for SRW WLAN 802.11n that contains the Viewer display
	/// mapped to instantiated settings class (Wlan80211nSegment).
	/// </summary>
	[Mapping(typeof(Wlan80211nSegment))]
	public class Wlan80211nAnalysis : BaseSegmentAnalysis
	{
		#region Private Variables

		/// <summary>
		/// A reference to the instantiated settings/model class
		/// </summary>
		private Wlan80211nSegment wlan80211nSegment;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Constructor for the Wlan80211nAnalysis, maps Wlan80211nAnalysis
		/// to the instantiated settings class (Wlan80211nSegment).  
		/// </summary>
		/// <param name="wlan80211nSegment">The instantiated setting class (Wlan80211nSegment)</param>
		public Wlan80211nAnalysis(Wlan80211nSegment wlan80211nSegment)
			: base("WLAN SISO 802.11n", wlan80211nSegment)
		{
			// The field is set before the groups are built because every group reads its
			// measurements through it.
			this.wlan80211nSegment = wlan80211nSegment;
			// The two null arguments leave those measurement slots of the output power group empty
			// for 802.11n.
			this.Add(new WlanOutputPowerMeasGroup(
				this.wlan80211nSegment.Measurement("WlanTransmitPowerMeasurement"),
				null,
				null,
				this.wlan80211nSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
				this.wlan80211nSegment.Measurement("WlanCcdfMeasurement")));

			// Measurements are looked up by name, so each string must match a measurement
			// registered on the segment.
			this.Add(new WlanOfdmModAccuracyMeasGroup(
				this.wlan80211nSegment.Measurement("Wlan80211nEvmMeasurement"),
				this.wlan80211nSegment.Measurement("Wlan80211nAdvancedEvmMeasurement"),
				this.wlan80211nSegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
				this.wlan80211nSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
				this.wlan80211nSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement")));

			// Groups appear in the order they are added, so output power, modulation accuracy and
			// frequency stay in that order.
			this.Add(new WlanFrequencyMeasGroup(
				this.wlan80211nSegment.Measurement("WlanSpectrumNumericMeasurement"),
				this.wlan80211nSegment.Measurement("WlanSpectrumGraphicalMeasurement")));
		}
		#endregion Constructor

		#region Public Properties

		/// <summary>
		/// Gets or sets the module port with which the IVI data capture will take place
		/// </summary>
		/// <para> When selecting the Platform/Module from the 'Configuration' page, the 'PortNumber' property
		/// will be propagated through the Driver/Functions to the instrument.  In order for this to happen,
		/// the 'PortNumber' property MUST be nested within the class root branches, 'GeneralSettings' or
		/// 'ChannelNSettings'(as in this case).  The 'Mapping' of 'typeof' Wlan80211nSegment' maps the Viewer page
		/// to the Wlan80211nSegment settings class. Remember, the 'PortNumber' property must also be 'included'...
		/// 'PortNumber' property has a 'Get' and  'Set'.
		/// </para>
		[SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
		public TestPort PortNumber
		{
			// The port is read from and written to the capture segment, so this page holds no copy
			// of its own.
			get { return this.CaptureSegment.PortNumber; }

			set
			{
				this.CaptureSegment.PortNumber = value;
				// Raised after the store so that listeners read the new port from the capture
				// segment.
				this.OnPropertyChanged("PortNumber");
			}
		}

		/// <summary>
		/// Gets the ChannelNSettings from the Settings model (Wlan80211nSegment)
		/// </summary>
		[ReNaming(DisplayedText = "Channel Info")]  // change the Parent labeling from groupname "ChannelN" to "Channel Info"
		public ChannelNSettings ChannelNSettings_BorderLess_
		{
			// Re-exposes the base settings under a name the viewer shows without a border,
			// labelled "Channel Info".
			get { return this.ChannelNSettings; }
		}

		/// <summary>
		/// Gets the CapturePacketSegmentSettings from the Settings model (Wlan80211nSegment)
		/// </summary>
		[ReNaming(DisplayedText = "Segment Info")]
		public CapturePacketSegmentSettings GeneralSettings_BorderLess_
		{
			// Same pattern as the channel settings, shown as "Segment Info".
			get { return this.CapturePacketSegmentSettings; }
		}

		/// <summary>
		/// Gets the Wlan80211nSegment object (settings/models class)
		/// </summary>
		public Wlan80211nSegment Settings_BorderLess_
		{
			// Gives the viewer the whole settings object, again without a border.
			get { return this.wlan80211nSegment; }
		}
		#endregion Public Properties
	}
}
