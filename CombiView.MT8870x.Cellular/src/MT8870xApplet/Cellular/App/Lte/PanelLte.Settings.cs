/*
 * Declares the LTE panel's settings: notifying value properties, SpecificAnalysisControl
 * selectors, and read-only _IsHidden_ flags that tie items to the instrument's application
 * version. InitialAppication connects and records the model number, version and RESTRICT flag. The
 * uplink and downlink channel setters convert a channel into a frequency, a paired channel, a
 * frame structure text and a signal generator frequency, and write the derived backing fields
 * directly so the setters never call one another. Each SCC-1 item mirrors its primary one for the
 * secondary carrier and is hidden on older software.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte : MT8870x.Common.UI.BasePanel
    {
        /// <summary>
        /// Connects to the Cellular LTE application over VISA, then reads the model number and
        /// application version that the _IsHidden_ properties depend on through checkAplVer.
        /// </summary>
        private bool InitialAppication()
        {
            bool bIni = true;
            // The result drives the early return below; nothing else in this method talks to the
            // instrument until it succeeds.
            bIni = VisaLte.InitialApplication(VisaSrcName, "Cellular", "LTE");

            // When communication fails, the method returns false before MODEL_NUMBER,
            // ApplicationVersion and RESTRICT are set, so they keep whatever values they had
            // before.
            if (!bIni) //GPIB通信エラー時、リモートステータスの更新を中断する
            {
                return bIni;
            }
            // MODEL_NUMBER and ApplicationVersion are only refreshed together after a successful
            // connection, so both describe the same instrument.
            MODEL_NUMBER = VisaLte.GetModelNumber();

            ApplicationVersion = GetAplVersion();

            // RESTRICT depends only on whether Debug.txt exists in the current working directory,
            // not the executable's folder, so it changes with the directory the process is started
            // from.
            string currentPath = Environment.CurrentDirectory + @"\Debug.txt";
            // Only existence is tested; the file's contents are never read. Both branches assign,
            // so RESTRICT is set afresh on every successful call, for example back to false once
            // the file has gone.
            if (System.IO.File.Exists(currentPath))
            {
                RESTRICT = true;
            }
            else
            {
                RESTRICT = false;
            }

            // Always true here, since the failure case returned above.
            return bIni;
        }


        #region  < UI ITEM & PC API >

        #region ChCoding
        /// <summary>
        /// _ReadGraphParameter reads this selector's name into _SelectedChCoding only at or above
        /// VER_02_08_37B; below it, that field is set to an empty string.
        /// </summary>
        public SpecificAnalysisControl ChCoding { get; set; }

        /// <summary>
        /// Each _IsHidden_ property hides its item on instrument software older than VER_02_08_37B.
        /// The version is checked again on every read, so the result follows the connected
        /// instrument.
        /// </summary>
        [DoNotDisplay]
        public bool ChCoding_IsHidden_
        {
            get
            {
                // The comparison is strict, so software exactly at VER_02_08_37B shows the item;
                // every other _IsHidden_ getter here uses the same test, except the _old one,
                // which reverses it.
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region MeasurementCarrier
        /// <summary>
        /// Read into _SelectedMeasCarrier by _ReadGraphParameter under the same version rule as
        /// ChCoding, and left empty on older software.
        /// </summary>
        public SpecificAnalysisControl MeasurementCarrier { get; set; }

        [DoNotDisplay]
        public bool MeasurementCarrier_IsHidden_
        {
            // There is no setter, so the flag can only change through what checkAplVer returns.
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region UpLinkChannel
        [ReNaming(DisplayedText = "UpLink Channel(CH)")]
        public int UpLinkChannel
        {
            get { return _UpLinkChannel; }
            set
            {
                // The equality check skips both the notification and the conversion when the same
                // channel is entered again.
                if (_UpLinkChannel != value)
                {
                    _UpLinkChannel = value;
                    OnPropertyChanged(() => UpLinkChannel);

                    // Out values of ULChToFreq as used below: DlCh becomes DownlinkChannel,
                    // workFreq becomes Frequency, SgFreq goes to the signal generator and FS picks
                    // the frame structure entry by its display text.
                    int DlCh;
                    double workFreq, SgFreq;
                    string FS;
                    // On instrument software older than VER_02_08_37B the channel is stored but no
                    // frequency, downlink channel or frame structure is derived from it.
                    if (checkAplVer() >= VER_02_08_37B)
                    {
                        // When the conversion returns false, the new channel is kept and already
                        // announced, but Frequency, DownlinkChannel and FrameStructure keep their
                        // previous values.
                        if (ULChToFreq(value, out DlCh, out workFreq, out SgFreq, out FS))
                        {
                            // Backing fields are set directly so the Frequency and DownlinkChannel
                            // setters do not fire their own logic; OnPropertyChanged is raised by
                            // hand after each one to keep the view in step.
                            _Frequency = workFreq;
                            // Since the field was assigned directly, this notification fires even
                            // when workFreq equals the frequency already held, which the Frequency
                            // setter would have filtered out.
                            OnPropertyChanged(() => Frequency);

                            _DownlinkChannel = DlCh;
                            OnPropertyChanged(() => DownlinkChannel);

                            // Selects the FrameStructure entry whose display text equals FS,
                            // replacing any frame structure picked by hand.
                            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(FrameStructure, FS);


                            // Only the primary carrier drives the signal generator frequency; the
                            // SCC-1 setter leaves it alone.
                            SetVsgFrequency(SgFreq);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as UpLinkChannel for the secondary carrier, but only Frequency_SCC1 and
        /// FrameStructure_SCC1 receive results; the primary Frequency, DownlinkChannel and
        /// FrameStructure are never touched from here.
        /// </summary>
        [ReNaming(DisplayedText = "SCC-1 UpLink Channel(CH)")]
        public int UpLinkChannel_SCC1
        {
            get { return _UpLinkChannel_SCC1; }
            set
            {
                if (_UpLinkChannel_SCC1 != value)
                {
                    _UpLinkChannel_SCC1 = value;
                    OnPropertyChanged(() => UpLinkChannel_SCC1);

                    int DlCh;
                    double workFreq, SgFreq;
                    string FS;
                    // Same version gate as the primary setter: on older software only the channel
                    // is stored and announced.
                    if (checkAplVer() >= VER_02_08_37B)
                    {
                        // The downlink channel and signal generator frequency from the conversion
                        // are discarded for SCC-1, because this panel has no SCC-1 downlink
                        // channel.
                        if (ULChToFreq(value, out DlCh, out workFreq, out SgFreq, out FS))
                        {
                            // Assigned directly like _Frequency in the primary setter, so
                            // Frequency_SCC1 is announced even when the value is unchanged.
                            _Frequency_SCC1 = workFreq;
                            OnPropertyChanged(() => Frequency_SCC1);

                            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(FrameStructure_SCC1, FS);
                        }
                    }
                }
            }
        }

        [DoNotDisplay]
        public bool UpLinkChannel_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region DownlinkChannel
        /// <summary>
        /// Unlike the uplink setters, this one writes UpLinkChannel back, so the uplink and
        /// downlink channels stay paired outside the excluded ranges.
        /// </summary>
        [ReNaming(DisplayedText = "DownLink Channel (CH)")]
        public int DownlinkChannel
        {
            get { return _DownlinkChannel; }
            set
            {
                if (_DownlinkChannel != value)
                {
                    _DownlinkChannel = value;
                    OnPropertyChanged(() => DownlinkChannel);

                    // ULCh receives the uplink channel paired with the downlink value; the other
                    // out values are used as in the uplink setter.
                    int ULCh;
                    double workFreq, SgFreq;
                    string FS;
                    // Below VER_02_08_37B the downlink value is stored and announced, but nothing
                    // is derived from it.
                    if (checkAplVer() >= VER_02_08_37B)
                    {
                        // On a false result only DownlinkChannel itself changes, and
                        // FrameStructure and the generator frequency are left alone too. Worked
                        // case: 9700 lies in 9660-9769, so UpLinkChannel and Frequency keep their
                        // old values while FrameStructure and the generator follow the conversion;
                        // 9770 lies outside every range and updates all of them.
                        if (DLChToFreq(value, out ULCh, out workFreq, out SgFreq, out FS))
                        {
                            // A downlink channel inside any of these half-open ranges (9660-9769,
                            // 9920-10359, 67336-67535, 255144-256143, 260894-262143) leaves the
                            // uplink channel and Frequency untouched, so the panel keeps showing
                            // the downlink value; outside all five ranges both are overwritten
                            // from the conversion. Each clause is true when the value lies outside
                            // one range, so adding a band means adding another "(low > value ||
                            // value >= high)" term joined with &&.
                            if ((9660 > value || value >= 9770) && (9920 > value || value >= 10360) &&
                                (67336 > value || value >= 67536) && (255144 > value || value >= 256144) &&
                                (260894 > value || value >= 262144))//MS8870x-122 : Band41,46,84,102 は、Downlink表示のまま。
                            {
                                // Backing fields are written directly instead of through the
                                // UpLinkChannel setter, which would run the uplink-to-downlink
                                // conversion again and write DownlinkChannel back in a loop.
                                _UpLinkChannel = ULCh;
                                // Raised even when ULCh equals the uplink channel already held,
                                // since this path has no equality check.
                                OnPropertyChanged(() => UpLinkChannel);
                                _Frequency = workFreq;
                                OnPropertyChanged(() => Frequency);
                            }
                            // Frame structure and the signal generator frequency are updated even
                            // for the ranges above, so only the uplink channel and Frequency are
                            // held back.
                            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(FrameStructure, FS);

                            // Both channel setters call SetVsgFrequency after a successful
                            // conversion, so the generator follows whichever channel was set last.
                            SetVsgFrequency(SgFreq);
                        }
                    }
                }
            }
        }
        #endregion

        #region Cbw
        /// <summary>
        /// _ReadGraphParameter reads both the selected name and the selected value text of this
        /// selector on every software version.
        /// </summary>
        public SpecificAnalysisControl Cbw { get; set; }
        #endregion

        #region Cbw_SCC1
        /// <summary>
        /// _ReadGraphParameter reads its name and value text only at or above VER_02_08_37B; below
        /// it, both strings are set empty instead of being read.
        /// </summary>
        public SpecificAnalysisControl Cbw_SCC1 { get; set; }

        [DoNotDisplay]
        public bool Cbw_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region InputLevel
        /// <summary>
        /// NumericEntry(1, 1) is applied the same way to both input levels; Frequency uses (6, 1)
        /// and TriggerDelay uses (3, 1).
        /// </summary>
        [NumericEntry(1, 1)]
        [ReNaming(DisplayedText = "Input Level(dBm)")]
        public double InputLevel
        {
            get { return _InputLevel; }
            set
            {
                // Exact double comparison: any difference at all, however small, counts as a
                // change and is announced.
                if (_InputLevel != value)
                {
                    _InputLevel = value;
                    OnPropertyChanged(() => InputLevel);
                }
            }
        }
        #endregion

        #region InputLevel_SCC1
        [NumericEntry(1, 1)]
        [ReNaming(DisplayedText = "SCC-1 Input Level(dBm)")]
        public double InputLevel_SCC1
        {
            get { return _InputLevel_SCC1; }
            set
            {
                if (_InputLevel_SCC1 != value)
                {
                    _InputLevel_SCC1 = value;
                    OnPropertyChanged(() => InputLevel_SCC1);
                }
            }
        }

        [DoNotDisplay]
        public bool InputLevel_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region Frequency
        /// <summary>
        /// Editing Frequency directly changes no channel or frame structure; the link runs only
        /// from a channel to the frequency, never back.
        /// </summary>
        [ReNaming(DisplayedText = "Frequency(MHz)")]
        [NumericEntry(6, 1)]
        public double Frequency
        {
            get { return _Frequency; }
            set
            {
                if (_Frequency != value)
                {
                    _Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }
        #endregion

        #region Frequency_SCC1
        [NumericEntry(6, 1)]
        [ReNaming(DisplayedText = "SCC-1 Frequency(MHz)")]
        public double Frequency_SCC1
        {
            get { return _Frequency_SCC1; }
            set
            {
                // As with Frequency, an edit here leaves UpLinkChannel_SCC1 and
                // FrameStructure_SCC1 as they were.
                if (_Frequency_SCC1 != value)
                {
                    _Frequency_SCC1 = value;
                    OnPropertyChanged(() => Frequency_SCC1);
                }
            }
        }

        [DoNotDisplay]
        public bool Frequency_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region FrameStructure
        /// <summary>
        /// Both UpLinkChannel and DownlinkChannel select an entry here after a successful
        /// conversion, so a hand-picked frame structure is replaced whenever either channel
        /// converts.
        /// </summary>
        public SpecificAnalysisControl FrameStructure { get; set; }
        #endregion

        #region FrameStructure_SCC1
        /// <summary>
        /// Only UpLinkChannel_SCC1 selects an entry here; the primary channel setters never touch
        /// it.
        /// </summary>
        public SpecificAnalysisControl FrameStructure_SCC1 { get; set; }

        [DoNotDisplay]
        public bool FrameStructure_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region UlRmcConfiguration
        public SpecificAnalysisControl UlRmcConfiguration { get; set; }
        #endregion

        #region UlRmcModulation
        /// <summary>
        /// Primary-carrier items like this carry no _IsHidden_ flag; flags exist only for SCC-1
        /// items and for a few settings tied to VER_02_08_37B, such as ChCoding and TriggerSource.
        /// </summary>
        public SpecificAnalysisControl UlRmcModulation { get; set; }
        #endregion

        #region UlRmcModulation_SCC1
        public SpecificAnalysisControl UlRmcModulation_SCC1 { get; set; }

        [DoNotDisplay]
        public bool UlRmcModulation_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region UlRmcNumberOfRB
        [ReNaming(DisplayedText = "Uplink RMC Number Of RB")]
        public int UlRmcNumberOfRB
        {
            get { return _UlRmcNumberOfRB; }
            set
            {
                // Any int passes, including zero and negative values; the setter only filters out
                // a repeat of the value already held.
                if (_UlRmcNumberOfRB != value)
                {
                    _UlRmcNumberOfRB = value;
                    OnPropertyChanged(() => UlRmcNumberOfRB);
                }
            }
        }
        #endregion

        #region UlRmcNumberOfRB_SCC1
        [ReNaming(DisplayedText = "SCC-1 Uplink RMC Number Of RB")]
        public int UlRmcNumberOfRB_SCC1
        {
            get { return _UlRmcNumberOfRB_SCC1; }
            set
            {
                if (_UlRmcNumberOfRB_SCC1 != value)
                {
                    _UlRmcNumberOfRB_SCC1 = value;
                    OnPropertyChanged(() => UlRmcNumberOfRB_SCC1);
                }
            }
        }

        [DoNotDisplay]
        public bool UlRmcNumberOfRB_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region UlRmcStartingRB
        [ReNaming(DisplayedText = "Uplink RMC Starting RB")]
        public int UlRmcStartingRB
        {
            get { return _UlRmcStartingRB; }
            set
            {
                // Kept apart from UlRmcNumberOfRB and from its SCC-1 counterpart; setting one
                // never changes another.
                if (_UlRmcStartingRB != value)
                {
                    _UlRmcStartingRB = value;
                    OnPropertyChanged(() => UlRmcStartingRB);
                }
            }
        }
        #endregion

        #region UlRmcStartingRB_SCC1
        [ReNaming(DisplayedText = "SCC-1 Uplink RMC Starting RB")]
        public int UlRmcStartingRB_SCC1
        {
            get { return _UlRmcStartingRB_SCC1; }
            set
            {
                if (_UlRmcStartingRB_SCC1 != value)
                {
                    _UlRmcStartingRB_SCC1 = value;
                    OnPropertyChanged(() => UlRmcStartingRB_SCC1);
                }
            }
        }

        [DoNotDisplay]
        public bool UlRmcStartingRB_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region SCFDMASymbolPosition
        /// <summary>
        /// _ReadGraphParameter converts this selector's selected value to an int with
        /// ExObject.ToInt and keeps it in _ScfdmaSymbolPosition.
        /// </summary>
        public SpecificAnalysisControl SCFDMASymbolPosition { get; set; }
        #endregion

        #region nRB_CQI
        [ReNaming(DisplayedText = "nRB-CQI")]
        public int NrbCqi
        {
            get { return _NrbCqi; }
            set
            {
                if (_NrbCqi != value)
                {
                    _NrbCqi = value;
                    OnPropertyChanged(() => NrbCqi);
                }
            }
        }
        #endregion

        #region LongSpanSearch
        public MT8870x.Common.UI.OnOffSelector LongSpanSearch
        {
            get { return _LongSpanSearch; }
            set
            {
                if (_LongSpanSearch != value)
                {
                    _LongSpanSearch = value;
                    OnPropertyChanged(() => LongSpanSearch);
                }
            }
        }
        #endregion

        #region GroupHopping
        [ReNaming(DisplayedText = "Group hopping")]
        public MT8870x.Common.UI.OnOffSelector GroupHopping
        {
            get { return _GroupHopping; }
            set
            {
                // Compared with != against the stored value, so assigning the current selection
                // raises no notification.
                if (_GroupHopping != value)
                {
                    _GroupHopping = value;
                    OnPropertyChanged(() => GroupHopping);
                }
            }
        }
        #endregion

        #region FrequencyErrorRange
        public SpecificAnalysisControl FrequencyErrorRange { get; set; }

        [DoNotDisplay]
        public bool FrequencyErrorRange_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region S-ParameterMeasurement

        #region UplinkDownlinkConfiguration_old
        /// <summary>
        /// Read-only display of the configuration for older software; it can only be changed
        /// through SetUplinkDownlinkConfiguration_old.
        /// </summary>
        [ReNaming(DisplayedText = "Uplink Downlink Configuration")]
        public int UplinkDownlinkConfiguration_old
        {
            get { return _UplinkDownlinkConfiguration_old; }
        }

        /// <summary>
        /// Sets the value and notifies the view without any equality check, so every call raises
        /// OnPropertyChanged.
        /// </summary>
        public void SetUplinkDownlinkConfiguration_old(int uplinkDownlinkConfiguration_old)
        {
            _UplinkDownlinkConfiguration_old = uplinkDownlinkConfiguration_old;
            OnPropertyChanged(() => UplinkDownlinkConfiguration_old);
        }

        /// <summary>
        /// This is the reverse of the other _IsHidden_ properties: it is shown only below
        /// VER_02_08_37B, so exactly one of this item and UplinkDownlinkConfiguration is visible at
        /// a time.
        /// </summary>
        [DoNotDisplay]
        public bool UplinkDownlinkConfiguration_old_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        #region UplinkDownlinkConfiguration
        /// <summary>
        /// This is backed by a selector rather than an int, unlike UplinkDownlinkConfiguration_old,
        /// so both forms of the same setting exist side by side.
        /// </summary>
        public SpecificAnalysisControl UplinkDownlinkConfiguration { get; set; }

        [DoNotDisplay]
        public bool UplinkDownlinkConfiguration_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region TriggerSource
        public SpecificAnalysisControl TriggerSource { get; set; }

        [DoNotDisplay]
        public bool TriggerSource_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region TriggerLevel
        /// <summary>
        /// Unlike TriggerSource and TriggerDelay, TriggerLevel and TriggerTimeout carry no
        /// _IsHidden_ flag, so no version check is attached to them.
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Level(dB)")]
        public SpecificAnalysisControl TriggerLevel { get; set; }
        #endregion

        #region TriggerDelay
        [NumericEntry(3, 1)]
        [ReNaming(DisplayedText = "Trigger Delay(ms)")]
        public double TriggerDelay
        {
            get { return _TriggerDelay; }
            set
            {
                if (_TriggerDelay != value)
                {
                    _TriggerDelay = value;
                    OnPropertyChanged(() => TriggerDelay);
                }
            }
        }

        /// <summary>
        /// TriggerDelay keeps its stored value while hidden; the flag only reports the version test
        /// and never clears the field.
        /// </summary>
        [DoNotDisplay]
        public bool TriggerDelay_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region TriggerTimeout
        [ReNaming(DisplayedText = "Trigger Timeout(s)")]
        public SpecificAnalysisControl TriggerTimeout { get; set; }
        #endregion

        #endregion

        #region CellID
        public int CellID
        {
            get { return _CellID; }
            set
            {
                // CellID and CellID_SCC1 are separate values; setting the primary cell ID never
                // copies into SCC-1.
                if (_CellID != value)
                {
                    _CellID = value;
                    OnPropertyChanged(() => CellID);
                }
            }
        }
        #endregion

        #region CellID_SCC1
        [ReNaming(DisplayedText = "SCC-1 CellID")]
        public int CellID_SCC1
        {
            get { return _CellID_SCC1; }
            set
            {
                if (_CellID_SCC1 != value)
                {
                    _CellID_SCC1 = value;
                    OnPropertyChanged(() => CellID_SCC1);
                }
            }
        }

        [DoNotDisplay]
        public bool CellID_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region CyclicShift
        public SpecificAnalysisControl CyclicShift { get; set; }
        #endregion

        #region DeltaSS
        [ReNaming(DisplayedText = "Delta SS")]
        public int DeltaSS
        {
            get { return _DeltaSS; }
            set
            {
                if (_DeltaSS != value)
                {
                    // Any int is stored; nothing here links it to CellID or CyclicShift.
                    _DeltaSS = value;
                    OnPropertyChanged(() => DeltaSS);
                }
            }
        }
        #endregion

        #region UlAdditionalSpectrumEmission
        public SpecificAnalysisControl UlAdditionalSpectrumEmission { get; set; }
        #endregion

        #region OperationBand
        [ReNaming(DisplayedText = "Operation Band")]
        public int OperationBand
        {
            get { return _OperationBand; }
            set
            {
                // Stored as entered; neither channel setter writes OperationBand, so converting a
                // channel leaves the band as it was.
                if (_OperationBand != value)
                {
                    _OperationBand = value;
                    OnPropertyChanged(() => OperationBand);
                }
            }
        }
        #endregion

        #region OperationBand_SCC1
        [ReNaming(DisplayedText = "SCC-1 Operation Band")]
        public int OperationBand_SCC1
        {
            get { return _OperationBand_SCC1; }
            set
            {
                if (_OperationBand_SCC1 != value)
                {
                    _OperationBand_SCC1 = value;
                    OnPropertyChanged(() => OperationBand_SCC1);
                }
            }
        }

        [DoNotDisplay]
        public bool OperationBand_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region TestEnvironment
        public SpecificAnalysisControl TestEnvironment { get; set; }
        #endregion

        #region FrequencyInbandLeak
        /// <summary>
        /// Only a primary version exists, yet it carries the version flag below;
        /// TemplateInbandLeak, by contrast, has no flag and has an SCC-1 twin.
        /// </summary>
        public SpecificAnalysisControl FrequencyInbandLeak { get; set; }

        [DoNotDisplay]
        public bool FrequencyInbandLeak_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region TemplateInbandLeak
        public SpecificAnalysisControl TemplateInbandLeak { get; set; }
        #endregion

        #region TemplateInbandLeak_SCC1
        /// <summary>
        /// SCC-1 twin of TemplateInbandLeak, hidden below VER_02_08_37B.
        /// </summary>
        public SpecificAnalysisControl TemplateInbandLeak_SCC1 { get; set; }

        [DoNotDisplay]
        public bool TemplateInbandLeak_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region LossTable_SCC1
        /// <summary>
        /// Hidden below VER_02_08_37B like the other SCC-1 selectors.
        /// </summary>
        public SpecificAnalysisControl LossTable_SCC1 { get; set; }

        [DoNotDisplay]
        public bool LossTable_SCC1_IsHidden_
        {
            get
            {
                if (checkAplVer() < VER_02_08_37B)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #endregion
    }
}
