using System.Text.RegularExpressions;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.SRWireless.Common;
using Mt8870xInstrument = Rendalor.SELNOVAN.Mt8870x.Driver.Mt8870x;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// Contains a list of Mt8870xSrw options in accordance with the software licenses.
	/// </summary>
	public class Mt8870xOptions
	{
		#region Private Fields

		private Mt8870xSrw mt8870xSrw;

		#endregion Private Fields

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="Mt8870xOptions"/> class.
		/// </summary>
		public Mt8870xOptions(bool optionState)
		{
			// A null instrument marks options built from supplied info. The 802.11be check and the
			// hardware shortcut test for it.
			mt8870xSrw = null;

			// Set all options to the given state
			Hardware6GHzOptionOn = optionState;

			// Application options
			SrwApplicationPresent = optionState;

			// Measurement license options
			AveragePowerAndFrequencyTxMeasurementsOptionOn = optionState;
			Wlan80211agbnTxMeasurementsOptionOn = optionState;
			Wlan80211acTxMeasurementsOptionOn = optionState;
			Wlan80211axTxMeasurementsOptionOn = optionState;
			Wlan80211beTxMeasurementsOptionOn = optionState;
			Wlan80211pTxMeasurementsOptionOn = optionState;
			BluetoothTxMeasurementsOptionOn = optionState;

			// This is a second assignment of the Bluetooth flag; the result is the same as the
			// first.
			BluetoothTxMeasurementsOptionOn = optionState;
			BluetoothLowEnergyDataLengthExtensionOn = optionState;
			BluetoothLowEnergyDataLengthExtensionWaveformOn = optionState;
			BluetoothLowEnergy2LEOn = optionState;
			BluetoothLowEnergy2LEWaveformOn = optionState;
			BluetoothLowEnergyLongRangeOn = optionState;
			BluetoothLowEnergyLongRangeWaveformOn = optionState;
			BluetoothLowEnergyCTEOn = optionState;
			BluetoothLowEnergyCTEWaveformOn = optionState;

			Wlan80211agbnWaveformEnabled = optionState;
			Wlan80211acWaveformEnabled = optionState;
			Wlan80211axWaveformEnabled = optionState;
			Wlan80211beWaveformEnabled = optionState;
			Wlan80211pWaveformEnabled = optionState;
			BluetoothWaveformEnabled = optionState;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Mt8870xOptions"/> class.
		/// </summary>
		/// <param name="mt8870xSrw">The mt8870x SRW.</param>
		public Mt8870xOptions(Mt8870xSrw mt8870xSrw) : this(false)
		{
			this.mt8870xSrw = mt8870xSrw;
			bool forceRemoteLanguage = false;
			// Option detection is done with the instrument's remote language switched to SCPI
			// when it is not already SCPI. The previous language is restored afterwards. If
			// GetOptionInfo throws, the language stays SCPI.
			Driver.Types.RemoteLanguageMode initRemoteLanguage = ((Mt8870xInstrument)this.mt8870xSrw).System.Language;
			if (initRemoteLanguage != Driver.Types.RemoteLanguageMode.SCPI)
			{
				((Mt8870xInstrument)this.mt8870xSrw).System.Language = Driver.Types.RemoteLanguageMode.SCPI;
				forceRemoteLanguage = true;
			}

			GetOptionInfo(((Mt8870xInstrument)this.mt8870xSrw).System.MainframeInfo, ((Mt8870xInstrument)this.mt8870xSrw).System.SystemInfo);

			if (forceRemoteLanguage)
			{
				((Mt8870xInstrument)this.mt8870xSrw).System.Language = initRemoteLanguage;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Mt8870xOptions"/> class.
		/// </summary>
		/// <param name="mainframeInfo">The mainframe info.</param>
		/// <param name="systemInfo">The system info.</param>
		public Mt8870xOptions(MainframeInfo mainframeInfo, SystemInfo systemInfo) : this(false)
		{
			// Without an instrument reference, 802.11be is dropped unless the debug check passes,
			// and the model-based 6 GHz shortcut is skipped.
			GetOptionInfo(mainframeInfo, systemInfo);
		}

		#endregion ctor

		#region Properties

		/// <summary>
		/// Gets a value indicating whether [SRW hardware 6GHz option is present/not present].
		/// </summary>
		public bool Hardware6GHzOptionOn { get; private set; }

		#region Application options

		/// <summary>
		/// Gets a value indicating whether [SRW application is present/not present].
		/// </summary>
		public bool SrwApplicationPresent { get; private set; }

		#endregion Application options

		#region Measurement license options

		/// <summary>
		/// Gets a value indicating whether [SRW average power/frequency tx measurements license is present/not present].
		/// </summary>
		public bool AveragePowerAndFrequencyTxMeasurementsOptionOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW 802.11agbn tx measurements license is present/not present].
		/// </summary>
		public bool Wlan80211agbnTxMeasurementsOptionOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW 802.11ac tx measurements license is present/not present].
		/// </summary>
		public bool Wlan80211acTxMeasurementsOptionOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW 802.11ax tx measurements license is present/not present].
		/// </summary>
		public bool Wlan80211axTxMeasurementsOptionOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW 802.11be tx measurements license is present/not present].
		/// </summary>
		public bool Wlan80211beTxMeasurementsOptionOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW 802.11p tx measurements license is present/not present].
		/// </summary>
		public bool Wlan80211pTxMeasurementsOptionOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth tx measurements license is present/not present].
		/// </summary>
		public bool BluetoothTxMeasurementsOptionOn { get; private set; }
		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE Data Length Extensions option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergyDataLengthExtensionOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE Data Length Extension Waveform option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergyDataLengthExtensionWaveformOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE 2 Mbit/s option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergy2LEOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE 2 Mbit/s waveform option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergy2LEWaveformOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE Long Range option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergyLongRangeOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE Long Range Waveform option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergyLongRangeWaveformOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE CTE option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergyCTEOn { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [SRW Bluetooth LE CTE Waveform option is present/not present].
		/// </summary>
		public bool BluetoothLowEnergyCTEWaveformOn { get; private set; }

		#endregion Measurement license options

		#region 802.11 Waveform options

		/// <summary>
		/// Gets a value indicating whether [802.11abgn is enabled/disabled].
		/// </summary>
		public bool Wlan80211agbnWaveformEnabled { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [802.11ac is enabled/disabled].
		/// </summary>
		public bool Wlan80211acWaveformEnabled { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [802.11ax is enabled/disabled].
		/// </summary>
		public bool Wlan80211axWaveformEnabled { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [802.11be is enabled/disabled].
		/// </summary>
		public bool Wlan80211beWaveformEnabled { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [802.11p is enabled/disabled].
		/// </summary>
		public bool Wlan80211pWaveformEnabled { get; private set; }
		#endregion

		#region Bluetooth Waveform options
		/// <summary>
		/// Gets a value indicating whether [Bluetooth is enabled/disabled].
		/// </summary>
		public bool BluetoothWaveformEnabled { get; private set; }

		#endregion
		#endregion Properties

		#region Option Detection

		/// <summary>
		/// Gets the option information.
		/// </summary>
		/// <param name="mainframeInfo">The mainframe info.</param>
		/// <param name="systemInfo">The system info.</param>
		private void GetOptionInfo(MainframeInfo mainframeInfo, SystemInfo systemInfo)
		{
			// Order matters. Waveform licenses must be read before software options, because
			// GetBluetoothWaveformSoftwareOption returns early unless BluetoothWaveformEnabled is
			// already set. Measurement licenses likewise gate the Bluetooth measurement options.
			GetSoftwareLicenses(mainframeInfo);
			#region Waveform Generation  enable
			GetWaveformLicenses(mainframeInfo);
			#endregion
			GetSoftwareOptions(mainframeInfo);
			GetHardwareOptions(systemInfo);
		}

		/// <summary>
		/// Gets the software licenses.
		/// </summary>
		/// <param name="mainframeInfo">The mainframe info.</param>
		private void GetSoftwareLicenses(MainframeInfo mainframeInfo)
		{
			// Matches license models such as "MX887030A…" and captures the three digits between
			// "MX887" and "A". Unknown codes are ignored.
			Regex softwareLicenseRegex = new Regex(@"^MX887(?<MeasurementType>\d{3})A.*");			// Get measurement licenses
			Match match;

			// Iterate through the installed software licenses
			foreach (SoftwareLicenseInfo installedLicense in mainframeInfo.SoftwareLicenses)
			{
				match = softwareLicenseRegex.Match(installedLicense.Model);

				if (match.Success)
				{
					switch (match.Groups["MeasurementType"].Value)
					{
						case "002":
							SrwApplicationPresent = true;
							break;

						// Tx Measurements
						case "030":
							Wlan80211agbnTxMeasurementsOptionOn = true;
							break;

						case "031":
							Wlan80211acTxMeasurementsOptionOn = true;
							break;

						case "033":
							Wlan80211axTxMeasurementsOptionOn = true;
							break;

						case "034":
							Wlan80211beTxMeasurementsOptionOn = true;
							// Outside the debug check, the 802.11be license counts only when the
							// instrument is present, its second model string is "MU887002A", and
							// the TB_160MHz option value is at least 20080. Otherwise the flag is
							// cleared again.
							if (!WlanSTATSRWVERS.OptionCheckDebug())
							{
								int softwareOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
								if ((!(mt8870xSrw != null && mt8870xSrw.GetModel2() == "MU887002A" &&
								   softwareOption >= 20080)))
								{
									Wlan80211beTxMeasurementsOptionOn = false;
								}
							}
							break;

						case "032":
							Wlan80211pTxMeasurementsOptionOn = true;
							break;

						case "040":
							BluetoothTxMeasurementsOptionOn = true;
							break;

						case "050":
							AveragePowerAndFrequencyTxMeasurementsOptionOn = true;
							break;

						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Gets the software options.
		/// </summary>
		/// <param name="mainframeInfo">The mainframe info.</param>
		private void GetSoftwareOptions(MainframeInfo mainframeInfo)
		{
			// Example: "MX887040A-TL002" gives LicenseType MX, SoftwareId 040 and OptionNumber
			// 002; the "TL" prefix is optional. MX entries are measurement options and MV entries
			// are waveform options.
			Regex softwareOptionRegex = new Regex(@"^(?<LicenseType>M(X|V))887(?<SoftwareId>\d{3})A-(TL)?(?<OptionNumber>\d{3}).*");   // Get software options
			Match match;
			bool measurementOption;
			string softwareId;
			string optionNumber;

			// Iterate through the installed software licenses
			foreach (SoftwareOptionInfo softwareOption in mainframeInfo.SoftwareOptions)
			{
				match = softwareOptionRegex.Match(softwareOption.Number);
				if (match.Success)
				{
					measurementOption = match.Groups["LicenseType"].Value == "MX";
					softwareId = match.Groups["SoftwareId"].Value;
					optionNumber = match.Groups["OptionNumber"].Value;
					if (measurementOption)
					{
						GetMeasurementSoftwareOption(softwareId, optionNumber);
					}
					else
					{
						GetWaveformSoftwareOption(softwareId, optionNumber);
					}
				}
			}
		}

		/// <summary>
		/// Gets the measurement software options.
		/// </summary>
		/// <param name="softwareId">The software id.</param>
		/// <param name="optionNumber">The option number.</param>
		private void GetMeasurementSoftwareOption(string softwareId, string optionNumber)
		{
			switch (softwareId)
			{
				case "040":
					GetBluetoothMeasurementSoftwareOption(optionNumber);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Gets the bluetooth measurement software options.
		/// </summary>
		/// <param name="optionNumber">The option number.</param>
		private void GetBluetoothMeasurementSoftwareOption(string optionNumber)
		{
			// Bluetooth LE sub-options are only honoured when the base Bluetooth Tx license was
			// found earlier.
			if (!BluetoothTxMeasurementsOptionOn)
			{
				return;
			}

			switch (optionNumber)
			{
				case "001":
					BluetoothLowEnergyDataLengthExtensionOn = true;
					break;
				case "002":
					BluetoothLowEnergy2LEOn = true;
					break;
				case "003":
					BluetoothLowEnergyLongRangeOn = true;
					break;
				case "004":
					BluetoothLowEnergyCTEOn = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Gets the waveform software options.
		/// </summary>
		/// <param name="softwareId">The software id.</param>
		/// <param name="optionNumber">The option number.</param>
		private void GetWaveformSoftwareOption(string softwareId, string optionNumber)
		{
			switch (softwareId)
			{
				case "040":
					GetBluetoothWaveformSoftwareOption(optionNumber);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Gets the bluetooth waveform software options.
		/// </summary>
		/// <param name="optionNumber">The option number.</param>
		private void GetBluetoothWaveformSoftwareOption(string optionNumber)
		{
			// Waveform sub-options need the base Bluetooth waveform license, which
			// GetWaveformLicenses sets earlier.
			if (!BluetoothWaveformEnabled)
			{
				return;
			}

			switch (optionNumber)
			{
				case "001":
					BluetoothLowEnergyDataLengthExtensionWaveformOn = true;
					break;
				case "002":
					BluetoothLowEnergy2LEWaveformOn = true;
					break;
				case "003":
					BluetoothLowEnergyLongRangeWaveformOn = true;
					break;
				case "004":
					BluetoothLowEnergyCTEWaveformOn = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Gets the hardware options.
		/// </summary>
		/// <param name="systemInfo">The system info.</param>
		private void GetHardwareOptions(SystemInfo systemInfo)
		{
			// Model "MU887002A" always reports the 6 GHz hardware option without checking the
			// hardware option list.
			if (mt8870xSrw != null && mt8870xSrw.GetModel2() == "MU887002A")
			{
				Hardware6GHzOptionOn = true;
				return;
			}

			foreach (HardwareOptionInfo hardwareOption in systemInfo.HardwareOptions)
			{
				// Any one of these option numbers turns the flag on. Nothing here turns it off
				// again.
				if (hardwareOption.Number == "001" || hardwareOption.Number == "101" || hardwareOption.Number == "201" ||
					hardwareOption.Number == "007" || hardwareOption.Number == "107" || hardwareOption.Number == "207" ||
					hardwareOption.Number == "307")

				{
					Hardware6GHzOptionOn = true;
				}
			}
		}
		#region Waveform Generation enable
		/// <summary>
		/// Gets the waveform licenses.
		/// </summary>
		/// <param name="mainframeInfo">The mainframe info.</param>
		private void GetWaveformLicenses(MainframeInfo mainframeInfo)
		{
			// Get waveform licenses
			Regex waveformLicenseRegex = new Regex(@"^MV887(?<MeasurementType>\d{3})A.*");
			Match match;

			// Iterate through the installed waveform licenses
			foreach (SGWaveLicenseInfo installedLicense in mainframeInfo.SGWaveLicenses)
			{
				match = waveformLicenseRegex.Match(installedLicense.Model);

				if (match.Success)
				{
					switch (match.Groups["MeasurementType"].Value)
					{
						case "030":
							Wlan80211agbnWaveformEnabled = true;
							break;

						case "031":
							Wlan80211acWaveformEnabled = true;
							break;

						case "033":
							Wlan80211axWaveformEnabled = true;
							break;

						case "034":
							Wlan80211beWaveformEnabled = true;
							break;

						case "032":
							Wlan80211pWaveformEnabled = true;
							break;

						case "040":
							BluetoothWaveformEnabled = true;
							break;

						default:
							break;
					}
				}
			}
		}
		#endregion
		#endregion Option Detection
	}
}
