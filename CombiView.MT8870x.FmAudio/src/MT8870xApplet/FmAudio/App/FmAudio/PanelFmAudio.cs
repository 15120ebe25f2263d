/*
 * Builds the FM audio measurement panel: it creates and registers the settings and graph segments,
 * declares the result rows for the TX-FM, TX-Audio(Analog) and TX-Audio(Digital) sections, and
 * groups those rows into named sections and typed sub-section containers. The constructor fixes an
 * order of steps. The standard and the X02 flag are loaded from VisaFmAudio before segments are
 * built, segments exist before result rows are grouped, and only then are results and graphs first
 * drawn. A measurement run in DrawGraphAndFundametal sends parameters, starts a single measurement
 * over VISA, polls the operation status register until bit 0 clears, then reads results and
 * redraws graphs. The Redraw methods let callers add or strip whole result sections, and RDS rows
 * are rebuilt on their own whenever the RDS analysis selection changes.
 */
using System;
using System.Diagnostics;
using System.Threading;

using System.Linq;
using System.Collections.Generic;


using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

using ExSpecificAnalysisControl = Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.ExSpecificAnalysisControl;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using ExString = Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.ExString;
using ExObject = Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.ExObject;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    /// <summary>
    /// FM Audio measurement panel.
    /// </summary>
    public class PanelFmAudio : BasePanel
    {
        #region declare members
        /// <summary>
        /// Settings segment for the whole panel. It, SegTxFm, the display settings group and three
        /// of the graphs are the segments built with the panel passed to their constructor.
        /// </summary>
        internal SegmentCommonSettings SegCommonSettings;

        /// <summary>
        /// SegTxFm also feeds this panel directly: its RDSAnalysis selection decides whether RDS
        /// rows exist, and its TriggerTimeout selection sets the measurement timeout.
        /// </summary>
        internal SegmentTxFm SegTxFm;
        internal SegmentTxAudio SegTxAudio;

        /// <summary>
        /// RX segments. SegVsg is the only segment that SetDisableButtonsAction forwards its action
        /// to.
        /// </summary>
        internal SegmentRxFm SegRxFm;
        internal Common.UI.SegmentFmVsg SegVsg;
        internal SegmentRxAudioAnalog SegRxAudioAnalog;
        internal SegmentRxAudioDigital SegRxAudioDigital;

        internal SegmentDisplayResultsSettingsGroup SegDisplayResultSettings;

        /// <summary>
        /// Graph segments drawn by _DrawGraphs. The spectrum monitor is drawn on every call; the
        /// other three are drawn only while visible.
        /// </summary>
        internal SegmentGraphSpMonitor SegGraphSpectrumMonitor;
        internal SegmentGraphFmDemodAf SegGraphFmDemodAf;
        internal SegmentGraphAudioAfAnalog SegGraphAudioAfAnalog;
        internal SegmentGraphAudioAfDigital SegGraphAudioAfDigital;

        #endregion

        #region Private Member
        /// <summary>
        /// Pause in milliseconds between status polls in DrawGraphAndFundametal, set to 50 in the
        /// constructor. A value of 0 skips the sleep, so polls run back to back.
        /// </summary>
        readonly int _QueryStatsuPollingIntervalMs;

        #endregion
        /// <summary>
        /// Initialize the UI panel.
        /// </summary>
        private void _InitPanel()
        {

        }

        /// <summary>
        /// Initialize the segment.This operation is like a template segment.
        /// </summary>
        private void _InitSegmets()
        {
            //
            //FM Audio
            //
            SegCommonSettings = new SegmentCommonSettings(this);

            SegTxFm = new SegmentTxFm(this);
            // SegTxAudio and the four RX segments are built without the panel, unlike SegTxFm and
            // most of the graphs.
            SegTxAudio = new SegmentTxAudio();

            SegRxFm = new SegmentRxFm();
            SegVsg = new Common.UI.SegmentFmVsg();
            SegRxAudioAnalog = new SegmentRxAudioAnalog();
            SegRxAudioDigital = new SegmentRxAudioDigital();

            SegDisplayResultSettings = new SegmentDisplayResultsSettingsGroup(this);

            SegGraphSpectrumMonitor = new SegmentGraphSpMonitor();
            SegGraphFmDemodAf = new SegmentGraphFmDemodAf(this);
            SegGraphAudioAfAnalog = new SegmentGraphAudioAfAnalog(this);
            SegGraphAudioAfDigital = new SegmentGraphAudioAfDigital(this);

            // Every segment is registered through Add, the same registration _FindSection uses for
            // new sections.
            Add(SegCommonSettings);
            Add(SegTxFm);
            Add(SegTxAudio);
            Add(SegRxFm);
            Add(SegVsg);
            Add(SegRxAudioAnalog);
            Add(SegRxAudioDigital);
            Add(SegDisplayResultSettings);
            Add(SegGraphSpectrumMonitor);
            Add(SegGraphFmDemodAf);
            Add(SegGraphAudioAfAnalog);
            Add(SegGraphAudioAfDigital);
            

            // The common control and test command segments are added without keeping a field, so
            // nothing in this panel refers to them after registration.
            Add(new Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentCommonControl());
            Add(new Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentTestCommand());

            #region CmdSet V11.70
            // ▼V11.70対応  IF==STD? || IF==STD_JAPAN? : Audio(Analog/Digital)に関する送受信
            if (!VisaFmAudio.IsX02Enabled)
            {
                // When the X02 flag loaded in the constructor is off, these five audio segments
                // are hidden. This must run after they are created. Because _DrawGraphs checks
                // IsVisible, it also stops the two audio graphs from being drawn.
                SegTxAudio.IsVisible = false;
                SegRxAudioAnalog.IsVisible = false;
                SegRxAudioDigital.IsVisible = false;
                SegGraphAudioAfAnalog.IsVisible = false;
                SegGraphAudioAfDigital.IsVisible = false;
            }
            // ▲V11.70対応  IF==STD? || IF==STD_JAPAN? : Audio(Analog/Digital)に関する送受信
            #endregion


            VisaFmAudio.LoadSettings(this);
        }

        #region TX menu
        //TX FM
        public BaseSegment SegSm = new BaseSegment("Graph");
        /// <summary>
        /// TX-FM result rows pair a display label with a composite format string. For example,
        /// {0:F7} shows 98.1 as 98.1000000 and {0:F1} shows 12.345 as 12.3. _InitFundamentalsTxFm
        /// places these same instances into sub-sections.
        /// </summary>
        public FundamentalResult FdmtFmFreqCarrierFrequencyMHz = new FundamentalResult("Carrier Frequency(MHz)", "{0:F7}");
        public FundamentalResult FdmtFmFreqFrequencyErrorHz = new FundamentalResult("Frequency Error(Hz)", "{0:F1}");
        public FundamentalResult FdmtFmFreqCarrierLeveldBmdBuV = new FundamentalResult("Carrier Level(dBm)", "{0:F2}");
        public FundamentalResult FdmtFmObwOccupiedBandwidthkHz = new FundamentalResult("Occupied Bandwidth(kHz)", "{0:F3}");
        public FundamentalResult FdmtFmObwFmUpperFrequency = new FundamentalResult("Upper Frequency", "{0:F3}");
        public FundamentalResult FdmtFmObwFmLowerFrequency = new FundamentalResult("Lower Frequency", "{0:F3}");
        public FundamentalResult FdmtFmObwCenterUpperPlusLowerDiv2 = new FundamentalResult("Center(Upper + Lower)/2", "{0:F3}");
        public FundamentalResult FdmtFmModFmDeviationPLsP = new FundamentalResult("FM Deviation +P", "{0:F2}");
        public FundamentalResult FdmtFmModFmDeviationMnsP = new FundamentalResult("FM Deviation -P", "{0:F2}");
        public FundamentalResult FdmtFmModFmDeviationPPLsP2 = new FundamentalResult("FM Deviation (P+P)/2", "{0:F2}");
        public FundamentalResult FdmtFmModFmDeviationRMS = new FundamentalResult("FM Deviation RMS", "{0:F2}");
        public FundamentalResult FdmtFmModLefChDeviationPLsP = new FundamentalResult("Left-Channel Deviation +P", "{0:F2}");
        public FundamentalResult FdmtFmModLefChDeviationMnsP = new FundamentalResult("Left-Channel Deviation -P", "{0:F2}");
        public FundamentalResult FdmtFmModLefChDeviationPPLsP2 = new FundamentalResult("Left-Channel Deviation (P+P)/2", "{0:F2}");
        public FundamentalResult FdmtFmModLefChDeviationRMS = new FundamentalResult("Left-Channel Deviation RMS", "{0:F2}");
        public FundamentalResult FdmtFmModRigChDeviationPLsP = new FundamentalResult("Right-Channel Deviation +P", "{0:F2}");
        public FundamentalResult FdmtFmModRigChDeviationMnsP = new FundamentalResult("Right-Channel Deviation -P", "{0:F2}");
        public FundamentalResult FdmtFmModRigChDeviationPPLsP2 = new FundamentalResult("Right-Channel Deviation (P+P)/2", "{0:F2}");
        public FundamentalResult FdmtFmModRigChDeviationRMS = new FundamentalResult("Right-Channel Deviation RMS", "{0:F2}");
        /// <summary>
        /// RDS group rows. RedrawRdsResult clears this list and AddRdsResult refills it with 32
        /// entries: A groups 0 to 15 at indices 0 to 15, then B groups 0 to 15 at indices 16 to 31.
        /// </summary>
        public List<RdsDataResult> FdmtFmRdsGroups = new List<RdsDataResult>();
        /// <summary>
        /// The three RDS summary rows are created once here and re-added by every AddRdsResult call
        /// after their container has been removed.
        /// </summary>
        public RdsDetailResult FdmtFmRdsRDSTotalDataSizebyteblocks = new RdsDetailResult("RDS Total Data Size(byte/blocks)");
        public RdsDetailResult FdmtFmRdsRDSErrorRatePct = new RdsDetailResult("RDS Error Rate(%)");
        public RdsDetailResult FdmtFmRdsRdsRtHex = new RdsDetailResult("RDS RT(HEX)");
        /// <summary>
        /// Demod-AF tone rows per channel. _InitFundamentalsTxFm clears both lists and refills each
        /// with 12 new rows on every call, so row objects held from before a call are replaced.
        /// </summary>
        public List<DemodAfResult> FdmtFmDemLefTones = new List<DemodAfResult>();
        public List<DemodAfResult> FdmtFmDemRigTones = new List<DemodAfResult>();
        /// <summary>
        /// Demod-AF SINAD rows. The THD and THD+N percentage rows use four decimals ({0:F4}); the
        /// dB rows use two.
        /// </summary>
        public FundamentalResult FdmtFmDemSiLefChSNRdB = new FundamentalResult("Left-Channel SNR(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSiLefChTHDdB = new FundamentalResult("Left-Channel THD(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSiLefChTHDPct = new FundamentalResult("Left-Channel THD(%)", "{0:F4}");
        public FundamentalResult FdmtFmDemSiLefChTHDPLsNdB = new FundamentalResult("Left-Channel THD+N(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSiLefChTHDPLsNPct = new FundamentalResult("Left-Channel THD+N(%)", "{0:F4}");
        public FundamentalResult FdmtFmDemSiLefChSINADdB = new FundamentalResult("Left-Channel SINAD(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSiRigChSNRdB = new FundamentalResult("Right-Channel SNR(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSiRigChTHDdB = new FundamentalResult("Right-Channel THD(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSiRigChTHDPct = new FundamentalResult("Right-Channel THD(%)", "{0:F4}");
        public FundamentalResult FdmtFmDemSiRigChTHDPLsNdB = new FundamentalResult("Right-Channel THD+N(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSiRigChTHDPLsNPct = new FundamentalResult("Right-Channel THD+N(%)", "{0:F4}");
        public FundamentalResult FdmtFmDemSiRigChSINADPct = new FundamentalResult("Right-Channel SINAD(dB)", "{0:F2}");
        public FundamentalResult FdmtFmDemSi19kHzPilotSignalFrequencyErrorHz = new FundamentalResult("19kHz Pilot Signal Frequency Error(Hz)", "{0:F2}");
        public FundamentalResult FdmtFmDemSi19kHzPilotSignalLevelHz = new FundamentalResult("19kHz Pilot Signal Level(Hz)", "{0:F2}");
        #endregion //TX FM

        #region Audio 2ch Menu TX Audio(Analog)
        /// <summary>
        /// TX audio analog total-level rows, all shown with two decimals.
        /// </summary>
        public FundamentalResult FdmtAuAnlgTlLefChDeviationPLsP = new FundamentalResult("Left-Channel Total Level +P", "{0:F2}");
        public FundamentalResult FdmtAuAnlgTlLefChDeviationMnsP = new FundamentalResult("Left-Channel Total Level -P", "{0:F2}");
        public FundamentalResult FdmtAuAnlgTlLefChDeviationPPLsP2 = new FundamentalResult("Left-Channel Total Level (P+P)/2", "{0:F2}");
        public FundamentalResult FdmtAuAnlgTlLefChDeviationRMS = new FundamentalResult("Left-Channel Total Level RMS", "{0:F2}");
        public FundamentalResult FdmtAuAnlgTlRigChDeviationPLsP = new FundamentalResult("Right-Channel Total Level +P", "{0:F2}");
        public FundamentalResult FdmtAuAnlgTlRigChDeviationMnsP = new FundamentalResult("Right-Channel Total Level -P", "{0:F2}");
        public FundamentalResult FdmtAuAnlgTlRigChDeviationPPLsP2 = new FundamentalResult("Right-Channel Total Level (P+P)/2", "{0:F2}");
        public FundamentalResult FdmtAuAnlgTlRigChDeviationRMS = new FundamentalResult("Right-Channel Total Level RMS", "{0:F2}");
        /// <summary>
        /// Analog tone lists, rebuilt with 12 rows per channel by _InitFundamentalsTxAudioAnalog in
        /// the same way as the Demod-AF tones.
        /// </summary>
        public List<AudioAnalogResult> FdmtAuAnlgLefTones = new List<AudioAnalogResult>();
        public List<AudioAnalogResult> FdmtAuAnlgRigTones = new List<AudioAnalogResult>();
        public FundamentalResult FdmtAuAnlgSiLefChSNRdB = new FundamentalResult("Left-Channel SNR(dB)", "{0:F2}");
        public FundamentalResult FdmtAuAnlgSiLefChTHDdB = new FundamentalResult("Left-Channel THD(dB)", "{0:F2}");
        public FundamentalResult FdmtAuAnlgSiLefChTHDPct = new FundamentalResult("Left-Channel THD(%)", "{0:F4}");
        public FundamentalResult FdmtAuAnlgSiLefChTHDPLsNdB = new FundamentalResult("Left-Channel THD+N(dB)", "{0:F2}");
        public FundamentalResult FdmtAuAnlgSiLefChTHDPLsNPct = new FundamentalResult("Left-Channel THD+N(%)", "{0:F4}");
        public FundamentalResult FdmtAuAnlgSiLefChSINADdB = new FundamentalResult("Left-Channel SINAD(dB)", "{0:F2}");
        public FundamentalResult FdmtAuAnlgSiRigChSNRdB = new FundamentalResult("Right-Channel SNR(dB)", "{0:F2}");
        public FundamentalResult FdmtAuAnlgSiRigChTHDdB = new FundamentalResult("Right-Channel THD(dB)", "{0:F2}");
        public FundamentalResult FdmtAuAnlgSiRigChTHDPct = new FundamentalResult("Right-Channel THD(%)", "{0:F4}");
        public FundamentalResult FdmtAuAnlgSiRigChTHDPLsNdB = new FundamentalResult("Right-Channel THD+N(dB)", "{0:F2}");
        public FundamentalResult FdmtAuAnlgSiRigChTHDPLsNPct = new FundamentalResult("Right-Channel THD+N(%)", "{0:F4}");
        public FundamentalResult FdmtAuAnlgSiRigChSINADPdB = new FundamentalResult("Right-Channel SINAD(dB)", "{0:F2}");
        #endregion

        #region Audio 2ch Menu TX Audio(Digital)
        /// <summary>
        /// Digital total-level rows use five decimals ({0:F5}), so 0.5 displays as 0.50000, against
        /// two decimals in the analog section.
        /// </summary>
        public FundamentalResult FdmtAuDigiTlLefChDeviationPLsP = new FundamentalResult("Left-Channel Total Level +P", "{0:F5}");
        public FundamentalResult FdmtAuDigiTlLefChDeviationMnsP = new FundamentalResult("Left-Channel Total Level -P", "{0:F5}");
        public FundamentalResult FdmtAuDigiTlLefChDeviationPPLsP2 = new FundamentalResult("Left-Channel Total Level (P+P)/2", "{0:F5}");
        public FundamentalResult FdmtAuDigiTlLefChDeviationRMS = new FundamentalResult("Left-Channel Total Level RMS", "{0:F5}");
        public FundamentalResult FdmtAuDigiTlRigChDeviationPLsP = new FundamentalResult("Right-Channel Total Level +P", "{0:F5}");
        public FundamentalResult FdmtAuDigiTlRigChDeviationMnsP = new FundamentalResult("Right-Channel Total Level -P", "{0:F5}");
        public FundamentalResult FdmtAuDigiTlRigChDeviationPPLsP2 = new FundamentalResult("Right-Channel Total Level (P+P)/2", "{0:F5}");
        public FundamentalResult FdmtAuDigiTlRigChDeviationRMS = new FundamentalResult("Right-Channel Total Level RMS", "{0:F5}");
        /// <summary>
        /// Digital tone lists, rebuilt with 12 rows per channel by _InitFundamentalsTxAudioDigital.
        /// </summary>
        public List<AudioDigitalResult> FdmtAuDigiLefTones = new List<AudioDigitalResult>();
        public List<AudioDigitalResult> FdmtAuDigiRigTones = new List<AudioDigitalResult>();
        public FundamentalResult FdmtAuDigiSiLefChSNRdB = new FundamentalResult("Left-Channel SNR(dB)", "{0:F2}");
        public FundamentalResult FdmtAuDigiSiLefChTHDdB = new FundamentalResult("Left-Channel THD(dB)", "{0:F2}");
        public FundamentalResult FdmtAuDigiSiLefChTHDPct = new FundamentalResult("Left-Channel THD(%)", "{0:F4}");
        public FundamentalResult FdmtAuDigiSiLefChTHDPLsNdB = new FundamentalResult("Left-Channel THD+N(dB)", "{0:F2}");
        public FundamentalResult FdmtAuDigiSiLefChTHDPLsNPct = new FundamentalResult("Left-Channel THD+N(%)", "{0:F4}");
        public FundamentalResult FdmtAuDigiSiLefChSINADPdB = new FundamentalResult("Left-Channel SINAD(dB)", "{0:F2}");
        public FundamentalResult FdmtAuDigiSiRigChSNRdB = new FundamentalResult("Right-Channel SNR(dB)", "{0:F2}");
        public FundamentalResult FdmtAuDigiSiRigChTHDdB = new FundamentalResult("Right-Channel THD(dB)", "{0:F2}");
        public FundamentalResult FdmtAuDigiSiRigChTHDPct = new FundamentalResult("Right-Channel THD(%)", "{0:F4}");
        public FundamentalResult FdmtAuDigiSiRigChTHDPLsNdB = new FundamentalResult("Right-Channel THD+N(dB)", "{0:F2}");
        public FundamentalResult FdmtAuDigiSiRigChTHDPLsNPct = new FundamentalResult("Right-Channel THD+N(%)", "{0:F4}");
        public FundamentalResult FdmtAuDigiSiRigChSINADdB = new FundamentalResult("Right-Channel SINAD(dB)", "{0:F2}");
        #endregion

        // For FO Result Screen model number.
        // ▼V11.70対応
        public string MODEL_NUMBER = "";
        // ▲V11.70対応


        public PanelFmAudio()
          : base("FM Audio")
        {
            // Apply stays hidden because ApplySettings returns true without acting, and
            // SetApplyEnable likewise keeps the base button disabled.
            this.IsShowApply = false;

            // Selects the standard from VisaSrcName before the model number and X02 flag are read.
            // Its boolean result is not checked here.
            _SetFmAudioStandard();

            // ▼V11.70対応
            MODEL_NUMBER = VisaFmAudio.GetModelNumber();
            // Loading the X02 flag must come before _InitSegmets, which reads
            // VisaFmAudio.IsX02Enabled to decide which audio segments to hide.
            VisaFmAudio.LoadX02Enabled();
            // ▲V11.70対応

            _InitPanel();
            // Segments are built before _InitFundamentals because _InitFundamentalsTxFm reads
            // SegTxFm.RDSAnalysis. If SegTxFm were still null, that read would throw
            // NullReferenceException.
            _InitSegmets();
            _InitFundamentals();

            // Needs SegGraphAudioAfDigital to exist, so it must follow _InitSegmets.
            SegGraphAudioAfDigital.InitSpemoniXAxisRange();

            // First read of results uses isStartApplet true and is followed by the graphs. Both
            // run before any measurement has been started.
            _DrawFundamentals(true);
            _DrawGraphs();
            // The poll interval is only read in DrawGraphAndFundametal, so assigning it last has
            // no effect on the calls above.
            _QueryStatsuPollingIntervalMs = 50;
       }

        #region Fundamentals
        /// <summary>
        /// Scans Tests in order and returns the first FundamentalSection whose name matches exactly
        /// (string.Equals is ordinal and case-sensitive). When none matches, it creates one,
        /// registers it with Add and hides it, so it never returns null. On a fresh panel, a call
        /// with "TX-FM" creates a hidden TX-FM section that every later call finds again.
        /// </summary>
        FundamentalSection _FindSection(string sectionName)
        {
            FundamentalSection section = null;

            foreach (ITestConfiguration test in Tests)
            {
                // The type test comes first, so only FundamentalSection entries are compared by
                // name and segments sharing a name are skipped.
                if (test is FundamentalSection && test.Name.Equals(sectionName))
                {
                    section = (FundamentalSection)test;
                    break;
                }
            }

            if (section == null)
            {
                section = new FundamentalSection(sectionName);
                Add(section);
                section.IsVisible = false;
            }

            return section;
        }

        /// <summary>
        /// Resolves the section, creating it if absent, and asks it for a container of type T with
        /// the given name. Every caller here treats a null result as "no such container yet".
        /// </summary>
        T _FindSubSection<T>(string sectionName, string subSectionName)
        {
            return _FindSection(sectionName).FindSubSection<T>(subSectionName);
        }

        /// <summary>
        /// Add the fundamental results.
        /// 試験項目の結果を追加
        /// </summary>
        /// <param name="sectionName">The section name.セクション名</param>
        /// <param name="subSectionName">The sub-section name(sub measurement group).サブセクション名(サブ測定グループ)</param>
        /// <param name="results">The results(sub measurement items).結果(サブ測定アイテム)</param>
        void _AddFundamentalResultsEx(string sectionName, string subSectionName, params RdsDataResult[] results)
        {
            // Find-or-create for RDS data rows. A missing container is created and attached with
            // AddContainer before the rows are appended, so repeated calls with the same names
            // append into one container. AddRdsResult calls this 32 times with one row each.
            var subSection = _FindSubSection<RdsDataResultContainer>(sectionName, subSectionName);
            if (subSection == null)
            {
                var section = _FindSection(sectionName);
                subSection = new RdsDataResultContainer(subSectionName);
                section.AddContainer(subSection);
            }
            foreach (var result in results)
            {
                subSection.Add(result);
            }
        }

        /// <summary>
        /// Same find-or-create pattern for RDS detail rows. AddRdsResult puts both data and detail
        /// rows under the name RDS, and RedrawRdsResult looks each one up by its own container type
        /// before removing it.
        /// </summary>
        void _AddFundamentalResultsEx(string sectionName, string subSectionName, params RdsDetailResult[] results)
        {
            var subSection = _FindSubSection<RdsDetailResultContainer>(sectionName, subSectionName);
            if (subSection == null)
            {
                var section = _FindSection(sectionName);
                subSection = new RdsDetailResultContainer(subSectionName);
                section.AddContainer(subSection);
            }
            foreach (var result in results)
            {
                subSection.Add(result);
            }
        }


        /// <summary>
        /// Takes a List rather than params. The left and right tone lists are passed in two calls
        /// with the same sub-section name: the first call creates the container and the second
        /// finds it and appends. The result is 24 rows in one Demod-AF Frequency/Level container.
        /// </summary>
        void _AddFundamentalResultsEx(string sectionName, string subSectionName, List<DemodAfResult> results)
        {
            var subSection = _FindSubSection<DemodAfResultContainer>(sectionName, subSectionName);
            if (subSection == null)
            {
                var section = _FindSection(sectionName);
                subSection = new DemodAfResultContainer(subSectionName);
                section.AddContainer(subSection);
            }

            foreach (var result in results)
            {
                subSection.Add(result);
            }
        }

        /// <summary>
        /// Analog counterpart, used for the AF Frequency/Level tones of TX-Audio(Analog).
        /// </summary>
        void _AddFundamentalResultsEx(string sectionName, string subSectionName, List<AudioAnalogResult> results)
        {
            var subSection = _FindSubSection<AudioAnalogResultContainer>(sectionName, subSectionName);
            if (subSection == null)
            {
                var section = _FindSection(sectionName);
                subSection = new AudioAnalogResultContainer(subSectionName);
                section.AddContainer(subSection);
            }

            foreach (var result in results)
            {
                subSection.Add(result);
            }
        }

        /// <summary>
        /// Digital counterpart. Its container is given the name AF Frequency/Level/Cross Talk by
        /// the caller.
        /// </summary>
        void _AddFundamentalResultsEx(string sectionName, string subSectionName, List<AudioDigitalResult> results)
        {
            var subSection = _FindSubSection<AudioDigitalResultContainer>(sectionName, subSectionName);
            if (subSection == null)
            {
                var section = _FindSection(sectionName);
                subSection = new AudioDigitalResultContainer(subSectionName);
                section.AddContainer(subSection);
            }

            foreach (var result in results)
            {
                subSection.Add(result);
            }
        }

        /// <summary>
        /// Initialize the fundamental results(TX FM).
        /// </summary>
        public void _InitFundamentalsTxFm()
        {
            //TX-FM
            AddFundamentalResultsEx(
                "TX-FM", "FM Frequency/Level",
                FdmtFmFreqCarrierFrequencyMHz,
                FdmtFmFreqFrequencyErrorHz,
                FdmtFmFreqCarrierLeveldBmdBuV);
            AddFundamentalResultsEx(
                "TX-FM", "Occupied Bandwidth",
                FdmtFmObwOccupiedBandwidthkHz,
                FdmtFmObwFmUpperFrequency,
                FdmtFmObwFmLowerFrequency,
                FdmtFmObwCenterUpperPlusLowerDiv2);
            AddFundamentalResultsEx(
                "TX-FM", "Modulation Analysis",
                FdmtFmModFmDeviationPLsP,
                FdmtFmModFmDeviationMnsP,
                FdmtFmModFmDeviationPPLsP2,
                FdmtFmModFmDeviationRMS,
                FdmtFmModLefChDeviationPLsP,
                FdmtFmModLefChDeviationMnsP,
                FdmtFmModLefChDeviationPPLsP2,
                FdmtFmModLefChDeviationRMS,
                FdmtFmModRigChDeviationPLsP,
                FdmtFmModRigChDeviationMnsP,
                FdmtFmModRigChDeviationPPLsP2,
                FdmtFmModRigChDeviationRMS);

            // Clearing first keeps exactly 12 rows per channel when this runs again from
            // RedrawTxFm, instead of the lists growing by 12 on each call.
            FdmtFmDemLefTones.Clear();
            FdmtFmDemRigTones.Clear();
            // Enumerable.Range(1, 12) yields 1 through 12, so tones are numbered from 1. Each row
            // gets the label pattern plus its number, for example tone 3 of the left channel.
            foreach (int i in Enumerable.Range(1, 12))
            {
                FdmtFmDemLefTones.Add(new DemodAfResult("Left-Channel Audio Tone {0}", i));
                FdmtFmDemRigTones.Add(new DemodAfResult("Right-Channel Audio Tone {0}", i));
            }
            // Left tones go in first, then right tones into the same container, so left rows
            // precede right rows.
            _AddFundamentalResultsEx("TX-FM", "Demod-AF Frequency/Level", FdmtFmDemLefTones);
            _AddFundamentalResultsEx("TX-FM", "Demod-AF Frequency/Level", FdmtFmDemRigTones);

            AddFundamentalResultsEx(
                "TX-FM", "Demod-AF SINAD",
                FdmtFmDemSiLefChSNRdB,
                FdmtFmDemSiLefChTHDdB,
                FdmtFmDemSiLefChTHDPct,
                FdmtFmDemSiLefChTHDPLsNdB,
                FdmtFmDemSiLefChTHDPLsNPct,
                FdmtFmDemSiLefChSINADdB,
                FdmtFmDemSiRigChSNRdB,
                FdmtFmDemSiRigChTHDdB,
                FdmtFmDemSiRigChTHDPct,
                FdmtFmDemSiRigChTHDPLsNdB,
                FdmtFmDemSiRigChTHDPLsNPct,
                FdmtFmDemSiRigChSINADPct,
                FdmtFmDemSi19kHzPilotSignalFrequencyErrorHz,
                FdmtFmDemSi19kHzPilotSignalLevelHz);

            // RDS rows are handled last and separately. RedrawRdsResult removes any RDS containers
            // and adds them back only when RDS analysis is On. Running after the other TX-FM
            // containers exist means AddRdsResult's MeasurementsHaveResults check sees a populated
            // section.
            RedrawRdsResult(SegTxFm.RDSAnalysis);
        }

        /// <summary>
        /// Initialize the fundamental results(TX Audio(Analog)).
        /// </summary>
        private void _InitFundamentalsTxAudioAnalog()
        {
            //TX-Audio(Analog)
            AddFundamentalResultsEx(
                "TX-Audio(Analog)", "AF Total Level",
                FdmtAuAnlgTlLefChDeviationPLsP,
                FdmtAuAnlgTlLefChDeviationMnsP,
                FdmtAuAnlgTlLefChDeviationPPLsP2,
                FdmtAuAnlgTlLefChDeviationRMS,
                FdmtAuAnlgTlRigChDeviationPLsP,
                FdmtAuAnlgTlRigChDeviationMnsP,
                FdmtAuAnlgTlRigChDeviationPPLsP2,
                FdmtAuAnlgTlRigChDeviationRMS);


            // Cleared before refilling for the same reason as the Demod-AF tones:
            // RedrawTxAudioAnalog may call this repeatedly.
            FdmtAuAnlgLefTones.Clear();
            FdmtAuAnlgRigTones.Clear();
            foreach (int i in Enumerable.Range(1, 12))
            {
                FdmtAuAnlgLefTones.Add(new AudioAnalogResult("Left-Channel Audio Tone {0}", i));
                FdmtAuAnlgRigTones.Add(new AudioAnalogResult("Right-Channel Audio Tone {0}", i));
            }
            // Left then right into one container, giving 24 analog tone rows.
            _AddFundamentalResultsEx("TX-Audio(Analog)", "AF Frequency/Level", FdmtAuAnlgLefTones);
            _AddFundamentalResultsEx("TX-Audio(Analog)", "AF Frequency/Level", FdmtAuAnlgRigTones);

            AddFundamentalResultsEx(
                "TX-Audio(Analog)", "AF SINAD",
                FdmtAuAnlgSiLefChSNRdB,
                FdmtAuAnlgSiLefChTHDdB,
                FdmtAuAnlgSiLefChTHDPct,
                FdmtAuAnlgSiLefChTHDPLsNdB,
                FdmtAuAnlgSiLefChTHDPLsNPct,
                FdmtAuAnlgSiLefChSINADdB,
                FdmtAuAnlgSiRigChSNRdB,
                FdmtAuAnlgSiRigChTHDdB,
                FdmtAuAnlgSiRigChTHDPct,
                FdmtAuAnlgSiRigChTHDPLsNdB,
                FdmtAuAnlgSiRigChTHDPLsNPct,
                FdmtAuAnlgSiRigChSINADPdB);
        }

        /// <summary>
        /// Initialize the fundamental results(TX Audio(Digital)).
        /// </summary>
        private void _InitFundamentalsTxAudioDigital()
        {
            //TX-Audio(Digital)
            AddFundamentalResultsEx(
                "TX-Audio(Digital)", "AF Total Level",
                FdmtAuDigiTlLefChDeviationPLsP,
                FdmtAuDigiTlLefChDeviationMnsP,
                FdmtAuDigiTlLefChDeviationPPLsP2,
                FdmtAuDigiTlLefChDeviationRMS,
                FdmtAuDigiTlRigChDeviationPLsP,
                FdmtAuDigiTlRigChDeviationMnsP,
                FdmtAuDigiTlRigChDeviationPPLsP2,
                FdmtAuDigiTlRigChDeviationRMS);

            // Cleared before refilling so RedrawTxAudioDigital can call this repeatedly and still
            // hold 12 rows per channel.
            FdmtAuDigiLefTones.Clear();
            FdmtAuDigiRigTones.Clear();
            foreach (int i in Enumerable.Range(1, 12))
            {
                FdmtAuDigiLefTones.Add(new AudioDigitalResult("Left-Channel Audio Tone {0}", i));
                FdmtAuDigiRigTones.Add(new AudioDigitalResult("Right-Channel Audio Tone {0}", i));
            }
            // Left then right into one container, giving 24 digital tone rows.
            _AddFundamentalResultsEx("TX-Audio(Digital)", "AF Frequency/Level/Cross Talk", FdmtAuDigiLefTones);
            _AddFundamentalResultsEx("TX-Audio(Digital)", "AF Frequency/Level/Cross Talk", FdmtAuDigiRigTones);

            AddFundamentalResultsEx(
                "TX-Audio(Digital)", "AF SINAD",
                FdmtAuDigiSiLefChSNRdB,
                FdmtAuDigiSiLefChTHDdB,
                FdmtAuDigiSiLefChTHDPct,
                FdmtAuDigiSiLefChTHDPLsNdB,
                FdmtAuDigiSiLefChTHDPLsNPct,
                FdmtAuDigiSiLefChSINADPdB,
                FdmtAuDigiSiRigChSNRdB,
                FdmtAuDigiSiRigChTHDdB,
                FdmtAuDigiSiRigChTHDPct,
                FdmtAuDigiSiRigChTHDPLsNdB,
                FdmtAuDigiSiRigChTHDPLsNPct,
                FdmtAuDigiSiRigChSINADdB);
        }

        /// <summary>
        /// 試験項目の結果を初期化する
        /// </summary>
        public void _InitFundamentals()
        {
            // The call order sets the order in which _FindSection first creates and registers the
            // three sections. TX-FM also builds its RDS rows here.
            _InitFundamentalsTxFm();
            _InitFundamentalsTxAudioAnalog();
            _InitFundamentalsTxAudioDigital();
        }
        #endregion

        /// <summary>
        /// Passes the panel's VisaSrcName to VisaFmAudio.SetStandard and returns its result.
        /// </summary>
        private bool _SetFmAudioStandard()
        {
            return VisaFmAudio.SetStandard(VisaSrcName);
        }

        /// <summary>
        /// Rebuilds the TX-FM RDS rows from scratch for the given selector. It empties
        /// FdmtFmRdsGroups first, which AddRdsResult depends on because it indexes the list from 0
        /// and from 16. It then removes the RDS data and detail containers if present, and re-adds
        /// them only for OnOffSelector.On; any other value leaves TX-FM without RDS rows.
        /// </summary>
        public void RedrawRdsResult(OnOffSelector rdsAnalysis)
        {
            // Clear RDS
            FdmtFmRdsGroups.Clear();
            // _FindSection never returns null, so RemoveConainer can be called on the result
            // without a check.
            FundamentalSection fundamentalSection = _FindSection("TX-FM");
            var RDSData = _FindSubSection<RdsDataResultContainer>("TX-FM", "RDS");
            if (RDSData != null)
            {
                fundamentalSection.RemoveConainer(RDSData);
            }
            var RDSDetail = _FindSubSection<RdsDetailResultContainer>("TX-FM", "RDS");
            if (RDSDetail != null)
            {
                fundamentalSection.RemoveConainer(RDSDetail);
            }

            // Add the RDS result.
            if (rdsAnalysis == OnOffSelector.On)
            {
                AddRdsResult();
            }
        }

        /// <summary>
        /// Creates 16 A group rows, then 16 B group rows, then the three summary rows, adding each
        /// into the TX-FM RDS containers. Nothing is added when TX-FM reports no measurement
        /// results.
        /// </summary>
        private void AddRdsResult()
        {
            var fundamentalSection = _FindSection("TX-FM");
            // Returning here happens before the list is touched, so FdmtFmRdsGroups stays empty
            // after an early exit.
            if (fundamentalSection == null || !fundamentalSection.MeasurementsHaveResults) return;
            foreach (int i in Enumerable.Range(0, 16))
            {
                // Group numbers run 0 to 15. The {0,2} alignment of composite formatting pads the
                // number to two characters, so 5 gives "Group  5A" and 12 gives "Group 12A".
                FdmtFmRdsGroups.Add(new RdsDataResult(ExString.FStr("Group {0,2}A", i)));

                // Index i is the row just added, which holds only because the list was empty on
                // entry.
                _AddFundamentalResultsEx("TX-FM", "RDS", FdmtFmRdsGroups[i]);
            }
            foreach (int i in Enumerable.Range(0, 16))
            {
                FdmtFmRdsGroups.Add(new RdsDataResult(ExString.FStr("Group {0,2}B", i)));
                // After the A loop the list holds 16 rows, so the B row for group i sits at i +
                // 16. For i = 3 that is index 19, "Group  3B".
                _AddFundamentalResultsEx("TX-FM", "RDS", FdmtFmRdsGroups[i + 16]);
            }

            // The summary rows go into the RDS detail container, separate from the container
            // holding the 32 group rows.
            _AddFundamentalResultsEx(
                "TX-FM", "RDS",
                FdmtFmRdsRDSTotalDataSizebyteblocks,
                FdmtFmRdsRDSErrorRatePct,
                FdmtFmRdsRdsRtHex);
        }

        /// <summary>
        /// Re-adds the TX-FM rows when enabled and strips its containers when not. Removal leaves
        /// the section registered, so the enabled branch finds it again and the find-or-create
        /// overloads rebuild missing containers. The tone lists are refilled and RDS is redone for
        /// SegTxFm's current selection.
        /// </summary>
        public void RedrawTxFm(bool enabled)
        {
            if (enabled)
            {
                _InitFundamentalsTxFm();
            }
            else
            {
                RemoveResultSection("TX-FM");
            }
        }

        /// <summary>
        /// Same enable-or-remove switch for TX-Audio(Analog).
        /// </summary>
        public void RedrawTxAudioAnalog(bool enabled)
        {
            if (enabled)
            {
                _InitFundamentalsTxAudioAnalog();
            }
            else
            {
                RemoveResultSection("TX-Audio(Analog)");
            }
        }

        /// <summary>
        /// Same enable-or-remove switch for TX-Audio(Digital).
        /// </summary>
        public void RedrawTxAudioDigital(bool enabled)
        {
            if (enabled)
            {
                _InitFundamentalsTxAudioDigital();
            }
            else
            {
                RemoveResultSection("TX-Audio(Digital)");
            }
        }
        #region Helpers
        /// <summary>
        /// Remove the result.
        /// Segment visible == false
        /// </summary>
        /// <param name="SectionName">Section Name for remove.</param>
        private void RemoveResultSection(string SectionName)
        {
            // _FindSection creates the section if it was never registered, so removal on an
            // unknown name leaves a new, hidden, empty section behind.
            var fundamentalSection = _FindSection(SectionName);
            List<IMeasurementBase> resultGroups = new List<IMeasurementBase>();
            // Measurements is copied into a list first, so the loop iterates a snapshot while
            // RemoveConainer changes the section.
            resultGroups = fundamentalSection.Measurements.ToList();
            // Every container is removed whatever its type, leaving the section registered but
            // empty.
            foreach (IMeasurementBase imeasurment in resultGroups)
            {
                fundamentalSection.RemoveConainer(imeasurment);
            }
        }

        /// <summary>
        /// Set the enable button.
        /// </summary>
        /// <param name="enable">true or false.</param>
        public void SetApplyEnable(bool enable)
        {
            // Passes false to the base whatever enable holds, so the Apply button stays disabled,
            // consistent with IsShowApply being false.
            base.SetApplyEnable(false);
        }
        #endregion


        /// <summary>
        /// Runs one measurement and refreshes the panel. Without a connection it returns at once.
        /// If sending parameters sets IsSendParameterError, it also returns, disabling the capture
        /// button when VisaMain.IsNotParamError is set. Otherwise it widens the VISA timeout,
        /// starts a single measurement, polls until it is done, records the measurement status and
        /// elapsed time, restores the timeout, and redraws results and graphs.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            try
            {
                if (Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.IsConnect)
                {
                    // Parameters are sent before the measurement start, so the instrument measures
                    // with the panel's current settings.
                    VisaFmAudio.SendParameters(this);
                    if (IsSendParameterError)
                    {
                        if (Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.IsNotParamError)
                        {
                            captureSystem.DisableCaptureButton();
                        }
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            catch
            {
                throw;
            }

            // The stopwatch covers the measurement start, the polling and the status fetch. It is
            // stopped and reported in the outer finally, so a time is shown even when an exception
            // escapes.
            Stopwatch stopwatch = new Stopwatch();
            try
            {
                // #VisaTimoutOverride
                var visaTimeout = VisaMain.GetTimeout();
                // Exceptions raised inside the delegate are stored here and rethrown after
                // RunThreadFunc returns, so they reach this method's caller.
                Exception thException = null;
                stopwatch.Start();
                try
                {
                    // The measurement timeout comes from the TX FM trigger-timeout selection. A
                    // selected value of 10 gives (10 + 1) * 1000 = 11000, one step of 1000 more
                    // than the selection scaled by 1000.
                    var measTimeout = (ExObject.ToInt(ExSpecificAnalysisControl.SelectedValue(SegTxFm.TriggerTimeout)) + 1) * 1000;
                    VisaMain.SetTimeout(measTimeout);
                    RunThreadFunc(() =>
                    {
                        // In debug-connect mode no command is sent and nothing is polled, yet the
                        // status fetch in finally and the later redraw still run.
                        if (VisaMain.IsDebugConnect)
                        {
                            return;
                        }
                        try
                        {
                            // *CLS clears the status registers, then :INIT:FMA:MEAS:SING starts a
                            // single measurement with *OPC appended after it.
                            NIVISA.Instatnce.Write("*CLS;:INIT:FMA:MEAS:SING;*OPC");

                            Int32 opc = 0;
                            while (true)
                            {
                                // With the interval of 50, each poll waits 50 ms, so a measurement
                                // lasting one second costs about 20 status queries.
                                if (_QueryStatsuPollingIntervalMs != 0)
                                {
                                    Thread.Sleep(_QueryStatsuPollingIntervalMs);
                                }
                                string resp;
                                NIVISA.Instatnce.Query(":STAT:OPER:MEAS:COND?", out resp);
                                // Bit 0 of the response is read as "still measuring": 1 or 3 keeps
                                // polling, while 0 or 2 ends the loop. The loop has no iteration
                                // limit; only a cleared bit or an exception from Query ends it.
                                if ((ExString.ToInt(resp) & 1) == 0)
                                {
                                    break;
                                }
                                ++opc;
                            }
                        }
                        catch (Exception e)
                        {
                            thException = e;
                        }
                        return;
                    });
                    // Rethrows a captured delegate exception once RunThreadFunc has returned.
                    if (thException != null)
                    {
                        throw thException;
                    }
                }
                catch
                {
                    // Whatever reached this catch, a stored delegate exception is rethrown in
                    // preference to the current one.
                    if (thException != null)
                    {
                        throw thException;
                    }
                    throw;
                }
                finally
                {
                    // The measurement status is fetched in finally, so the status bar below also
                    // reflects the instrument's status code after a failed run.
                    MeasurementStatus.MeasureStatus = ExString.QInt(":FETC:FMA:MEAS:STAT?");
                }
                // Restores the timeout saved before measuring, so later queries use it again.
                VisaMain.SetTimeout(visaTimeout);
            }
            finally
            {
                stopwatch.Stop();
                // The status bar receives the error code text and the elapsed milliseconds, for
                // example about 1200 for a run of 1.2 seconds.
                DrawStatusBar.Invoke(MeasurementStatus.GetErrorCodeString(), stopwatch.Elapsed.TotalMilliseconds);
            }

            // The connection is checked again before results are read.
            if (Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.IsConnect)
            {
                // false marks a read after a measurement, as opposed to the start-up read the
                // constructor makes with true.
                _DrawFundamentals(false);
                _DrawGraphs();
                // After the redraw, loads the RX audio AF tone level status into the panel.
                VisaFmAudio.LoadRxAudioAFToneLevelStatus(this);
            }
        }

        /// <summary>
        /// Reads all fundamental results through VisaFmAudio.ReadFundamentlResults, which receives
        /// the whole panel and its result fields.
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = false)
        {
            VisaFmAudio.ReadFundamentlResults(this);
        }

        /// <summary>
        /// Draws the spectrum monitor on every call, passing false as its second argument, then
        /// each other graph only while visible. Graphs hidden in _InitSegmets when X02 is off are
        /// therefore never drawn.
        /// </summary>
        private void _DrawGraphs()
        {
            SegGraphSpectrumMonitor.DrawGraphs(this, false);
            if (SegGraphFmDemodAf.IsVisible)
            {
                SegGraphFmDemodAf.DrawGraphs(this);
            }
            if (SegGraphAudioAfAnalog.IsVisible)
            {
                SegGraphAudioAfAnalog.DrawGraphs(this);
            }
            if (SegGraphAudioAfDigital.IsVisible)
            {
                SegGraphAudioAfDigital.DrawGraphs(this);
            }
        }

        /// <summary>
        /// Settings are not applied here.
        /// Measurement is started by the measurement button.
        /// </summary>
        public override bool ApplySettings()
        {
            // Returning true reports success to the base without sending anything. Parameters are
            // sent by DrawGraphAndFundametal instead.
            return true;
        }

        #region Load/Save settings
        /// <summary>
        /// base.LoadSettings supplies the chosen file name to the callback, which hands it with the
        /// panel to FmAudioSettings.Load.
        /// </summary>
        public override void ClickLoadSettings()
        {
            base.LoadSettings((filename) =>
            {
                FmAudioSettings.Load(filename, this);
            });
        }

        /// <summary>
        /// Save and Save As share one callback that writes the panel through FmAudioSettings.Save.
        /// They differ only in which base method drives them, and both also receive
        /// FmAudioSettings.Filename.
        /// </summary>
        public override void ClickSaveSettings()
        {
            base.SaveSettings((filename) =>
            {
                FmAudioSettings.Save(this, filename);
            }, FmAudioSettings.Filename);
        }

        public override void ClickSaveAsSettings()
        {
            base.SaveAsSettings((filename) =>
            {
                FmAudioSettings.Save(this, filename);
            }, FmAudioSettings.Filename);
        }
        #endregion

        /// <summary>
        /// Forwards the action only to SegVsg; no other segment receives it.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            SegVsg.SetDisableButtonsAction(action);
        }
    }
}
