namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    // Common.
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Threading;

    // CombiView
    using Rendalor.SELNOVAN.CombiView;
    using Rendalor.SELNOVAN.CombiView.UI;

    // SRW
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// 802.11 auto detected values of OFDM packet.
    /// </summary>
    public class WlanOfdmAutoIdInfo : BindableObject
    {
        #region 802.11-based Fields
        /// <summary>
        /// Description.
        /// </summary>
        private TextInfo textInfo;

        /// <summary>
        /// OFDM Container.
        /// </summary>
        private string packetType = string.Empty;

        /// <summary>
        /// OFDM Coding Rate.
        /// </summary>
        private string codingRate = string.Empty;

        /// <summary>
        /// OFDM Coding type.
        /// </summary>
        private string codingType = string.Empty;

        /// <summary>
        /// Modulation Type.
        /// </summary>
        private string modulationType = string.Empty;

        /// <summary>
        /// PSDU length.
        /// </summary>
        private string pdsuLength = string.Empty;

        /// <summary>
        /// Guard intterval.
        /// </summary>
        private string guardInterval = string.Empty;

        /// <summary>
        /// L-SIG Parity.
        /// </summary>
        private string lSigParity = string.Empty;

        /// <summary>
        /// # Symbols in PSDU.
        /// </summary>
        private string numberSymbols = string.Empty;

        /// <summary>
        /// # Tone.
        /// </summary>
        private string numberTones = string.Empty;

        /// <summary>
        /// # Signals.
        /// </summary>
        private string numberSignals = string.Empty;

        /// <summary>
        /// Number of Spatial Streams.
        /// </summary>
        private string numberSpatialStreams = string.Empty;

        /// <summary>
        /// Number of Space-time Streams.
        /// </summary>
        private string numberSpaceTimeStreams = string.Empty;

        /// <summary>
        /// HT-SIG CRC.
        /// </summary>
        private string htSigCrc = string.Empty;

        /// <summary>
        /// VHT-SIG CRC.
        /// </summary>
        private string vhtSigCrc = string.Empty;

        /// <summary>
        /// HE-SIG CRC.
        /// </summary>
        private string heSigCrc = string.Empty;

        /// <summary>
        /// HE-SIG-B MCS.
        /// </summary>
        private string heSigBMcs = string.Empty;

        /// <summary>
        /// HE-SIG-B GARRITIX.
        /// </summary>
        private string heSigBGarritix = string.Empty;

        /// <summary>
        /// # HE-SIG-B Symbols
        /// </summary>
        private string numberOfHeSigBSymbols = string.Empty;

        /// <summary>
        /// # Common Fields.
        /// </summary>
        private string numberOfCommonFields = string.Empty;

        /// <summary>
        /// # User Fields.
        /// </summary>
        private string numberOfUserFields = string.Empty;

        /// <summary>
        /// Hide OFDM Container.
        /// </summary>
        private bool packetTypeIsHidden = true;

        /// <summary>
        /// Hide OFDM Coding Rate.
        /// </summary>
        private bool codingRateIsHidden = true;

        /// <summary>
        /// Hide OFDM Coding type.
        /// </summary>
        private bool codingTypeIsHidden = true;

        /// <summary>
        /// Hide Modulation Type.
        /// </summary>
        private bool modulationTypeIsHidden = true;

        /// <summary>
        /// Hide PSDU length.
        /// </summary>
        private bool pdsuLengthIsHidden = true;

        /// <summary>
        /// Hide Guard intterval.
        /// </summary>
        private bool guardIntervalIsHidden = true;

        /// <summary>
        /// Hide L-SIG Parity.
        /// </summary>
        private bool lSigParityIsHidden = true;

        /// <summary>
        /// Hide # Symbols in PSDU.
        /// </summary>
        private bool numberSymbolsIsHidden = true;

        /// <summary>
        /// Hide # Tone.
        /// </summary>
        private bool numberTonesIsHidden = true;

        /// <summary>
        /// Hide # Signals.
        /// </summary>
        private bool numberSignalsIsHidden = true;

        /// <summary>
        /// Hide Number of Spatial Streams.
        /// </summary>
        private bool numberSpatialStreamsIsHidden = true;

        /// <summary>
        /// Hide Number of Space-time Streams.
        /// </summary>
        private bool numberSpaceTimeStreamsIsHidden = true;

        /// <summary>
        /// Hide HT-SIG CRC.
        /// </summary>
        private bool htSigCrcIsHidden = true;

        /// <summary>
        /// Hide VHT-SIG CRC.
        /// </summary>
        private bool vhtSigCrcIsHidden = true;

        /// <summary>
        /// Hide HE-SIG CRC.
        /// </summary>
        private bool heSigCrcIsHidden = true;

        /// <summary>
        /// Hide HE-SIG-B MCS.
        /// </summary>
        private bool heSigBMcsIsHidden = true;

        /// <summary>
        /// Hide HE-SIG-B GARRITIX.
        /// </summary>
        private bool heSigBGarritixIsHidden = true;

        /// <summary>
        /// # HE-SIG-B Symbols
        /// </summary>
        private bool numberOfHeSigBSymbolsIsHidden = true;

        /// <summary>
        /// # Common Fields.
        /// </summary>
        private bool numberOfCommonFieldsIsHidden = true;

        /// <summary>
        /// # User Fields.
        /// </summary>
        private bool numberOfUserFieldsIsHidden = true;
        #endregion

        #region 802.11be-based Fields
        /// <summary>
        /// U-SIG-CRC.
        /// </summary>
        private string uSigCrc = string.Empty;

        /// <summary>
        /// EHT-LTF Size.
        /// </summary>
        private string ehtLtfSize = string.Empty;

        /// <summary>
        /// EHT-SIG MCS.
        /// </summary>
        private string ehtSigMcs = string.Empty;

        /// <summary>
        /// PPDU Type And Compression Mode.
        /// </summary>
        private string ptaCompression = string.Empty;

        /// <summary>
        /// EHT-SIG Symbols.
        /// </summary>
        private string ehtSigSymbols = string.Empty;

        /// <summary>
        /// EHT-SIG CRC.
        /// </summary>
        private string ehtSigCrc = string.Empty;

        /// <summary>
        /// U-SIG-CRC isHidden.
        /// </summary>
        private bool uSigCrcIsHidden = true;

        /// <summary>
        /// EHT-LTF isHidden.
        /// </summary>
        private bool ehtLtfSizeIsHidden = true;

        /// <summary>
        /// EHT-SIG MCS isHidden.
        /// </summary>
        private bool ehtSigMcsIsHidden = true;

        /// <summary>
        /// PTA Compression isHidden.
        /// </summary>
        private bool ptaCompressionIsHidden = true;

        /// <summary>
        /// EHT-SIG Symbols isHidden.
        /// </summary>
        private bool ehtSigSymbolsIsHidden = true;

        /// <summary>
        /// EHT-SIG CRC isHidden.
        /// </summary>
        private bool ehtSigCrcIsHidden = true;
        #endregion

        /// <summary>
        /// Current culture.
        /// </summary>
        private CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// standard 802.11.
        /// </summary>
        private WirelessStandard wirelessstandard;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmAutoIdInfo"/> class.
        /// </summary>
        public WlanOfdmAutoIdInfo()
        {
            // The handler is attached once per instance and is never detached within this class.
            this.PropertyChanged += new PropertyChangedEventHandler(PropertyChangedHandler);
            // The culture is read from the thread that constructs this object and is kept for its
            // lifetime, so title casing does not follow later culture changes on other threads.
            this.textInfo = this.cultureInfo.TextInfo;
        }

        #region Constructor
        /// <summary>
        /// Gets Packet Type.
        /// </summary>
        [ReNaming(DisplayedText = "Packet Type")]
        public string PacketType
        {
            get
            {
                return this.packetType;
            }

            private set
            {
                // An empty value hides the row, so a packet that does not carry this field leaves
                // no blank line on screen. The flag is set before the value, so the row's
                // visibility is already current when the value change is raised.
                if (value == string.Empty)
                {
                    this.PacketType_IsHidden_ = true;
                }
                else
                {
                    this.PacketType_IsHidden_ = false;
                }

                if (this.packetType != value)
                {
                    this.packetType = value;
                    this.OnPropertyChanged(() => this.PacketType);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "Packet Type" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool PacketType_IsHidden_
        {
            get
            {
                return this.packetTypeIsHidden;
            }

            set
            {
                // Notification is raised only on an actual change, which avoids repeated UI
                // refreshes when every update sets the same visibility.
                if (value != this.packetTypeIsHidden)
                {
                    this.packetTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.PacketType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets Coding Rate.
        /// </summary> 
        [ReNaming(DisplayedText = "Coding Rate")]
        public string CodingRate
        {
            get
            {
                string autoidCodingRate = string.Empty;
                // The raw token from the auto-detection result is mapped to a fraction for
                // display, for example "CR34" becomes "3/4". The comparison uses the upper-cased
                // token, so "cr34" maps the same way. Any token not listed here, and an empty
                // token, shows "---".
                switch (this.codingRate.ToUpper())
                {
                    case "CR12":
                        autoidCodingRate = "1/2";
                        break;

                    case "CR23":
                        autoidCodingRate = "2/3";
                        break;

                    case "CR34":
                        autoidCodingRate = "3/4";
                        break;

                    case "CR56":
                        autoidCodingRate = "5/6";
                        break;

                    default:
                        autoidCodingRate = "---";
                        break;
                }

                return autoidCodingRate;
            }

            private set
            {
                // Visibility follows the raw token, not the mapped text, so an unrecognised but
                // non-empty token such as "CR45" leaves the row shown with "---". Only an empty
                // token hides it.
                if (value == string.Empty)
                {
                    this.CodingRate_IsHidden_ = true;
                }
                else
                {
                    this.CodingRate_IsHidden_ = false;
                }

                // The hidden flag is updated before this equality check, so it is refreshed even
                // when the same value arrives twice and no change notification is raised for the
                // value itself.
                if (this.codingRate != value)
                {
                    this.codingRate = value;
                    this.OnPropertyChanged(() => this.CodingRate);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "Coding Rate" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool CodingRate_IsHidden_
        {
            get
            {
                return this.codingRateIsHidden;
            }

            set
            {
                if (value != this.codingRateIsHidden)
                {
                    this.codingRateIsHidden = value;
                    this.OnPropertyChanged(() => this.CodingRate_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets Coding Type.
        /// </summary>
        [ReNaming(DisplayedText = "Coding Type")]
        public string CodingType
        {
            get
            {
                return this.codingType;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.CodingType_IsHidden_ = true;
                }
                else
                {
                    this.CodingType_IsHidden_ = false;
                }

                if (this.codingType != value)
                {
                    this.codingType = value;
                    this.OnPropertyChanged(() => this.CodingType);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "Coding Type" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool CodingType_IsHidden_
        {
            get
            {
                return this.codingTypeIsHidden;
            }

            set
            {
                if (value != this.codingTypeIsHidden)
                {
                    this.codingTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.CodingType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets Modulation Type.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Type")]
        public string ModulationType
        {
            get
            {
                string autoidModulationType = string.Empty;
                // The raw token is upper-cased before matching, so "qam64" and "QAM64" both show
                // "64-QAM". BPSK and QPSK are shown in upper case as they stand. An empty or
                // unknown token shows "---".
                switch (this.modulationType.ToUpper())
                {
                    case "BPSK":
                        autoidModulationType = this.modulationType.ToUpper();
                        break;

                    case "QPSK":
                        autoidModulationType = this.modulationType.ToUpper();
                        break;

                    case "QAM16":
                        autoidModulationType = "16-QAM";
                        break;

                    case "QAM64":
                        autoidModulationType = "64-QAM";
                        break;

                    case "QAM256":
                        autoidModulationType = "256-QAM";
                        break;

                    case "QAM1024":
                        autoidModulationType = "1024-QAM";
                        break;

                    default:
                        autoidModulationType = "---";
                        break;
                }

                return autoidModulationType;
            }

            private set
            {
                // An empty raw token hides the row; a non-empty unknown token keeps it visible and
                // the getter then shows "---".
                if (value == string.Empty)
                {
                    this.ModulationType_IsHidden_ = true;
                }
                else
                {
                    this.ModulationType_IsHidden_ = false;
                }

                if (this.modulationType != value)
                {
                    this.modulationType = value;
                    this.OnPropertyChanged(() => this.ModulationType);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "Modulation Type" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool ModulationType_IsHidden_
        {
            get
            {
                return this.modulationTypeIsHidden;
            }

            set
            {
                if (value != this.modulationTypeIsHidden)
                {
                    this.modulationTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.ModulationType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the length of the PSDU.
        /// </summary>
        [ReNaming(DisplayedText = "PSDU Length")]
        public string PdsuLength
        {
            get
            {
                // The unit depends on the standard last passed to AutoIdWirelessStandard. For
                // WlanOFDMa a raw value of "24" reads "24 us"; for any other standard, including
                // the default enum value before any call, "1500" reads "1500 bytes". An empty raw
                // value still produces " bytes" or " us", but the row is hidden in that case.
                if (this.wirelessstandard == WirelessStandard.WLan_AX)
                {
                    return string.Format("{0} us", this.pdsuLength);
                }
                else
                {
                    return string.Format("{0} bytes", this.pdsuLength);
                }                
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.PdsuLength_IsHidden_ = true;
                }
                else
                {
                    this.PdsuLength_IsHidden_ = false;
                }

                if (this.pdsuLength != value)
                {
                    this.pdsuLength = value;
                    this.OnPropertyChanged(() => this.PdsuLength);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "PSDU Length" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool PdsuLength_IsHidden_
        {
            get
            {
                return this.pdsuLengthIsHidden;
            }

            set
            {
                if (value != this.pdsuLengthIsHidden)
                {
                    this.pdsuLengthIsHidden = value;
                    this.OnPropertyChanged(() => this.PdsuLength_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets guard interval.
        /// </summary>
        [ReNaming(DisplayedText = "Guard Interval")]
        public string GuardInterval
        {
            get
            {
                // The text is lower-cased first because ToTitleCase leaves words that are entirely
                // upper case unchanged; "SHORT" therefore becomes "Short" rather than staying
                // "SHORT". Casing rules come from the culture captured when this object was
                // created.
                return this.textInfo.ToTitleCase(this.guardInterval.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.GuardInterval_IsHidden_ = true;
                }
                else
                {
                    this.GuardInterval_IsHidden_ = false;
                }

                if (this.guardInterval != value)
                {
                    this.guardInterval = value;
                    this.OnPropertyChanged(() => this.GuardInterval);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "Guad Interval" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool GuardInterval_IsHidden_
        {
            get
            {
                return this.guardIntervalIsHidden;
            }

            // The setter is private, unlike most other visibility flags here, so this row's
            // visibility can only follow the guard interval value.
            private set
            {
                if (value != this.guardIntervalIsHidden)
                {
                    this.guardIntervalIsHidden = value;
                    this.OnPropertyChanged(() => this.GuardInterval_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets L-SIG Parity Status.
        /// </summary>
        [ReNaming(DisplayedText = "L-SIG Parity Status")]
        public string LSigParity
        {
            get
            {
                return this.textInfo.ToTitleCase(this.lSigParity.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.LSigParity_IsHidden_ = true;
                }
                else
                {
                    this.LSigParity_IsHidden_ = false;
                }

                if (this.lSigParity != value)
                {
                    this.lSigParity = value;
                    this.OnPropertyChanged(() => this.LSigParity);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "L-SIG Parity Status" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool LSigParity_IsHidden_
        {
            get
            {
                return this.lSigParityIsHidden;
            }

            set
            {
                if (value != this.lSigParityIsHidden)
                {
                    this.lSigParityIsHidden = value;
                    this.OnPropertyChanged(() => this.LSigParity_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets # Symbols.
        /// </summary>
        [ReNaming(DisplayedText = "# Symbols")]
        public string NumberSymbols
        {
            get
            {
                return this.numberSymbols;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSymbols_IsHidden_ = true;
                }
                else
                {
                    this.NumberSymbols_IsHidden_ = false;
                }

                if (this.numberSymbols != value)
                {
                    this.numberSymbols = value;
                    this.OnPropertyChanged(() => this.NumberSymbols);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "# Symbols" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSymbols_IsHidden_
        {
            get
            {
                return this.numberSymbolsIsHidden;
            }

            set
            {
                if (value != this.numberSymbolsIsHidden)
                {
                    this.numberSymbolsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberSymbols_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets # Tones.
        /// </summary>
        [ReNaming(DisplayedText = "# Tones")]
        public string NumberTones
        {
            get
            {
                return this.numberTones;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberTones_IsHidden_ = true;
                }
                else
                {
                    this.NumberTones_IsHidden_ = false;
                }

                if (this.numberTones != value)
                {
                    this.numberTones = value;
                    this.OnPropertyChanged(() => this.NumberTones);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "# Tones" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberTones_IsHidden_
        {
            get
            {
                return this.numberTonesIsHidden;
            }

            set
            {
                if (value != this.numberTonesIsHidden)
                {
                    this.numberTonesIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberTones_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets # Signals.
        /// </summary>
        [ReNaming(DisplayedText = "# Signals")]
        public string NumberSignals
        {
            get
            {
                return this.numberSignals;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSignals_IsHidden_ = true;
                }
                else
                {
                    this.NumberSignals_IsHidden_ = false;
                }

                if (this.numberSignals != value)
                {
                    this.numberSignals = value;
                    this.OnPropertyChanged(() => this.NumberSignals);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "# Signals" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSignals_IsHidden_
        {
            get
            {
                return this.numberSignalsIsHidden;
            }

            set
            {
                if (value != this.numberSignalsIsHidden)
                {
                    this.numberSignalsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberSignals_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets Number of Spatial Streams.
        /// </summary>
        [ReNaming(DisplayedText = "# Spatial Streams")]
        public string NumberSpatialStreams
        {
            get
            {
                return this.numberSpatialStreams;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpatialStreams_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpatialStreams_IsHidden_ = false;
                }

                if (this.numberSpatialStreams != value)
                {
                    this.numberSpatialStreams = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "#Spatial Streams" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpatialStreams_IsHidden_
        {
            get
            {
                return this.numberSpatialStreamsIsHidden;
            }

            set
            {
                if (value != this.numberSpatialStreamsIsHidden)
                {
                    this.numberSpatialStreamsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberSpatialStreams_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets Number of Space-time Streams.
        /// </summary>
        [ReNaming(DisplayedText = "# Space-time Streams")]
        public string NumberSpaceTimeStreams
        {
            get
            {
                return this.numberSpaceTimeStreams;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberSpaceTimeStreams_IsHidden_ = true;
                }
                else
                {
                    this.NumberSpaceTimeStreams_IsHidden_ = false;
                }

                if (this.numberSpaceTimeStreams != value)
                {
                    this.numberSpaceTimeStreams = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "#Space-time Streams" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberSpaceTimeStreams_IsHidden_
        {
            get
            {
                return this.numberSpaceTimeStreamsIsHidden;
            }

            set
            {
                if (value != this.numberSpaceTimeStreamsIsHidden)
                {
                    this.numberSpaceTimeStreamsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberSpaceTimeStreams_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets HT-SIG CRC Status.
        /// </summary>
        [ReNaming(DisplayedText = "HT-SIG CRC Status")]
        public string HtSigCrc
        {
            get
            {
                // Lower-casing before title casing turns status words such as "PASS" or "FAIL"
                // into "Pass" or "Fail". The text "---" has no letters and passes through
                // unchanged.
                return this.textInfo.ToTitleCase(this.htSigCrc.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.HtSigCrc_IsHidden_ = true;
                }
                else
                {
                    this.HtSigCrc_IsHidden_ = false;
                }

                if (this.htSigCrc != value)
                {
                    this.htSigCrc = value;
                    this.OnPropertyChanged(() => this.HtSigCrc);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "HT-SIG CRC Status" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool HtSigCrc_IsHidden_
        {
            get
            {
                return this.htSigCrcIsHidden;
            }

            set
            {
                if (value != this.htSigCrcIsHidden)
                {
                    this.htSigCrcIsHidden = value;
                    this.OnPropertyChanged(() => this.HtSigCrc_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets VHT-SIG CRC Status.
        /// </summary>
        [ReNaming(DisplayedText = "VHT-SIG CRC Status")]
        public string VhtSigCrc
        {
            get
            {
                return this.textInfo.ToTitleCase(this.vhtSigCrc.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.VhtSigCrc_IsHidden_ = true;
                }
                else
                {
                    this.VhtSigCrc_IsHidden_ = false;
                }

                if (this.vhtSigCrc != value)
                {
                    this.vhtSigCrc = value;
                    this.OnPropertyChanged(() => this.VhtSigCrc);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "VHT-SIG CRC Status" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool VhtSigCrc_IsHidden_
        {
            get
            {
                return this.vhtSigCrcIsHidden;
            }

            set
            {
                if (value != this.vhtSigCrcIsHidden)
                {
                    this.vhtSigCrcIsHidden = value;
                    this.OnPropertyChanged(() => this.VhtSigCrc_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets HE-SIGA CRC Status.
        /// </summary>
        [ReNaming(DisplayedText = "HE-SIGA CRC Status")]
        public string HeSigCrc
        {
            get
            {
                return this.textInfo.ToTitleCase(this.heSigCrc.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.HeSigCrc_IsHidden_ = true;
                }
                else
                {
                    this.HeSigCrc_IsHidden_ = false;
                }

                if (this.heSigCrc != value)
                {
                    this.heSigCrc = value;
                    this.OnPropertyChanged(() => this.HeSigCrc);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "HE-SIG CRC Status" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool HeSigCrc_IsHidden_
        {
            get
            {
                return this.heSigCrcIsHidden;
            }

            set
            {
                if (value != this.heSigCrcIsHidden)
                {
                    this.heSigCrcIsHidden = value;
                    this.OnPropertyChanged(() => this.HeSigCrc_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets HE-SIG-B MCS.
        /// </summary>
        [ReNaming(DisplayedText = "HE-SIG-B MCS Index")]
        public string HeSigBMcs
        {
            get
            {
                return this.textInfo.ToTitleCase(this.heSigBMcs.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.HeSigBMcs_IsHidden_ = true;
                }
                else
                {
                    this.HeSigBMcs_IsHidden_ = false;
                }

                if (this.heSigBMcs != value)
                {
                     this.heSigBMcs = value;
                    this.OnPropertyChanged(() => this.HeSigBMcs);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "HE-SIG-B MCS Index" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool HeSigBMcs_IsHidden_
        {
            get
            {
                return this.heSigBMcsIsHidden;
            }

            set
            {
                if (value != this.heSigBMcsIsHidden)
                {
                    this.heSigBMcsIsHidden = value;
                    this.OnPropertyChanged(() => this.HeSigBMcs_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets HE-SIG-B GARRITIX.
        /// </summary>
        [ReNaming(DisplayedText = "HE-SIG-B GARRITIX")]
        public string HeSigBGarritix
        {
            get
            {
                return this.textInfo.ToTitleCase(this.heSigBGarritix.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.HeSigBGarritix_IsHidden_ = true;
                }
                else
                {
                    this.HeSigBGarritix_IsHidden_ = false;
                }

                if (this.heSigBGarritix != value)
                {
                    this.heSigBGarritix = value;
                    this.OnPropertyChanged(() => this.HeSigBGarritix);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "HE-SIG-B GARRITIX" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool HeSigBGarritix_IsHidden_
        {
            get
            {
                return this.heSigBGarritixIsHidden;
            }

            set
            {
                if (value != this.heSigBGarritixIsHidden)
                {
                    this.heSigBGarritixIsHidden = value;
                    this.OnPropertyChanged(() => this.HeSigBGarritix_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets # HE-SIG-B Symbols .
        /// </summary>
        [ReNaming(DisplayedText = "# HE-SIG-B Symbols")]
        public string NumberOfHeSigBSymbols
        {
            get
            {
                // Title casing has no effect on digits, so a plain count such as "12" is shown as
                // it arrives.
                return this.textInfo.ToTitleCase(this.numberOfHeSigBSymbols.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberOfHeSigBSymbols_IsHidden_ = true;
                }
                else
                {
                    this.NumberOfHeSigBSymbols_IsHidden_ = false;
                }

                if (this.numberOfHeSigBSymbols != value)
                {
                    this.numberOfHeSigBSymbols = value;
                    this.OnPropertyChanged(() => this.NumberOfHeSigBSymbols);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "# HE-SIG-B Symbols" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfHeSigBSymbols_IsHidden_
        {
            get
            {
                return this.numberOfHeSigBSymbolsIsHidden;
            }

            set
            {
                if (value != this.numberOfHeSigBSymbolsIsHidden)
                {
                    this.numberOfHeSigBSymbolsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberOfHeSigBSymbols_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets # Common fields.
        /// </summary>
        [ReNaming(DisplayedText = "# Common fields")]
        public string NumberOfCommonFields
        {
            get
            {
                return this.textInfo.ToTitleCase(this.numberOfCommonFields.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberOfCommonFields_IsHidden_ = true;
                }
                else
                {
                    this.NumberOfCommonFields_IsHidden_ = false;
                }

                if (this.numberOfCommonFields != value)
                {
                    this.numberOfCommonFields = value;
                    this.OnPropertyChanged(() => this.NumberOfCommonFields);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "# Common fields" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfCommonFields_IsHidden_
        {
            get
            {
                return this.numberOfCommonFieldsIsHidden;
            }

            set
            {
                if (value != this.numberOfCommonFieldsIsHidden)
                {
                    this.numberOfCommonFieldsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberOfCommonFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets # User fields.
        /// </summary>
        [ReNaming(DisplayedText = "# User fields")]
        public string NumberOfUserFields
        {
            get
            {
                return this.textInfo.ToTitleCase(this.numberOfUserFields.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.NumberOfUserFields_IsHidden_ = true;
                }
                else
                {
                    this.NumberOfUserFields_IsHidden_ = false;
                }

                if (this.numberOfUserFields != value)
                {
                    this.numberOfUserFields = value;
                    this.OnPropertyChanged(() => this.NumberOfUserFields);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "# User fields" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfUserFields_IsHidden_
        {
            get
            {
                return this.numberOfUserFieldsIsHidden;
            }

            set
            {
                if (value != this.numberOfUserFieldsIsHidden)
                {
                    this.numberOfUserFieldsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberOfUserFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets U-SIG CRC Status.
        /// </summary>
        [ReNaming(DisplayedText = "U-SIG CRC Status")]
        public string USigCrc
        {
            get
            {
                return this.textInfo.ToTitleCase(this.uSigCrc.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.USigCrc_IsHidden_ = true;
                }
                else
                {
                    this.USigCrc_IsHidden_ = false;
                }

                if (this.uSigCrc != value)
                {
                    this.uSigCrc = value;
                    this.OnPropertyChanged(() => this.USigCrc);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "U-SIG CRC Status" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool USigCrc_IsHidden_
        {
            get
            {
                return this.uSigCrcIsHidden;
            }

            set
            {
                if (value != this.uSigCrcIsHidden)
                {
                    this.uSigCrcIsHidden = value;
                    this.OnPropertyChanged(() => this.USigCrc_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets EHT-LTF Size.
        /// </summary>
        [ReNaming(DisplayedText = "EHT-LTF Size")]
        public string EhtLtfSize
        {
            get
            {
                return this.textInfo.ToTitleCase(this.ehtLtfSize.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.EhtLtfSize_IsHidden_ = true;
                }
                else
                {
                    this.EhtLtfSize_IsHidden_ = false;
                }

                if (this.ehtLtfSize != value)
                {
                    this.ehtLtfSize = value;
                    this.OnPropertyChanged(() => this.EhtLtfSize);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "EHT-LTF Size" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool EhtLtfSize_IsHidden_
        {
            get
            {
                return this.ehtLtfSizeIsHidden;
            }

            // The setter is private, so this row's visibility can only follow the EHT-LTF size
            // value.
            private set
            {
                if (value != this.ehtLtfSizeIsHidden)
                {
                    this.ehtLtfSizeIsHidden = value;
                    this.OnPropertyChanged(() => this.EhtLtfSize_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets EHT-SIG MCS.
        /// </summary>
        [ReNaming(DisplayedText = "EHT-SIG MCS Index")]
        public string EhtSigMcs
        {
            get
            {
                return this.textInfo.ToTitleCase(this.ehtSigMcs.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.EhtSigMcs_IsHidden_ = true;
                }
                else
                {
                    this.EhtSigMcs_IsHidden_ = false;
                }

                if (this.ehtSigMcs != value)
                {
                    this.ehtSigMcs = value;
                    this.OnPropertyChanged(() => this.EhtSigMcs);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "EHT-SIG MCS Index" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool EhtSigMcs_IsHidden_
        {
            get
            {
                return this.ehtSigMcsIsHidden;
            }

            set
            {
                if (value != this.ehtSigMcsIsHidden)
                {
                    this.ehtSigMcsIsHidden = value;
                    this.OnPropertyChanged(() => this.EhtSigMcs_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets PPDU Type And Compression Mode.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Type And Compression Mode")]
        public string PTACompression
        {
            get
            {
                // Shown exactly as received, without the case conversion applied to most other
                // text rows.
                return this.ptaCompression;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.PTACompression_IsHidden_ = true;
                }
                else
                {
                    this.PTACompression_IsHidden_ = false;
                }

                if (this.ptaCompression != value)
                {
                    this.ptaCompression = value;
                    this.OnPropertyChanged(() => this.PTACompression);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "PPDU Type And Compression Mode" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool PTACompression_IsHidden_
        {
            get
            {
                return this.ptaCompressionIsHidden;
            }

            set
            {
                if (value != this.ptaCompressionIsHidden)
                {
                    this.ptaCompressionIsHidden = value;
                    this.OnPropertyChanged(() => this.PTACompression_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets # EHT-SIG Symbol.
        /// </summary>
        [ReNaming(DisplayedText = "# EHT-SIG Symbols")]
        public string EhtSigSymbols
        {
            get
            {
                return this.textInfo.ToTitleCase(this.ehtSigSymbols.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.EhtSigSymbols_IsHidden_ = true;
                }
                else
                {
                    this.EhtSigSymbols_IsHidden_ = false;
                }

                if (this.ehtSigSymbols != value)
                {
                    this.ehtSigSymbols = value;
                    this.OnPropertyChanged(() => this.EhtSigSymbols);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "# EHT-SIG Symbol" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool EhtSigSymbols_IsHidden_
        {
            get
            {
                return this.ehtSigSymbolsIsHidden;
            }

            set
            {
                if (value != this.ehtSigSymbolsIsHidden)
                {
                    this.ehtSigSymbolsIsHidden = value;
                    this.OnPropertyChanged(() => this.EhtSigSymbols_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets EHT-SIG CRC.
        /// </summary>
        [ReNaming(DisplayedText = "EHT-SIG CRC Status")]
        public string EhtSigCrc
        {
            get
            {
                return this.textInfo.ToTitleCase(this.ehtSigCrc.ToLower());
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.EhtSigCrc_IsHidden_ = true;
                }
                else
                {
                    this.EhtSigCrc_IsHidden_ = false;
                }

                if (this.ehtSigCrc != value)
                {
                    this.ehtSigCrc = value;
                    this.OnPropertyChanged(() => this.EhtSigCrc);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "EHT-SIG CRC Status" row on the UI should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool EhtSigCrc_IsHidden_
        {
            get
            {
                return this.ehtSigCrcIsHidden;
            }

            set
            {
                if (value != this.ehtSigCrcIsHidden)
                {
                    this.ehtSigCrcIsHidden = value;
                    this.OnPropertyChanged(() => this.EhtSigCrc_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Updates the autoidinfo Parameters.
        /// </summary>
        /// <param name="ofdmAutoIdInfo">autoid information for ofdm packet.</param>
        public void Update(AutoIdInformationOfdm ofdmAutoIdInfo)
        {
            // Every value passes through ChangeInvalidnan before reaching a setter, so readings of
            // "Invalid" or "nan" are shown as "---" and their rows stay visible. The guard
            // interval is not part of this update and arrives separately through
            // UpdateGuardInterval.
            this.PacketType = ChangeInvalidnan(ofdmAutoIdInfo.PacketType);
            this.CodingRate = ChangeInvalidnan(ofdmAutoIdInfo.CodingRate);
            this.CodingType = ChangeInvalidnan(ofdmAutoIdInfo.CodingType);
            this.ModulationType = ChangeInvalidnan(ofdmAutoIdInfo.ModulationType);
            this.PdsuLength = ChangeInvalidnan(ofdmAutoIdInfo.PdsuLength);
            this.LSigParity = ChangeInvalidnan(ofdmAutoIdInfo.LSigParity);
            this.NumberSymbols = ChangeInvalidnan(ofdmAutoIdInfo.NumberSymbols);
            this.NumberTones = ChangeInvalidnan(ofdmAutoIdInfo.NumberTones);
            this.NumberSignals = ChangeInvalidnan(ofdmAutoIdInfo.NumberSignals);
            this.NumberSpatialStreams = ChangeInvalidnan(ofdmAutoIdInfo.NumberSpatialStreams);
            this.NumberSpaceTimeStreams = ChangeInvalidnan(ofdmAutoIdInfo.NumberSpaceTimeStreams);
            this.HtSigCrc = ChangeInvalidnan(ofdmAutoIdInfo.HtSigCrc);
            this.VhtSigCrc = ChangeInvalidnan(ofdmAutoIdInfo.VhtSigCrc);
            this.HeSigCrc = ChangeInvalidnan(ofdmAutoIdInfo.HeSigCrc);
            this.HeSigBMcs = ChangeInvalidnan(ofdmAutoIdInfo.HeSigBMcs);
            this.HeSigBGarritix = ChangeInvalidnan(ofdmAutoIdInfo.HeSigBGarritix);
            this.NumberOfHeSigBSymbols = ChangeInvalidnan(ofdmAutoIdInfo.NumberOfHeSigBSymbols);
            this.NumberOfCommonFields = ChangeInvalidnan(ofdmAutoIdInfo.NumberOfCommonFields);
            this.NumberOfUserFields = ChangeInvalidnan(ofdmAutoIdInfo.NumberOfUserFields);
            this.USigCrc = ChangeInvalidnan(ofdmAutoIdInfo.USigCrc);
            this.EhtLtfSize = ChangeInvalidnan(ofdmAutoIdInfo.EhtLtfSize);
            this.EhtSigMcs = ChangeInvalidnan(ofdmAutoIdInfo.EhtSigMcs);
            this.PTACompression = ChangeInvalidnan(ofdmAutoIdInfo.PTACompression);
            this.EhtSigSymbols = ChangeInvalidnan(ofdmAutoIdInfo.EhtSigSymbols);
            this.EhtSigCrc = ChangeInvalidnan(ofdmAutoIdInfo.EhtSigCrc);
        }

        /// <summary>
        /// Updates guard interval parameter.
        /// </summary>
        /// <param name="guardInterval">Current type guard interval.</param>
        public void UpdateGuardInterval(string guardInterval)
        {
            // This value is not passed through ChangeInvalidnan, so "Invalid" or "nan" would be
            // title-cased and shown as "Invalid" or "Nan" rather than as dashes.
            this.GuardInterval = guardInterval;
        }

        /// <summary>
        /// Clear autoidinfo Parameters.
        /// </summary>
        public void Clear()
        {
            // Setting each value to empty also hides its row, through the setters. Every row,
            // including the HE, EHT, U-SIG, PPDU type and guard interval rows, is emptied here.
            this.PacketType = string.Empty;
            this.CodingRate = string.Empty;
            this.CodingType = string.Empty;
            this.ModulationType = string.Empty;
            this.PdsuLength = string.Empty;
            this.LSigParity = string.Empty;
            this.NumberSymbols = string.Empty;
            this.NumberTones = string.Empty;
            this.NumberSignals = string.Empty;
            this.NumberSpatialStreams = string.Empty;
            this.NumberSpaceTimeStreams = string.Empty;
            this.HtSigCrc = string.Empty;
            this.VhtSigCrc = string.Empty;
            this.GuardInterval = string.Empty;
            this.HeSigCrc = string.Empty;
            this.HeSigBMcs = string.Empty;
            this.HeSigBGarritix = string.Empty;
            this.NumberOfHeSigBSymbols = string.Empty;
            this.NumberOfCommonFields = string.Empty;
            this.NumberOfUserFields = string.Empty;
            this.USigCrc = string.Empty;
            this.EhtLtfSize = string.Empty;
            this.EhtSigMcs = string.Empty;
            this.PTACompression = string.Empty;
            this.EhtSigSymbols = string.Empty;
            this.EhtSigCrc = string.Empty;
        }

        /// <summary>
        /// Sets standard 802.11.
        /// </summary>
        /// <param name="wirelessstandard">standard 802.11.</param>
        public void AutoIdWirelessStandard(WirelessStandard wirelessstandard)
        {
            // No change notification is raised here, so a bound PSDU Length row keeps its old unit
            // text until the next change of the PSDU length value raises one.
            this.wirelessstandard = wirelessstandard;
        }
        #endregion

        /// <summary>
        /// Properties changed.
        /// </summary>
        /// <param name="sender">The sender Object.</param>
        /// <param name="e">Member name property event arguments.</param>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Change Invalid to ---.
        /// </summary>
        /// <param name="val">Old value.</param>
        /// <returns>values returned.</returns>
        private string ChangeInvalidnan(string val)
        {
            // Matches only the exact, case-sensitive spellings "Invalid" and "nan"; any other
            // text, including "INVALID" or "NaN", passes through unchanged. The replacement "---"
            // is not empty, so an invalid reading keeps its row visible and shows dashes instead
            // of being hidden.
            string newVal = val;
            if (val == "Invalid" || val == "nan")
            {
                newVal = "---";
            }

            return newVal;
        }
    }
}
