using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Globalization;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/**
	 * @addtogroup Main
	 * @{ */
	/**
	 * @addtogroup Functions
	 * @{ */

	/**********************************************************************/
	/**
	 * @brief This class handles the WLAN SISO Auto-ID DSSS functions
	 * @file Mt8870x.WlanDsssAutoIdentifySegment.cs
	 **********************************************************************/
	[SegmentTypeInfo("WLAN SISO Auto-ID DSSS", WirelessStandard.WLan_Dsss_Auto)]
	public class WlanDsssAutoIdentifySegment : Wlan80211xSegment, IWlanDsssConfig
	{
		#region Private fields

		private WirelessStandard autoIdWirelessStandard;

		// Measured Data Rate
		private string dataRate = string.Empty;

		/// <summary>
		/// Gets and sets a value indicating whether or not the data rate is to be hidden on the UI.
		/// </summary>
		private bool dataRateIsHidden = true;

		private WlanDsssAutoIdInfo wlanDsssAutoIdInfo = new WlanDsssAutoIdInfo();

		#endregion Private Fields
		#region Ctors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WlanDsssAutoIdentifySegment()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WlanDsssAutoIdentifySegment"/> class.
		/// </summary>
		/// <param name="mt8870xSrw">The instrument.</param>
		/// <param name="mt8870xOptions">The Mt8870x instrument options.</param>
		/// <param name="container">The segment container.</param>
		public WlanDsssAutoIdentifySegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
			: base(mt8870xSrw, mt8870xOptions, container)
		{
			AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanDsssPowerProfileNumericMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanDsssEvmMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanDsssSpectrumNumericMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanDsssEvmConstellationMeasurement(mt8870xSrw, this));
		}

		#endregion Ctors
		#region Public Properties

		/// <summary>
		/// Public read-only property to return the current standard.
		/// </summary>
		/// <value>The current standard.</value>
		[DoNotDisplay]
		public override WirelessStandard CurrentStandard
		{
			// The segment reports the standard detected by the last auto-identify read, not a
			// configured one.
			get { return AutoIdWirelessStandard; }
		}

		/// <summary>
		/// Gets or sets the standard that was detected for this segment.
		/// </summary>
		[XmlIgnore, ReNaming(DisplayedText = "Auto-ID Standard")]
		public WirelessStandard AutoIdWirelessStandard
		{
			get
			{
				return this.autoIdWirelessStandard;
			}

			private set
			{
				if (this.autoIdWirelessStandard != value)
				{
					this.autoIdWirelessStandard = value;
					OnPropertyChanged(() => AutoIdWirelessStandard);
				}
			}
		}

		/// <summary>
		/// Gets or sets the measured data rate.
		/// </summary>
		[XmlIgnore]
		public string DataRate
		{
			get
			{
				// An empty rate still formats as " Mbps". Use DataRate_IsHidden_ to decide whether
				// to show it.
				return string.Format(CultureInfo.InvariantCulture, "{0} Mbps", dataRate);
			}

			private set
			{
				// Visibility is updated on every set, even when the rate itself is unchanged.
				if (value == string.Empty)
				{
					this.DataRate_IsHidden_ = true;
				}
				else
				{
					this.DataRate_IsHidden_ = false;
				}

				if (this.dataRate != value)
				{
					this.dataRate = value;
					OnPropertyChanged(() => DataRate);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not the data rate is to be hidden on the UI.
		/// </summary>
		[DoNotDisplay, XmlIgnore]
		public bool DataRate_IsHidden_
		{
			get
			{
				return dataRateIsHidden;
			}

			private set
			{
				if (value != dataRateIsHidden)
				{
					dataRateIsHidden = value;
					OnPropertyChanged(() => DataRate_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Display Auto-ID information
		/// </summary>
		[ReNaming(DisplayedText = "Auto-ID Information")]
		public WlanDsssAutoIdInfo autoIdInformation
		{
			get
			{
				return this.wlanDsssAutoIdInfo;
			}
		}

		/// <summary>
		/// Gets the Data Rate for this segment
		/// </summary>
		[DoNotDisplay]
		public WlanDsssDataRate dsssDataRate
		{
			get
			{
				// Defaults to 11 Mbps when the detected standard is not DSSS or the rate string is
				// not one of the four listed forms. Those forms include the ".0" suffix, for
				// example "1.0".
				WlanDsssDataRate dataRateInput = WlanDsssDataRate.ElevenMbps;

				if (AutoIdWirelessStandard == WirelessStandard.WLan_B)
				{
					switch (dataRate)
					{
						case "1.0":
							dataRateInput = WlanDsssDataRate.OneMbps;
							break;
						case "2.0":
							dataRateInput = WlanDsssDataRate.TwoMbps;
							break;
						case "5.5":
							dataRateInput = WlanDsssDataRate.FivePointFiveMbps;
							break;
						case "11.0":
							dataRateInput = WlanDsssDataRate.ElevenMbps;
							break;
					}
				}

				return dataRateInput;
			}
		}
		#endregion Public Properties
		#region Public Methods
		/// <summary>
		/// Reads the settings from the instrument
		/// </summary>
		public override void ReadSettings()
		{
			base.ReadSettings();
		}

		/// <summary>
		/// Reads the settings from the instrument for Auto-Identify segments
		/// </summary>
		/// <param name="segmentIndex">Segment to report on</param>
		/// <param name="packetIndex">0 (Segment Summary) or 1-10000 (Packet)</param>
		public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
		{
			AutoIdInformation autoIdInformationResults = null;
			if (packetIndex == 0)
			{
				autoIdInformationResults = Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex, 0);
			}
			else
			{
				autoIdInformationResults = Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex, 0);
			}

			// The result is cast to AutoIdInformationDsss only when the standard is DSSS and the
			// status is Ok. Otherwise the rate and info are cleared, but the detected standard is
			// still recorded.
			if (autoIdInformationResults.AutoIdStandard == WirelessStandard.WLan_B &&
				autoIdInformationResults.Status == System.Convert.ToInt32(AutoIdInformation.StatusSuccess))
			{
				AutoIdInformationDsss temp = autoIdInformationResults as AutoIdInformationDsss;

				AutoIdWirelessStandard = temp.AutoIdStandard;
				DataRate = temp.DataRate;

				// ModulationScheme is derived from the data rate, so it must be updated after
				// DataRate is set.
				wlanDsssAutoIdInfo.Update(temp);

				// Update the modulation scheme
				this.ModulationScheme = this.GetModulationScheme();

			}
			else
			{
				AutoIdWirelessStandard = autoIdInformationResults.AutoIdStandard;
				DataRate = string.Empty;
				wlanDsssAutoIdInfo.Clear();
			}
		}

		/// <summary>
		/// Writes the settings to the instrument
		/// </summary>
		/// <param name="forceUpdate">Always update setting</param>
		public override void ApplySettings(bool forceUpdate)
		{
			base.ApplySettings(forceUpdate);
		}

		/// <summary>
		/// Returns the modulation scheme based on the auto-identification data rate
		/// </summary>
		/// <returns>The modulation scheme</returns>
		internal override WlanModulationScheme GetModulationScheme()
		{
			// Get the modulation scheme
			if (dataRate == "1" || dataRate == "1.0")
			{
				// A 1 Mbps rate, reported as "1" or as "1.0" (the form dsssDataRate expects),
				// selects DBPSK.
				return WlanModulationScheme.Bpsk;
			}
			else
			{
				return WlanModulationScheme.Qpsk;
			}
		}
	#endregion Public Methods
	}
	/**@} */
	/**@} */
}
