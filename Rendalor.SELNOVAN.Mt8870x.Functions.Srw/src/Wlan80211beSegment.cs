/*
 * Holds the settings of one 802.11be capture segment, adds its measurements, and moves those
 * settings between bound UI selectors and the driver's SRWireless configuration object. Most
 * setters store a value, set a per-setting dirty flag and raise change notifications. The PPDU
 * format, PPDU type and RU type setters also run Param_Hidden_Switch, which rewrites the
 * *_IsHidden_ flags that decide which selectors are shown. ApplySettings writes dirty or forced
 * values to the driver, gated by the option level that WlanSTATSRWVERS.OptionCheckTB_160MHz
 * reports, then clears the flags and calls ReadSettings. ReadSettings reads values back through
 * the same setters, picks selector layouts by option level and rebuilds the combined GI+LTF
 * choices from guard interval and LTF size. Full, Normal and TB views of PPDU type and MCS are
 * kept in step by enum casts inside their setters.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Defines the 802.11be capture segment with its settings and measurements,
    /// and notifies the bindings when a setting changes.
    /// </summary>
    [SegmentTypeInfo("WLAN SISO 802.11be", WirelessStandard.WLan_BE)]
	public class Wlan80211beSegment : Wlan80211xSegment, IWlan80211beConfig
	{
	    #region Private Fields

		/// <summary>
		/// Defaults applied by SetDefaultValues. The frequency goes to the inherited
		/// DefaultFrequencyMHz. The guard interval and PPDU type are written straight into fields,
		/// so applying them raises no notification and sets no dirty flag.
		/// </summary>
		const double Default80211beFrequencyMHz = 4920d;
		const Wlan80211beGuardInterval DefaultGuardInterval = Wlan80211beGuardInterval.Gi08us;
		const Wlan80211bePpduType DefaultPPDUType = Wlan80211bePpduType.Ppdu80MHz;

		/// <summary>
		/// Starting RU type for each bandwidth. SetDefaultValues assigns these through the RuType
		/// setters, so each one that changes the stored value also runs Param_Hidden_Switch.
		/// </summary>
		const Wlan80211beRuType320MHz DefaultRUType320 = Wlan80211beRuType320MHz.RU26toneRU;
		const Wlan80211beRuType160MHz DefaultRUType160 = Wlan80211beRuType160MHz.RU26toneRU;
		const Wlan80211beRuType80MHz DefaultRUType80   = Wlan80211beRuType80MHz.RU26toneRU;
		const Wlan80211beRuType40MHz DefaultRUType40   = Wlan80211beRuType40MHz.RU26toneRU;
		const Wlan80211beRuType20MHz DefaultRUType20   = Wlan80211beRuType20MHz.RU26toneRU;

		/// <summary>
		/// Starting RU index for each width list and for each of the fifteen 320 MHz lists.
		/// SetDefaultValues assigns them through their setters, and each setter marks its list
		/// dirty when it changes the stored value.
		/// </summary>
		const Wlan80211beRUAllocation20 DefaultRUAllocation20       = Wlan80211beRUAllocation20.RUAllocation1;
		const Wlan80211beRUAllocation40 DefaultRUAllocation40       = Wlan80211beRUAllocation40.RUAllocation1;
		const Wlan80211beRUAllocation80 DefaultRUAllocation80       = Wlan80211beRUAllocation80.RUAllocation1;
		const Wlan80211beRUAllocation160 DefaultRUAllocation160     = Wlan80211beRUAllocation160.RUAllocation1;
		const Wlan80211beRUAllocation320Type1 DefaultRUAllocation320Type1   = Wlan80211beRUAllocation320Type1.RUAllocation1;
		const Wlan80211beRUAllocation320Type2 DefaultRUAllocation320Type2   = Wlan80211beRUAllocation320Type2.RUAllocation1;
		const Wlan80211beRUAllocation320Type3 DefaultRUAllocation320Type3   = Wlan80211beRUAllocation320Type3.RUAllocation1;
		const Wlan80211beRUAllocation320Type4 DefaultRUAllocation320Type4   = Wlan80211beRUAllocation320Type4.RUAllocation1;
		const Wlan80211beRUAllocation320Type5 DefaultRUAllocation320Type5   = Wlan80211beRUAllocation320Type5.RUAllocation1;
		const Wlan80211beRUAllocation320Type6 DefaultRUAllocation320Type6   = Wlan80211beRUAllocation320Type6.RUAllocation1;
		const Wlan80211beRUAllocation320Type7 DefaultRUAllocation320Type7   = Wlan80211beRUAllocation320Type7.RUAllocation1;
		/// <summary>
		/// Unlike every other RU index default here, the Type8 list starts at its second entry
		/// rather than its first.
		/// </summary>
		const Wlan80211beRUAllocation320Type8 DefaultRUAllocation320Type8   = Wlan80211beRUAllocation320Type8.RUAllocation2;
		const Wlan80211beRUAllocation320Type9 DefaultRUAllocation320Type9   = Wlan80211beRUAllocation320Type9.RUAllocation1;
		const Wlan80211beRUAllocation320Type10 DefaultRUAllocation320Type10 = Wlan80211beRUAllocation320Type10.RUAllocation1;
		const Wlan80211beRUAllocation320Type11 DefaultRUAllocation320Type11 = Wlan80211beRUAllocation320Type11.RUAllocation1;
		const Wlan80211beRUAllocation320Type12 DefaultRUAllocation320Type12 = Wlan80211beRUAllocation320Type12.RUAllocation1;
		const Wlan80211beRUAllocation320Type13 DefaultRUAllocation320Type13 = Wlan80211beRUAllocation320Type13.RUAllocation1;
		const Wlan80211beRUAllocation320Type14 DefaultRUAllocation320Type14 = Wlan80211beRUAllocation320Type14.RUAllocation1;
		const Wlan80211beRUAllocation320Type15 DefaultRUAllocation320Type15 = Wlan80211beRUAllocation320Type15.RUAllocation1;

		/// <summary>
		/// SetDefaultValues writes this format straight to ppduFormat before any RU type setter
		/// runs. The visibility passes those setters trigger during construction therefore take the
		/// branch that hides every RU selector.
		/// </summary>
		const Wlan80211bePpduFormat DefaultPPDUFormat = Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
		const Wlan80211beLtfSize DefaultLtfSize = Wlan80211beLtfSize.LtfSizeX1;
		const Wlan80211beGI_LtfSize DefaultGI_LtfSize = Wlan80211beGI_LtfSize.Gi32_LtfSize4x;

		/// <summary>
		/// Starting value for the TB GI+LTF selector. SetDefaultValues assigns it through the
		/// GI_LtfSizeTB setter, so a change raises all three GI+LTF notifications.
		/// </summary>
		const Wlan80211beTBGI_LtfSize DefaultTBGI_LtfSize = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;

		/// <summary>
		/// The default MCS is written to mcsIndex directly with no notification, so
		/// PropertyChangedHandler does not run for it.
		/// </summary>
		const Wlan80211beMcsIndex DefaultMCSIndex = Wlan80211beMcsIndex.Mcs8;
		/// <summary>
		/// Starting EHT-SIG symbol count, assigned through the NumberOfSymbols setter. It sits
		/// exactly on NumberOfSymbolsLowerLimit.
		/// </summary>
		const int DefaultNumberOfSymbols = 1;

		/// <summary>
		/// Bounds that ValidateNumberOfSymbols passes to ValidateSetting, upper limit first. The
		/// NumberOfSymbols setter itself accepts any int, so these are checked only when a binding
		/// queries the indexer.
		/// </summary>
		const int NumberOfSymbolsUpperLimit = 32;
		const int NumberOfSymbolsLowerLimit = 1;

		/// <summary>
		/// Bounds that ValidateRUAllocation passes for the MU allocation slots. The integers
		/// ReadSettings parses from the instrument reply go through the setters, which store them
		/// without this check.
		/// </summary>
		const int RUAllocationUpperLimit = 255;
		const int RUAllocationLowerLimit = 0;

		/// <summary>
		/// Defaults for the Normal and TB PPDU type views. They are written directly to their
		/// fields next to ppduType, so all three views start at the same width without any cast.
		/// </summary>
		const Wlan80211bePpduTypeNormal DefaultPPDUTypeNormal = Wlan80211bePpduTypeNormal.Ppdu80MHz;
		const Wlan80211bePpduTypeTB DefaultPPDUTypeTB= Wlan80211bePpduTypeTB.Ppdu80MHz;

		/// <summary>
		/// Length of the MU MCS table. It is the size beMUMcsIndex is allocated with, the number of
		/// entries SetDefaultValues fills and the count ReadSettings copies from the driver result.
		/// </summary>
		const int ruNum = 148;

		/// <summary>
		/// Canonical PPDU bandwidth. The Normal and TB views further down are copies kept in step
		/// by casts in each of the three PPDU type setters. Param_Hidden_Switch and the MU
		/// allocation code in ReadSettings and ApplySettings branch on this value for bandwidth.
		/// </summary>
		Wlan80211bePpduType ppduType;
		Wlan80211beRuType320MHz ruType320;
		Wlan80211beRuType160MHz ruType160;
		Wlan80211beRuType80MHz ruType80;
		Wlan80211beRuType40MHz ruType40;
		Wlan80211beRuType20MHz ruType20;

		bool ruTypeUpdated;

		/// <summary>
		/// Visibility flags for the RU type selectors, one per bandwidth. Like the other *IsHidden
		/// fields they start true. Param_Hidden_Switch changes them through the private setters.
		/// </summary>
		bool ruType320IsHidden = true;
		bool ruType160IsHidden = true;
		bool ruType80IsHidden = true;
		bool ruType40IsHidden = true;
		bool ruType20IsHidden = true;


		/// <summary>
		/// Dirty flag shared by all three PPDU type setters. ApplySettings then sends whichever
		/// view the visible bandwidth selector shows.
		/// </summary>
		bool ppduTypeUpdated;
		bool ppduTypeIsHidden = true;
		
		bool ppduTypeNormalIsHidden = true;
		bool ppduTypeTBIsHidden = true;

		/// <summary>
		/// Set by the EvmLimitsMode setter. ApplySettings acts on it only at option level 20050 and
		/// above.
		/// </summary>
		bool evmLimitsModeUpdated;

		/// <summary>
		/// Restricted views of ppduType. The cast into ppduTypeNormal is skipped for 160 and 320
		/// MHz, and the cast into ppduTypeTB for 320 MHz, so either can hold an older width than
		/// ppduType.
		/// </summary>
		Wlan80211bePpduTypeNormal ppduTypeNormal;
		Wlan80211bePpduTypeTB ppduTypeTB;

		/// <summary>
		/// Current PPDU format. Param_Hidden_Switch picks its Normal branch or its TB/MU branch
		/// from this value, and ApplySettings uses it to pick which GI+LTF selector to split back
		/// into guard interval and LTF size.
		/// </summary>
		Wlan80211bePpduFormat ppduFormat;
		/// <summary>
		/// Format recorded at the end of the previous Param_Hidden_Switch pass. It lets that method
		/// tell that the segment has just been in TB format.
		/// </summary>
		Wlan80211bePpduFormat previousPpduFormat;
		bool ppduFormatUpdated;
		bool ppduFormatIsHidden = true;
		bool ppduFormatNormalIsHidden = true;
		bool ppduFormatTBIsHidden = true;
		Wlan80211bePpduFormatNormal ppduFormatNormal;
		Wlan80211bePpduFormatTB ppduFormatTB;

		//For v3.3
		Wlan80211beEvmLimitsMode Default_EvmLimitsMode;
		/// <summary>
		/// Stored EVM limits mode. SetDefaultValues copies Default_EvmLimitsMode into it, and
		/// ReadSettings overwrites it through the setter.
		/// </summary>
		Wlan80211beEvmLimitsMode evmLimitsMode;
		bool EvmLimitsModeIsHidden = true;

		/// <summary>
		/// Combined GI+LTF choice for Normal format. Of GI_LtfSize, GI_LtfSizeTB and GI_LtfSizeMU,
		/// only the first lacks XmlIgnore, and only this backing field lacks NonSerialized.
		/// </summary>
		Wlan80211beGI_LtfSize giLtfSize;
		[NonSerialized]
		Wlan80211beTBGI_LtfSize giLtfSizeTB; //PPDU Format TB
		[NonSerialized]
		Wlan80211beMUGI_LtfSize giLtfSizeMU; //PPDU Format MU

		bool GI_LtfSizeTBIsHidden = true;
		bool GI_LtfSizeMUIsHidden = true;
		bool GI_LtfSizeIsHidden = true;


		/// <summary>
		/// Each width list and each 320 MHz list has a value, a dirty flag and a visibility flag.
		/// ApplySettings sends the 20, 40, 80 and 160 MHz values, each paired with the RU type of
		/// the same width.
		/// </summary>
		Wlan80211beRUAllocation20 ruAllocation20;
		bool ruAllocation20Updated;
		bool RUAllocation20IsHidden = true;

		Wlan80211beRUAllocation40 ruAllocation40;
		bool ruAllocation40Updated;
		bool RUAllocation40IsHidden = true;

		Wlan80211beRUAllocation80 ruAllocation80;
		bool ruAllocation80Updated;
		bool RUAllocation80IsHidden = true;

		Wlan80211beRUAllocation160 ruAllocation160;
		bool ruAllocation160Updated;
		bool RUAllocation160IsHidden = true;

		/// <summary>
		/// Fifteen 320 MHz RU index lists, one per RU type. At 320 MHz in TB or MU format,
		/// Param_Hidden_Switch shows only the list that matches ruType320.
		/// </summary>
		Wlan80211beRUAllocation320Type1 ruAllocation320Type1;
		bool ruAllocation320Type1Updated;
		bool RUAllocation320Type1IsHidden = true;

		Wlan80211beRUAllocation320Type2 ruAllocation320Type2;
		bool ruAllocation320Type2Updated;
		bool RUAllocation320Type2IsHidden = true;

		Wlan80211beRUAllocation320Type3 ruAllocation320Type3;
		bool ruAllocation320Type3Updated;
		bool RUAllocation320Type3IsHidden = true;

		Wlan80211beRUAllocation320Type4 ruAllocation320Type4;
		bool ruAllocation320Type4Updated;
		bool RUAllocation320Type4IsHidden = true;

		Wlan80211beRUAllocation320Type5 ruAllocation320Type5;
		bool ruAllocation320Type5Updated;
		bool RUAllocation320Type5IsHidden = true;

		Wlan80211beRUAllocation320Type6 ruAllocation320Type6;
		bool ruAllocation320Type6Updated;
		bool RUAllocation320Type6IsHidden = true;

		Wlan80211beRUAllocation320Type7 ruAllocation320Type7;
		bool ruAllocation320Type7Updated;
		bool RUAllocation320Type7IsHidden = true;

		Wlan80211beRUAllocation320Type8 ruAllocation320Type8;
		bool ruAllocation320Type8Updated;
		bool RUAllocation320Type8IsHidden = true;

		Wlan80211beRUAllocation320Type9 ruAllocation320Type9;
		bool ruAllocation320Type9Updated;
		bool RUAllocation320Type9IsHidden = true;

		Wlan80211beRUAllocation320Type10 ruAllocation320Type10;
		bool ruAllocation320Type10Updated;
		bool RUAllocation320Type10IsHidden = true;

		Wlan80211beRUAllocation320Type11 ruAllocation320Type11;
		bool ruAllocation320Type11Updated;
		bool RUAllocation320Type11IsHidden = true;

		Wlan80211beRUAllocation320Type12 ruAllocation320Type12;
		bool ruAllocation320Type12Updated;
		bool RUAllocation320Type12IsHidden = true;

		Wlan80211beRUAllocation320Type13 ruAllocation320Type13;
		bool ruAllocation320Type13Updated;
		bool RUAllocation320Type13IsHidden = true;

		Wlan80211beRUAllocation320Type14 ruAllocation320Type14;
		bool ruAllocation320Type14Updated;
		bool RUAllocation320Type14IsHidden = true;

		Wlan80211beRUAllocation320Type15 ruAllocation320Type15;
		bool ruAllocation320Type15Updated;
		bool RUAllocation320Type15IsHidden = true;

		bool ruAllocationSideUpdated;
		bool RUAllocationSideIsHidden = true;


		/// <summary>
		/// Two views of one MCS choice. mcsIndex holds the full index. mcsIndexNormal holds the
		/// same number when it fits the normal list, and Mcs8 otherwise.
		/// </summary>
		Wlan80211beMcsIndex mcsIndex;
		Wlan80211beMcsIndexNormal mcsIndexNormal;
		bool mcsIndexUpdated;
		bool mcsIndexIsHidden = true;
		bool numberOfSymbolsIsHidden = true;

		bool mcsIndexNormalIsHidden = true;

		/// <summary>
		/// EHT-SIG symbol count. The indexer validates it, and it is exchanged with the driver's
		/// MU2.ESLength at option level 20070 and above.
		/// </summary>
		int numberOfSymbols;
		bool numberOfSymbolsUpdated;

		/// <summary>
		/// Sixteen MU RU allocation slots. ReadSettings fills them in reply order. ApplySettings
		/// sends them from slot 1 upward, so slot n goes out only when the bandwidth covers at
		/// least n values.
		/// </summary>
		int ruAllocation1;
		int ruAllocation2;
		int ruAllocation3;
		int ruAllocation4;
		int ruAllocation5;
		int ruAllocation6;
		int ruAllocation7;
		int ruAllocation8;
		int ruAllocation9;
		int ruAllocation10;
		int ruAllocation11;
		int ruAllocation12;
		int ruAllocation13;
		int ruAllocation14;
		int ruAllocation15;
		int ruAllocation16;

		/// <summary>
		/// One dirty flag per slot. ApplySettings resends the whole width-dependent set when any
		/// one of the sixteen is set. For example, at option level 20070 or above, changing slot 9
		/// at 40 MHz still sends slots 1 and 2.
		/// </summary>
		bool ruAllocation1Updated;
		bool ruAllocation2Updated;
		bool ruAllocation3Updated;
		bool ruAllocation4Updated;
		bool ruAllocation5Updated;
		bool ruAllocation6Updated;
		bool ruAllocation7Updated;
		bool ruAllocation8Updated;
		bool ruAllocation9Updated;
		bool ruAllocation10Updated;
		bool ruAllocation11Updated;
		bool ruAllocation12Updated;
		bool ruAllocation13Updated;
		bool ruAllocation14Updated;
		bool ruAllocation15Updated;
		bool ruAllocation16Updated;

		bool ruAllocation1IsHidden = true;	
		bool ruAllocation2IsHidden = true;	
		bool ruAllocation3IsHidden = true;	
		bool ruAllocation4IsHidden = true;	
		bool ruAllocation5IsHidden = true;	
		bool ruAllocation6IsHidden = true;	
		bool ruAllocation7IsHidden = true;	
		bool ruAllocation8IsHidden = true;	
		bool ruAllocation9IsHidden = true;	
		bool ruAllocation10IsHidden = true;	
		bool ruAllocation11IsHidden = true;	
		bool ruAllocation12IsHidden = true;	
		bool ruAllocation13IsHidden = true;	
		bool ruAllocation14IsHidden = true;	
		bool ruAllocation15IsHidden = true;	
		bool ruAllocation16IsHidden = true;	

		public bool beMUMcsIndexChanged;
		
		/// <summary>
		/// Created with ruNum entries by the field initializer, before either constructor body
		/// runs, so SetDefaultValues can fill it. ReadSettings copies into this same array rather
		/// than replacing it, so a reference obtained earlier through BeMUMcsIndex sees later
		/// read-backs.
		/// </summary>
		Wlan80211beMUMcsIndex[] beMUMcsIndex = new Wlan80211beMUMcsIndex[ruNum];


		bool disposed;

		Mt8870xSrw mt8870xSrw;

		#endregion Private Fields

		#region Public Fields
		/// <summary>
		/// Public fields, not properties, so assigning them raises no notification and sets no
		/// dirty flag. ReadSettings writes GuardInterval and LtfSize from the driver. ApplySettings
		/// never sends them as they are; it derives the guard interval and LTF size it writes from
		/// the GI+LTF selectors.
		/// </summary>
		public Wlan80211beGuardInterval GuardInterval;
		public Wlan80211beLtfSize LtfSize;
		/// <summary>
		/// TB LTF size. GI_LtfSizeTB_LtfSizeTB reads it to choose a TB GI+LTF value.
		/// </summary>
		public Wlan80211beLtfSize LtfSizeTB;
		#endregion Public Fields

		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the Wlan11beSegment class.
		/// Default Constructor is required for copy-paste operation in Scenario Editor.
		/// </summary>
		public Wlan80211beSegment()
		{
			// The default constructor registers the handler and sets defaults. It never sets
			// mt8870xSrw and adds no measurements.
			PropertyChanged += PropertyChangedHandler;
			ResetSettingsChangedFlags();
			SetDefaultValues();
		}

		/// <summary>
		/// Initializes a new instance of the _11be class.
		/// </summary>
		public Wlan80211beSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
			: base(mt8870xSrw, mt8870xOptions, container)
		{
            // Measurements are added in this order, each built with the same driver and this
            // segment. The unused tone measurement added here is the one
            // UnusedToneErrorCheck_And_Add looks for.
            AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
			AddMeasurement(new Wlan80211beEvmMeasurement(mt8870xSrw, this));
			AddMeasurement(new Wlan80211beAdvancedEvmMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));					
			AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanHeaderAnalysisMeasurement(mt8870xSrw, this));
			AddMeasurement(new Wlan80211beAdvancedUnusedToneMeasurement(mt8870xSrw, this));

			AddMeasurement(new WlanOfdmEvmVsRUMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmPowerVsRUMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmIqAmplitudeImbalanceVsRUMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmIqPhaseImbalanceVsRUMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmEvmVsRUVsSymbolMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmDisplayResultVsRUMeasurement(mt8870xSrw, this));
			AddMeasurement(new WlanOfdmIqConstellationVsRUMeasurement(mt8870xSrw, this));


			// initialize the first time
			PropertyChanged += PropertyChangedHandler;
			// The base constructor has already run, so the defaults applied next overwrite any
			// matching base values, such as DefaultFrequencyMHz.
			ResetSettingsChangedFlags();
			SetDefaultValues();


			this.mt8870xSrw = mt8870xSrw;
		}
		#endregion Constructors
		#region Public Properties
		/// <summary>
		/// Main PPDU format selector. A changed value marks the format dirty, notifies bindings and
		/// reruns Param_Hidden_Switch, so switching between Normal and TB or MU swaps the RU,
		/// GI+LTF and PPDU type selectors at once. Assigning the current value does nothing, not
		/// even the visibility pass.
		/// </summary>
		[ReNaming(DisplayedText = "PPDU Format")]
		public Wlan80211bePpduFormat PpduFormat
		{
			get { 
				return ppduFormat;
			}

			set
			{
				if (ppduFormat != value)
				{
					ppduFormat = value;
					ppduFormatUpdated = true;
					OnPropertyChanged(() => PpduFormat);
					Param_Hidden_Switch();
				}
			}
		}

		/// <summary>
		/// Every *_IsHidden_ property in this class follows this pattern. The getter returns the
		/// field, the private setter raises a notification only when the value actually changes,
		/// and XmlIgnore keeps the flag out of XML serialization. Only code in this class can
		/// change visibility.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
        public bool PpduFormat_IsHidden_
		{
			get 
			{ 
				return ppduFormatIsHidden; 
			}
			private set
			{
				if (value != ppduFormatIsHidden)
				{
					ppduFormatIsHidden = value;
					OnPropertyChanged(() => PpduFormat_IsHidden_);
				}
			}
		}

        /// <summary>
        /// Only ReadSettings sets this flag and the TB format flag further down.
        /// Param_Hidden_Switch leaves both alone.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduFormatNormal_IsHidden_
        {
            get
            {
                return ppduFormatNormalIsHidden;
            }
            private set
            {
                if (value != ppduFormatNormalIsHidden)
                {
                    ppduFormatNormalIsHidden = value;
                    OnPropertyChanged(() => PpduFormatNormal_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "PPDU Format")]
        public Wlan80211bePpduFormatNormal PpduFormatNormal
        {
            get
            {
                return ppduFormatNormal;
            }

            set
            {
                if (ppduFormatNormal != value)
                {
                    ppduFormatNormal = value;
                    ppduFormatUpdated = true;
                    OnPropertyChanged(() => PpduFormat);
                    OnPropertyChanged(() => ppduFormatNormal);
                    Param_Hidden_Switch();
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduFormatTB_IsHidden_
        {
            get
            {
                return ppduFormatTBIsHidden;
            }
            private set
            {
                if (value != ppduFormatTBIsHidden)
                {
                    ppduFormatTBIsHidden = value;
                    OnPropertyChanged(() => PpduFormatTB_IsHidden_);
                }
            }
        }

        /// <summary>
        /// TB-restricted format selector. It writes through to ppduFormat before the visibility
        /// pass, so choosing a value here changes the layout as setting PpduFormat would, and
        /// ApplySettings sends that shared ppduFormat.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Format")]
        public Wlan80211bePpduFormatTB PpduFormatTB
        {
            get
            {
                return ppduFormatTB;
            }

            set
            {
                if (ppduFormatTB != value)
                {
                    ppduFormatTB = value;
                    // The TB format value is carried into the general format by a numeric enum
                    // cast. This relies on the two enums sharing underlying values.
                    ppduFormat = (Wlan80211bePpduFormat)value;
					ppduFormatUpdated = true;
					OnPropertyChanged(() => PpduFormat);
					OnPropertyChanged(() => ppduFormatTB);
					Param_Hidden_Switch();
                }
            }
        }

        /// <summary>
        /// Full PPDU bandwidth list, and the value ApplySettings sends when the TB list is hidden.
        /// The PpduType notification is raised before ppduTypeTB and ppduTypeNormal are updated, so
        /// a listener that reads the restricted views while handling it sees their old values.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Type")]
		public Wlan80211bePpduType PpduType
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
					OnPropertyChanged(() => PpduType);
					// EHT320 has no TB or Normal counterpart, so those values are left unchanged.
					// EHT160 additionally has no Normal counterpart.
					if (PpduType != Wlan80211bePpduType.Ppdu320MHz)
					{
						ppduTypeTB = (Wlan80211bePpduTypeTB)ppduType;
						OnPropertyChanged(() => ppduTypeTB);

						if (PpduType != Wlan80211bePpduType.Ppdu160MHz)
						{
						    ppduTypeNormal = (Wlan80211bePpduTypeNormal)ppduType;
						    OnPropertyChanged(() => PpduTypeNormal);
						}
					}						
					// The visibility pass runs after every copy, so it sees the final ppduType. At
					// 320 MHz it also picks the RU index list from ruType320.
					Param_Hidden_Switch();
				}
			}
		}

        /// <summary>
        /// Normal-list bandwidth selector. Every value it takes is cast unchanged into both
        /// ppduType and ppduTypeTB, and the visibility pass runs once afterwards.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Type")]
        public Wlan80211bePpduTypeNormal PpduTypeNormal
        {
            get
            {
                return ppduTypeNormal;
            }

            set
            {
                if (ppduTypeNormal != value)
                {
                    ppduTypeNormal = value;
                    ppduTypeUpdated = true;
                    ppduType = (Wlan80211bePpduType)ppduTypeNormal;
					ppduTypeTB = (Wlan80211bePpduTypeTB)ppduTypeNormal;

					OnPropertyChanged(() => PpduType);
					OnPropertyChanged(() => PpduTypeNormal);
					OnPropertyChanged(() => ppduTypeTB);

					Param_Hidden_Switch();
                }
            }
        }

        /// <summary>
        /// TB-restricted bandwidth selector, sent by ApplySettings whenever its list is visible. It
        /// always writes ppduType, and writes ppduTypeNormal for every width except Ppdu160MHz.
        /// Given matching enum numbering, choosing Ppdu80MHz here makes all three views 80 MHz.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Type")]
        public Wlan80211bePpduTypeTB PpduTypeTB
        {
            get
            {
                return ppduTypeTB;
            }

            set
            {
                if (ppduTypeTB != value)
                {
                    ppduTypeTB = value;
                    ppduTypeUpdated = true;
                    OnPropertyChanged(() => ppduTypeTB);

                    ppduType = (Wlan80211bePpduType)ppduTypeTB;
					OnPropertyChanged(() => PpduType);

                    if (ppduTypeTB != Wlan80211bePpduTypeTB.Ppdu160MHz)
                    {
						ppduTypeNormal = (Wlan80211bePpduTypeNormal)ppduTypeTB;
						OnPropertyChanged(() => PpduTypeNormal);
					}
                    Param_Hidden_Switch();
                }
            }
        }

        /// <summary>
        /// Shows the full bandwidth list. ReadSettings sets it by option level, and
        /// Param_Hidden_Switch trades it with the TB list. Entering TB or MU format hides it and
        /// shows the TB list when it was visible. Returning to Normal reverses that when the TB
        /// list was the one showing.
        /// </summary>
        [DoNotDisplay]
		[XmlIgnore]
		public bool PpduType_IsHidden_
		{
			get
			{
				return ppduTypeIsHidden;
			}
			private set
			{
				if (value != ppduTypeIsHidden)
				{
					ppduTypeIsHidden = value;
					OnPropertyChanged(() => PpduType_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Only ReadSettings changes this flag, and bePpduTypeNormalIsHidden exposes it read-only.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool PpduTypeNormal_IsHidden_
		{
			get
			{
				return ppduTypeNormalIsHidden;
			}
			private set
			{
				if (value != ppduTypeNormalIsHidden)
				{
					ppduTypeNormalIsHidden = value;
					OnPropertyChanged(() => PpduTypeNormal_IsHidden_);
				}
			}
		}

        /// <summary>
        /// Shows the TB bandwidth list. ApplySettings reads this flag to decide what it writes:
        /// when the flag is false the TB view's value goes to the driver, otherwise ppduType does.
        /// This visibility therefore affects what is sent, not only what is shown.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduTypeTB_IsHidden_
		{
			get
			{
				return ppduTypeTBIsHidden;
			}
			private set
			{
				if (value != ppduTypeTBIsHidden)
				{
					ppduTypeTBIsHidden = value;
					OnPropertyChanged(() => PpduTypeTB_IsHidden_);
				}
			}
		}

		/// <summary>
		/// RU type for 320 MHz. A change reruns the visibility pass because, at 320 MHz in TB or MU
		/// format, this value picks which one of the fifteen RU index lists is shown. For example,
		/// RU106toneRU shows the Type3 list.
		/// </summary>
		[ReNaming(DisplayedText = "RU Type")] 
		public Wlan80211beRuType320MHz RuType320
		{
			get
			{
				return ruType320;
			}

			set
			{
				if (ruType320 != value)
				{
					ruType320 = value;
					ruTypeUpdated = true;									
					OnPropertyChanged(() => RuType320);
					Param_Hidden_Switch();
                }
			}
		}

		/// <summary>
		/// Param_Hidden_Switch shows this only in TB or MU format at 320 MHz. The other RU type
		/// flags follow the same rule for their own widths.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool RuType320_IsHidden_
		{
			get
			{
				return ruType320IsHidden;
			}
			private set
			{
				if (value != ruType320IsHidden)
				{
					ruType320IsHidden = value;
					OnPropertyChanged(() => RuType320_IsHidden_);
				}
			}
		}

		/// <summary>
		/// RU type for 160 MHz. ApplySettings sends it together with RUAllocation160 as one pair,
		/// and ReadSettings sets it from the size field of the 160 MHz reply. The visibility pass
		/// it triggers reads no RU type below 320 MHz, so for these widths the call only reasserts
		/// the width-based layout.
		/// </summary>
		[ReNaming(DisplayedText="RU Type")] 
		public Wlan80211beRuType160MHz RuType160
		{
			get
			{
				return ruType160;
			}

			set
			{
				if (ruType160 != value)
				{
					ruType160 = value;
					ruTypeUpdated = true;					
					OnPropertyChanged(() => RuType160);
					Param_Hidden_Switch();
                }
			}
		}
		[XmlIgnore]
		[DoNotDisplay]
		public bool RuType160_IsHidden_
		{
			get
			{
				return ruType160IsHidden;
			}
			private set
			{
				if (value != ruType160IsHidden)
				{
					ruType160IsHidden = value;
					OnPropertyChanged(() => RuType160_IsHidden_);
				}
			}
		}

		/// <summary>
		/// RU type for 80 MHz. It is sent paired with RUAllocation80 and read back from the 80 MHz
		/// query.
		/// </summary>
		[ReNaming(DisplayedText = "RU Type")] 
		public Wlan80211beRuType80MHz RuType80
		{
			get
			{
				return ruType80;
			}

			set
			{
				if (ruType80 != value)
				{
					ruType80 = value;
					ruTypeUpdated = true;					
					OnPropertyChanged(() => RuType80);
					Param_Hidden_Switch();
                }
			}
		}
		[DoNotDisplay]
		[XmlIgnore]
		public bool RuType80_IsHidden_
		{
			get
			{
				return ruType80IsHidden;
			}
			private set
			{
				if (value != ruType80IsHidden)
				{
					ruType80IsHidden = value;
					OnPropertyChanged(() => RuType80_IsHidden_);
				}
			}
		}

		/// <summary>
		/// RU type for 40 MHz. It is sent paired with RUAllocation40 and read back from the 40 MHz
		/// query.
		/// </summary>
		[ReNaming(DisplayedText = "RU Type")] 
		public Wlan80211beRuType40MHz RuType40
		{
			get
			{
				return ruType40;
			}

			set
			{
				if (ruType40 != value)
				{
					ruType40 = value;
					ruTypeUpdated = true;					
					OnPropertyChanged(() => RuType40);
					Param_Hidden_Switch();
                }
			}
		}
		[DoNotDisplay]
		[XmlIgnore]
		public bool RuType40_IsHidden_
		{
			get
			{
				return ruType40IsHidden;
			}
			private set
			{
				if (value != ruType40IsHidden)
				{
					ruType40IsHidden = value;
					OnPropertyChanged(() => RuType40_IsHidden_);
				}
			}
		}

		/// <summary>
		/// RU type for 20 MHz. It is sent paired with RUAllocation20 and read back from the 20 MHz
		/// query.
		/// </summary>
		[ReNaming(DisplayedText = "RU Type")] 
		public Wlan80211beRuType20MHz RuType20
		{
			get
			{
				return ruType20;
			}

			set
			{
				if (ruType20 != value)
				{
					ruType20 = value;
					ruTypeUpdated = true;					
					OnPropertyChanged(() => RuType20);
					Param_Hidden_Switch();
                }
			}
		}
		[XmlIgnore]
		[DoNotDisplay]
		public bool RuType20_IsHidden_
		{
			get
			{
				return ruType20IsHidden;
			}
			private set
			{
				if (value != ruType20IsHidden)
				{
					ruType20IsHidden = value;
					OnPropertyChanged(() => RuType20_IsHidden_);
				}
			}
		}

        /// <summary>
        /// Shown only in TB or MU format at 20 MHz. The 40, 80 and 160 MHz list flags follow the
        /// same pattern for their widths, and Normal format hides all of them.
        /// </summary>
        [XmlIgnore]
		[DoNotDisplay]
		public bool RUAllocation20_IsHidden_
		{
			get
			{
				return RUAllocation20IsHidden;
			}
			private set
			{
				if (value != RUAllocation20IsHidden)
				{
					RUAllocation20IsHidden = value;
					OnPropertyChanged(() => RUAllocation20_IsHidden_);
				}
			}
		}

        /// <summary>
        /// RU index at 20 MHz. A change raises notifications for all four width lists and the 320
        /// MHz Type1 list, so every one of those bound selectors refreshes even though at most one
        /// is visible. It does not run the visibility pass.
        /// </summary>
        [ReNaming(DisplayedText = "RU Index")] 
		public Wlan80211beRUAllocation20 RUAllocation20
		{
			get
			{
				return ruAllocation20;
			}

			set
			{
				if (ruAllocation20 != value)
				{
					ruAllocation20 = value;
					ruAllocation20Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type1);
                }
			}
		}

		[DoNotDisplay]
		[XmlIgnore]
		public bool RUAllocation40_IsHidden_
		{
			get
			{
				return RUAllocation40IsHidden;
			}
			private set
			{
				if (value != RUAllocation40IsHidden)
				{
					RUAllocation40IsHidden = value;
					OnPropertyChanged(() => RUAllocation40_IsHidden_);
				}
			}
		}

        /// <summary>
        /// Raises the same notification set as RUAllocation20. ApplySettings sends it, paired with
        /// RuType40, when its flag is set or the apply is forced.
        /// </summary>
        [ReNaming(DisplayedText = "RU Index")] 
        public Wlan80211beRUAllocation40 RUAllocation40
		{
			get
			{
				return ruAllocation40;
			}

			set
			{		
				if (ruAllocation40 != value)
				{
					ruAllocation40 = value;
					ruAllocation40Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type1);
				}
			}
		}

		[DoNotDisplay]
		[XmlIgnore]
		public bool RUAllocation80_IsHidden_
		{
			get
			{
				return RUAllocation80IsHidden;
			}
			private set
			{
				if (value != RUAllocation80IsHidden)
				{
					RUAllocation80IsHidden = value;
					OnPropertyChanged(() => RUAllocation80_IsHidden_);
				}
			}
		}

        /// <summary>
        /// Raises the same notification set as RUAllocation20. ApplySettings sends it, paired with
        /// RuType80, when its flag is set or the apply is forced.
        /// </summary>
        [ReNaming(DisplayedText = "RU Index")] 
        public Wlan80211beRUAllocation80 RUAllocation80
		{
			get
			{
				return ruAllocation80;
			}

			set
			{
				if (ruAllocation80 != value)
				{
					ruAllocation80 = value;
					ruAllocation80Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type1);
                }
			}
		}		

		[DoNotDisplay]
		[XmlIgnore]
		public bool RUAllocation160_IsHidden_
		{
			get
			{
				return RUAllocation160IsHidden;
			}
			private set
			{
				if (value != RUAllocation160IsHidden)
				{
					RUAllocation160IsHidden = value;
					OnPropertyChanged(() => RUAllocation160_IsHidden_);
				}
			}
		}

        /// <summary>
        /// Raises the same notification set as RUAllocation20. ApplySettings sends it, paired with
        /// RuType160, when its flag is set or the apply is forced.
        /// </summary>
        [ReNaming(DisplayedText = "RU Index")] 
        public Wlan80211beRUAllocation160 RUAllocation160
		{
			get
			{
				return ruAllocation160;
			}

			set
			{
				if (ruAllocation160 != value)
				{
					ruAllocation160 = value;
					ruAllocation160Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type1);
                }
			}
		}


		/// <summary>
		/// Visibility flags for the fifteen 320 MHz lists. Param_Hidden_Switch hides all of them in
		/// every pass and then shows at most one, chosen by ruType320 at 320 MHz in TB or MU
		/// format.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool RUAllocation320Type1_IsHidden_
		{
			get
			{
				return RUAllocation320Type1IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type1IsHidden)
				{
					RUAllocation320Type1IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type1_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type2_IsHidden_
		{
			get
			{
				return RUAllocation320Type2IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type2IsHidden)
				{
					RUAllocation320Type2IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type2_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type3_IsHidden_
		{
			get
			{
				return RUAllocation320Type3IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type3IsHidden)
				{
					RUAllocation320Type3IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type3_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type4_IsHidden_
		{
			get
			{
				return RUAllocation320Type4IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type4IsHidden)
				{
					RUAllocation320Type4IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type4_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type5_IsHidden_
		{
			get
			{
				return RUAllocation320Type5IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type5IsHidden)
				{
					RUAllocation320Type5IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type5_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type6_IsHidden_
		{
			get
			{
				return RUAllocation320Type6IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type6IsHidden)
				{
					RUAllocation320Type6IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type6_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type7_IsHidden_
		{
			get
			{
				return RUAllocation320Type7IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type7IsHidden)
				{
					RUAllocation320Type7IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type7_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type8_IsHidden_
		{
			get
			{
				return RUAllocation320Type8IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type8IsHidden)
				{
					RUAllocation320Type8IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type8_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type9_IsHidden_
		{
			get
			{
				return RUAllocation320Type9IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type9IsHidden)
				{
					RUAllocation320Type9IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type9_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type10_IsHidden_
		{
			get
			{
				return RUAllocation320Type10IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type10IsHidden)
				{
					RUAllocation320Type10IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type10_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type11_IsHidden_
		{
			get
			{
				return RUAllocation320Type11IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type11IsHidden)
				{
					RUAllocation320Type11IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type11_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type12_IsHidden_
		{
			get
			{
				return RUAllocation320Type12IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type12IsHidden)
				{
					RUAllocation320Type12IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type12_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type13_IsHidden_
		{
			get
			{
				return RUAllocation320Type13IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type13IsHidden)
				{
					RUAllocation320Type13IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type13_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type14_IsHidden_
		{
			get
			{
				return RUAllocation320Type14IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type14IsHidden)
				{
					RUAllocation320Type14IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type14_IsHidden_);
				}
			}
		}

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation320Type15_IsHidden_
		{
			get
			{
				return RUAllocation320Type15IsHidden;
			}
			private set
			{
				if (value != RUAllocation320Type15IsHidden)
				{
					RUAllocation320Type15IsHidden = value;
					OnPropertyChanged(() => RUAllocation320Type15_IsHidden_);
				}
			}
		}

        /// <summary>
        /// RU index for 320 MHz with the Type1 RU type. Its setter notifies the four width lists
        /// and itself, and each width-list setter notifies it too.
        /// </summary>
        [ReNaming(DisplayedText = "RU Index")] 
        public Wlan80211beRUAllocation320Type1 RUAllocation320Type1
		{
			get
			{
				return ruAllocation320Type1;
			}

			set
			{
				if (ruAllocation320Type1 != value)
				{
					ruAllocation320Type1 = value;
					ruAllocation320Type1Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type1);

                }
			}
		}

        /// <summary>
        /// The Type2 to Type15 lists notify the four width lists and their own property. They do
        /// not notify each other or Type1.
        /// </summary>
        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type2 RUAllocation320Type2
		{
			get
			{
				return ruAllocation320Type2;
			}

			set
			{
				if (ruAllocation320Type2 != value)
				{
					ruAllocation320Type2 = value;
					ruAllocation320Type2Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type2);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type3 RUAllocation320Type3
		{
			get
			{
				return ruAllocation320Type3;
			}

			set
			{
				if (ruAllocation320Type3 != value)
				{
					ruAllocation320Type3 = value;
					ruAllocation320Type3Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type3);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type4 RUAllocation320Type4
		{
			get
			{
				return ruAllocation320Type4;
			}

			set
			{
				if (ruAllocation320Type4 != value)
				{
					ruAllocation320Type4 = value;
					ruAllocation320Type4Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type4);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type5 RUAllocation320Type5
		{
			get
			{
				return ruAllocation320Type5;
			}

			set
			{
				if (ruAllocation320Type5 != value)
				{
					ruAllocation320Type5 = value;
					ruAllocation320Type5Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type5);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type6 RUAllocation320Type6
		{
			get
			{
				return ruAllocation320Type6;
			}

			set
			{
				if (ruAllocation320Type6 != value)
				{
					ruAllocation320Type6 = value;
					ruAllocation320Type6Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type6);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type7 RUAllocation320Type7
		{
			get
			{
				return ruAllocation320Type7;
			}

			set
			{
				if (ruAllocation320Type7 != value)
				{
					ruAllocation320Type7 = value;
					ruAllocation320Type7Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type7);

                }
			}
		}

        /// <summary>
        /// At 320 MHz this list is the one shown for RU52P26MRU. Its default is its second entry.
        /// </summary>
        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type8 RUAllocation320Type8
		{
			get
			{
				return ruAllocation320Type8;
			}

			set
			{
				if (ruAllocation320Type8 != value)
				{
					ruAllocation320Type8 = value;
					ruAllocation320Type8Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type8);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type9 RUAllocation320Type9
		{
			get
			{
				return ruAllocation320Type9;
			}

			set
			{
				if (ruAllocation320Type9 != value)
				{
					ruAllocation320Type9 = value;
					ruAllocation320Type9Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type9);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type10 RUAllocation320Type10
		{
			get
			{
				return ruAllocation320Type10;
			}

			set
			{
				if (ruAllocation320Type10 != value)
				{
					ruAllocation320Type10 = value;
					ruAllocation320Type10Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type10);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type11 RUAllocation320Type11
		{
			get
			{
				return ruAllocation320Type11;
			}

			set
			{
				if (ruAllocation320Type11 != value)
				{
					ruAllocation320Type11 = value;
					ruAllocation320Type11Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type11);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type12 RUAllocation320Type12
		{
			get
			{
				return ruAllocation320Type12;
			}

			set
			{
				if (ruAllocation320Type12 != value)
				{
					ruAllocation320Type12 = value;
					ruAllocation320Type12Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type12);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type13 RUAllocation320Type13
		{
			get
			{
				return ruAllocation320Type13;
			}

			set
			{
				if (ruAllocation320Type13 != value)
				{
					ruAllocation320Type13 = value;
					ruAllocation320Type13Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type13);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type14 RUAllocation320Type14
		{
			get
			{
				return ruAllocation320Type14;
			}

			set
			{
				if (ruAllocation320Type14 != value)
				{
					ruAllocation320Type14 = value;
					ruAllocation320Type14Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type14);

                }
			}
		}

        [ReNaming(DisplayedText = "RU Index")]
        public Wlan80211beRUAllocation320Type15 RUAllocation320Type15
		{
			get
			{
				return ruAllocation320Type15;
			}

			set
			{
				if (ruAllocation320Type15 != value)
				{
					ruAllocation320Type15 = value;
					ruAllocation320Type15Updated = true;					
					OnPropertyChanged(() => RUAllocation20);
					OnPropertyChanged(() => RUAllocation40);
					OnPropertyChanged(() => RUAllocation80);
					OnPropertyChanged(() => RUAllocation160);
					OnPropertyChanged(() => RUAllocation320Type15);

                }
			}
		}

		/// <summary>
		/// The flag starts true, and every assignment to it in this class sets true.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool RUAllocationSide_IsHidden_
		{
			get
			{
				return RUAllocationSideIsHidden;
			}
			private set
			{
				if (value != RUAllocationSideIsHidden)
				{
					RUAllocationSideIsHidden = value;
					OnPropertyChanged(() => RUAllocationSide_IsHidden_);
				}
			}
		}

		/// <summary>
		/// EVM limits mode selector. ReadSettings sets it through this setter, so a value read back
		/// that differs from the stored one marks it dirty. ApplySettings then sends it only at
		/// option level 20050 and above.
		/// </summary>
		[ReNaming(DisplayedText = "Evm Limits Mode")]
		public Wlan80211beEvmLimitsMode EvmLimitsMode
        {
			get
			{
				return evmLimitsMode;
			}

			set
			{
				if (evmLimitsMode != value)
				{
					// This setter raises no change notification, so bindings do not see a change
					// made from code.
					evmLimitsModeUpdated = true;
					evmLimitsMode = value;
				}
			}
        }
		/// <summary>
		/// The flag starts true and both branches of Param_Hidden_Switch set it to true, so this
		/// class never shows the EVM limits mode selector.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool EvmLimitsMode_IsHidden_
		{
			get
			{
				return EvmLimitsModeIsHidden;
			}
			private set
			{
				if (value != EvmLimitsModeIsHidden)
				{
					EvmLimitsModeIsHidden = value;
					OnPropertyChanged(() => EvmLimitsMode_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Combined GI+LTF selector for Normal format. Param_Hidden_Switch shows it in the Normal
		/// branch and hides it for TB and MU.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool GI_LtfSize_IsHidden_
		{
			get
			{
				return GI_LtfSizeIsHidden;
			}
			private set
			{
				if (value != GI_LtfSizeIsHidden)
				{
					GI_LtfSizeIsHidden = value;
					OnPropertyChanged(() => GI_LtfSize_IsHidden_);
				}
			}
		}
		/// <summary>
		/// TB GI+LTF selector. The non-Normal branch of Param_Hidden_Switch shows it for TB and for
		/// MU format alike.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool GI_LtfSizeTB_IsHidden_
		{
			get
			{
				return GI_LtfSizeTBIsHidden;
			}
			private set
			{
				if (value != GI_LtfSizeTBIsHidden)
				{
					GI_LtfSizeTBIsHidden = value;
					OnPropertyChanged(() => GI_LtfSizeTB_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Param_Hidden_Switch sets this flag to true in both branches. Within this class the MU
		/// value itself changes only in Param_Hidden_Switch.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public bool GI_LtfSizeMU_IsHidden_
		{
			get
			{
				return GI_LtfSizeMUIsHidden;
			}
			private set
			{
				if (value != GI_LtfSizeMUIsHidden)
				{
					GI_LtfSizeMUIsHidden = value;
					OnPropertyChanged(() => GI_LtfSizeMU_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Normal-format GI+LTF choice. The setter sets no dirty flag. Instead, ApplySettings
		/// converts the choice to a guard interval and LTF size on every call while the format is
		/// Normal, whether or not it changed. A change notifies all three GI+LTF properties so each
		/// bound selector refreshes.
		/// </summary>
		[ReNaming(DisplayedText = "GI+LTF size")]
		public Wlan80211beGI_LtfSize GI_LtfSize
		{
			get
			{
				return giLtfSize;
			}

			set
			{
				if (giLtfSize != value)
				{
					giLtfSize = value;	

					OnPropertyChanged(() => GI_LtfSize);
					OnPropertyChanged(() => GI_LtfSizeTB);
					OnPropertyChanged(() => GI_LtfSizeMU);
				}
			}
		}

		/// <summary>
		/// Read-only view of the Normal GI+LTF value, with no side effects. The TB and MU views
		/// further down follow the same pattern.
		/// </summary>
		[DoNotDisplay]
		public Wlan80211beGI_LtfSize beGI_LtfSize
		{
			get
			{
				return this.giLtfSize;
			}
		}

		/// <summary>
		/// TB-format GI+LTF choice, also shown in MU format. ReadSettings derives it from guard
		/// interval and LTF size in TB format, and GI_LtfSizeTB_LtfSizeTB derives it from
		/// LtfSizeTB. ApplySettings splits it back only while the format is TB.
		/// </summary>
		[ReNaming(DisplayedText = "GI+LTF size")]
		[XmlIgnore]
		public Wlan80211beTBGI_LtfSize GI_LtfSizeTB
		{
			get
			{
				return giLtfSizeTB;
			}

			set
			{
				if (giLtfSizeTB != value)
				{
					giLtfSizeTB = value;

					OnPropertyChanged(() => GI_LtfSize);
					OnPropertyChanged(() => GI_LtfSizeTB);
					OnPropertyChanged(() => GI_LtfSizeMU);
				}
			}
		}

		[DoNotDisplay]
		[XmlIgnore]
		public Wlan80211beTBGI_LtfSize beGI_LtfSizeTB
		{
			get
			{
				return this.giLtfSizeTB;
			}
		}

		/// <summary>
		/// MU-format GI+LTF choice. Param_Hidden_Switch sets it to Gi08_LtfSize2x when the segment
		/// has just been in TB with the TB choice at Gi16_LtfSize2x.
		/// </summary>
		[ReNaming(DisplayedText = "GI+LTF size")]
		[XmlIgnore]
		public Wlan80211beMUGI_LtfSize GI_LtfSizeMU
		{
			get
			{
				return giLtfSizeMU;
			}

			set
			{
				if (giLtfSizeMU != value)
				{
					giLtfSizeMU = value;

					OnPropertyChanged(() => GI_LtfSize);
					OnPropertyChanged(() => GI_LtfSizeTB);
					OnPropertyChanged(() => GI_LtfSizeMU);
				}
			}
		}

		[DoNotDisplay]
		[XmlIgnore]
		public Wlan80211beMUGI_LtfSize beGI_LtfSizeMU
		{
			get
			{
				return this.giLtfSizeMU;
			}
		}

		/// <summary>
		/// Shows the full MCS list. ReadSettings and ApplySettings each set this flag and the
		/// normal-list flag to opposite values, using different tests.
		/// </summary>
		[XmlIgnore]
        [DoNotDisplay]
        public bool McsIndex_IsHidden_
		{
			get
			{
				return mcsIndexIsHidden; 
			}
			private set
			{
				if (value != mcsIndexIsHidden)
				{
					mcsIndexIsHidden = value;
					OnPropertyChanged(() => McsIndex_IsHidden_);
				}
			}
		}

        /// <summary>
        /// Full MCS index. A changed value marks the MCS dirty, updates the normal-list view by
        /// cast or fallback, and raises a McsIndex notification that PropertyChangedHandler turns
        /// into a new ModulationScheme. The cast assumes both MCS enums give their shared indices
        /// the same numbers.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public Wlan80211beMcsIndex McsIndex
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
					// Above MCS11 there is no normal-list value, so the normal selector falls back
					// to MCS8 while McsIndex keeps the higher index.
					if ((int)value > (int)Wlan80211beMcsIndexNormal.Mcs11)
					{
						mcsIndexNormal = Wlan80211beMcsIndexNormal.Mcs8;
					}
					else
					{
						mcsIndexNormal = (Wlan80211beMcsIndexNormal)value;
					}

					OnPropertyChanged(() => McsIndex);
					OnPropertyChanged(() => McsIndexNormal);
				}
			}
		}

		[XmlIgnore]
		[DoNotDisplay]
		public bool McsIndexNormal_IsHidden_
		{
			get
			{
				return mcsIndexNormalIsHidden;
			}
			private set
			{
				if (value != mcsIndexNormalIsHidden)
				{
					mcsIndexNormalIsHidden = value;
					OnPropertyChanged(() => McsIndexNormal_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Normal-list MCS index. A changed value is cast straight into mcsIndex, so both views
		/// agree afterwards. For example, choosing Mcs8 here sets McsIndex to the full-list value
		/// with the same number.
		/// </summary>
		[ReNaming(DisplayedText = "MCS Index Normal")]
		public Wlan80211beMcsIndexNormal McsIndexNormal
		{
			get
			{
				return mcsIndexNormal;
			}
			set
			{
				if (mcsIndexNormal != value)
				{
					mcsIndex = (Wlan80211beMcsIndex)value;
					mcsIndexNormal = value;

					mcsIndexUpdated = true;
					OnPropertyChanged(() => McsIndex);
					OnPropertyChanged(() => McsIndexNormal);
				}
			}
		}

		/// <summary>
		/// ReadSettings and the TB/MU branch of Param_Hidden_Switch both set this to false, and
		/// nothing in this class sets it back to true.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
		public bool NumberOfSymbols_IsHidden_
		{
			get
			{
				return numberOfSymbolsIsHidden;
			}
			private set
			{
				if (value != numberOfSymbolsIsHidden)
				{
					numberOfSymbolsIsHidden = value;
					OnPropertyChanged(() => NumberOfSymbols_IsHidden_);
				}
			}
		}

        /// <summary>
        /// EHT-SIG symbol count. The setter takes any int; the 1 to 32 check happens only when a
        /// binding asks the indexer for "NumberOfSymbols". ApplySettings sends it only at option
        /// level 20070 and above.
        /// </summary>
        [ReNaming(DisplayedText = "Number of EHT-SIG symbols")] 
        [NumericEntry(0, 1)]
        public int NumberOfSymbols
		{
			get
			{
				return numberOfSymbols;
			}

			set
			{
				if (numberOfSymbols != value)
				{
					numberOfSymbols = value;
					numberOfSymbolsUpdated = true;
					OnPropertyChanged(() => NumberOfSymbols);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation1_IsHidden_
		{
			get
			{
				return ruAllocation1IsHidden;
			}
			private set
			{
				if (value != ruAllocation1IsHidden)
				{
					ruAllocation1IsHidden = value;
					OnPropertyChanged(() => RUAllocation1_IsHidden_);
				}
			}
		}

		/// <summary>
		/// MU allocation slot 1, included in every MU allocation command ApplySettings builds. The
		/// setter accepts any int and sets only this slot's dirty flag, and any slot's flag makes
		/// ApplySettings resend the whole set for the current width.
		/// </summary>
		[ReNaming(DisplayedText = "RU Allocation1")]
		[NumericEntry(0,1)]
		public int RUAllocation1
		{
			get
			{
				return ruAllocation1;
			}

			set
			{
				if (ruAllocation1 != value)
				{
					ruAllocation1 = value;
					ruAllocation1Updated = true;
					OnPropertyChanged(() => RUAllocation1);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation2_IsHidden_
		{
			get
			{
				return ruAllocation2IsHidden;
			}
			private set
			{
				if (value != ruAllocation2IsHidden)
				{
					ruAllocation2IsHidden = value;
					OnPropertyChanged(() => RUAllocation2_IsHidden_);
				}
			}
		}

		/// <summary>
		/// At 20 MHz a one-entry reply leaves this slot at 0 after ReadSettings, and the setter
		/// marks it dirty if it held a different value before.
		/// </summary>
		[ReNaming(DisplayedText = "RU Allocation2")]
		[NumericEntry(0,1)]
		public int RUAllocation2
		{
			get
			{
				return ruAllocation2;
			}

			set
			{
				if (ruAllocation2 != value)
				{
					ruAllocation2 = value;
					ruAllocation2Updated = true;
					OnPropertyChanged(() => RUAllocation2);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation3_IsHidden_
		{
			get
			{
				return ruAllocation3IsHidden;
			}
			private set
			{
				if (value != ruAllocation3IsHidden)
				{
					ruAllocation3IsHidden = value;
					OnPropertyChanged(() => RUAllocation3_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation3")]
		[NumericEntry(0,1)]
		public int RUAllocation3
		{
			get
			{
				return ruAllocation3;
			}

			set
			{
				if (ruAllocation3 != value)
				{
					ruAllocation3 = value;
					ruAllocation3Updated = true;
					OnPropertyChanged(() => RUAllocation3);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation4_IsHidden_
		{
			get
			{
				return ruAllocation4IsHidden;
			}
			private set
			{
				if (value != ruAllocation4IsHidden)
				{
					ruAllocation4IsHidden = value;
					OnPropertyChanged(() => RUAllocation4_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation4")]
		[NumericEntry(0,1)]
		public int RUAllocation4
		{
			get
			{
				return ruAllocation4;
			}

			set
			{
				if (ruAllocation4 != value)
				{
					ruAllocation4 = value;
					ruAllocation4Updated = true;
					OnPropertyChanged(() => RUAllocation4);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation5_IsHidden_
		{
			get
			{
				return ruAllocation5IsHidden;
			}
			private set
			{
				if (value != ruAllocation5IsHidden)
				{
					ruAllocation5IsHidden = value;
					OnPropertyChanged(() => RUAllocation5_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation5")]
		[NumericEntry(0,1)]
		public int RUAllocation5
		{
			get
			{
				return ruAllocation5;
			}

			set
			{
				if (ruAllocation5 != value)
				{
					ruAllocation5 = value;
					ruAllocation5Updated = true;
					OnPropertyChanged(() => RUAllocation5);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation6_IsHidden_
		{
			get
			{
				return ruAllocation6IsHidden;
			}
			private set
			{
				if (value != ruAllocation6IsHidden)
				{
					ruAllocation6IsHidden = value;
					OnPropertyChanged(() => RUAllocation6_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation6")]
		[NumericEntry(0,1)]
		public int RUAllocation6
		{
			get
			{
				return ruAllocation6;
			}

			set
			{
				if (ruAllocation6 != value)
				{
					ruAllocation6 = value;
					ruAllocation6Updated = true;
					OnPropertyChanged(() => RUAllocation6);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation7_IsHidden_
		{
			get
			{
				return ruAllocation7IsHidden;
			}
			private set
			{
				if (value != ruAllocation7IsHidden)
				{
					ruAllocation7IsHidden = value;
					OnPropertyChanged(() => RUAllocation7_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation7")]
		[NumericEntry(0,1)]
		public int RUAllocation7
		{
			get
			{
				return ruAllocation7;
			}

			set
			{
				if (ruAllocation7 != value)
				{
					ruAllocation7 = value;
					ruAllocation7Updated = true;
					OnPropertyChanged(() => RUAllocation7);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation8_IsHidden_
		{
			get
			{
				return ruAllocation8IsHidden;
			}
			private set
			{
				if (value != ruAllocation8IsHidden)
				{
					ruAllocation8IsHidden = value;
					OnPropertyChanged(() => RUAllocation8_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation8")]
        [NumericEntry(0, 1)]
		public int RUAllocation8
		{
			get
			{
				return ruAllocation8;
			}

			set
			{
				if (ruAllocation8 != value)
				{
					ruAllocation8 = value;
					ruAllocation8Updated = true;
					OnPropertyChanged(() => RUAllocation8);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation9_IsHidden_
		{
			get
			{
				return ruAllocation9IsHidden;
			}
			private set
			{
				if (value != ruAllocation9IsHidden)
				{
					ruAllocation9IsHidden = value;
					OnPropertyChanged(() => RUAllocation9_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation9")]
		[NumericEntry(0,1)]
		public int RUAllocation9
		{
			get
			{
				return ruAllocation9;
			}

			set
			{
				if (ruAllocation9 != value)
				{
					ruAllocation9 = value;					
					ruAllocation9Updated = true;
					OnPropertyChanged(() => RUAllocation9);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation10_IsHidden_
		{
			get
			{
				return ruAllocation10IsHidden;
			}
			private set
			{
				if (value != ruAllocation10IsHidden)
				{
					ruAllocation10IsHidden = value;
					OnPropertyChanged(() => RUAllocation10_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation10")]
		[NumericEntry(0,1)]
		public int RUAllocation10
		{
			get
			{
				return ruAllocation10;
			}

			set
			{
				if (ruAllocation10 != value)
				{
					ruAllocation10 = value;					
					ruAllocation10Updated = true;
					OnPropertyChanged(() => RUAllocation10);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation11_IsHidden_
		{
			get
			{
				return ruAllocation11IsHidden;
			}
			private set
			{
				if (value != ruAllocation11IsHidden)
				{
					ruAllocation11IsHidden = value;
					OnPropertyChanged(() => RUAllocation11_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation11")]
		[NumericEntry(0,1)]
		public int RUAllocation11
		{
			get
			{
				return ruAllocation11;
			}

			set
			{
				if (ruAllocation11 != value)
				{
					ruAllocation11 = value;					
					ruAllocation11Updated = true;
					OnPropertyChanged(() => RUAllocation11);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation12_IsHidden_
		{
			get
			{
				return ruAllocation12IsHidden;
			}
			private set
			{
				if (value != ruAllocation12IsHidden)
				{
					ruAllocation12IsHidden = value;
					OnPropertyChanged(() => RUAllocation12_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation12")]
		[NumericEntry(0,1)]
		public int RUAllocation12
		{
			get
			{
				return ruAllocation12;
			}

			set
			{
				if (ruAllocation12 != value)
				{
					ruAllocation12 = value;					
					ruAllocation12Updated = true;
					OnPropertyChanged(() => RUAllocation12);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation13_IsHidden_
		{
			get
			{
				return ruAllocation13IsHidden;
			}
			private set
			{
				if (value != ruAllocation13IsHidden)
				{
					ruAllocation13IsHidden = value;
					OnPropertyChanged(() => RUAllocation13_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation13")]
		[NumericEntry(0,1)]
		public int RUAllocation13
		{
			get
			{
				return ruAllocation13;
			}

			set
			{
				if (ruAllocation13 != value)
				{
					ruAllocation13 = value;					
					ruAllocation13Updated = true;
					OnPropertyChanged(() => RUAllocation13);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation14_IsHidden_
		{
			get
			{
				return ruAllocation14IsHidden;
			}
			private set
			{
				if (value != ruAllocation14IsHidden)
				{
					ruAllocation14IsHidden = value;
					OnPropertyChanged(() => RUAllocation14_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation14")]
		[NumericEntry(0,1)]
		public int RUAllocation14
		{
			get
			{
				return ruAllocation14;
			}

			set
			{
				if (ruAllocation14 != value)
				{
					ruAllocation14 = value;					
					ruAllocation14Updated = true;
					OnPropertyChanged(() => RUAllocation14);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation15_IsHidden_
		{
			get
			{
				return ruAllocation15IsHidden;
			}
			private set
			{
				if (value != ruAllocation15IsHidden)
				{
					ruAllocation15IsHidden = value;
					OnPropertyChanged(() => RUAllocation15_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation15")]
		[NumericEntry(0,1)]
		public int RUAllocation15
		{
			get
			{
				return ruAllocation15;
			}

			set
			{
				if (ruAllocation15 != value)
				{
					ruAllocation15 = value;					
					ruAllocation15Updated = true;
					OnPropertyChanged(() => RUAllocation15);
				}
			}
		}

		[XmlIgnore]
        [DoNotDisplay]
        public bool RUAllocation16_IsHidden_
		{
			get
			{
				return ruAllocation16IsHidden;
			}
			private set
			{
				if (value != ruAllocation16IsHidden)
				{
					ruAllocation16IsHidden = value;
					OnPropertyChanged(() => RUAllocation16_IsHidden_);
				}
			}
		}

		[ReNaming(DisplayedText = "RU Allocation16")]
		[NumericEntry(0,1)]
		public int RUAllocation16
		{
			get
			{
				return ruAllocation16;
			}

			set
			{
				if (ruAllocation16 != value)
				{
					ruAllocation16 = value;					
					ruAllocation16Updated = true;
					OnPropertyChanged(() => RUAllocation16);
				}
			}
		}

		/// <summary>
		/// Picks the MCS view by the driver's supportAx4096Qam flag, the same test ApplySettings
		/// uses. It returns the full index when the flag is set, and otherwise the normal-list
		/// value cast back to the full enum. For example, with the flag clear and McsIndex above
		/// Mcs11, this reports Mcs8.
		/// </summary>
		[DoNotDisplay]
		public Wlan80211beMcsIndex beMcsIndex
		{
			get
			{
				//Does DUT supports AX-4096QAM?
				bool isSupportAx4096qam = Mt8870xSrw.Config.SRWireless.supportAx4096Qam;
				// The driver flag is read on every call, so the result can change without any
				// setter of this segment running.
				if (isSupportAx4096qam)
				{
					return this.mcsIndex;
				}
				else
				{
						return (Wlan80211beMcsIndex)this.mcsIndexNormal;	
				}
			}
		}

		/// <summary>
		/// These read-only accessors return stored fields as they are, with no mapping,
		/// notification or dirty flag. Unlike beMcsIndex, they do not consult the driver.
		/// </summary>
		[DoNotDisplay]
		public Wlan80211beGuardInterval beGuardInterval
        {
			get
			{
				return this.GuardInterval;
			}
        }

		[DoNotDisplay]
		public Wlan80211bePpduType bePpduType
        {
			get
			{
				return this.ppduType;
			}
        }

		[DoNotDisplay]
		public Wlan80211beRuType320MHz beRuType320
        {
			get
			{
				return this.ruType320;
			}
        }

		[DoNotDisplay]
		public Wlan80211bePpduFormat bePpduFormat
        {
			get
			{
				return this.ppduFormat;
			}
        }

		/// <summary>
		/// Exposes the Normal PPDU type list's visibility rather than a setting value.
		/// </summary>
		[DoNotDisplay]
		public bool bePpduTypeNormalIsHidden
        {
			get
			{
				return this.ppduTypeNormalIsHidden;
			}
        }

		[DoNotDisplay]
		public Wlan80211beLtfSize beLtfSize
        {
			get
			{
				return this.LtfSize;
			}
        }

		[DoNotDisplay]
		public Wlan80211beEvmLimitsMode beEvmLimitsMode
        {
			get
			{
				return this.evmLimitsMode;
			}
        }

		[DoNotDisplay]
		public Wlan80211beRUAllocation20 beRUAllocation20
        {
			get
			{
				return this.ruAllocation20;
			}
        }

		[DoNotDisplay]
		public Wlan80211beRUAllocation40 beRUAllocation40
        {
			get
			{
				return this.ruAllocation40;
			}
        }

		[DoNotDisplay]
		public Wlan80211beRUAllocation80 beRUAllocation80
        {
			get
			{
				return this.ruAllocation80;
			}
        }

		[DoNotDisplay]
		public Wlan80211beRUAllocation160 beRUAllocation160
        {
			get
			{
				return this.ruAllocation160;
			}
        }

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type1 beRUAllocation320Type1
        {
			get
			{
				return this.ruAllocation320Type1;
			}
        }

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type2 beRUAllocation320Type2
		{
			get
			{
				return this.ruAllocation320Type2;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type3 beRUAllocation320Type3
		{
			get
			{
				return this.ruAllocation320Type3;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type4 beRUAllocation320Type4
		{
			get
			{
				return this.ruAllocation320Type4;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type5 beRUAllocation320Type5
		{
			get
			{
				return this.ruAllocation320Type5;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type6 beRUAllocation320Type6
		{
			get
			{
				return this.ruAllocation320Type6;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type7 beRUAllocation320Type7
		{
			get
			{
				return this.ruAllocation320Type7;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type8 beRUAllocation320Type8
		{
			get
			{
				return this.ruAllocation320Type8;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type9 beRUAllocation320Type9
		{
			get
			{
				return this.ruAllocation320Type9;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type10 beRUAllocation320Type10
		{
			get
			{
				return this.ruAllocation320Type10;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type11 beRUAllocation320Type11
		{
			get
			{
				return this.ruAllocation320Type11;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type12 beRUAllocation320Type12
		{
			get
			{
				return this.ruAllocation320Type12;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type13 beRUAllocation320Type13
		{
			get
			{
				return this.ruAllocation320Type13;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type14 beRUAllocation320Type14
		{
			get
			{
				return this.ruAllocation320Type14;
			}
		}

		[DoNotDisplay]
		public Wlan80211beRUAllocation320Type15 beRUAllocation320Type15
		{
			get
			{
				return this.ruAllocation320Type15;
			}
		}



		/// <summary>
		/// MU MCS table of ruNum entries. The setter compares array references, not contents, so
		/// writing into the existing array raises nothing. Assigning a different array replaces the
		/// one ReadSettings copies into.
		/// </summary>
		[DoNotDisplay]
		public Wlan80211beMUMcsIndex[] BeMUMcsIndex
		{
			get
			{
				// The getter raises a change notification on every read, so a listener that reads
				// this property inside its handler will recurse.
				OnPropertyChanged(() => BeMUMcsIndex);
				return beMUMcsIndex;
			}
			set
			{
				if (beMUMcsIndex != value)
				{
					beMUMcsIndex = value;
					OnPropertyChanged(() => BeMUMcsIndex);
				}
			}
		}

		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// Adds the advanced unused tone measurement when the segment lacks it, at the end of the list.
		/// </summary>
		public void UnusedToneErrorCheck_And_Add()
		{
		    // Passing Measurements.Count as the position puts the measurement after every
		    // measurement already present.
		    AddMeasurementIfMissing(Measurements.Count, new Wlan80211beAdvancedUnusedToneMeasurement(Mt8870xSrw, this));
		}

		/// <summary>
		/// Reads the selected WLAN specific settings from the Master.
		/// </summary>
		public override void ReadSettings()
		{
			// The option level gates every read below. Under 20080 the method returns before
			// base.ReadSettings, so no setting, including the base class ones, is read back from
			// the instrument.
			int currentOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
			//Not support 240MHz
			if (currentOption < 20080)
			{
				return;
			}

			// Base settings are read first, and only on instruments that passed the option check
			// above. Every value read below then comes from the driver's SRWireless configuration
			// object s.
			base.ReadSettings();			
			
			SRWirelessConfig s = this.Mt8870xSrw.Config.SRWireless;

			// 3584QAM support comes from the EVM limit table: exactly 14 limits means the wide MCS
			// list is offered. Option level 20050 or higher turns it on regardless of the table.
			bool isSupport3584QAM = this.Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits.MaxNumberOfLimits == 14;

			if (currentOption >= 20050) //11be MU PPDU(n=2).
			{
				isSupport3584QAM = true;
			}

			// Stored straight into the public field, with no notification and no dirty flag. The
			// GI+LTF mapping further down reads this value.
			GuardInterval = s.Wlan80211be.GuardInterval;
			if (isSupport3584QAM)
			{
				// Going through the setter keeps mcsIndexNormal in step. When the value changes,
				// it also marks the MCS dirty and refreshes ModulationScheme through
				// PropertyChangedHandler.
				McsIndex = s.Wlan80211be.McsIndex;
				McsIndex_IsHidden_ = false;
				McsIndexNormal_IsHidden_ = true;
			}
			else
			{
				// Without wide MCS support, an instrument index above MCS11 cannot be shown in the
				// normal list, so it falls back to MCS8. Going through the McsIndexNormal setter
				// also writes mcsIndex and raises both change notifications.
				if ((int)s.Wlan80211be.McsIndex > (int)Wlan80211beMcsIndexNormal.Mcs11)
				{
					this.McsIndexNormal = Wlan80211beMcsIndexNormal.Mcs8; //SCPI query format not supported both
				}
				else
				{
					McsIndexNormal = (Wlan80211beMcsIndexNormal)s.Wlan80211be.McsIndex;
				}
				// Either branch leaves exactly one of the two MCS selectors visible.
				McsIndex_IsHidden_ = true;
				McsIndexNormal_IsHidden_ = false;
			}

			NumberOfSymbols_IsHidden_ = false;

			// The thresholds are checked in rising order and each later block overwrites the flags
			// set before it. At 20070 or higher only the general PpduFormat selector stays
			// visible. At 20050 to 20069 only the TB-restricted selector is visible. At exactly
			// 20040 only the Normal one is.
			if (currentOption >= 20040) //PPDU Format/PPDU Type arangement
			{
				PpduType_IsHidden_ = false; //SU/TB
				PpduTypeNormal_IsHidden_ = true; //Normal,
				PpduFormat_IsHidden_ = true;
				PpduFormatTB_IsHidden_ = true;
				PpduFormatNormal_IsHidden_ = false;
				
				if (currentOption >= 20050) //Support MULTI SU
				{
					PpduFormatNormal_IsHidden_ = true;
					PpduFormatTB_IsHidden_ = false;
					PpduFormat_IsHidden_ = true;
				}
				if (currentOption >= 20070) //Support MU
				{
					PpduFormatNormal_IsHidden_ = true;
					PpduFormatTB_IsHidden_ = true;
					PpduFormat_IsHidden_ = false;
				}
            }
            else 
			{
				PpduType_IsHidden_ = true;  //Normal, Type320x...
				PpduTypeNormal_IsHidden_= false;
				PpduFormat_IsHidden_ = true;
                PpduFormatTB_IsHidden_ = true;
                PpduFormatNormal_IsHidden_ = false;

			}

			// The PpduType setter also copies the value into ppduTypeTB and ppduTypeNormal, and
			// each setter calls Param_Hidden_Switch. Visibility is therefore recomputed twice
			// here, and again after the TB swap below.
			this.PpduType = s.Wlan80211be.PpduType;
			// The format is assigned after the type, so its visibility pass sees the new
			// bandwidth. Both setters skip the pass when the value read equals the stored one.
			PpduFormat = s.Wlan80211be.PpduFormat;
			// Plain field write, read by the GI+LTF mapping below.
			LtfSize = s.Wlan80211be.LtfSize;

			// In TB format the TB-restricted PPDU type list replaces the full one. This swap has
			// to happen after PpduFormat is assigned, because its setter has already run
			// Param_Hidden_Switch with the old visibility.
			if (PpduType_IsHidden_ == false &&
				PpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
            {
				// For example, with the full list showing and the driver reporting TB format, the
				// full list is hidden and the TB list shown. The next ApplySettings then sends the
				// TB view's value.
				PpduType_IsHidden_ = true;
				PpduTypeTB_IsHidden_ = false;
			}

			// Instruments below 20050 never report a TB LTF size, so 2x is assumed.
			LtfSizeTB = Wlan80211beLtfSize.LtfSizeX2; //default is 2x, Only 4x and 2x.
			if (currentOption >= 20050) //Read back TB LtfSize from driver.
			{
				LtfSizeTB = s.Wlan80211be.LtfSizeTB;
			}

			// This pass runs with format, type and the TB swap settled, so its layout is the one
			// in place when the RU read-back starts. RU index and MU slot setters later in this
			// method do not rerun it; the RU type setters do.
			Param_Hidden_Switch();

			// Set directly because the MCS setters raise no notification when the value read
			// matches the stored one, so PropertyChangedHandler would not have run.
			ModulationScheme = GetModulationScheme();

			// The flags are cleared before the RU read-back below, so the setters called there
			// mark RU fields dirty again. On the next ApplySettings those RU values are sent back
			// even when unchanged.
			ResetSettingsChangedFlags();

			// These are reset to none first, so an instrument below 20050, which skips the
			// read-back, does not keep stale allocations from an earlier read.
			RUAllocation20 = Wlan80211beRUAllocation20.RUAllocation1;
			RUAllocation40 = Wlan80211beRUAllocation40.RUAllocation1;
			RUAllocation80 = Wlan80211beRUAllocation80.RUAllocation1;
			RUAllocation160 = Wlan80211beRUAllocation160.RUAllocation1;

			// The four width lists were just reset to RUAllocation1 after the flags were cleared,
			// so reading back any other index always changes the value and sets its dirty flag.
			// For example, if the segment held the value cast from 3 and the reply index is 3, the
			// reset and the read-back both count as changes, so the next ApplySettings sends it
			// even without forceUpdate.
			if (currentOption >= 20050) //Read back RUAllocation settings: 20,40,80,160,320
			{				
				string str = null;
				string[] s2 = null;
				string strEHT = null;
				string strRU = null;

				// The query reply is "size,index". The size is turned into an enum name, tried
				// first as "RU<size>toneRU" and then as "RU<size>MRU". If neither name parses, the
				// RU type keeps its old value. The index part is parsed with int.Parse and cast
				// with no range check, so a reply without a comma throws IndexOutOfRangeException.
				str = s.Wlan80211be.RUAllocation20_query();
				// For example, a reply "26,3" splits into {"26","3"}. "RU26toneRU" is tried first
				// and matches, and RUAllocation20 becomes the enum value cast from 3.
				s2 = str.Split(',');
				strEHT = "RU"+s2[0].ToString() + "toneRU";
				strRU = "RU"+ s2[0].ToString() + "MRU";
				if (Enum.TryParse(strEHT, out Wlan80211beRuType20MHz ruType) || Enum.TryParse(strRU, out ruType))
				{
					// Each RU type setter that changes its value reruns Param_Hidden_Switch, so
					// this block can recompute the layout up to five more times.
					this.RuType20 = ruType;
				}

				this.RUAllocation20 = (Wlan80211beRUAllocation20)int.Parse(s2[1]);

				str = s.Wlan80211be.RUAllocation40_query();
				s2 = str.Split(',');
				strEHT = "RU" + s2[0].ToString() + "toneRU";
				strRU = "RU" + s2[0].ToString() + "MRU";
				if (Enum.TryParse(strEHT, out Wlan80211beRuType40MHz ruType2) || Enum.TryParse(strRU, out ruType2))
				{
					this.RuType40 = ruType2;
				}

				this.RUAllocation40 = (Wlan80211beRUAllocation40)int.Parse(s2[1]);


				str = s.Wlan80211be.RUAllocation80_query();
				s2 = str.Split(',');
				strEHT = "RU" + s2[0].ToString() + "toneRU";
				strRU = "RU" + s2[0].ToString() + "MRU";
				if (Enum.TryParse(strEHT, out Wlan80211beRuType80MHz ruType3) || Enum.TryParse(strRU, out ruType3))
				{
					this.RuType80 = ruType3;
				}

				this.RUAllocation80 = (Wlan80211beRUAllocation80)int.Parse(s2[1]);


				str = s.Wlan80211be.RUAllocation160_query();
				s2 = str.Split(',');
				strEHT = "RU" + s2[0].ToString() + "toneRU";
				strRU = "RU" + s2[0].ToString() + "MRU";
				if (Enum.TryParse(strEHT, out Wlan80211beRuType160MHz ruType4) || Enum.TryParse(strRU, out ruType4))
				{
					this.RuType160 = ruType4;
				}

				this.RUAllocation160 = (Wlan80211beRUAllocation160)int.Parse(s2[1]);

			    str = s.Wlan80211be.RUAllocation320_query();
				s2 = str.Split(',');
				strEHT = "RU" + s2[0].ToString() + "toneRU";
				strRU = "RU" + s2[0].ToString() + "MRU";
				if (Enum.TryParse(strEHT, out Wlan80211beRuType320MHz ruType5) || Enum.TryParse(strRU, out ruType5))
				{
					this.RuType320 = ruType5;
				}

				// For 320 MHz the read-back only ever fills RUAllocation320Type1, whatever RU type
				// was reported.
				this.RUAllocation320Type1 = (Wlan80211beRUAllocation320Type1)int.Parse(s2[1]);

			}

			// If the instrument cannot report the EVM limits mode (below 20050), the mode is fixed
			// to BEOPT_REVISE_3_3.
			EvmLimitsMode = Wlan80211beEvmLimitsMode.Mode_Less;
			if (currentOption >= 20050) //Read back EvmLimitsMode from driver.
			{
				// The flags were cleared before Mode_Less was assigned, and each of the two
				// assignments marks the mode dirty when it changes the stored value. A mode other
				// than Mode_Less read back therefore always leaves the flag set.
				EvmLimitsMode = s.Wlan80211be.EvmLimitsMode;
			}


			// This maps the instrument's separate guard interval and LTF size into one combined
			// GI+LTF choice for Normal format. Combinations without a listed pair fall back to
			// GI_08_HLTF_1x. For example, Normal GI with 2x LTF maps to GI_08_HLTF_1x, and Short
			// GI with 4x LTF also falls back to GI_08_HLTF_1x.
			if (this.PpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
			{
				// Gi08us pairs with both 2x and 4x, and any other LTF size at Gi08us becomes
				// Gi08_LtfSize2x. A guard interval outside these three branches leaves GI_LtfSize
				// at its previous value.
				if (GuardInterval == Wlan80211beGuardInterval.Gi08us)
				{
					if (LtfSize == Wlan80211beLtfSize.LtfSizeX2)
					{
						this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi08_LtfSize2x;
					}
					else if (LtfSize == Wlan80211beLtfSize.LtfSizeX4)
					{
						this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi08_LtfSize4x;
					}
					else
					{
						this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi08_LtfSize2x;
					}
				}
				else if (GuardInterval == Wlan80211beGuardInterval.Gi16us)
				{
					// Gi16us pairs only with 2x here. For example, Gi16us with LtfSizeX4 becomes
					// Gi08_LtfSize2x.
					if (LtfSize == Wlan80211beLtfSize.LtfSizeX2)
					{
						this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi16_LtfSize2x;
					}
					else
					{
						this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi08_LtfSize2x;
					}
				}
				else if (GuardInterval == Wlan80211beGuardInterval.Gi32us)
				{
					// Gi32us pairs only with 4x. For example, Gi32us with LtfSizeX2 becomes
					// Gi08_LtfSize2x.
					if (LtfSize == Wlan80211beLtfSize.LtfSizeX4)
					{
						this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi32_LtfSize4x;
					}
					else
					{
						this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi08_LtfSize2x;
					}
				}
			}

			// In TB format every combination except extended GI with 4x LTF maps to GI_08_LTF_1x.
			// Extended GI with 4x LTF maps to GI_16_LtF_2x.
			if (this.PpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
			{
				// For example, Gi08us gives Gi16_LtfSize2x whatever the LTF size, and Gi32us with
				// LtfSizeX2 gives the same. MU format enters neither this block nor the Normal
				// one, so its GI+LTF values keep whatever they held.
				if (this.GuardInterval == Wlan80211beGuardInterval.Gi08us)
				{
					this.GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;
				}

				if (this.GuardInterval == Wlan80211beGuardInterval.Gi16us)
				{
					if (this.LtfSize == Wlan80211beLtfSize.LtfSizeX1)
					{
						this.GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;
					}
					else if (this.LtfSize == Wlan80211beLtfSize.LtfSizeX2)
					{
						this.GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;
					}
					else
					{
						this.GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;
					}
				}

				if (this.GuardInterval == Wlan80211beGuardInterval.Gi32us)
				{
					if (this.LtfSize == Wlan80211beLtfSize.LtfSizeX4)
					{
						this.GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi32_LtfSize4x;
					}
					else
					{
						this.GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;
					}
				}
			}

			if (currentOption >= 20070) //Support MU
			{
				// This goes through the setter after the flags were cleared. A count that differs
				// from the stored one therefore sets numberOfSymbolsUpdated and is resent by the
				// next ApplySettings, and the same holds for the sixteen slots below.
				NumberOfSymbols = s.Wlan80211be.MU2.ESLength;
				string str = null;
				// The MU allocation query is chosen by PpduType. If the type matches none of the
				// five bandwidths, str stays null and the Split call below throws
				// NullReferenceException.
				if (this.PpduType == Wlan80211bePpduType.Ppdu20MHz)
				{
					str = s.Wlan80211be.MU2.RUAllocationEHT20_query();
				}
				else if (this.PpduType == Wlan80211bePpduType.Ppdu40MHz)
				{
					str = s.Wlan80211be.MU2.RUAllocationEHT40_query();
				}
				else if (this.PpduType == Wlan80211bePpduType.Ppdu80MHz)
				{
					str = s.Wlan80211be.MU2.RUAllocationEHT80_query();
				}
				else if (this.PpduType == Wlan80211bePpduType.Ppdu160MHz)
				{
					str = s.Wlan80211be.MU2.RUAllocationEHT160_query();
				}
				else if (this.PpduType == Wlan80211bePpduType.Ppdu320MHz)
				{
					str = s.Wlan80211be.MU2.RUAllocationEHT320_query();
				}

				// This always holds 16 slots. Fields with no reply entry stay 0, and values that
				// fail to parse also become 0 through TryParse. A reply with more than 16 entries
				// would go past the array and throw.
				int[] ruArray = new int[16];
				string[] str1;
				str1 = str.Split(',');
				// For example, at 40 MHz a reply "12,34" gives ruArray {12, 34, 0, ...}, so
				// RUAllocation3 to RUAllocation16 are all set to 0.
				for (int i = 0; i < str1.Length; i++) //20M:0-8
				{
					int.TryParse(str1[i], out ruArray[i]);
				}

				// Each slot goes through its setter. Every slot whose value changes, including one
				// zeroed because the reply was short, sets its own dirty flag.
				RUAllocation1 = ruArray[0];
				RUAllocation2 = ruArray[1];
				RUAllocation3 = ruArray[2];
				RUAllocation4 = ruArray[3];
				RUAllocation5 = ruArray[4];
				RUAllocation6 = ruArray[5];
				RUAllocation7 = ruArray[6];
				RUAllocation8 = ruArray[7];
				RUAllocation9 = ruArray[8];
				RUAllocation10 = ruArray[9];
				RUAllocation11 = ruArray[10];
				RUAllocation12 = ruArray[11];
				RUAllocation13 = ruArray[12];
				RUAllocation14 = ruArray[13];
				RUAllocation15 = ruArray[14];
				RUAllocation16 = ruArray[15];


				Wlan80211beMUMcsIndexResult mcsResult = s.Wlan80211be.MU2.MUMcsIndexResult(); //Show the MUMcsIndex(n=148).
				// Exactly ruNum (148) entries are copied into the existing array rather than
				// replacing it. The driver result must hold at least 148 entries, or Array.Copy
				// throws.
				Array.Copy(mcsResult.MUMcsIndex, this.BeMUMcsIndex, ruNum);
			}
		}

        /// <summary>
        /// GI_LtfSizeTB_LtfSizeTB.
        /// </summary>
        public void GI_LtfSizeTB_LtfSizeTB()
		{
			// Each TB LTF size has one fixed GI pairing: 1x and 2x both map to 0.8 µs GI with 1x
			// LTF, and 4x maps to 1.6 µs GI with 2x LTF. Any other LtfSizeTB value leaves both
			// fields unchanged.
			if (LtfSizeTB == Wlan80211beLtfSize.LtfSizeX1)  //LTF 1x
			{
				// GI_LtfSizeTB goes through its setter, so a change notifies all three GI+LTF
				// properties and sets no dirty flag. For example, LtfSizeX4 gives Gi32_LtfSize4x.
				GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;
				LtfSizeTB = Wlan80211beLtfSize.LtfSizeX1;
			}
			else if (LtfSizeTB == Wlan80211beLtfSize.LtfSizeX2) ////LTF 2x
			{
				GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x;
				LtfSizeTB = Wlan80211beLtfSize.LtfSizeX2;
			}
			else if (LtfSizeTB == Wlan80211beLtfSize.LtfSizeX4) ////LTF 4x
			{
				GI_LtfSizeTB = Wlan80211beTBGI_LtfSize.Gi32_LtfSize4x;
				LtfSizeTB = Wlan80211beLtfSize.LtfSizeX4;
			}
		}
		/// <summary>
		/// Param_Hidden_Switch
		/// </summary>
		public void Param_Hidden_Switch()
        {
			//PPDU Format Normal
			if (this.PpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
			{
				// Called by every PPDU format, PPDU type and RU type setter and by ReadSettings.
				// It reads PpduFormat, PpduType, ruType320, the current PPDU type visibility and
				// previousPpduFormat. In this branch every RU list, RU type and MU slot is hidden.
				// Each IsHidden setter notifies only on change, so rerunning this branch with
				// nothing to change raises no notifications.
				this.RUAllocation20_IsHidden_ = true;
				this.RUAllocation40_IsHidden_ = true;
				this.RUAllocation80_IsHidden_ = true;
				this.RUAllocation160_IsHidden_ = true;

				this.RUAllocation320Type1_IsHidden_ = true;
				this.RUAllocation320Type2_IsHidden_ = true;
				this.RUAllocation320Type3_IsHidden_ = true;
				this.RUAllocation320Type4_IsHidden_ = true;
				this.RUAllocation320Type5_IsHidden_ = true;
				this.RUAllocation320Type6_IsHidden_ = true;
				this.RUAllocation320Type7_IsHidden_ = true;
				this.RUAllocation320Type8_IsHidden_ = true;
				this.RUAllocation320Type9_IsHidden_ = true;
				this.RUAllocation320Type10_IsHidden_ = true;
				this.RUAllocation320Type11_IsHidden_ = true;
				this.RUAllocation320Type12_IsHidden_ = true;
				this.RUAllocation320Type13_IsHidden_ = true;
				this.RUAllocation320Type14_IsHidden_ = true;
				this.RUAllocation320Type15_IsHidden_ = true;

				this.RuType20_IsHidden_ = true;
				this.RuType40_IsHidden_ = true;
				this.RuType80_IsHidden_ = true;
				this.RuType160_IsHidden_ = true;
				this.RuType320_IsHidden_ = true;

				this.RUAllocationSide_IsHidden_ = true;

				this.RUAllocation1_IsHidden_ = true;
				this.RUAllocation2_IsHidden_ = true;
				this.RUAllocation3_IsHidden_ = true;
				this.RUAllocation4_IsHidden_ = true;
				this.RUAllocation5_IsHidden_ = true;
				this.RUAllocation6_IsHidden_ = true;
				this.RUAllocation7_IsHidden_ = true;
				this.RUAllocation8_IsHidden_ = true;
				this.RUAllocation9_IsHidden_ = true;
				this.RUAllocation9_IsHidden_ = true;
				this.RUAllocation10_IsHidden_ = true;
				this.RUAllocation11_IsHidden_ = true;
				this.RUAllocation12_IsHidden_ = true;
				this.RUAllocation13_IsHidden_ = true;
				this.RUAllocation14_IsHidden_ = true;
				this.RUAllocation15_IsHidden_ = true;
				this.RUAllocation16_IsHidden_ = true;

				this.GI_LtfSize_IsHidden_ = false;
				this.GI_LtfSizeMU_IsHidden_ = true;
				this.GI_LtfSizeTB_IsHidden_ = true;
				this.EvmLimitsMode_IsHidden_ = true;

				// On leaving TB for Normal, the full PPDU type list comes back, but only if the TB
				// list was the one showing.
				if (this.PpduTypeTB_IsHidden_ == false)
                {
					// For example, switching from TB to Normal while the TB bandwidth list is
					// showing brings back the full list. If the Normal bandwidth list was the
					// visible one, both flags stay as they are.
					this.PpduType_IsHidden_ = false;
					this.PpduTypeTB_IsHidden_ = true;
				}
				// Normal format returns early, so the TB-to-MU carry-over below never runs.
				// previousPpduFormat must still be updated here, or the next switch would compare
				// against a stale format.
				this.previousPpduFormat = this.PpduFormat;
				return;
			}

			// Every format other than Normal (TB and MU) takes the path below.
			this.NumberOfSymbols_IsHidden_ = false;
			this.GI_LtfSizeTB_IsHidden_ = false;
			this.GI_LtfSizeMU_IsHidden_ = true;
			this.GI_LtfSize_IsHidden_ = true;
			this.EvmLimitsMode_IsHidden_ = true;

			// The full type list is swapped for the TB-restricted one only when the full one is
			// currently visible. A visible Normal-only list is left as it is.
			if (this.PpduType_IsHidden_ == false)
			{
				// For example, moving from Normal to TB with the full list showing hides it and
				// shows the TB list, whose value ApplySettings will then send.
				this.PpduType_IsHidden_ = true;
				this.PpduTypeTB_IsHidden_ = false; //Default is EHT80
			}

			// All RU types are hidden first, and the one matching the bandwidth is shown again. A
			// flag that was already visible goes true and then false, so its binding gets two
			// notifications in one pass. A PpduType outside the five widths leaves all of them
			// hidden.
			this.RuType20_IsHidden_ = true;
			this.RuType40_IsHidden_ = true;
			this.RuType80_IsHidden_ = true;
			this.RuType160_IsHidden_ = true;
			this.RuType320_IsHidden_ = true;

			this.RUAllocation320Type1_IsHidden_ = true;
			this.RUAllocation320Type2_IsHidden_ = true;
			this.RUAllocation320Type3_IsHidden_ = true;
			this.RUAllocation320Type4_IsHidden_ = true;
			this.RUAllocation320Type5_IsHidden_ = true;
			this.RUAllocation320Type6_IsHidden_ = true;
			this.RUAllocation320Type7_IsHidden_ = true;
			this.RUAllocation320Type8_IsHidden_ = true;
			this.RUAllocation320Type9_IsHidden_ = true;
			this.RUAllocation320Type10_IsHidden_ = true;
			this.RUAllocation320Type11_IsHidden_ = true;
			this.RUAllocation320Type12_IsHidden_ = true;
			this.RUAllocation320Type13_IsHidden_ = true;
			this.RUAllocation320Type14_IsHidden_ = true;
			this.RUAllocation320Type15_IsHidden_ = true;

			if (this.PpduType == Wlan80211bePpduType.Ppdu20MHz)
			{
				this.RuType20_IsHidden_ = false;
			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu40MHz)
			{
				this.RuType40_IsHidden_ = false;
			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu80MHz)
			{
				this.RuType80_IsHidden_ = false;
			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu160MHz)
			{
				this.RuType160_IsHidden_ = false;
			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu320MHz)
			{
				this.RuType320_IsHidden_ = false;
			}


			this.RUAllocation1_IsHidden_ = true;
			this.RUAllocation2_IsHidden_ = true;
			this.RUAllocation3_IsHidden_ = true;
			this.RUAllocation4_IsHidden_ = true;
			this.RUAllocation5_IsHidden_ = true;
			this.RUAllocation6_IsHidden_ = true;
			this.RUAllocation7_IsHidden_ = true;
			this.RUAllocation8_IsHidden_ = true;
			this.RUAllocation9_IsHidden_ = true;
			this.RUAllocation10_IsHidden_ = true;
			this.RUAllocation11_IsHidden_ = true;
			this.RUAllocation12_IsHidden_ = true;
			this.RUAllocation13_IsHidden_ = true;
			this.RUAllocation14_IsHidden_ = true;
			this.RUAllocation15_IsHidden_ = true;
			this.RUAllocation16_IsHidden_ = true;
			
			if (this.PpduType == Wlan80211bePpduType.Ppdu320MHz)  //width:320MHz
			{
				// At 320 MHz the four width lists and the side list are hidden, and the RU index
				// list shown is chosen below from ruType320. For example, RU2X996P484MRU shows
				// only the Type13 list.
				this.RUAllocation20_IsHidden_ = true;
				this.RUAllocation40_IsHidden_ = true;
				this.RUAllocation80_IsHidden_ = true;
				this.RUAllocation160_IsHidden_ = true;

				this.RUAllocationSide_IsHidden_ = true;

				// Exactly one 320 MHz RU index list is shown, chosen by the RU type. The UnKown
				// type uses the Type1 list. An RU type not listed here leaves every 320 list
				// hidden.
				if (this.ruType320 == Wlan80211beRuType320MHz.RU26toneRU)
				{
					this.RUAllocation320Type1_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU52toneRU)
				{
					this.RUAllocation320Type2_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU106toneRU)
				{
					this.RUAllocation320Type3_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU242toneRU)
				{
					this.RUAllocation320Type4_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU484toneRU)
				{
					this.RUAllocation320Type5_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU996toneRU)
				{
					this.RUAllocation320Type6_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU2X996toneRU)
				{
					this.RUAllocation320Type7_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU52P26MRU)
				{
					this.RUAllocation320Type8_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU106P26MRU)
				{
					this.RUAllocation320Type9_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU484P242MRU)
				{
					this.RUAllocation320Type10_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU996P484MRU)
				{
					this.RUAllocation320Type11_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU4X996RU)
				{
					this.RUAllocation320Type12_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU2X996P484MRU)
				{
					this.RUAllocation320Type13_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU3X996MRU)
				{
					this.RUAllocation320Type14_IsHidden_ = false;
				}
				else if (this.ruType320 == Wlan80211beRuType320MHz.RU3X996P484MRU)
				{
					this.RUAllocation320Type15_IsHidden_ = false;
				}


			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu160MHz)  //width:160MHz
            {
				// Below 320 MHz exactly one width list is shown, the one matching PpduType, and
				// the fifteen 320 MHz lists stay hidden from the reset above. A PpduType outside
				// the five widths matches no branch and leaves the width-list flags as the
				// previous pass set them.
				this.RUAllocation20_IsHidden_ = true;
				this.RUAllocation40_IsHidden_ = true;
				this.RUAllocation80_IsHidden_ = true;
				this.RUAllocation160_IsHidden_ = false;

				this.RUAllocationSide_IsHidden_ = true;
			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu80MHz)  //width:80MHz
			{
				this.RUAllocation20_IsHidden_ = true;
				this.RUAllocation40_IsHidden_ = true;
				this.RUAllocation80_IsHidden_ = false;
				this.RUAllocation160_IsHidden_ = true;

				this.RUAllocationSide_IsHidden_ = true;
			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu40MHz)  //width:40MHz
			{
				this.RUAllocation20_IsHidden_ = true;
				this.RUAllocation40_IsHidden_ = false;
				this.RUAllocation80_IsHidden_ = true;
				this.RUAllocation160_IsHidden_ = true;

				this.RUAllocationSide_IsHidden_ = true;
			}
			else if (this.PpduType == Wlan80211bePpduType.Ppdu20MHz)  //width:20MHz
			{
				this.RUAllocation20_IsHidden_ = false;
				this.RUAllocation40_IsHidden_ = true;
				this.RUAllocation80_IsHidden_ = true;
				this.RUAllocation160_IsHidden_ = true;

				this.RUAllocationSide_IsHidden_ = true;
			}
			//End PpduFormat TB section

			//Param_MU_to_TB
			if (this.GI_LtfSizeTB== Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x && this.previousPpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
			{
				// This runs for TB and MU alike, including a pass that stays in TB. While in TB
				// with the TB choice at Gi16_LtfSize2x, any setter that reruns this pass also sets
				// the MU and Normal choices to their Gi08_LtfSize2x values.
				this.GI_LtfSizeMU = Wlan80211beMUGI_LtfSize.Gi08_LtfSize2x;
			}

			if (this.GI_LtfSizeTB == Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x && this.previousPpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
			{
				this.GI_LtfSize = Wlan80211beGI_LtfSize.Gi08_LtfSize2x;
			}
			//End			

			this.previousPpduFormat = this.PpduFormat;
		}

		/// <summary>
		/// Applies the selected WLAN specific settings to the Master.
		/// </summary>
		public override void ApplySettings(bool forceUpdate)
		{
			// Base settings are applied first. Everything below is specific to this standard and
			// is driven by dirty flags, forceUpdate and the option level.
			base.ApplySettings(forceUpdate);			
			
			SRWirelessConfig s = this.Mt8870xSrw.Config.SRWireless;

			// Despite the name, this flag comes from supportAx4096Qam. ReadSettings derives the
			// same idea from the EVM limit count and the option level instead, so the two methods
			// can disagree about which MCS list to show.
			bool isSupport3584QAM = this.Mt8870xSrw.Config.SRWireless.supportAx4096Qam;

			// ReadSettings runs at the end of this method and sets these two flags again by its
			// own test. The values chosen here last only if ReadSettings returns early below
			// option level 20080.
			if (isSupport3584QAM)
			{
				McsIndex_IsHidden_ = false;
				McsIndexNormal_IsHidden_ = true;
			}
			else
			{
				McsIndex_IsHidden_ = true;
				McsIndexNormal_IsHidden_ = false;
			}

			if (this.mcsIndexUpdated || forceUpdate)
			{
				if (isSupport3584QAM)
				{
					s.Wlan80211be.McsIndex = this.McsIndex;
				}
				else
				{
					// For example, with supportAx4096Qam clear and McsIndex set above Mcs11,
					// mcsIndexNormal holds Mcs8, so Mcs8 is what the driver receives.
					s.Wlan80211be.McsIndex = (Wlan80211beMcsIndex)this.McsIndexNormal;
				}
				
			}

			if (this.ppduTypeUpdated || forceUpdate)
            {
				// Whichever PPDU type selector is visible decides what is sent. The TB list's
				// value is sent when that list is shown.
				if (!this.PpduTypeTB_IsHidden_)
                {
					s.Wlan80211be.PpduType = (Wlan80211bePpduType)this.PpduTypeTB;
				}
                else
                {
					s.Wlan80211be.PpduType = this.PpduType;
				}
			}
			//New arangement
			int currentOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
			if (this.ppduFormatUpdated || forceUpdate) //PPDU Format
			{				
				// Instruments at option 20040 or below cannot take a PPDU format. The format is
				// forced to Normal before it is written, and the setter call also refreshes
				// visibility.
				if (currentOption <= 20040)//Not support PPDUFormat, Default is set to Normal.
				{
					PpduFormat = Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
				}				
				s.Wlan80211be.PpduFormat = this.PpduFormat;

				// A format change can switch between the full and the TB PPDU type lists. The type
				// is resent so the instrument gets the value of the list now visible. This is
				// skipped when the type block above has already sent it.
				if (!this.ppduTypeUpdated)
				{
				// For example, changing only the format from Normal to TB swaps in the TB
				// bandwidth list during the setter. This block then sends the TB view's value even
				// though the type itself was not edited.
				if (!this.PpduTypeTB_IsHidden_)
				{
					s.Wlan80211be.PpduType = (Wlan80211bePpduType)this.PpduTypeTB;
				}
				else
				{
					s.Wlan80211be.PpduType = this.PpduType;
				}
				}
			}


			if (this.evmLimitsModeUpdated || forceUpdate) //EvmLimitsMode.
			{
				// Below option level 20050 a dirty EVM mode is not sent, and its flag is still
				// cleared at the end of this method.
				if (currentOption >= 20050) //Support Beta2 4K-EVM limtis
				{					
					s.Wlan80211be.EvmLimitsMode = this.EvmLimitsMode;
				}
			}

			
			if (currentOption >= 20050)  //Support RUAllocation Beta 1
			{
				// Each width's RU type goes to the driver only inside this pair. A change to an RU
				// type is therefore written when that width's allocation flag is set or
				// forceUpdate is passed.
				if (this.ruAllocation20Updated || forceUpdate)
				{
					VsgRUAllocationBE20 ruTmp = new VsgRUAllocationBE20(RUAllocation20, RuType20);
					s.Wlan80211be.RUAllocation20 = ruTmp;
				}

				if (this.ruAllocation40Updated || forceUpdate)
				{
					VsgRUAllocationBE40 ruTmp = new VsgRUAllocationBE40(RUAllocation40, RuType40);
					s.Wlan80211be.RUAllocation40 = ruTmp;
				}

				if (this.ruAllocation80Updated || forceUpdate)
				{
					VsgRUAllocationBE80 ruTmp = new VsgRUAllocationBE80(RUAllocation80, RuType80);
					s.Wlan80211be.RUAllocation80 = ruTmp;
				}

				if (this.ruAllocation160Updated || forceUpdate)
				{
					VsgRUAllocationBE160 ruTmp = new VsgRUAllocationBE160(RUAllocation160, RuType160);
					s.Wlan80211be.RUAllocation160 = ruTmp;
				}
			}

			// This is the reverse of the mapping in ReadSettings. The combined GI+LTF choice is
			// split back into guard interval and LTF size. Only the selector for the current
			// format is consulted, and MU format matches no branch, so nothing is written for it.
			if (GI_LtfSize == Wlan80211beGI_LtfSize.Gi08_LtfSize2x && PpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
			{
				// No dirty flag guards this chain, so the guard interval and LTF size for the
				// current format are written on every call. For example, Normal format with
				// Gi32_LtfSize4x writes Gi32us and LtfSizeX4, while TB format with any TB choice
				// other than the two tested below writes nothing.
				s.Wlan80211be.GuardInterval = Wlan80211beGuardInterval.Gi08us;
				s.Wlan80211be.LtfSize = Wlan80211beLtfSize.LtfSizeX2;
			}
			else if (GI_LtfSize == Wlan80211beGI_LtfSize.Gi08_LtfSize4x && PpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
			{
				s.Wlan80211be.GuardInterval = Wlan80211beGuardInterval.Gi08us;
				s.Wlan80211be.LtfSize = Wlan80211beLtfSize.LtfSizeX4;
			}
			else if (GI_LtfSize == Wlan80211beGI_LtfSize.Gi16_LtfSize2x && PpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
			{
				s.Wlan80211be.GuardInterval = Wlan80211beGuardInterval.Gi16us;
				s.Wlan80211be.LtfSize = Wlan80211beLtfSize.LtfSizeX2;
			}
			else if (GI_LtfSize == Wlan80211beGI_LtfSize.Gi32_LtfSize4x && PpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
			{
				s.Wlan80211be.GuardInterval = Wlan80211beGuardInterval.Gi32us;
				s.Wlan80211be.LtfSize = Wlan80211beLtfSize.LtfSizeX4;
			}
			else if (GI_LtfSizeTB == Wlan80211beTBGI_LtfSize.Gi16_LtfSize2x && PpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
			{
				s.Wlan80211be.GuardInterval = Wlan80211beGuardInterval.Gi16us;
				s.Wlan80211be.LtfSize = Wlan80211beLtfSize.LtfSizeX2;
			}
			else if (GI_LtfSizeTB == Wlan80211beTBGI_LtfSize.Gi32_LtfSize4x && PpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
			{
				s.Wlan80211be.GuardInterval = Wlan80211beGuardInterval.Gi32us;
				s.Wlan80211be.LtfSize = Wlan80211beLtfSize.LtfSizeX4;
			}


			if (currentOption >= 20070)//Support MU.
			{
				if (this.numberOfSymbolsUpdated || forceUpdate)
				{
					s.Wlan80211be.MU2.ESLength = NumberOfSymbols;
				}

				// All sixteen MU allocation flags are checked. The number of values sent depends on
				// bandwidth: 1 for 20 MHz, 2 for 40, 4 for 80, 8 for 160 and 16 for 320.
				// The PPDU type text goes first in each list.
				if (this.ruAllocation1Updated || this.ruAllocation2Updated || this.ruAllocation3Updated || this.ruAllocation4Updated ||
					this.ruAllocation5Updated || this.ruAllocation6Updated || this.ruAllocation7Updated || this.ruAllocation8Updated ||
					this.ruAllocation9Updated || this.ruAllocation10Updated || this.ruAllocation11Updated || this.ruAllocation12Updated ||
					this.ruAllocation13Updated || this.ruAllocation14Updated || this.ruAllocation15Updated || this.ruAllocation16Updated || forceUpdate)
				{
					// For example, at 80 MHz with slots 1 to 4 holding 10, 20, 30 and 40, the
					// driver receives {"EHT80", "10", "20", "30", "40"}. A PpduType outside the
					// five widths sends nothing, even when forced.
					if (this.PpduType == Wlan80211bePpduType.Ppdu20MHz)  //width:20MHz
					{
						string[] str = { GetPpduTypeText(this.PpduType), RUAllocation1.ToString() };
						s.Wlan80211be.MU2.SetRUAllocation(str);
					}
					else if (this.PpduType == Wlan80211bePpduType.Ppdu40MHz)  //width:40MHz
					{
						string[] str = { GetPpduTypeText(this.PpduType), RUAllocation1.ToString(), RUAllocation2.ToString() };
						s.Wlan80211be.MU2.SetRUAllocation(str);
					}
					else if (this.PpduType == Wlan80211bePpduType.Ppdu80MHz)  //width:80MHz
					{
						string[] str = { GetPpduTypeText(this.PpduType), RUAllocation1.ToString(), RUAllocation2.ToString(), RUAllocation3.ToString(),
							RUAllocation4.ToString() };
						s.Wlan80211be.MU2.SetRUAllocation(str);
					}
					else if (this.PpduType == Wlan80211bePpduType.Ppdu160MHz)  //width:160MHz
					{
						string[] str = { GetPpduTypeText(this.PpduType), RUAllocation1.ToString(), RUAllocation2.ToString(), RUAllocation3.ToString(),
							RUAllocation4.ToString(), RUAllocation5.ToString(), RUAllocation6.ToString(), RUAllocation7.ToString(), RUAllocation8.ToString() };
						s.Wlan80211be.MU2.SetRUAllocation(str);
					}
					else if (this.PpduType == Wlan80211bePpduType.Ppdu320MHz)  //width:320MHz
					{
						string[] str = { GetPpduTypeText(this.PpduType), RUAllocation1.ToString(), RUAllocation2.ToString(), RUAllocation3.ToString(),
							RUAllocation4.ToString(), RUAllocation5.ToString(), RUAllocation6.ToString(), RUAllocation7.ToString(), RUAllocation8.ToString(),
							RUAllocation9.ToString(), RUAllocation10.ToString(), RUAllocation11.ToString(), RUAllocation12.ToString(),
							RUAllocation13.ToString(), RUAllocation14.ToString(), RUAllocation15.ToString(), RUAllocation16.ToString()
						};
						s.Wlan80211be.MU2.SetRUAllocation(str);
					}
				}

			}					

			// The flags are cleared before reading back. ReadSettings then reloads the whole
			// segment from the instrument, including the MU MCS table.
			ResetSettingsChangedFlags();

			// ReadSettings reads values back through setters, and any value that differs from what
			// was just sent sets its dirty flag again, so the flags need not be clear when this
			// method returns. Below option level 20080 ReadSettings returns at once and they stay
			// clear.
			ReadSettings(); //reload previous MUMCS Table contents
		}

		/// <summary>
		/// Gives the PPDU type name used as the first field of the MU RU allocation command. Any
		/// value outside the five bandwidths gives an empty string.
		/// </summary>
		private string GetPpduTypeText(Wlan80211bePpduType value)
        {
			switch (value)
			{
				case Wlan80211bePpduType.Ppdu20MHz:
					return "EHT20";
				case Wlan80211bePpduType.Ppdu40MHz:
					return "EHT40";
				case Wlan80211bePpduType.Ppdu80MHz:
					return "EHT80";
				case Wlan80211bePpduType.Ppdu160MHz:
					return "EHT160";
				case Wlan80211bePpduType.Ppdu320MHz:
					return "EHT320";
				default:
					return "";
			}
		}

		/// <summary>
		/// This maps only from mcsIndex, even when the normal MCS list is the one in use. MCS8 and
		/// every higher index report QAM256.
		/// </summary>
		internal override WlanModulationScheme GetModulationScheme()
		{
			// ReadSettings calls this after the MCS is read, and PropertyChangedHandler calls it
			// on each McsIndex notification. For example, Mcs6 gives SixtyFourQam.
			switch (this.mcsIndex)
			{
				case Wlan80211beMcsIndex.Mcs0:
					return WlanModulationScheme.Bpsk;

				case Wlan80211beMcsIndex.Mcs1:
				case Wlan80211beMcsIndex.Mcs2:
					return WlanModulationScheme.Qpsk;

				case Wlan80211beMcsIndex.Mcs3:
				case Wlan80211beMcsIndex.Mcs4:
					return WlanModulationScheme.SixteenQam;

				case Wlan80211beMcsIndex.Mcs5:
				case Wlan80211beMcsIndex.Mcs6:
				case Wlan80211beMcsIndex.Mcs7:
					return WlanModulationScheme.SixtyFourQam;

				default:
					return WlanModulationScheme.TwoFiftySixQam;
			}
		}

		#endregion Public Methods

		#region Protected Methods
		/// <summary>
		/// The handler is removed only on the first call, so repeated Dispose calls do not detach
		/// twice.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				// The handler is detached before base.Dispose, so notifications raised during base
				// cleanup no longer recompute ModulationScheme.
				PropertyChanged -= PropertyChangedHandler;

				base.Dispose(disposing);

				// The flag is set only after base.Dispose returns. If that call throws, a later
				// Dispose repeats the whole body.
				disposed = true;
			}
		}
		#endregion Protected Methods

		#region Private Methods
		/// <summary>
		/// Called when a Wlan property is changed.
		/// </summary>
		private void PropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		    // ModulationScheme follows the MCS index. Both MCS setters raise "McsIndex", so either
		    // selector keeps it current.
		    if (e.PropertyName == "McsIndex")
		    {
                ModulationScheme = GetModulationScheme();
            }
		}

		/// <summary>
		/// Implementation for the IDataErrorInfo interface. Any property for which this method returns a non-empty string
		/// won't allow the segment to be added (even if only the update button was clicked).
		/// </summary>
		[DoNotDisplay]
		public override string this[string propertyName]
		{
			// Property names are matched as exact strings. Renaming one of these properties
			// without updating its string here drops its check with no compile error.
			get
            {
                // Only NumberOfSymbols and RUAllocation1 to RUAllocation8 are validated.
                // RUAllocation9 to RUAllocation16 pass without a check.
                if (propertyName == "NumberOfSymbols")
                {
					return ValidateNumberOfSymbols();
                }

				if (propertyName == "RUAllocation1")
				{
					return ValidateRUAllocation(RUAllocation1);
				}
				if (propertyName == "RUAllocation2")
                {
					return ValidateRUAllocation(RUAllocation2);
				}
				if (propertyName == "RUAllocation3")
				{
					return ValidateRUAllocation(RUAllocation3);
				}
				if (propertyName == "RUAllocation4")
				{
					return ValidateRUAllocation(RUAllocation4);
				}
				if (propertyName == "RUAllocation5")
				{
					return ValidateRUAllocation(RUAllocation5);
				}
				if (propertyName == "RUAllocation6")
				{
					return ValidateRUAllocation(RUAllocation6);
				}
				if (propertyName == "RUAllocation7")
				{
					return ValidateRUAllocation(RUAllocation7);
				}
				if (propertyName == "RUAllocation8")
				{
					return ValidateRUAllocation(RUAllocation8);
				}

				return string.Empty;
			}
		}
		#endregion Private Methods
		#region Private Methods
		/// <summary>
		/// ruTypeUpdated and the 320 MHz allocation flags are not cleared here.
		/// </summary>
		private void ResetSettingsChangedFlags()
		{
			// Called by both constructors before defaults are set, by ReadSettings before its RU
			// read-back, and by ApplySettings before its final ReadSettings.
			this.ppduTypeUpdated = false;
			this.ppduFormatUpdated = false;
			this.mcsIndexUpdated = false;
			this.ruAllocation20Updated = false;
			this.ruAllocation40Updated = false;
			this.ruAllocation80Updated = false;
			this.ruAllocation160Updated = false;
			this.ruAllocationSideUpdated = false;
			this.evmLimitsModeUpdated = false;
			this.numberOfSymbolsUpdated = false;

			this.ruAllocation1Updated = false; //20M
			this.ruAllocation2Updated = false;
			this.ruAllocation3Updated = false; //40M
			this.ruAllocation4Updated = false;
			this.ruAllocation5Updated = false; //80M
			this.ruAllocation6Updated = false;
			this.ruAllocation7Updated = false; //160M
			this.ruAllocation8Updated = false;
			this.ruAllocation9Updated = false; //320M
			this.ruAllocation10Updated = false;
			this.ruAllocation11Updated = false;
			this.ruAllocation12Updated = false;
			this.ruAllocation13Updated = false;
			this.ruAllocation14Updated = false;
			this.ruAllocation15Updated = false;
			this.ruAllocation16Updated = false;

			this.beMUMcsIndexChanged = false;
		}

		/// <summary>
		/// Fields written directly skip notification and the dirty flag. Values assigned through
		/// setters instead raise change events and mark themselves updated, and
		/// ResetSettingsChangedFlags runs before this method in both constructors, so those flags
		/// stay set. Default_EvmLimitsMode is never assigned, so evmLimitsMode gets the enum's
		/// default value.
		/// </summary>
		private void SetDefaultValues()
		{
			this.GuardInterval = DefaultGuardInterval;
			this.ppduType = DefaultPPDUType;
			this.ppduTypeNormal = DefaultPPDUTypeNormal;
			this.ppduTypeTB = DefaultPPDUTypeTB;

			// Each RU index setter here raises five notifications when it changes the value. None
			// of them runs the visibility pass.
			this.RUAllocation20 = DefaultRUAllocation20;
			this.RUAllocation40 = DefaultRUAllocation40;
			this.RUAllocation80 = DefaultRUAllocation80;
			this.RUAllocation160 = DefaultRUAllocation160;
			this.RUAllocation320Type1 = DefaultRUAllocation320Type1;
			this.RUAllocation320Type2 = DefaultRUAllocation320Type2;
			this.RUAllocation320Type3 = DefaultRUAllocation320Type3;
			this.RUAllocation320Type4 = DefaultRUAllocation320Type4;
			this.RUAllocation320Type5 = DefaultRUAllocation320Type5;
			this.RUAllocation320Type6 = DefaultRUAllocation320Type6;
			this.RUAllocation320Type7 = DefaultRUAllocation320Type7;
			this.RUAllocation320Type8 = DefaultRUAllocation320Type8;
			this.RUAllocation320Type9 = DefaultRUAllocation320Type9;
			this.RUAllocation320Type10 = DefaultRUAllocation320Type10;
			this.RUAllocation320Type11 = DefaultRUAllocation320Type11;
			this.RUAllocation320Type12 = DefaultRUAllocation320Type12;
			this.RUAllocation320Type13 = DefaultRUAllocation320Type13;
			this.RUAllocation320Type14 = DefaultRUAllocation320Type14;
			this.RUAllocation320Type15 = DefaultRUAllocation320Type15;

			// These five values are written straight to fields, so there is no notification, no
			// dirty flag, no visibility pass and no ModulationScheme update from the handler.
			this.mcsIndex = DefaultMCSIndex;
			this.ppduFormat = DefaultPPDUFormat;
			this.LtfSize = DefaultLtfSize;
			this.giLtfSize = DefaultGI_LtfSize;
			this.evmLimitsMode = this.Default_EvmLimitsMode;

			// Overrides whatever frequency default the base class holds.
			this.DefaultFrequencyMHz = Default80211beFrequencyMHz;
			this.NumberOfSymbols = DefaultNumberOfSymbols;
			
			// Each RU type setter that changes its value runs Param_Hidden_Switch. With ppduFormat
			// already at the default PpduTypeMUNONOFDMA, those passes take the Normal branch, show
			// the combined GI+LTF selector and record that format in previousPpduFormat.
			RuType320 = DefaultRUType320;
			RuType160 = DefaultRUType160;
			RuType80  = DefaultRUType80;
			RuType40  = DefaultRUType40;
			RuType20  = DefaultRUType20;
			// Goes through the setter, which raises the three GI+LTF notifications when the value
			// changes.
			GI_LtfSizeTB = DefaultTBGI_LtfSize;

			// Every one of the ruNum (148) MU MCS entries starts at MCS11.
			for (int i = 0; i < ruNum; i++)
			{						
				// Each iteration reads BeMUMcsIndex, whose getter raises a notification, so this
				// loop raises 148 notifications.
				this.BeMUMcsIndex[i] = Wlan80211beMUMcsIndex.Mcs11;
			}

			int currentOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
		}

		/// <summary>
		/// Passes the upper limit before the lower one, as ValidateRUAllocation does. The label is
		/// the text ValidateSetting receives for this property.
		/// </summary>
		private string ValidateNumberOfSymbols()
		{
			return ValidateSetting(this.NumberOfSymbols, NumberOfSymbolsUpperLimit, NumberOfSymbolsLowerLimit, "Number of EHT-SIG Symbols");
		}

		private string ValidateRUAllocation(int ruAllocation)
        {
			// Every RU allocation 1 to 8 is checked against 0 to 255 and reported under the one
			// label "RUAllocation1".
			return ValidateSetting(ruAllocation, RUAllocationUpperLimit, RUAllocationLowerLimit, "RUAllocation1");
		}
		#endregion Private Methods
		}
}
