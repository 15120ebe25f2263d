using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// WLAN 802.11ac segment
	/// </summary>
	[SegmentTypeInfo("WLAN SISO 802.11ac", WirelessStandard.WLan_AC)]
	public class Wlan80211acSegment : Wlan80211xSegment, IWlan80211acConfig
	{
		#region Constants
		private const double Default80211acFrequencyMHz = 4920;
		private const Wlan80211acGuardInterval DefaultGuardInterval = Wlan80211acGuardInterval.Long;
		private const Wlan80211acPpduType DefaultPPDUType = Wlan80211acPpduType.Ppdu80MHz;
		private const Wlan80211acMcsIndex DefaultMCSIndex = Wlan80211acMcsIndex.Mcs8;
		#endregion

		#region Members
		private Wlan80211acGuardInterval guardInterval;
		private bool guardIntervalUpdated;

		private Wlan80211acPpduType ppduType;
		private bool ppduTypeUpdated;

		private Wlan80211acMcsIndex mcsIndex;
		private bool mcsIndexUpdated;

		private bool disposed;
		#endregion

		#region Constructors	

		/// <summary>
		/// Constructor
		/// </summary>
		public Wlan80211acSegment()
		{
			// The handler keeps ModulationScheme in step with McsIndex, and it is removed again in
			// Dispose.
			PropertyChanged += PropertyChangedHandler;
		
			ResetSettingsChangedFlags();
			SetDefaultValues();

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="mt8870xSrw"></param>
		/// <param name="mt8870xOptions"></param>
		/// <param name="container"></param>
		public Wlan80211acSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
			: base(mt8870xSrw, mt8870xOptions, container)
		{
			AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
			AddMeasurement(new Wlan80211acEvmMeasurement(mt8870xSrw, this));
			AddMeasurement(new Wlan80211acAdvancedEvmMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

			PropertyChanged += PropertyChangedHandler;

			ResetSettingsChangedFlags();
			SetDefaultValues();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets/sets the Guard Interval of the 80211ac waveform.
		/// </summary>
		[ReNaming(DisplayedText = "Guard Interval")]
		public Wlan80211acGuardInterval GuardInterval
		{
			get
			{
				return guardInterval;
			}
			set
			{
				if (guardInterval != value)
				{
					guardInterval = value;
					guardIntervalUpdated = true;
					OnPropertyChanged(() => GuardInterval);
				}
			}
		}

		/// <summary>
		/// Gets/sets the PPDU Type of the 80211ac waveform.
		/// </summary>
		[ReNaming(DisplayedText = "PPDU Type")]
		public Wlan80211acPpduType PpduType
		{
			get
			{
				return ppduType;
			}
			set
			{
				if (ppduType != value)
				{
					ppduType = value;
					ppduTypeUpdated = true;
					OnPropertyChanged(()=> PpduType);
				}
			}
		}
	
		/// <summary>
		/// Gets/sets the MCS Index of the 80211ac waveform.
		/// </summary>
		[ReNaming(DisplayedText = "MCS Index")]
		public Wlan80211acMcsIndex McsIndex
		{
			get
			{
				return mcsIndex;
			}
			set
			{
				if (mcsIndex != value)
				{
					mcsIndex = value;
					mcsIndexUpdated = true;
					OnPropertyChanged(() => McsIndex);
				}
			}
		}  
		#endregion

		#region IWlan80211acConfig implementation

		/// <summary>
		/// Gets the WLAN 80211ac MCS index.
		/// </summary>
		[DoNotDisplay]
		public Wlan80211acMcsIndex acMcsIndex
		{
			get
			{
				return mcsIndex;
			}
		}

		/// <summary>
		/// Gets the WLAN 80211ac guard interval.
		/// </summary>
		[DoNotDisplay]
		public Wlan80211acGuardInterval acGuardInterval
		{
			get
			{
				return guardInterval;
			}
		}

		/// <summary>
		/// Gets the WLAN 80211ac PPDU type.
		/// </summary>
		[DoNotDisplay]
		public Wlan80211acPpduType acPpduType
		{
			get
			{
				return ppduType;
			}
		}
		#endregion

		#region SegmentBase overrides

		/// <summary>
		/// Read the Mt8870x settings and update the properties of this instance.
		/// </summary>
		public override void ReadSettings()
		{
			base.ReadSettings();

			// Get each config value from the transceiver and update our corresponding
			// property by invoking it's setter.

			// Read 80211acconfig
			SRWirelessConfig wlanConfig = Mt8870xSrw.Config.SRWireless;
			
			GuardInterval = wlanConfig.Wlan80211ac.GuardInterval;
			McsIndex = wlanConfig.Wlan80211ac.McsIndex;
			PpduType = wlanConfig.Wlan80211ac.PpduType;
			// Recomputed explicitly as well, because the McsIndex setter raises no event when the
			// value read matches the current one.
			ModulationScheme = GetModulationScheme();


			// The code above assigns a value to each property that has a corresponding config value.

			// Reset settings changed flags, which get set from changed properties
			// in the previous code block.
			ResetSettingsChangedFlags();
		}

		/// <summary>
		/// Apply current settings to the Mt8870x.
		/// </summary>
		/// <param name="forceUpdate">Apply the settings whether or not they have been changed.</param>
		public override void ApplySettings(bool forceUpdate)
		{
			base.ApplySettings(forceUpdate);

			// Apply the configuration changes via the transceiver.

			SRWirelessConfig wlanConfig = Mt8870xSrw.Config.SRWireless;

			// Wlan802.11ac configuration
			// Only update config when value changed or calling applySettings with force.
			if (guardIntervalUpdated || forceUpdate)
			{
				wlanConfig.Wlan80211ac.GuardInterval = GuardInterval;
			}
			if (mcsIndexUpdated || forceUpdate)
			{
				wlanConfig.Wlan80211ac.McsIndex = McsIndex;
			}
			if (ppduTypeUpdated || forceUpdate)
			{
				wlanConfig.Wlan80211ac.PpduType = PpduType;
			}			

			// Reset settings changed flags after the config was applied.
			ResetSettingsChangedFlags();
		}

		/// <summary>
		/// Gets the modulation scheme for the MCS Index of the 80211ac waveform.
		/// </summary>
		/// <returns></returns>
		internal override WlanModulationScheme GetModulationScheme()
		{
			switch (mcsIndex)
			{
				case Wlan80211acMcsIndex.Mcs0:
					return WlanModulationScheme.Bpsk;

				case Wlan80211acMcsIndex.Mcs1:
				case Wlan80211acMcsIndex.Mcs2:
					return WlanModulationScheme.Qpsk;

				case Wlan80211acMcsIndex.Mcs3:
				case Wlan80211acMcsIndex.Mcs4:
					return WlanModulationScheme.SixteenQam;

				case Wlan80211acMcsIndex.Mcs5:
				case Wlan80211acMcsIndex.Mcs6:
				case Wlan80211acMcsIndex.Mcs7:
					return WlanModulationScheme.SixtyFourQam;

				// Any index above 7, including MCS 8 and 9, is treated as 256-QAM.
				default:		// wlan80211acMcsIndex8 and higher
					return WlanModulationScheme.TwoFiftySixQam;
			}
		}

		/// <summary>
		/// Disposes of this instance
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Guarded by the disposed flag so that repeated Dispose calls unsubscribe and
				// dispose the base only once.
				PropertyChanged -= PropertyChangedHandler;
				base.Dispose(disposing);

				disposed = true;
			}
		}
		#endregion

		#region Event handlers

		private void PropertyChangedHandler(Object sender, PropertyChangedEventArgs e)
		{
			// ModulationScheme is derived from the MCS index, so it must be recomputed whenever
			// McsIndex changes.
			if (e.PropertyName == "McsIndex")
			{
				ModulationScheme = GetModulationScheme();
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Reset all of the settings changed flags
		/// </summary>
		private void ResetSettingsChangedFlags()
		{
			guardIntervalUpdated = false;
			ppduTypeUpdated = false;
			mcsIndexUpdated = false;
		}

		/// <summary>
		/// Sets the default values.
		/// </summary>
		private void SetDefaultValues()
		{
			// Backing fields are set directly, so no change notification is raised and no changed
			// flag is set. The handler does not run either, so ModulationScheme is not derived
			// here.
			guardInterval = DefaultGuardInterval;
			ppduType = DefaultPPDUType;
			mcsIndex = DefaultMCSIndex;
			// The default 802.11ac frequency, in MHz, handed to the base segment.
			DefaultFrequencyMHz = Default80211acFrequencyMHz;
		}

		#endregion
	}
}
