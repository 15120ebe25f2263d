/*
 * Builds the EV-DO panel that reads an instrument's current EV-DO settings over VISA, lets the
 * user edit them, sends them back, and shows measurement results as result rows and graphs. The
 * constructor opens the application session and reads the model number. It then fills the controls
 * from instrument queries, adds model-dependent segments, attaches the graphs to their segments
 * and registers the result rows. ApplySettings sends the panel and segment settings in a fixed
 * order, stopping at the first failure, and then colours the settings flagged by the *State
 * fields. DrawGraphAndFundametal starts a measurement, then fills each enabled result group and
 * each enabled graph from instrument queries. MODEL_NUMBER selects the port segment in segment
 * creation, port loading, state reset and colouring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Threading;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Segment = Rendalor.SELNOVAN.CombiView.Interfaces.UI.ITestConfiguration;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Evdo
{
    /// <summary>
    /// A user interface panel for tweaking settings and performing EV-DO measurements
    /// </summary>
    public class PanelEvdo : BasePanel
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public PanelEvdo()
            : base("EV-DO")
        {
            // MODEL_NUMBER must be read first, because _InitPanel and _InitSegments branch on it.
            // _InitPanel must run before _InitGraphs, because the graph axes are centred on
            // InputFrequencyRev. _InitSegments must run before _InitGraphs, because each graph is
            // added to a segment that has to exist already.
            InitialAppication();
            _InitPanel();          // This will be your set-up panel... 
            _InitSegments();        // in the UI there are many segments.  Each segment has a panel.  (Settings and results are stored in the segments.)  
            _InitGraphs();
            _InitFundamentals();
            // On startup every result group is queried whatever its enable switch says, so the
            // panel opens showing the instrument's current results.
            _DrawFundamentals(true);
            // _DrawGraphs has no startup flag, so at startup only graphs whose Enabled is already
            // true are queried, unlike the fundamentals, which are all read.
            _DrawGraphs();
        }
        #endregion

        #region Panel Controls
        #region Panel Controls

        /// <summary>
        /// This is filled once by InitialAppication, and the panel's model-specific branches
        /// compare it against fixed model strings.
        /// </summary>
        public string MODEL_NUMBER = "";        //VISA機種名

        /// <summary>
        /// Null until _InitPanel creates it as a combo box filled with band class numbers and
        /// selected from the instrument's value.
        /// </summary>
        public SpecificAnalysisControl BandClass { get; set; }
        /// <summary>
        /// Each *State flag starts as true, is reset by InitPropertyState, and is shown by
        /// SetPropertyStateColor.
        /// </summary>
        public bool BandClassState = true;

        /// <summary>
        /// Backing field for Channel, which starts at 0 until _InitPanel reads the instrument's
        /// channel.
        /// </summary>
        private int _Channel;
        /// <summary>
        /// The property name is passed to OnPropertyChanged as a lambda, so renaming the property
        /// keeps the notification in step with it.
        /// </summary>
        [ReNaming(DisplayedText = "Channel(CH)")]
        public int Channel
        {
            get { return _Channel; }
            set
            {
                // The property-changed event is raised only when the value actually changes.
                // Doubles elsewhere in this panel are compared exactly.
                if (_Channel != value)
                {
                    _Channel = value;
                    OnPropertyChanged(() => Channel);
                }
            }
        }
        /// <summary>
        /// Reset to true by InitPropertyState before each apply and shown by SetPropertyStateColor.
        /// </summary>
        public bool ChannelState = true;

        /// <summary>
        /// Backing field in dBm, filled by _InitPanel from the instrument's input level.
        /// </summary>
        private double _InputLevel;
        [NumericEntry(1, 1)]
        [ReNaming(DisplayedText = "Input Level(dBm)")]
        public double InputLevel
        {
            get { return _InputLevel; }
            set
            {
                if (_InputLevel != value)
                {
                    _InputLevel = value;
                    OnPropertyChanged(() => InputLevel);
                }
            }
        }
        public bool InputLevelState = true;

        /// <summary>
        /// Held in MHz, not Hz. Both the SEM and OBW graph X axes are centred on this value
        /// whenever their GraphInfo is built.
        /// </summary>
        private double _InputFrequencyRev;
        [NumericEntry(6, 1)]
        [ReNaming(DisplayedText = "Input Frequency(Rev.)(MHz)")]
        public double InputFrequencyRev
        {
            get { return _InputFrequencyRev; }
            set
            {
                if (_InputFrequencyRev != value)
                {
                    _InputFrequencyRev = value;
                    OnPropertyChanged(() => InputFrequencyRev);
                }
            }
        }
        /// <summary>
        /// Flag for InputFrequencyRev, coloured by SetPropertyStateColor after an apply.
        /// </summary>
        public bool InputFrequencyRevState = true;

        /// <summary>
        /// Combo box with the items "OFF" and "ON". The instrument's reply must match one of these
        /// texts for an item to be selected.
        /// </summary>
        public SpecificAnalysisControl LongSpanCodeSearch { get; set; }
        public bool LongSpanCodeSearchState = true;

        /// <summary>
        /// Combo box with the items "REV0" and "REVA", selected by the instrument's reply text.
        /// </summary>
        public SpecificAnalysisControl Protocolrevision { get; set; }
        public bool ProtocolrevisionState = true;

        /// <summary>
        /// Combo box of payload sizes written as plain integers, selected by the text of the
        /// instrument's value.
        /// </summary>
        public SpecificAnalysisControl DataChannelPayloadSize { get; set; }
        public bool DataChannelPayloadSizeState = true;

        /// <summary>
        /// Combo box with the items "FREERUN" and "PWR", selected by the instrument's reply text.
        /// </summary>
        public SpecificAnalysisControl TrgSource { get; set; }
        public bool TrgSourceState = true;

        /// <summary>
        /// Backing field for the trigger level. Unlike TrgDelay, the property carries no
        /// NumericEntry attribute.
        /// </summary>
        private double _TrgLevel;
        [ReNaming(DisplayedText = "Trigger Level")]
        public double TrgLevel
        {
            get { return _TrgLevel; }
            set
            {
                if (_TrgLevel != value)
                {
                    _TrgLevel = value;
                    OnPropertyChanged(() => TrgLevel);
                }
            }
        }
        public bool TrgLevelState = true;

        /// <summary>
        /// Backing field for the trigger delay, filled by _InitPanel from the instrument.
        /// </summary>
        private double _TrgDelay;
        [ReNaming(DisplayedText = "Trigger Delay")]
        [NumericEntry(2, 1)]
        public double TrgDelay
        {
            get { return _TrgDelay; }
            set
            {
                if (_TrgDelay != value)
                {
                    _TrgDelay = value;
                    OnPropertyChanged(() => TrgDelay);
                }
            }
        }
        public bool TrgDelayState = true;

        /// <summary>
        /// Integer backing field for the trigger timeout, filled from the instrument at startup.
        /// </summary>
        private int _TrgTimeout;
        [ReNaming(DisplayedText = "Trigger Timeout")]
        public int TrgTimeout
        {
            get { return _TrgTimeout; }
            set
            {
                if (_TrgTimeout != value)
                {
                    _TrgTimeout = value;
                    OnPropertyChanged(() => TrgTimeout);
                }
            }
        }
        public bool TrgTimeoutState = true;

        /// <summary>
        /// Combo box filled with the same number list as BandClass, selected from the instrument's
        /// band value.
        /// </summary>
        public SpecificAnalysisControl Band { get; set; }
        public bool BandState = true;

        #endregion
        #endregion

        #region Segments        
        /// <summary>
        /// SegPort comes from the Gsm namespace and is added only for model MU887002A. SegPort00 is
        /// added only for MU887000A and MU887001A. Both are constructed for every model.
        /// </summary>
        public Gsm.SegmentPort SegPort = new Gsm.SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        public SegmentVsgAWGN SegVsg = new SegmentVsgAWGN();
        public SegmentAverage SegAvg = new SegmentAverage();
        public SegmentObw SegObw = new SegmentObw();
        /// <summary>
        /// SegSE and SegCDP host the graphs and provide the RB and Walsh code length selections.
        /// This panel never calls LoadInstrumentInfo, InitPropertyState or SetPropertyStateColor on
        /// them.
        /// </summary>
        public SegmentSem SegSE = new SegmentSem();
        public SegmentCDP SegCDP = new SegmentCDP(false);
        #endregion

        #region Graphs
        /// <summary>
        /// Null until _InitGraphs runs. ApplySettings and _DrawGraphs dereference these fields
        /// without a null check.
        /// </summary>
        private BaseCellularGraph _GraphSE;
        private BaseCellularGraph _GraphCdpI;
        private BaseCellularGraph _GraphCdpQ;
        private BaseCellularGraph _GraphObw;
        #endregion

        #region Methods

        /// <summary>
        /// Sends the settings and returns true only if every step succeeds. A timeout returns false
        /// after the flags are coloured. Any other exception is passed to ApplyExceptionProc, and
        /// the method returns without colouring.
        /// </summary>
        public override bool ApplySettings()
        {

            // Starts true, so a run that reaches the end with every step succeeding returns true.
            var ok = true;
            try
            {
                // All state flags are reset to true before applying, so that only the settings
                // rejected during this apply are flagged by SetPropertyStateColor.
                InitPropertyState();            //各デフォルトの初期化

                // Steps stop at the first one that fails, and the later segments are left
                // unapplied.
                ok = VisaEvdo.ApplySettings(this);
                // The colours are shown right away from the flags as they stand at this point, so
                // any flags changed during the failed step appear.
                if (ok == false)
                {
                    SetPropertyStateColor();
                    return ok;
                }

                // The VSG segment is applied only after the panel-level settings have succeeded.
                ok = SegVsg.ApplySetting();
                if (ok == false)
                {
                    SetPropertyStateColor();
                    return ok;
                }

                // The graphs are resized after the settings are applied, so their axes follow the
                // new input frequency and Walsh code length. Old points are cleared because they
                // belong to the previous axes.
                _GraphSE.ReSize(_GetSemGraphInfo());
                // GraphDataPoints is null before the graph has been drawn for the first time, so
                // in that case the graph is only resized and not redrawn.
                if (_GraphSE.GraphDataPoints != null)
                {
                    _GraphSE.GraphDataPoints.Clear();
                    _GraphSE.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }

                // Both CDP graphs get a fresh GraphInfo built from the current Walsh code length.
                // For example, a length of 16 gives an X axis from 0 to 15.
                _GraphCdpI.ReSize(_GetCdpGraphInfo());
                if (_GraphCdpI.GraphDataPoints != null)
                {
                    _GraphCdpI.GraphDataPoints.Clear();
                    _GraphCdpI.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }

                _GraphCdpQ.ReSize(_GetCdpGraphInfo());
                if (_GraphCdpQ.GraphDataPoints != null)
                {
                    _GraphCdpQ.GraphDataPoints.Clear();
                    _GraphCdpQ.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }

                //OBW
                _GraphObw.ReSize(_GetObwGraphInfo());
                if (_GraphObw.GraphDataPoints != null)
                {
                    _GraphObw.GraphDataPoints.Clear();
                    _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }

                // The graphs have already been resized by this point, so a failure of the
                // averaging or OBW segment leaves them on the new axes.
                ok = SegAvg.ApplySetting();
                if (ok == false)
                {
                    SetPropertyStateColor();
                    return ok;
                }

                ok = SegObw.ApplySetting();
                if (ok == false)
                {
                    SetPropertyStateColor();
                    return ok;
                }

            }
            catch (CvVisaTimeoutException)
            {
                // A timeout does not return here. Control falls through to SetPropertyStateColor
                // and returns false.
                ok = false;
            }
            catch (Exception exc)
            {
                // Other exceptions go to the base handler and return false without refreshing the
                // property colours.
                ApplyExceptionProc(exc);
                return false;
            }

            // Reached on full success or after a timeout, so the flags are coloured in both cases.
            SetPropertyStateColor();
            return ok;
        }

        /// <summary>
        /// Each enabled graph replaces its point list with a fresh query result and redraws it. The
        /// SEM and OBW graphs are drawn as lines, and the two CDP graphs as bars.
        /// </summary>
        private void _DrawGraphs()
        {
            // Only enabled graphs query the instrument, so a disabled graph keeps its previous
            // points.
            if (_GraphSE.Enabled)
            {
                // The SEM data query is given the display name of the RB item selected in SegSE.
                var spectrumPoints = VisaEvdo.GetDataOfSemGraph(ExSpecificAnalysisControl.SelectedName(SegSE.RB));
                _GraphSE.GraphDataPoints = spectrumPoints;
                _GraphSE.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }

            if (_GraphCdpI.Enabled)
            {
                var spectrumPoints = VisaEvdo.GetDataOfCdpGraph(true, ExSpecificAnalysisControl.SelectedName(SegCDP.WalshCodelength));
                _GraphCdpI.GraphDataPoints = spectrumPoints;
                _GraphCdpI.DrawBarPlot();
            }

            if (_GraphCdpQ.Enabled)
            {
                var spectrumPoints = VisaEvdo.GetDataOfCdpGraph(false, ExSpecificAnalysisControl.SelectedName(SegCDP.WalshCodelength));
                _GraphCdpQ.GraphDataPoints = spectrumPoints;
                _GraphCdpQ.DrawBarPlot();
            }

            if (_GraphObw.Enabled)
            {
                // The OBW data query takes no arguments from the segments.
                var spectrumPoints = VisaEvdo.GetDataOfGraphObw();
                _GraphObw.GraphDataPoints = spectrumPoints;
                _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");

            }

        }

        /// <summary>
        /// Nothing in this method catches a failed query or an index error, so either reaches the
        /// caller. Groups that were filled before the failure keep their new values.
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = false)
        {
            // A group whose enable switch is off has its results cleared rather than left stale,
            // so the display never mixes old and new measurements.
            if (isStartApplet || (SegAvg.PmEnable == OnOffSelector.On))
            {
                var result = new List<double>();
               
                // A "TTL" query must return at least three values, which fill slots two to four of
                // SetResults. A shorter reply throws an index error.
                result = VisaMain.QueryDoubleArray("TXPWR? TTL");
                // Rows with three values follow one pattern: a reply [a, b, c] becomes
                // SetResults(NaN, a, b, c, NaN, NaN), and the first slot stays empty.
                _FdmtlPm_TxPower.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                // The filtered power reply has the same three-value shape and fills the same
                // slots.
                result = VisaMain.QueryDoubleArray("FILTPWR? TTL");
                _FdmtlPm_FilteredPower.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);
            }
            else
            {
                _FdmtlPm_TxPower.ResetAll();
                _FdmtlPm_FilteredPower.ResetAll();
            }
            
            if (isStartApplet || (SegAvg.MaEnable == OnOffSelector.On))
            {
                var result = new List<double>();

                // A single value goes into the first slot instead, with the other five left NaN.
                _FdmtlMa_CarrierFrequency.SetResults(VisaMain.QueryDouble("CFREQ?"), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                // The reply interleaves units as ppm, Hz, ppm, Hz, ppm, Hz. Even indices therefore
                // go to the ppm row and odd indices to the Hz row.
                result = VisaMain.QueryDoubleArray("CFERR? TTL");
                // This reply must hold at least six values. For example, [p0, h0, p1, h1, p2, h2]
                // fills the ppm row with p0, p1, p2 and the Hz row with h0, h1, h2.
                _FdmtlMa_CarrierFrequencyError_ppm.SetResults(double.NaN, result[0], result[2], result[4], double.NaN, double.NaN);

                _FdmtlMa_CarrierFrequencyError_Hz.SetResults(double.NaN, result[1], result[3], result[5], double.NaN, double.NaN);

                // The worst-case reply is a ppm and Hz pair: index 0 is ppm and index 1 is Hz.
                result = VisaMain.QueryDoubleArray("CFERR_WORST?");
                // This reply needs at least two values, or the index 1 read throws.
                _FdmtlMa_CarrierFrequencyErrorWorst_ppm.SetResults(result[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlMa_CarrierFrequencyErrorWorst_Hz.SetResults(result[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("RHO? TTL");
                _FdmtlMa_Rho.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("TAU_WORST?");
                // The worst time error is read from an array reply, but only its first element is
                // used, placed in the single-value slot.
                _FdmtlMa_TimeErrorWorst.SetResults(result[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("TAU? TTL");
                // The time error reply uses the same three-value slot pattern as the other TTL
                // queries.
                _FdmtlMa_TimeError.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("EVM? TTL");
                // The EVM, peak vector, phase, magnitude and origin offset rows below all use the
                // three-value TTL pattern.
                _FdmtlMa_EVM.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("PEVM? TTL");
                _FdmtlMa_PeakVectorError.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("PHASEERR? TTL");
                _FdmtlMa_PhaseError.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("MAGERR? TTL");
                _FdmtlMa_MagnitudeError.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                result = VisaMain.QueryDoubleArray("ORGNOFS? TTL");
                _FdmtlMa_OriginOffset.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);
            }
            else
            {
                // Every row filled in the branch above is cleared here, so the modulation group is
                // never left half-updated.
                _FdmtlMa_CarrierFrequency.ResetAll();
                _FdmtlMa_CarrierFrequencyError_ppm.ResetAll();
                _FdmtlMa_CarrierFrequencyError_Hz.ResetAll();
                _FdmtlMa_CarrierFrequencyErrorWorst_ppm.ResetAll();
                _FdmtlMa_CarrierFrequencyErrorWorst_Hz.ResetAll();
                _FdmtlMa_Rho.ResetAll();
                _FdmtlMa_TimeError.ResetAll();
                _FdmtlMa_TimeErrorWorst.ResetAll();
                _FdmtlMa_EVM.ResetAll();
                _FdmtlMa_PeakVectorError.ResetAll();
                _FdmtlMa_PhaseError.ResetAll();
                _FdmtlMa_MagnitudeError.ResetAll();
                _FdmtlMa_OriginOffset.ResetAll();
            }

            // strResult is shared by the CDP and SEM blocks. Each block overwrites it with its own
            // query reply before reading it.
            var strResult = "";
            var strPower = new string[4];
            
            if (isStartApplet || (SegAvg.CdpEnable == OnOffSelector.On))
            {
                var results = new List<double>();

                // Only the first comma-separated field of this reply is used. double.Parse uses
                // the invariant culture, so the reply's dot is read as the decimal separator.
                VisaMain.Query("MAXINACTCODE?", out strResult);
                // If the reply has no comma, the whole reply becomes strPower[0]. For example,
                // "-45.20,12" gives -45.20. A non-numeric first field makes double.Parse throw a
                // FormatException.
                strPower = strResult.Split(',');               
                _FdmtlCde_MaxInactiveChannelPower.SetResults(double.Parse(strPower[0], System.Globalization.CultureInfo.InvariantCulture), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                results = VisaMain.QueryDoubleArray("CDP_PILOT? TTL");
                // From here on, each code channel row reads a three-value TTL reply into slots two
                // to four.
                _FdmtlCde_PilotChannelPower.SetResults(double.NaN, results[0], results[1], results[2], double.NaN, double.NaN);

                results = VisaMain.QueryDoubleArray("CDP_RRI? TTL");
                _FdmtlCde_RriChannelPower.SetResults(double.NaN, results[0], results[1], results[2], double.NaN, double.NaN);

                results = VisaMain.QueryDoubleArray("CDP_DSC? TTL");
                _FdmtlCde_DscChannelPower.SetResults(double.NaN, results[0], results[1], results[2], double.NaN, double.NaN);

                results = VisaMain.QueryDoubleArray("CDP_DRC? TTL");
                _FdmtlCde_DrcChannelPower.SetResults(double.NaN, results[0], results[1], results[2], double.NaN, double.NaN);

                results = VisaMain.QueryDoubleArray("CDP_ACK? TTL");
                _FdmtlCde_AckChannelPower.SetResults(double.NaN, results[0], results[1], results[2], double.NaN, double.NaN);

                results = VisaMain.QueryDoubleArray("CDP_DATA? TTL");
                _FdmtlCde_DataChannelPower.SetResults(double.NaN, results[0], results[1], results[2], double.NaN, double.NaN);

                results = VisaMain.QueryDoubleArray("CDP_AUX? TTL");
                _FdmtlCde_AuxiliaryPilotChannelPower.SetResults(double.NaN, results[0], results[1], results[2], double.NaN, double.NaN);
            }
            else
            {
                // The clear list matches the eight rows filled above.
                _FdmtlCde_MaxInactiveChannelPower.ResetAll();
                _FdmtlCde_PilotChannelPower.ResetAll();
                _FdmtlCde_RriChannelPower.ResetAll();
                _FdmtlCde_DscChannelPower.ResetAll();
                _FdmtlCde_DrcChannelPower.ResetAll();
                _FdmtlCde_AckChannelPower.ResetAll();
                _FdmtlCde_DataChannelPower.ResetAll();
                _FdmtlCde_AuxiliaryPilotChannelPower.ResetAll();
            }
            
            if (isStartApplet || (SegAvg.ObwEnable == OnOffSelector.On))
            {
                // Each OBW row takes one value in the first slot. The frequency rows use one query
                // with UPPER, LOWER or CENTER as its argument.
                _FdmtlObw_OccupiedBandwidth.SetResults(VisaMain.QueryDouble("OBW?"), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                _FdmtlObw_UpperFrequency.SetResults(VisaMain.QueryDouble("OBWFREQ? UPPER"), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                _FdmtlObw_LowerFrequency.SetResults(VisaMain.QueryDouble("OBWFREQ? LOWER"), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                _FdmtlObw_Center.SetResults(VisaMain.QueryDouble("OBWFREQ? CENTER"), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            }
            else
            {
                // The four OBW rows are cleared together when the OBW switch is off.
                _FdmtlObw_OccupiedBandwidth.ResetAll();
                _FdmtlObw_UpperFrequency.ResetAll();
                _FdmtlObw_LowerFrequency.ResetAll();
                _FdmtlObw_Center.ResetAll();
            }

            if (isStartApplet || (SegAvg.SeEnable == OnOffSelector.On))
            {
                
                // The comparisons below are exact string equality, so a reply with any extra
                // characters matches neither "-" nor "PASS" and is shown as a fail.
                VisaMain.Query("SEM?", out strResult);

                // "-" means the instrument has no judgement, so the row is cleared. Any reply
                // other than "PASS" is shown as a fail.
                if (strResult == "-")
                {
                    _FdmtlSem_TemplatePassFail.ResetAll();
                }
                else
                {
                    // The pass or fail flag goes in as a seventh argument, and all six numeric
                    // slots stay NaN.
                    var result = (strResult == "PASS");
                    _FdmtlSem_TemplatePassFail.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, result);
                }


                // The argument order must match GetFDM_SEM's parameter order. Lower peak, offset
                // and margin rows come before the matching upper rows.
                VisaEvdo.GetFDM_SEM(_FdmtlSem_SemPeakValueLower_F1,
                                      _FdmtlSem_SemPeakValueLower_F2,
                                      _FdmtlSem_SemPeakValueLower_F3,
                                      _FdmtlSem_SemPeakValueLower_F4,
                                      _FdmtlSem_SemPeakValueLower_F5,
                                      _FdmtlSem_SemOffsetFreqLower_F1,
                                      _FdmtlSem_SemOffsetFreqLower_F2,
                                      _FdmtlSem_SemOffsetFreqLower_F3,
                                      _FdmtlSem_SemOffsetFreqLower_F4,
                                      _FdmtlSem_SemOffsetFreqLower_F5,
                                      _FdmtlSem_SemPeakValuLUpper_F1,
                                      _FdmtlSem_SemPeakValuLUpper_F2,
                                      _FdmtlSem_SemPeakValuLUpper_F3,
                                      _FdmtlSem_SemPeakValuLUpper_F4,
                                      _FdmtlSem_SemPeakValuLUpper_F5,
                                      _FdmtlSem_SemOffsetFreqUpper_F1,
                                      _FdmtlSem_SemOffsetFreqUpper_F2,
                                      _FdmtlSem_SemOffsetFreqUpper_F3,
                                      _FdmtlSem_SemOffsetFreqUpper_F4,
                                      _FdmtlSem_SemOffsetFreqUpper_F5,
                                      _FdmtlSem_SemTemplateMarginLower_F1,
                                      _FdmtlSem_SemTemplateMarginLower_F2,
                                      _FdmtlSem_SemTemplateMarginLower_F3,
                                      _FdmtlSem_SemTemplateMarginLower_F4,
                                      _FdmtlSem_SemTemplateMarginLower_F5,
                                      _FdmtlSem_SemTemplateFreqLower_F1,
                                      _FdmtlSem_SemTemplateFreqLower_F2,
                                      _FdmtlSem_SemTemplateFreqLower_F3,
                                      _FdmtlSem_SemTemplateFreqLower_F4,
                                      _FdmtlSem_SemTemplateFreqLower_F5,
                                      _FdmtlSem_SemTemplateMarginUpper_F1,
                                      _FdmtlSem_SemTemplateMarginUpper_F2,
                                      _FdmtlSem_SemTemplateMarginUpper_F3,
                                      _FdmtlSem_SemTemplateMarginUpper_F4,
                                      _FdmtlSem_SemTemplateMarginUpper_F5,
                                      _FdmtlSem_SemTemplateFreqUpper_F1,
                                      _FdmtlSem_SemTemplateFreqUpper_F2,
                                      _FdmtlSem_SemTemplateFreqUpper_F3,
                                      _FdmtlSem_SemTemplateFreqUpper_F4,
                                      _FdmtlSem_SemTemplateFreqUpper_F5);
            }
            else
            {
                // Every one of the forty rows passed to GetFDM_SEM above is reset here along with
                // the judgement row. The order of the resets does not follow GetFDM_SEM's argument
                // order.
                _FdmtlSem_TemplatePassFail.ResetAll();

                _FdmtlSem_SemOffsetFreqLower_F1.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F2.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F3.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F4.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F5.ResetAll();
                _FdmtlSem_SemPeakValueLower_F1.ResetAll();
                _FdmtlSem_SemPeakValueLower_F2.ResetAll();
                _FdmtlSem_SemPeakValueLower_F3.ResetAll();
                _FdmtlSem_SemPeakValueLower_F4.ResetAll();
                _FdmtlSem_SemPeakValueLower_F5.ResetAll();

                _FdmtlSem_SemOffsetFreqUpper_F1.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F2.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F3.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F4.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F5.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F1.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F2.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F3.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F4.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F5.ResetAll();

                _FdmtlSem_SemTemplateFreqLower_F1.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F2.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F3.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F4.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F5.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F1.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F2.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F3.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F4.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F5.ResetAll();

                _FdmtlSem_SemTemplateFreqUpper_F1.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F2.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F3.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F4.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F5.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F1.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F2.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F3.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F4.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F5.ResetAll();
            }

        }

        /// <summary>
        /// Does nothing when the instrument is not connected. In that case the status bar is not
        /// updated, and the stopwatch started above is discarded.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            // The elapsed time shown in the status bar covers the measurement and the fundamentals
            // only. Graph drawing comes after sw.Stop.
            var sw = new Stopwatch();
            sw.Start();

            if (!VisaMain.IsConnect)
                return;

            // The measurement status is written through the out argument into
            // MeasurementStatus.MeasureStatus before any results are read.
            MeasureStart(out MeasurementStatus.MeasureStatus);

            _DrawFundamentals();

            sw.Stop();
            // The elapsed time is passed in milliseconds together with the error code text taken
            // from MeasurementStatus.
            DrawStatusBar(MeasurementStatus.GetErrorCodeString(), sw.Elapsed.TotalMilliseconds);

            // The connection is checked again here, because it can drop while the fundamentals are
            // being queried. Graphs are then skipped rather than queried from an instrument that
            // is gone.
            if (!VisaMain.IsConnect)
                return;

            // Graph queries run after the status bar update, so their time is not part of the
            // displayed figure.
            _DrawGraphs();
        }

        #region _InitGraphs
        #region GraphS
        /// <summary>
        /// Each graph is built from the GraphInfo computed at this moment, so InputFrequencyRev and
        /// the Walsh code length must already hold their instrument values. The SEM graph goes into
        /// SegSE, both CDP graphs into SegCDP, and the OBW graph into SegObw.
        /// </summary>
        public void _InitGraphs()
        {
            _GraphSE = new MT8870x.Common.UI.BaseCellularGraph(_GetSemGraphInfo(), "Spurious emission", "Spurious emission", "EVDO_Graph_SEM", true);
            SegSE.Add(_GraphSE);           //Panelに対してGraphを追加する

            _GraphCdpI = new MT8870x.Common.UI.BaseCellularGraph(_GetCdpGraphInfo(), "Code Domain Power(I)", "Code Domain Power(I)", "EVDO_Graph_CDP_I", true);
            SegCDP.Add(_GraphCdpI);           //Panelに対してGraphを追加する

            _GraphCdpQ = new MT8870x.Common.UI.BaseCellularGraph(_GetCdpGraphInfo(), "Code Domain Power(Q)", "Code Domain Power(Q)", "EVDO_Graph_CDP_Q", true);
            SegCDP.Add(_GraphCdpQ);           //Panelに対してGraphを追加する

            _GraphObw = new MT8870x.Common.UI.BaseCellularGraph(_GetObwGraphInfo(), "OBW", "OBW", "EVDO_Graph_OBW", true);
            SegObw.Add(_GraphObw);           //Panelに対してGraphを追加する
        }
        #endregion //GraphS
        /// <summary>
        /// Returns a new GraphInfo on every call, so ApplySettings can rebuild the axes from the
        /// current InputFrequencyRev.
        /// </summary>
        private GraphInfo _GetSemGraphInfo()
        {
            // Example: with InputFrequencyRev = 1850 MHz the X axis runs from 1837.5 to 1862.5 MHz
            // with a tick every 2.5 MHz. The Y axis runs from -100 to 0 dBm with a tick every 10
            // dB.
            var span = 25.0;

            var graphinfo = new GraphInfo
            {
                StartY = -100,
                StopY = 0,
                StartX = InputFrequencyRev - span / 2,
                StopX = InputFrequencyRev + span / 2,
                LabelY = "[dBm]",
                LabelX = string.Format("Span={0:F2}MHz", span),

                LabelFormatY = "F2",
                LabelFormatX = "F2",
            };
            // Both axes are divided into ten steps. For the SEM graph that gives 100 / 10 = 10 dB
            // on Y and 25 / 10 = 2.5 MHz on X.
            graphinfo.TickMarkStepY = (graphinfo.StopY - graphinfo.StartY) / 10;
            graphinfo.TickMarkStepX = (graphinfo.StopX - graphinfo.StartX) / 10;
            return graphinfo;
        }
        /// <summary>
        /// Code domain axes: X counts Walsh codes from 0 up to the selected code length minus one,
        /// and Y runs from -40 to 0 dB.
        /// </summary>
        private GraphInfo _GetCdpGraphInfo()
        {
            var graphinfo = new GraphInfo()
            {
                StartY = -40,
                StopY = 0,
                StartX = 0,
                StopX = SegCDP.WalshCodelengthSelectedValue() - 1,
                LabelY = "[dB]",
                LabelX = "I",

                LabelFormatY = "F2",
                LabelFormatX = "F2",
            };
            // Only two steps per axis. For example, a code length of 16 gives an X step of (15 -
            // 0) / 2 = 7.5 and a Y step of 40 / 2 = 20 dB.
            graphinfo.TickMarkStepY = (graphinfo.StopY - graphinfo.StartY) / 2;
            graphinfo.TickMarkStepX = (graphinfo.StopX - graphinfo.StartX) / 2;
            // A bar width of 1 matches the spacing of one X unit per code.
            graphinfo.BarWidth = 1;
            return graphinfo;
        }
        /// <summary>
        /// Returns a new GraphInfo on every call, centred on the current InputFrequencyRev with a
        /// fixed 12.6 MHz span.
        /// </summary>
        private GraphInfo _GetObwGraphInfo()
        {
            // Example: with InputFrequencyRev = 1850 MHz the X axis runs from 1843.7 to 1856.3 MHz
            // with a tick every 1.26 MHz.
            var span = 12.6;

            var graphinfo = new GraphInfo()
            {
                StartY = -100,
                StopY = 0,
                StartX = InputFrequencyRev - span / 2,
                StopX = InputFrequencyRev + span / 2,
                LabelY = "[dB]",
                LabelX = string.Format("Span={0:F1}MHz", span),

                LabelFormatY = "F2",
                LabelFormatX = "F1",
            };
            // Ten steps again, so the Y step is 100 / 10 = 10 dB and the X step is 12.6 / 10 =
            // 1.26 MHz.
            graphinfo.TickMarkStepY = (graphinfo.StopY - graphinfo.StartY) / 10;
            graphinfo.TickMarkStepX = (graphinfo.StopX - graphinfo.StartX) / 10;
            return graphinfo;
        }
        #endregion

        /// <summary>
        /// The base LoadSettings supplies the file name to the delegate, and EvdoSettings.Load
        /// fills this panel from that file.
        /// </summary>
        public override void ClickLoadSettings()
        {
            // The loaded settings are written into this panel instance.
            LoadSettings((filename) => EvdoSettings.Load(filename, this));
        }

        /// <summary>
        /// Save and Save As pass the same serializer delegate and default name. Any difference in
        /// behaviour lies in the base methods.
        /// </summary>
        public override void ClickSaveSettings()
        {
            // "EV-DO Settings.xml" is the default file name offered.
            SaveSettings((filename) => EvdoSettings.Save(this, filename), "EV-DO Settings.xml");
        }

        public override void ClickSaveAsSettings()
        {
            SaveAsSettings((filename) => EvdoSettings.Save(this, filename), "EV-DO Settings.xml");
        }

        #region property color

        /// <summary>
        /// Each control is coloured from its own flag, then the port segment for the current model,
        /// then the VSG, OBW and averaging segments. A new setting must be added here and in
        /// InitPropertyState.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => BandClass, BandClassState);
            SetPropertyStateColor(() => Channel, ChannelState);
            SetPropertyStateColor(() => InputLevel, InputLevelState);
            SetPropertyStateColor(() => InputFrequencyRev, InputFrequencyRevState);
            SetPropertyStateColor(() => LongSpanCodeSearch, LongSpanCodeSearchState);
            SetPropertyStateColor(() => Protocolrevision, ProtocolrevisionState);
            SetPropertyStateColor(() => DataChannelPayloadSize, DataChannelPayloadSizeState);
            SetPropertyStateColor(() => TrgSource, TrgSourceState);
            SetPropertyStateColor(() => TrgLevel, TrgLevelState);
            SetPropertyStateColor(() => TrgDelay, TrgDelayState);
            SetPropertyStateColor(() => TrgTimeout, TrgTimeoutState);
            SetPropertyStateColor(() => Band, BandState);

            // Only these three model numbers get a port segment. Any other model gets neither
            // SegPort00 nor SegPort, here or in InitPropertyState and _InitSegments.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")  //ｗ２以下は新ポート未接続
            {
                // The model strings here must match those in InitPropertyState, LoadPortSetting
                // and _InitSegments, or a segment gets coloured without having been added.
                SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            }
            // SegSE and SegCDP are not coloured, matching their absence from InitPropertyState.
            SegVsg.SetPropertyStateColor();
            SegObw.SetPropertyStateColor();
            SegAvg.SetPropertyStateColor();
        }


        /// <summary>
        /// Resets the same flags and segments that SetPropertyStateColor shows, in the same order
        /// and with the same model branch.
        /// </summary>
        public override void InitPropertyState()
        {
            BandClassState = true;
            ChannelState = true;
            InputLevelState = true;
            InputFrequencyRevState = true;
            LongSpanCodeSearchState = true;
            ProtocolrevisionState = true;
            DataChannelPayloadSizeState = true;
            TrgSourceState = true;
            TrgLevelState = true;
            TrgDelayState = true;
            TrgTimeoutState = true;
            BandState = true;

            // For models other than the three listed, no port segment is reset, just as none is
            // added.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.InitPropertyState();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.InitPropertyState();
            }
            // The VSG, OBW and averaging segments are reset for every model.
            SegVsg.InitPropertyState();
            SegObw.InitPropertyState();
            SegAvg.InitPropertyState();
        }

        #endregion

        /// <summary>
        /// Only the VSG segment receives the disable-buttons action.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            // The action is handed over only to SegVsg.
            SegVsg.SetDisableButtonsAction(action);
        }

        #endregion

        #region _InitPanel
        /// <summary>
        /// Every value read here is a VisaEvdo query, so InitialAppication must already have opened
        /// the session. Combo boxes are created and filled before an item is selected, because
        /// selection looks up an existing display text.
        /// </summary>
        public void _InitPanel() //This will be your set-up panel...
        {
            #region 初期設定
            // Combo item texts are the strings compared with the instrument's replies, so they
            // must be spelled as the instrument returns them.
            LongSpanCodeSearch = Ar2ComboBox.Create("Long Span Code Search");
            LongSpanCodeSearch.AddItems("OFF", "ON");

            Protocolrevision = Ar2ComboBox.Create("Protocol revision");
            Protocolrevision.AddItems("REV0", "REVA");

            TrgSource = Ar2ComboBox.Create("Trigger Source");
            TrgSource.AddItems("FREERUN", "PWR");

            DataChannelPayloadSize = Ar2ComboBox.Create("Data channel payload size");
            // Only these payload sizes can be selected. The instrument value is matched to them by
            // its text.
            int[] datasize = { 128, 256, 768, 1024, 1536, 2048, 3072, 4096, 6144, 8192, 12288 };
            // int.ToString gives plain digits with no group separator, for example "12288". This
            // matches the text of GetDataChannelPayloadSize().ToString() used for selection below.
            foreach (var num in datasize)
            {
                DataChannelPayloadSize.AddItems(num.ToString());
            }

            BandClass = Ar2ComboBox.Create("Band Class");
            // The list goes from 0 to 21 but omits 17. The same list is used for Band below.
            BandClass.Fill(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 18, 19, 20, 21);
            // The item is selected by its display text, so the instrument's value must match one
            // of the filled entries.
            BandClass.SelectItemByDisplayText(VisaEvdo.GetBandClass().ToString());

            // Assigning through the properties raises a change notification for each value that
            // differs from the default.
            Channel = VisaEvdo.GetChannel();

            InputLevel = VisaEvdo.GetInputLevel();

            // The instrument reports the frequency in Hz, and the panel holds it in MHz. For
            // example, 1850000000 becomes 1850.
            InputFrequencyRev = VisaEvdo.GetInputFrequency() / 1.0e+06;

            TrgDelay = VisaEvdo.GetTrgDelay();

            TrgTimeout = VisaEvdo.GetTrgTimeout();

            TrgLevel = VisaEvdo.GetTrgLevel();

            // The trigger source, long span code search and protocol revision are selected
            // directly by the instrument's reply string.
            TrgSource.SelectItemByDisplayText(VisaEvdo.GetTrgSource());

            LongSpanCodeSearch.SelectItemByDisplayText(VisaEvdo.GetLongSpanCodeSearch());

            Protocolrevision.SelectItemByDisplayText(VisaEvdo.GetProtocolRevision());

            DataChannelPayloadSize.SelectItemByDisplayText(VisaEvdo.GetDataChannelPayloadSize().ToString());

            Band = Ar2ComboBox.Create("Band");
            Band.Fill(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 18, 19, 20, 21);
            // Band is created, filled and selected here after the other settings, from the same
            // number list as BandClass.
            Band.SelectItemByDisplayText(VisaEvdo.GetBand().ToString());
            #endregion //初期設定

            #region ComponentCarrier
            // The port settings are loaded last, after all the plain settings have been read.
            LoadPortSetting();
            #endregion //ComponentCarrier
        }

        #region LoadPortSetting
        /// <summary>
        /// Only model MU887002A passes the port list on to a segment form. MU887000A and MU887001A
        /// only query the ports, and other models skip the query.
        /// </summary>
        private void LoadPortSetting()
        {
            int portfrom1, portfrom2;
            string outportList;

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                VisaEvdo.GetPort(out portfrom1, out portfrom2, out outportList);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                VisaEvdo.GetPort(out portfrom1, out portfrom2, out outportList);
                // A leading comma is added to the list before it is passed to Set_OutputPort. The
                // list is passed by ref, so the callee may rewrite it.
                var mipiport = ',' + outportList;
                // For example, an output port list "1,2" is passed as ",1,2".
                SegPort.OutputPortForm.Set_OutputPort(ref mipiport);
            }
        }
        #endregion //LoadPortSetting
        #endregion

        #region _InitSegments
        /// <summary>
        /// Public so the constructor can call it in order. SegPort00 is added before it loads its
        /// instrument information, while SegPort loads first and is added afterwards.
        /// </summary>
        public void _InitSegments()
        {
            // The segments appear in the order they are added, with the port segment first.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.LoadInstrumentInfo();
                Add(SegPort);
            }

            // The VSG, averaging and OBW segments each load their instrument information before
            // they are added.
            SegVsg.LoadInstrumentInfo();
            Add(SegVsg);

            SegAvg.LoadInstrumentInfo();
            Add(SegAvg);

            SegObw.LoadInstrumentInfo();
            Add(SegObw);

            // SegSE and SegCDP are added without a LoadInstrumentInfo call. Their graphs are
            // attached later by _InitGraphs.
            Add(SegSE);

            Add(SegCDP);

            // The common control segment is added to every panel regardless of model.
            Add(new SegmentCommonControl()); //Always add the common segment control!

            // The test command segment is added last, after the common control segment.
            Add(new SegmentTestCommand());
        }
        #endregion

        #region _InitFundamentals
        /// <summary>
        /// Registers the result rows in named groups. The field initialisers have already run, so
        /// every row exists here. This registration order is independent of the order in which
        /// _DrawFundamentals queries the groups.
        /// </summary>
        public void _InitFundamentals()
        {

            AddFundamentalResults("Occupied Bandwidth", "EVDO_FM_OBW",
                              _FdmtlObw_OccupiedBandwidth,
                              _FdmtlObw_UpperFrequency,
                              _FdmtlObw_LowerFrequency,
                              _FdmtlObw_Center);

            // The spurious emission group lists, for each offset F1 to F5 and first the lower side
            // and then the upper, an offset frequency, peak level and template margin row, after
            // the judgement row.
            AddFundamentalResults("Spurious emission", "EVDO_FM_SE",
                              _FdmtlSem_TemplatePassFail,
                              _FdmtlSem_SemOffsetFreqLower_F1, _FdmtlSem_SemPeakValueLower_F1, _FdmtlSem_SemTemplateMarginLower_F1,
                              _FdmtlSem_SemOffsetFreqLower_F2, _FdmtlSem_SemPeakValueLower_F2, _FdmtlSem_SemTemplateMarginLower_F2,
                              _FdmtlSem_SemOffsetFreqLower_F3, _FdmtlSem_SemPeakValueLower_F3, _FdmtlSem_SemTemplateMarginLower_F3,
                              _FdmtlSem_SemOffsetFreqLower_F4, _FdmtlSem_SemPeakValueLower_F4, _FdmtlSem_SemTemplateMarginLower_F4,
                              _FdmtlSem_SemOffsetFreqLower_F5, _FdmtlSem_SemPeakValueLower_F5, _FdmtlSem_SemTemplateMarginLower_F5,
                              
                              _FdmtlSem_SemOffsetFreqUpper_F1, _FdmtlSem_SemPeakValuLUpper_F1, _FdmtlSem_SemTemplateMarginUpper_F1,
                              _FdmtlSem_SemOffsetFreqUpper_F2, _FdmtlSem_SemPeakValuLUpper_F2, _FdmtlSem_SemTemplateMarginUpper_F2,
                              _FdmtlSem_SemOffsetFreqUpper_F3, _FdmtlSem_SemPeakValuLUpper_F3, _FdmtlSem_SemTemplateMarginUpper_F3,
                              _FdmtlSem_SemOffsetFreqUpper_F4, _FdmtlSem_SemPeakValuLUpper_F4, _FdmtlSem_SemTemplateMarginUpper_F4,
                              _FdmtlSem_SemOffsetFreqUpper_F5, _FdmtlSem_SemPeakValuLUpper_F5, _FdmtlSem_SemTemplateMarginUpper_F5);

            AddFundamentalResults("Code Domain Power", "EVDO_FM_CDP",
                              _FdmtlCde_MaxInactiveChannelPower,
                              _FdmtlCde_PilotChannelPower,
                              _FdmtlCde_RriChannelPower,
                              _FdmtlCde_DscChannelPower,
                              _FdmtlCde_DrcChannelPower,
                              _FdmtlCde_AckChannelPower,
                              _FdmtlCde_DataChannelPower,
                              _FdmtlCde_AuxiliaryPilotChannelPower);

            // The power measurement group holds the two rows filled from the TXPWR and FILTPWR
            // replies.
            AddFundamentalResults("Power Measurement", "EVDO_FM_PM",
                              _FdmtlPm_TxPower,
                              _FdmtlPm_FilteredPower);

            // The modulation group lists the ppm and Hz error rows next to each other, in the same
            // pairing that _DrawFundamentals fills.
            AddFundamentalResults("Modulation Analysis", "EVDO_FM_MA",
                              _FdmtlMa_CarrierFrequency,
                              _FdmtlMa_CarrierFrequencyError_ppm,
                              _FdmtlMa_CarrierFrequencyError_Hz,
                              _FdmtlMa_CarrierFrequencyErrorWorst_ppm,
                              _FdmtlMa_CarrierFrequencyErrorWorst_Hz,
                              _FdmtlMa_Rho,
                              _FdmtlMa_TimeError,
                              _FdmtlMa_TimeErrorWorst,
                              _FdmtlMa_EVM,
                              _FdmtlMa_PeakVectorError,
                              _FdmtlMa_PhaseError,
                              _FdmtlMa_MagnitudeError,
                              _FdmtlMa_OriginOffset);

        }
        #region FundamentallResult定義

        /// <summary>
        /// In each FundamentalResult the second argument is the display format. For example,
        /// "{0:F2}" shows -12.3456 as -12.35.
        /// </summary>
        private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power", "{0:F2}");
        /// <summary>
        /// Two decimals, so a filtered power of -20.456 is shown as -20.46.
        /// </summary>
        private FundamentalResult _FdmtlPm_FilteredPower = new FundamentalResult("Filtered Power ( /1.23 MHz)", "{0:F2}");

        /// <summary>
        /// "{0:F0}" shows the carrier frequency with no decimals, for example 1850000123.4 as
        /// 1850000123.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency", "{0:F0}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error[ppm]", "{0:F2}");
        /// <summary>
        /// Hz errors use one decimal and ppm errors two, so a 12.34 Hz error is shown as 12.3.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyErrorWorst_ppm = new FundamentalResult("Worst Carrier Frequency Error[ppm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyErrorWorst_Hz = new FundamentalResult("Worst Carrier Frequency Error[Hz]", "{0:F1}");
        /// <summary>
        /// Rho is shown to five decimals, so 0.999876 appears as 0.99988.
        /// </summary>
        private FundamentalResult _FdmtlMa_Rho = new FundamentalResult("Rho", "{0:F5}");
        private FundamentalResult _FdmtlMa_TimeError = new FundamentalResult("Time Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_TimeErrorWorst = new FundamentalResult("Worst Time Error", "{0:F2}");

        private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak Vector Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_OriginOffset = new FundamentalResult("Origin Offset", "{0:F2}");

        /// <summary>
        /// All code domain power rows are shown to two decimals.
        /// </summary>
        private FundamentalResult _FdmtlCde_MaxInactiveChannelPower = new FundamentalResult("Max Inactive Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCde_PilotChannelPower = new FundamentalResult("Pilot Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCde_RriChannelPower = new FundamentalResult("RRI Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCde_DscChannelPower = new FundamentalResult("DSC Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCde_DrcChannelPower = new FundamentalResult("DRC Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCde_AckChannelPower = new FundamentalResult("ACK Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCde_DataChannelPower = new FundamentalResult("Data Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCde_AuxiliaryPilotChannelPower = new FundamentalResult("Auxiliary Pilot Channel Power", "{0:F2}");

        /// <summary>
        /// OBW rows use three decimals, so 1.2345 is shown as 1.235.
        /// </summary>
        private FundamentalResult _FdmtlObw_OccupiedBandwidth = new FundamentalResult("Occupied Bandwidth (MHz)", "{0:F3}");
        private FundamentalResult _FdmtlObw_UpperFrequency = new FundamentalResult("Upper Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_LowerFrequency = new FundamentalResult("Lower Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_Center = new FundamentalResult("Center Frequency", "{0:F3}");

        /// <summary>
        /// This row shows a pass or fail flag and has no numeric value.
        /// </summary>
        private FundamentalResult _FdmtlSem_TemplatePassFail = new FundamentalResult("Judgment", "{0:F2}");

        /// <summary>
        /// Offset and template frequency rows use three decimals, while peak level and margin rows
        /// use two.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F1 = new FundamentalResult("Offset Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F2 = new FundamentalResult("Offset Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F3 = new FundamentalResult("Offset Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F4 = new FundamentalResult("Offset Frequency F4 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F5 = new FundamentalResult("Offset Frequency F5 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F1 = new FundamentalResult("Peak Level F1 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F2 = new FundamentalResult("Peak Level F2 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F3 = new FundamentalResult("Peak Level F3 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F4 = new FundamentalResult("Peak Level F4 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F5 = new FundamentalResult("Peak Level F5 (Lower)[dBc]", "{0:F2}");

        /// <summary>
        /// The upper-side rows mirror the lower-side rows above in label and format.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F1 = new FundamentalResult("Offset Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F2 = new FundamentalResult("Offset Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F3 = new FundamentalResult("Offset Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F4 = new FundamentalResult("Offset Frequency F4 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F5 = new FundamentalResult("Offset Frequency F5 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F1 = new FundamentalResult("Peak Level F1 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F2 = new FundamentalResult("Peak Level F2 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F3 = new FundamentalResult("Peak Level F3 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F4 = new FundamentalResult("Peak Level F4 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F5 = new FundamentalResult("Peak Level F5 (Upper)[dBc]", "{0:F2}");

        /// <summary>
        /// The template frequency rows are filled by GetFDM_SEM and reset with the other SEM rows.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F1 = new FundamentalResult("Template Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F2 = new FundamentalResult("Template Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F3 = new FundamentalResult("Template Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F4 = new FundamentalResult("Template Frequency F4 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F5 = new FundamentalResult("Template Frequency F5 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F1 = new FundamentalResult("Template Margin F1 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F2 = new FundamentalResult("Template Margin F2 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F3 = new FundamentalResult("Template Margin F3 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F4 = new FundamentalResult("Template Margin F4 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F5 = new FundamentalResult("Template Margin F5 (Lower)[dB]", "{0:F2}");

        /// <summary>
        /// The upper template frequency and margin rows mirror the lower ones above.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F1 = new FundamentalResult("Template Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F2 = new FundamentalResult("Template Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F3 = new FundamentalResult("Template Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F4 = new FundamentalResult("Template Frequency F4 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F5 = new FundamentalResult("Template Frequency F5 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F1 = new FundamentalResult("Template Margin F1 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F2 = new FundamentalResult("Template Margin F2 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F3 = new FundamentalResult("Template Margin F3 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F4 = new FundamentalResult("Template Margin F4 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F5 = new FundamentalResult("Template Margin F5 (Upper)[dB]", "{0:F2}");

        #endregion
        #endregion

        /// <summary>
        /// Public, and called first in the constructor. It opens the EVDO application through
        /// VisaEvdo using the base panel's VisaSrcName.
        /// </summary>
        public void InitialAppication()
        {
            // This must run before any other VisaEvdo query, because the model number and all of
            // _InitPanel's reads depend on it.
            VisaEvdo.InitialApplication(VisaSrcName, "Cellular", "EVDO"); //アプレットがVISAドライバにアクセスするにあたってのセーフティを載せておく 

            // The model number read here is the value compared with "MU887000A", "MU887001A" and
            // "MU887002A" throughout the panel. Any other value gives a panel with no port
            // segment.
            MODEL_NUMBER = VisaEvdo.GetModelNumber();
        }
    }
}
