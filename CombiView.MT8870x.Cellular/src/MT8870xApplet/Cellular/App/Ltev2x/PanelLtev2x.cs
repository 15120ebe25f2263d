/*
 * Runs an instrument panel for LTE V2X transmitter measurements. The constructor asks VisaLtev2x
 * for the model number and PSCCH support, fills the selector lists, registers the settings
 * segments, creates the graphs and result sections, then reads and draws once. MODEL_NUMBER and
 * LI_PSCCH are fixed during start-up and decide which port segment, PSCCH selectors, PSCCH graphs
 * and PSCCH result rows exist, so later drawing code checks the same values before touching them.
 * Each measurement cycle, DrawGraphAndFundametal rebuilds the result sections switched on in
 * SegMeasurement, fills them from the instrument, and redraws the enabled graphs using the choices
 * cached by _ReadGraphParameter. ApplySettings sends settings to the instrument and refreshes
 * those cached choices only on success, and the channel helpers turn band-47 channel numbers into
 * uplink and downlink frequencies.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using System.Diagnostics;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
	/// <summary>
	/// Registered under the name passed to the base constructor. Segments, graphs and result
	/// objects are created once and kept for the panel's lifetime; result sections are rebuilt
	/// around the same FundamentalResult objects rather than replacing them.
	/// </summary>
	public class PanelLtev2x : BasePanel
	{
		private const string TOTAL_PARAM = "";

		//
		// Model Number
		//
		public string MODEL_NUMBER = "";

		//
		// APL version
		//
		public int VER_04_02_10A = 1;

		//
		// restrict
		//
		public bool RESTRICT = false;

		//
		// PSCCH existence information
		//
		public bool LI_PSCCH = false;

		//
		// Segments
		//

		public SegmentPort SegPort = new SegmentPort();
		/// <summary>
		/// Only one of SegPort and SegPort00 is added to the panel, picked by MODEL_NUMBER.
		/// </summary>
		public SegmentPort00 SegPort00 = new SegmentPort00();
		/// <summary>
		/// These six segments take the panel in their constructors, so they are created in the
		/// constructor; a field initializer cannot refer to this.
		/// </summary>
		public SegmentUplinkFreqLevel SegUplinkFreqLevel;
		public SegmentDownlinkFreqLevel SegDownlinkFreqLevel;
		public SegmentTxMeasurement SegTxMeasurement;
		public SegmentSignal SegSignal;
		public SegmentTrigger SegTrigger = new SegmentTrigger();
		public SegmentUlRmc SegUlRmc;
		public SegmentBandBandwidth SegBand;
		public SegmentMeasurement SegMeasurement = new SegmentMeasurement();
		public SegmentGraphModulationAnalysis SegGraphModulationAnalysis = new SegmentGraphModulationAnalysis();
		public SegmentGraphSpectrum SegGraphSpectrum = new SegmentGraphSpectrum();

		/// <summary>
		/// Graph choices cached by _ReadGraphParameter. Most drawing and range-building code reads
		/// these rather than the live selectors, so a new bandwidth, graph type, symbol position,
		/// unit or time-domain choice reaches the graphs only at start-up or after a successful
		/// ApplySettings.
		/// </summary>
		private string _SelectedCbwName;
		private string _SelectedGraphType;
		private int _SelectedSymbolPosition;
		private string _SelectedUnit;
		private string _SelectedTDFormat;
		private string _SelectedTDFrame;

		//
		// Graphs
		//
		private BaseCellularGraph _GraphEvm;
		private BaseCellularGraph _GraphPhaseError;
		private BaseCellularGraph _GraphMagnitudeError;
		private GraphScatter _GraphIq;
		/// <summary>
		/// PSCCH graphs, created only when LI_PSCCH is true, and then created disabled and hidden.
		/// </summary>
		private BaseCellularGraph _GraphEvmPSCCH;
		private BaseCellularGraph _GraphPhaseErrorPSCCH;
		private BaseCellularGraph _GraphMagnitudeErrorPSCCH;
		private GraphScatter _GraphIqPSCCH;
		private BaseCellularGraph _GraphInBandEmissions;
		private BaseCellularGraph _GraphSpectrumFlatness;
		private BaseCellularGraph _GraphSem;
		private BaseCellularGraph _GraphObw;
		private BaseCellularGraph _GraphTime;
		private BaseCellularGraph _GraphFreq;

		//
		// Fundamental Measurement Results
		//
		private MeasurementResultStatus _Ltev2x1MeasurementResultStatus = new MeasurementResultStatus("Measurement Status");
		/// <summary>
		/// Each result carries a display label and a composite format string, e.g. "{0:F2}" shows
		/// two decimals. The VisaLtev2x getters receive these objects, and the Redraw methods add
		/// the same objects to fresh containers.
		/// </summary>
		private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power [dBm]", "{0:F2}");
		private FundamentalResult _FdmtlPm_ChannelPower = new FundamentalResult("Channel Power [dBm]", "{0:F2}");

		private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency [MHz]", "{0:F6}");
		private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error [Hz]", "{0:F1}");
		private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error [ppm]", "{0:F2}");
		private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_ReferenceSignalEVM = new FundamentalResult("Reference Signal EVM [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak EVM [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error [deg.]", "{0:F2}");
		private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error [%]", "{0:F2}");
        /// <summary>
        /// Always passed to GetFDM_ModulationAnalysis, but placed in a section only when LI_PSCCH
        /// is true.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequencyPSCCH = new FundamentalResult("Carrier Frequency(PSCCH) [MHz]", "{0:F6}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_HzPSCCH = new FundamentalResult("Carrier Frequency Error(PSCCH) [Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppmPSCCH = new FundamentalResult("Carrier Frequency Error(PSCCH) [ppm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_EVMPSCCH = new FundamentalResult("EVM(PSCCH) [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_ReferenceSignalEVMPSCCH = new FundamentalResult("Reference Signal EVM(PSCCH) [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakVectorErrorPSCCH = new FundamentalResult("Peak EVM(PSCCH) [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_PhaseErrorPSCCH = new FundamentalResult("Phase Error(PSCCH) [deg.]", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeErrorPSCCH = new FundamentalResult("Magnitude Error(PSCCH) [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
		/// <summary>
		/// Shown only in the PSCCH-capable Modulation Analysis layout; the NoLi layout leaves these
		/// two rows out.
		/// </summary>
		private FundamentalResult _FdmtlMa_DetectedNumRB = new FundamentalResult("Detected Number of RB", "{0:F0}");
		private FundamentalResult _FdmtlMa_DetectedStartRB = new FundamentalResult("Detected Starting RB", "{0:F0}");

		private FundamentalResult _FdmtlIme_Judgement = new FundamentalResult("Judgment", "{0:F2}");
		private FundamentalResult _FdmtlIme_General = new FundamentalResult("General [dB]", "{0:F2}");
		private FundamentalResult _FdmtlIme_IQImage = new FundamentalResult("IQ Image [dB]", "{0:F2}");
		private FundamentalResult _FdmtlIme_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
		private FundamentalResult _FdmtlIme_LimitWorstGeneral = new FundamentalResult("Limit Worst General [dB]", "{0:F1}");
		private FundamentalResult _FdmtlIme_LimitWorstIqImage = new FundamentalResult("Limit Worst IQ Image [dB]", "{0:F1}");
		private FundamentalResult _FdmtlIme_LimitWorstCarrierLeakage = new FundamentalResult("Limit Worst Carrier Leakage [dBc]", "{0:F1}");
		private FundamentalResult _FdmtlIme_Margin = new FundamentalResult("In-Band Emissions Margin [dB]", "{0:F2}");

		private FundamentalResult _FdmtlSf_Judgement = new FundamentalResult("Judgment", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1P = new FundamentalResult(">= 3MHz R1+ [dB]", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1M = new FundamentalResult(">= 3MHz R1- [dB]", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2P = new FundamentalResult("< 3MHz R2+ [dB]", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2M = new FundamentalResult("< 3MHz R2- [dB]", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP1 = new FundamentalResult(">= 3MHz RP1 [dB]", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP2 = new FundamentalResult("< 3MHz RP2 [dB]", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatnessRP12 = new FundamentalResult("RP12 [dB]", "{0:F2}");
		private FundamentalResult _FdmtlSf_SpectrumFlatnessRP21 = new FundamentalResult("RP21 [dB]", "{0:F2}");

		private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_LOW = new FundamentalResult("E-UTRA ACLR LOW [dB]", "{0:F2}");
		private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_UP = new FundamentalResult("E-UTRA ACLR UP [dB]", "{0:F2}");

		/// <summary>
		/// Uses its own container type, so it is attached through the private
		/// _AddFundamentalResultsEx overload rather than the base helper.
		/// </summary>
		private ObwResultMHzV2X _FdmtlObw_OccupiedBandwidth = new ObwResultMHzV2X("Occupied Bandwidth");

		private FundamentalResult _FdmtlSem_Judgement = new FundamentalResult("Judgement", "{0:F2}");
		/// <summary>
		/// Eight summary rows and eighteen detail rows, each list refilled with new row objects by
		/// _InitFundamentalsSEM and _InitFundamentalsSEMDetail.
		/// </summary>
		private List<SpectrumEmissionMaskMHzV2XResult> _Ltev2xSpectrumEmissionMaskResult = new List<SpectrumEmissionMaskMHzV2XResult>();
		private List<SpectrumEmissionMaskMHzV2XResult> _Ltev2xSpectrumEmissionMaskDetailResult = new List<SpectrumEmissionMaskMHzV2XResult>();

		public SegmentGraphIQConstellation SegGraphIQConstellation = new SegmentGraphIQConstellation();
		public SegmentGraphInBandEmissions SegGraphInBandEmissions = new SegmentGraphInBandEmissions();
		public SegmentGraphSpectrumFlatness SegGraphSpectrumFlatness = new SegmentGraphSpectrumFlatness();
		public SegmentGraphTimeDomain SegGraphTimeDomain = new SegmentGraphTimeDomain();
		public SegmentGraphFreqDomain SegGraphFreqDomain = new SegmentGraphFreqDomain();
		public SegmentGraphModulationAnalysisPSCCH SegGraphModulationAnalysisPSCCH = new SegmentGraphModulationAnalysisPSCCH();
		public SegmentGraphIQConstellationPSCCH SegGraphIQConstellationPSCCH = new SegmentGraphIQConstellationPSCCH();
		public SegmentVsgAWGN SegVsg = new SegmentVsgAWGN();
		public SegmentArbLtev2x SegArbLtev2x = new SegmentArbLtev2x();
		//
		// Flag
		//
		public bool FlgRendo = false;
		/// <summary>
		/// FlgRendo and these change flags are all cleared at the start of _InitSegments, which is
		/// the only place this class writes them; FlgRendo alone is then set true, after the
		/// segments are loaded and SegBand's property handler is attached.
		/// </summary>
		public bool isBandChanged = false;
		public bool isUlChannelChanged = false;
		public bool isDlChannelChanged = false;
		public bool isBandwidthChanged = false;
		public bool isDlLevelChanged = false;
		public bool isDlLevelNbChanged = false;
		public bool isNoOfRBChanged = false;
		public bool InstRendo = false;
		/// <summary>
		/// Start-up order matters. InitialAppication runs first because MODEL_NUMBER and LI_PSCCH
		/// steer the selector lists, segments, graphs and result sections. _InitPanel creates the
		/// selectors that the segments and _ReadGraphParameter read. _ReadGraphParameter must
		/// precede _InitGraphs because every graph range uses _SelectedCbwName.
		/// </summary>
		public PanelLtev2x()
			: base("LTEV2X")
		{
			AppletViewer.IsApplet = true;

			SegTxMeasurement = new SegmentTxMeasurement(this);
			SegUplinkFreqLevel = new SegmentUplinkFreqLevel(this);
			SegDownlinkFreqLevel = new SegmentDownlinkFreqLevel(this);
			SegUlRmc = new SegmentUlRmc(this);
			SegSignal = new SegmentSignal(this);
			SegBand = new SegmentBandBandwidth(this);

			//
			// Application Initialize
			//
			InitialAppication();

			//
			// Initial
			//
			_InitPanel();
			_InitSegments();
			_ReadGraphParameter();
			_InitGraphs();
			_InitFundamentals();

			// true forces every result section to be built and queried at start-up, whatever the
			// SegMeasurement on/off switches say.
			_DrawFundamentals(true);
			_DrawGraphs();
		}

		/// <summary>
		/// Copies the current selector choices into the cached fields and assumes _InitPanel has
		/// already created every selector; the symbol position name is turned into an int here, so
		/// choosing "3" yields 3.
		/// </summary>
		private void _ReadGraphParameter()
		{
			_SelectedCbwName = SegBand.ChannelBandwidth.SelectedName();
			_SelectedGraphType = SegGraphModulationAnalysis.GraphType.SelectedName();
			_SelectedSymbolPosition =
				SegGraphModulationAnalysis.SymbolPos.SelectedName().ToInt();
			_SelectedUnit = SegGraphInBandEmissions.Unit.SelectedName();
			_SelectedTDFormat = SegGraphTimeDomain.TDFormat.SelectedName();
			_SelectedTDFrame = SegGraphTimeDomain.TDFrame.SelectedName();
		}

		/// <summary>
		/// Resets property states, sends the panel's settings through VisaLtev2x, and re-reads the
		/// cached graph choices only if the send reports success. A timeout returns false at once,
		/// skipping both the exception handler and the recoloring. Any other exception goes to
		/// ApplyExceptionProc and also returns false. Only a normal return, successful or not,
		/// reaches SetPropertyStateColor.
		/// </summary>
		public override bool ApplySettings()
		{
			bool bRval = true;
			try
			{
				InitPropertyState();
				bRval = VisaLtev2x.ApplySettings(this);
				if (bRval)
					_ReadGraphParameter();
			}
			catch (CvVisaTimeoutException)
			{
				return false;
			}
			catch (Exception e)
			{
				ApplyExceptionProc(e);
				return false;
			}
			SetPropertyStateColor();
			return bRval;
		}

		#region Draw

		/// <summary>
		/// Each enabled graph is first resized from its range builder, because the axes depend on
		/// the current bandwidth and scale, then loaded with points from VisaLtev2x and plotted.
		/// Disabled graphs are skipped, so they cause no instrument queries.
		/// </summary>
		private void _DrawGraphs()
		{
			if (_GraphEvm.Enabled)
			{
				_GraphEvm.ReSize(_GetEvmGraphInfo());
				_GraphEvm.GraphDataPoints = VisaLtev2x.GetDataOfGraphEvm(_SelectedCbwName, _SelectedGraphType, _SelectedSymbolPosition);
				_GraphEvm.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}
			// The IQ scatter graphs are never resized; they keep the fixed ±2 range set at
			// creation.
			if (_GraphIq.Enabled)
			{
				_GraphIq.GraphDataPoints = VisaLtev2x.GetDataOfIQGraph(_SelectedCbwName, _SelectedSymbolPosition);
				_GraphIq.DrawScatterPlot();
			}
			if (_GraphPhaseError.Enabled)
			{
				_GraphPhaseError.ReSize(_GetPErrGraphInfo());
				_GraphPhaseError.GraphDataPoints = VisaLtev2x.GetDataOfPhaseErrorGraph(_SelectedCbwName, _SelectedGraphType, _SelectedSymbolPosition);
				_GraphPhaseError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}
			if (_GraphMagnitudeError.Enabled)
			{
				_GraphMagnitudeError.ReSize(_GetMErrGraphInfo());
				_GraphMagnitudeError.GraphDataPoints = VisaLtev2x.GetDataOfMagnitudeErroGraph(_SelectedCbwName, _SelectedGraphType, _SelectedSymbolPosition);
				_GraphMagnitudeError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}
			// The PSCCH graph fields are null without PSCCH support, so this check must wrap every
			// access to them.
			if (LI_PSCCH)
			{
				if (_GraphEvmPSCCH.Enabled)
				{
					// The PSCCH graphs reuse the PSSCH range builders and cached choices, so they
					// follow SegGraphModulationAnalysis's scale, graph type and symbol position,
					// not the PSCCH selectors.
					_GraphEvmPSCCH.ReSize(_GetEvmGraphInfo());
					_GraphEvmPSCCH.GraphDataPoints = VisaLtev2x.GetDataOfGraphEvmPSCCH(_SelectedCbwName, _SelectedGraphType, _SelectedSymbolPosition);
					_GraphEvmPSCCH.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
				}
				if (_GraphIqPSCCH.Enabled)
				{
					_GraphIqPSCCH.GraphDataPoints = VisaLtev2x.GetDataOfIQGraphPSCCH(_SelectedCbwName, _SelectedSymbolPosition);
					_GraphIqPSCCH.DrawScatterPlot();
				}
				if (_GraphPhaseErrorPSCCH.Enabled)
				{
					_GraphPhaseErrorPSCCH.ReSize(_GetPErrGraphInfo());
					_GraphPhaseErrorPSCCH.GraphDataPoints = VisaLtev2x.GetDataOfPhaseErrorGraphPSCCH(_SelectedCbwName, _SelectedGraphType, _SelectedSymbolPosition);
					_GraphPhaseErrorPSCCH.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
				}
				if (_GraphMagnitudeErrorPSCCH.Enabled)
				{
					_GraphMagnitudeErrorPSCCH.ReSize(_GetMErrGraphInfo());
					_GraphMagnitudeErrorPSCCH.GraphDataPoints = VisaLtev2x.GetDataOfMagnitudeErroGraphPSCCH(_SelectedCbwName, _SelectedGraphType, _SelectedSymbolPosition);
					_GraphMagnitudeErrorPSCCH.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
				}
			}
			if (_GraphInBandEmissions.Enabled)
			{
				// In-band emissions resizes with ReSizeLtev2x and reads its graph type live from
				// the selector, while the unit comes from the cached _SelectedUnit.
				_GraphInBandEmissions.ReSizeLtev2x(_GetIbEmmGraphInfo());
				_GraphInBandEmissions.GraphDataPoints = VisaLtev2x.GetDataOfBandEmissionsGraph(_SelectedCbwName, SegGraphInBandEmissions.GraphType.SelectedName(), _SelectedUnit);
				_GraphInBandEmissions.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}
			if (_GraphSpectrumFlatness.Enabled)
			{
				_GraphSpectrumFlatness.ReSize(_GetSpectrumFlatnessGraphInfo());
				_GraphSpectrumFlatness.GraphDataPoints = VisaLtev2x.GetDataOfGraphSpectrumFlatness(_SelectedCbwName, SegGraphSpectrumFlatness.GraphType.SelectedName());
				_GraphSpectrumFlatness.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}
			if (_GraphObw.Enabled)
			{
				_GraphObw.ReSize(_GetObwGraphInfo());
				_GraphObw.GraphDataPoints = VisaLtev2x.GetDataOfObwGraph(_SelectedCbwName);
				_GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
			if (_GraphSem.Enabled)
			{
				_GraphSem.ReSize(_GetSemGraphInfo());
				_GraphSem.GraphDataPoints = VisaLtev2x.GetDataOfSemGraph(_SelectedCbwName);
				_GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
			if (_GraphTime.Enabled)
			{
				_GraphTime.ReSize(_GetTimeDGraphInfo());
				// Time-domain data is selected by format and frame rather than by channel
				// bandwidth.
				_GraphTime.GraphDataPoints = VisaLtev2x.GetDataOfGraphTimeDomain(_SelectedTDFormat, _SelectedTDFrame);
				_GraphTime.DrawLinePlot3("Frequency", "MHz", "Power", "dBm");
			}
			if (_GraphFreq.Enabled)
			{
				_GraphFreq.ReSize(_GetFreqDGraphInfo());
				_GraphFreq.GraphDataPoints = VisaLtev2x.GetDataOfFreqGraph(_SelectedCbwName);
				_GraphFreq.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
		}

		/// <summary>
		/// Refreshes the result tree in a fixed order: status, power, modulation analysis together
		/// with in-band emissions and spectrum flatness, ACLR, OBW, then SEM. A section that is
		/// switched on, or every section when isAppletStart is true, has its containers rebuilt and
		/// is then filled from the instrument; a section switched off is emptied. The first failed
		/// query returns at once, so the later sections keep whatever containers and values they
		/// already had.
		/// </summary>
		private void _DrawFundamentals(bool isAppletStart = false)
		{
			bool bRval = true;

			// Status is always rebuilt and queried first; if that query fails, nothing else is
			// refreshed.
			RedrawFdmtlMeasStatus(true);
			bRval = VisaLtev2x.GetFDM_MeasurementStatus(_Ltev2x1MeasurementResultStatus);
			if (!bRval)
				return;

			//
			// Power Measurement
			//
			if (isAppletStart || SegMeasurement.PowerMeas == OnOffSelector.On)
			{
				RedrawFdmtlPowMeas(true);
				bRval = VisaLtev2x.GetFDM_PowerMeasurement(_FdmtlPm_TxPower, _FdmtlPm_ChannelPower);
				if (!bRval)
					return;
			}
			else
			{
				RedrawFdmtlPowMeas(false);
			}

			//
			// Modulation Analysis
			//
			if (isAppletStart || SegMeasurement.ModAnalysis == OnOffSelector.On)
			{
				// The PSCCH layout splits modulation results into two sections; the other layout
				// uses one section without the detected RB rows.
				if (LI_PSCCH)
				{
					RedrawFdmtlModAna(true);
					RedrawFdmtlModAnaPSCCH(true);
				}
				else
				{
					RedrawFdmtlModAnaNoLi(true);
				}
				RedrawFdmtlInBand(true);
				RedrawFdmtlSpectrumFlatness(true);

				// Every PSCCH and RB result object is passed whichever layout is showing, along
				// with the panel itself.
				bRval = VisaLtev2x.GetFDM_ModulationAnalysis(
						_FdmtlMa_CarrierFrequency,
						_FdmtlMa_CarrierFrequencyError_Hz,
						_FdmtlMa_CarrierFrequencyError_ppm,
						_FdmtlMa_EVM,
						_FdmtlMa_ReferenceSignalEVM,
						_FdmtlMa_PeakVectorError,
						_FdmtlMa_PhaseError,
						_FdmtlMa_MagnitudeError,
						_FdmtlMa_CarrierFrequencyPSCCH,
						_FdmtlMa_CarrierFrequencyError_HzPSCCH,
						_FdmtlMa_CarrierFrequencyError_ppmPSCCH,
						_FdmtlMa_EVMPSCCH,
						_FdmtlMa_ReferenceSignalEVMPSCCH,
						_FdmtlMa_PeakVectorErrorPSCCH,
						_FdmtlMa_PhaseErrorPSCCH,
						_FdmtlMa_MagnitudeErrorPSCCH,
						_FdmtlMa_CarrierLeakage,
						_FdmtlMa_DetectedNumRB,
						_FdmtlMa_DetectedStartRB,
						this);
				if (!bRval)
					return;

				bRval = VisaLtev2x.GetFDM_InBandEmissions2(
						_FdmtlIme_General,
						_FdmtlIme_IQImage,
						_FdmtlIme_CarrierLeakage,
						_FdmtlIme_LimitWorstGeneral,
						_FdmtlIme_LimitWorstIqImage,
						_FdmtlIme_LimitWorstCarrierLeakage,
						_FdmtlIme_Margin,
						_FdmtlIme_Judgement);
				if (!bRval)
					return;

				bRval = VisaLtev2x.GetFDM_SpectrumFlatness(
						_FdmtlSf_SpectrumFlatness3MHzR1P,
						_FdmtlSf_SpectrumFlatness3MHzR1M,
						_FdmtlSf_SpectrumFlatness3MHzR2P,
						_FdmtlSf_SpectrumFlatness3MHzR2M,
						_FdmtlSf_SpectrumFlatness3MHzRP1,
						_FdmtlSf_SpectrumFlatness3MHzRP2,
						_FdmtlSf_SpectrumFlatnessRP12,
						_FdmtlSf_SpectrumFlatnessRP21,
						_FdmtlSf_Judgement);
				if (!bRval)
					return;
			}
			else
			{
				// Switching off uses RedrawFdmtlModAna in either layout; it and
				// RedrawFdmtlModAnaNoLi both empty the same "Modulation Analysis" section, so the
				// outcome is the same.
				RedrawFdmtlModAna(false);
				if (LI_PSCCH)
					RedrawFdmtlModAnaPSCCH(false);
				RedrawFdmtlInBand(false);
				RedrawFdmtlSpectrumFlatness(false);
			}

			//
			// ACLR
			//
			if (isAppletStart || SegMeasurement.AclrMeas == OnOffSelector.On)
			{
				RedrawFdmtlAclr(true);
				bRval = VisaLtev2x.GetFDM_ACLR(_FdmtlAcp_E_UTRA_ACLR_LOW, _FdmtlAcp_E_UTRA_ACLR_UP);
				if (!bRval)
					return;
			}
			else
			{
				RedrawFdmtlAclr(false);
			}

			//
			// OBW
			//
			if (isAppletStart || SegMeasurement.ObwMeas == OnOffSelector.On)
			{
				RedrawFdmtlObw(true);
				bRval = VisaLtev2x.GetFDM_OBW(_FdmtlObw_OccupiedBandwidth);
				if (!bRval)
					return;
			}
			else
			{
				RedrawFdmtlObw(false);
			}

			//
			// Spectrum Emission Mask
			//
			if (isAppletStart || SegMeasurement.SemMeas == OnOffSelector.On)
			{
				RedrawFdmtlSem(true);
				// SEM takes three queries in order: judgement, the eight summary rows, then the
				// eighteen detail rows.
				bRval = VisaLtev2x.GetFDM_SemJudge(_FdmtlSem_Judgement);
				if (!bRval)
					return;
				bRval = VisaLtev2x.GetFDM_Sem(_Ltev2xSpectrumEmissionMaskResult);
				if (!bRval)
					return;
				bRval = VisaLtev2x.GetFDM_SemDetail(_Ltev2xSpectrumEmissionMaskDetailResult);
				if (!bRval)
					return;
			}
			else
			{
				RedrawFdmtlSem(false);
			}
		}

		/// <summary>
		/// One measurement cycle: start a measurement, read the status register, refresh the
		/// results, report the error code and elapsed time to the status bar, then draw graphs. The
		/// stopwatch covers the result queries but not graph drawing. The connection is checked
		/// again before drawing, so graphs are skipped if the connection flag dropped during the
		/// result queries.
		/// </summary>
		public override void DrawGraphAndFundametal()
		{
			var stopwatch = new Stopwatch();
			stopwatch.Start();

			// When disconnected at entry, nothing is measured and the status bar is not updated.
			if (!VisaMain.IsConnect)
				return;

			MeasureStart(out MeasurementStatus.MeasureStatus);
			VisaLtev2x.GetStatusESR();
			_DrawFundamentals(false);

			stopwatch.Stop();
			DrawStatusBar.Invoke(MeasurementStatus.GetErrorCodeString(), stopwatch.Elapsed.TotalMilliseconds);

			if (!VisaMain.IsConnect)
				return;

			_DrawGraphs();
		}

		#endregion Draw

		#region Application

		/// <summary>
		/// Loads the application on the instrument and, only if that succeeds, reads the version,
		/// model number and PSCCH support. On failure it returns early with MODEL_NUMBER still
		/// empty and LI_PSCCH false, so the panel is built with no port segment and the non-PSCCH
		/// layout.
		/// </summary>
		private bool InitialAppication()
		{
			bool bRval = true;

			//
			// Load Information of Application
			//
			bRval = VisaLtev2x.InitialApplication(VisaSrcName, "Cellular", "LTEV2X");
			if(bRval == false)
				return bRval;

			ApplicationVersion = GetAplVersion();
			
			// get model number
			MODEL_NUMBER = VisaLtev2x.GetModelNumber();
			// get PSCCH existence information
			LI_PSCCH = VisaLtev2x.CheckPSCCH();

			// check restrict file existence
			String restrictPath = System.Environment.CurrentDirectory + "\\Debug.txt";
			// A Debug.txt file in the current working directory turns on RESTRICT and forces the
			// PSCCH layout, whatever the instrument reported.
			if (File.Exists(restrictPath))
			{
				RESTRICT = true;
				LI_PSCCH = true;
			}
			else
			{
				RESTRICT = false;
			}

			return bRval;
		}


		/// <summary>
		/// The string comes from VisaLtev2x.GetNRVersion and is stored in ApplicationVersion, which
		/// checkAplVer parses.
		/// </summary>
		private string GetAplVersion()
		{
			string ApplicationVersion = "";
			ApplicationVersion = VisaLtev2x.GetNRVersion();
			return ApplicationVersion;
		}

		/// <summary>
		/// Returns how many threshold versions the application version has reached: 0 if
		/// ApplicationVersion is empty or older than every entry, otherwise one past the index of
		/// the last entry it equals or exceeds. With the single entry "04.02.10a", the trailing
		/// letter is dropped and 4.2.10 is parsed. An application version "04.02.12b" becomes
		/// 4.2.12, compares greater and yields 1; "04.02.10" yields 1 as well, and "04.02.09"
		/// yields 0.
		/// </summary>
		public int checkAplVer()
		{

			int checkResult = 0;
			string[] getver = { "04.02.10a" };
			Version[] ver = new Version[getver.Length];
			string AplVersion = "";

			//バージョン情報のString型 → Version型への変換処理
			for (int intCount = 0; intCount < getver.Length; intCount++)
			{
				// Only one trailing letter is stripped; what remains must be a string
				// System.Version can parse, or its constructor throws.
				if (System.Text.RegularExpressions.Regex.IsMatch(getver[intCount].Substring(getver[intCount].Length - 1, 1), "^[a-zA-Z]+"))
				{
					String revQualifier = getver[intCount].Substring(getver[intCount].Length - 1, 1);
					getver[intCount] = getver[intCount].Substring(0, getver[intCount].Length - 1);
				}
				ver[intCount] = new Version(getver[intCount]);
			}

			if (ApplicationVersion != "")
			{
				// The instrument's version string gets the same single-letter stripping before
				// parsing.
				if (System.Text.RegularExpressions.Regex.IsMatch(ApplicationVersion.Substring(ApplicationVersion.Length - 1, 1), "^[a-zA-Z]+"))
				{
					String revQualifier = ApplicationVersion.Substring(ApplicationVersion.Length - 1, 1);
					AplVersion = ApplicationVersion.Substring(0, ApplicationVersion.Length - 1);
				}
				else
				{
					AplVersion = ApplicationVersion;
				}

				Version ApplicationVer = new Version(AplVersion);
				//バージョンの比較
				foreach (var data in ver.Select((value, index) => new { value, index }))
				{
					// Later entries overwrite checkResult, so with thresholds in ascending order
					// the result is the highest one reached.
					switch (ApplicationVer.CompareTo(data.value))
					{
						case -1:             // ApplicationVer < data.value
							break;
						case 0:             // ApplicationVer == data.value
							checkResult = (int)(data.index + 1);
							break;
						case 1:             // ApplicationVer > data.value
							checkResult = (int)(data.index + 1);
							break;
					}
				}
			}

			return checkResult;
		}
		#endregion Application


		#region Initalize
		/// <summary>
		/// Creates every selector and fills its choices. The segments and _ReadGraphParameter read
		/// these selectors later, so this must run before them. Lists that depend on PSCCH support
		/// are chosen here from LI_PSCCH.
		/// </summary>
		private void _InitPanel()
		{
			//
			// Port setting
			//
			LoadPortSetting();

			string[] chanBandwidth = { "10MHz", "20MHz" };
			string[] Dl_rmcConfig = { "PSSCH" };
			// With PSCCH support, the first RMC entry is labelled as including PSCCH; the second
			// entry is "PSCCH" in both layouts.
			if (LI_PSCCH)
			{
				Dl_rmcConfig = new string[] { "PSSCH (incl PSCCH)", "PSCCH" };
			}
			else
			{
				Dl_rmcConfig = new string[] { "PSSCH", "PSCCH" };
			}
			string[] ul_additionalSE = { "NS_01", "NS_33", "NS_34" };
			string[] rbAllocation = { "AUTO", "SET" };
			string[] rmcModulation = { "QPSK", "16QAM" };
            // AUTO modulation is offered only with PSCCH support, after QPSK and 16QAM.
            if (LI_PSCCH)
            {
                rmcModulation = new string[] { "QPSK", "16QAM", "AUTO" };
            }
			string[] tgSource = { "Free", "Video", "Frame" };
			string[] graph_type = { "AVG", "MAX" };
			// Symbol positions 0 to 6; _ReadGraphParameter turns the chosen name into an int.
			string[] symbol_pos = { "0", "1", "2", "3", "4", "5", "6" };
			string[] scale = { "10", "20", "50" };
			string[] graph_type2 = { "0", "1", "2", "3", "4", "5", "6" };
			string[] graph_type3 = { "AVG", "MAX" };
			string[] scale2 = { "50", "100" };
			string[] unit2 = { "dB", "dBc" };
			string[] graph_type4 = { "AVG", "MAX", "MIN" };
			string[] scale3 = { "5", "10" };
			string[] td_format = { "1" };
			string[] td_frame = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };

			//
			// Channel Bandwidth
			//
			SegBand.ChannelBandwidth = Ar2ComboBox.Create("Channel Bandwidth", null);
			SegBand.ChannelBandwidth.Fill(chanBandwidth);

			//
			// RMC Configuration
			//
			SegSignal.RmcConfig = Ar2ComboBox.Create("RMC Configuration", null);
			SegSignal.RmcConfig.Fill(Dl_rmcConfig);
			
			//
			// additionalSpectrumEmission
			//
			SegSignal.UlAdditionalSpectrumEmission = Ar2ComboBox.Create("additionalSpectrumEmission", null);
            SegSignal.UlAdditionalSpectrumEmission.Fill(ul_additionalSE);

			//
			// RB Allocation
			//
			SegSignal.RBAlloc = Ar2ComboBox.Create("RB Allocation", null);
			SegSignal.RBAlloc.Fill(rbAllocation);

			//
			// RMC Modulation
			//
			SegUlRmc.UlRmcModulation = Ar2ComboBox.Create("Modulation", null);
			SegUlRmc.UlRmcModulation.Fill(rmcModulation);
			
			//
			// Trigger Setting
			//
			SegTrigger.TriggerSource = Ar2ComboBox.Create("Source", null);
			SegTrigger.TriggerSource.Fill(tgSource);

			//
			// Modulation Analysis
			//
			SegGraphModulationAnalysis.GraphType = Ar2ComboBox.Create("Graph Type", null);
			SegGraphModulationAnalysis.GraphType.Fill(graph_type);

			SegGraphModulationAnalysis.SymbolPos = Ar2ComboBox.Create("Symbol Pos.", null);
			SegGraphModulationAnalysis.SymbolPos.Fill(symbol_pos);

			//
			// Modulation Analysis Scale
			//
			SegGraphModulationAnalysis.Scale = Ar2ComboBox.Create("Scale", null);
			SegGraphModulationAnalysis.Scale.Fill(scale);

			//
			// IQ Constellation
			//
			SegGraphIQConstellation.SymbolPos = Ar2ComboBox.Create("Symbol Pos.", null);
			SegGraphIQConstellation.SymbolPos.Fill(graph_type2);

			//
			// Modulation Analysis(PSCCH)
			//
            if (LI_PSCCH)
            {
                // The PSCCH selectors exist only with PSCCH support; _InitSegments adds their
                // segments under the same flag.
                SegGraphModulationAnalysisPSCCH.GraphType = Ar2ComboBox.Create("Graph Type", null);
                SegGraphModulationAnalysisPSCCH.GraphType.Fill(graph_type);

                SegGraphModulationAnalysisPSCCH.SymbolPos = Ar2ComboBox.Create("Symbol Pos.", null);
                SegGraphModulationAnalysisPSCCH.SymbolPos.Fill(symbol_pos);

                //
                // Modulation Analysis Scale PSCCH
                //
                SegGraphModulationAnalysisPSCCH.Scale = Ar2ComboBox.Create("Scale", null);
                SegGraphModulationAnalysisPSCCH.Scale.Fill(scale);

                //
                // IQ Constellation
                //
                SegGraphIQConstellationPSCCH.SymbolPos = Ar2ComboBox.Create("Symbol Pos.", null);
                SegGraphIQConstellationPSCCH.SymbolPos.Fill(graph_type2);
            }


			//
			// In-Band Emission
			//
			SegGraphInBandEmissions.GraphType = Ar2ComboBox.Create("Graph Type", null);
			SegGraphInBandEmissions.GraphType.Fill(graph_type3);

			//
			// In-Band Emission Scale
			//
			SegGraphInBandEmissions.Scale = Ar2ComboBox.Create("Scale", null);
			SegGraphInBandEmissions.Scale.Fill(scale2);

			//
			// In-Band Emission Unit
			//
			SegGraphInBandEmissions.Unit = Ar2ComboBox.Create("Unit", null);
			SegGraphInBandEmissions.Unit.Fill(unit2);

			//
			// Spectrum Flatness
			//
			SegGraphSpectrumFlatness.GraphType = Ar2ComboBox.Create("Graph Type", null);
			SegGraphSpectrumFlatness.GraphType.Fill(graph_type4);

			//
			// Spectrum Flatness Scale
			//
			SegGraphSpectrumFlatness.Scale = Ar2ComboBox.Create("Scale", null);
			SegGraphSpectrumFlatness.Scale.Fill(scale3);

			//
			// Time Domain
			//
			SegGraphTimeDomain.TDFormat = Ar2ComboBox.Create("Format", null);
			SegGraphTimeDomain.TDFormat.Fill(td_format);

			SegGraphTimeDomain.TDFrame = Ar2ComboBox.Create("Frame", null);
			SegGraphTimeDomain.TDFrame.Fill(td_frame);
		}

		/// <summary>
		/// Runs inside _InitPanel, after InitialAppication has set MODEL_NUMBER. For the third
		/// model, the port answer read from the instrument is applied to the output-port form.
		/// </summary>
		private void LoadPortSetting()
		{
			if(MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				int Rcmd;
				int RF2Port;
				string szRmtBuf;
				VisaLtev2x.GetPort(out Rcmd, out RF2Port, out szRmtBuf);
			}
			else if(MODEL_NUMBER == "MU887002A")
			{
				int Rcmd;
				int RF2Port;
				string szRmtBuf;
				VisaLtev2x.GetPort(out Rcmd, out RF2Port, out szRmtBuf);
				// A comma is put in front of the returned text before it is handed to
				// Set_OutputPort by reference.
				string cmdSet = "," + szRmtBuf;
				SegPort.OutputPortForm.Set_OutputPort(ref cmdSet);
			}
		}
		#endregion Initialize

		#region Unknow function

		/// <summary>
		/// Maps an uplink channel to band data. Only channels 54540 to 55239 are accepted, giving
		/// band 47, base 5855 and offset 54540, and the downlink channel equals the uplink one. Any
		/// other channel sets every output to -1 and returns false. Example: 54890 gives band 47
		/// and dl_ch 54890, and GetUlFreq then gives 5855 + 0.1 × 350 = 5890.
		/// </summary>
		public bool GetUlChToBandData(int ch, out double f_low, out double N_ChOffset, out int Band, out int dl_ch)
		{
			bool bRval = true;

			// Frequencies of uplink
			if (54540 <= ch && ch < 55240)
			{
				f_low = 5855;
				N_ChOffset = 54540;
				Band = 47;
				dl_ch = ch;
			}
			else
			{
				f_low = -1;
				N_ChOffset = -1;
				Band = -1;
				dl_ch = -1;
				
				bRval = false;
			}

			return bRval;
		}

		/// <summary>
		/// Mirror of GetUlChToBandData for downlink channels, with the same range and values; the
		/// uplink channel equals the input.
		/// </summary>
		public bool GetDlChToBandData(int ch, out double f_low, out double N_ChOffset, out int Band, out int ul_ch)
		{
			bool bRval = true;

			// Frequencies of uplink
			if (54540 <= ch && ch < 55240)
			{
				f_low = 5855;
				N_ChOffset = 54540;
				Band = 47;
				ul_ch = ch;
			}
			else
			{
				f_low = -1;
				N_ChOffset = -1;
				Band = -1;
				ul_ch = -1;
				bRval = false;
			}

			return bRval;
		}

		/// <summary>
		/// Default channels for a band: band 47 gives 54890 in both directions and frame_structure
		/// 1, which GetUlFreq turns into 5890; any other band gives -1 for all three outputs and
		/// false.
		/// </summary>
		public bool GetBandToDlUlChannel(int band, out int dl_ch, out int ul_ch, out int frame_structure)
		{
			bool bRval = true;

			if (band == 47)
			{
				dl_ch = 54890;
				ul_ch = dl_ch;
				frame_structure = 1;
			}
			else
			{
				dl_ch = -1;
				ul_ch = -1;
				frame_structure = -1;
				bRval = false;
			}
			return bRval;
		}

		/// <summary>
		/// True only for band 47 with a channel in 54540..55239, and then dl_ch is that same
		/// channel; an out-of-range channel on band 47, or any other band, returns false with dl_ch
		/// -1.
		/// </summary>
		public bool CheckBandToUlChannel(int band, int ch, out int dl_ch)
		{
			bool bRval = false;
			dl_ch = -1;

			if (band == 47)
			{
				if (54540 <= ch && ch < 55240)		// Neutral
				{
					dl_ch = ch;
					bRval = true;
				}
			}
			else
			{
				dl_ch = -1;
				bRval = false;
			}
			return bRval;
		}

		/// <summary>
		/// The same test as CheckBandToUlChannel, filling ul_ch instead.
		/// </summary>
		public bool CheckBandToDlChannel(int band, int ch, out int ul_ch)
		{
			bool bRval = false;
			ul_ch = -1;

			if (band == 47)
			{
				if (54540 <= ch && ch < 55240)		// Neutral
				{
					ul_ch = ch;
					bRval = true;
				}
			}
			else
			{
				ul_ch = -1;
				bRval = false;
			}
			return bRval;
		}

		/// <summary>
		/// Returns true when band is 47 and either channel falls outside 54540..55239, with the
		/// downlink channel checked first. It returns false when both channels are in range and for
		/// every other band. Example: band 47 with downlink 54890 and uplink 55300 gives true.
		/// </summary>
		public bool CheckBandRendo(int band, int DlChannel, int UlChannel)
		{
			bool bRval = false;

			if(band == 47)
			{
				int ch;

				bool bRet = CheckBandToDlChannel(band, DlChannel, out ch);
				if (bRet == false)
				{
					bRval = true;
				}
				else
				{
					bRet = CheckBandToUlChannel(band, UlChannel, out ch);
					if (bRet == false)
					{
						bRval = true;
					}
				}
			}
			return bRval;
		}

		/// <summary>
		/// Adds the segments in display order, loading each one's instrument values right after
		/// adding it; SegArbLtev2x is the one segment that loads before it is added. The port
		/// segment is chosen by MODEL_NUMBER and the PSCCH graph segments by LI_PSCCH. The change
		/// flags are cleared first, and FlgRendo becomes true only at the end.
		/// </summary>
		private void _InitSegments()
		{
			FlgRendo = false;
			isBandChanged = false;
			isDlChannelChanged = false;
			isUlChannelChanged = false;
			isBandwidthChanged = false;
			isDlLevelChanged = false;
			isDlLevelNbChanged = false;
			isNoOfRBChanged = false;

			if(MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				Add(SegPort00);
				SegPort00.LoadInstrumentInfo();
			}
			else if(MODEL_NUMBER == "MU887002A")
			{
				Add(SegPort);
				SegPort.LoadInstrumentInfo();
			}

			Add(SegBand);
			SegBand.LoadInstrumentInfo();
			Add(SegUplinkFreqLevel);
			SegUplinkFreqLevel.LoadInstrumentInfo();
			Add(SegDownlinkFreqLevel);
			SegDownlinkFreqLevel.LoadInstrumentInfo();
			Add(SegSignal);
			SegSignal.LoadInstrumentInfo();
			Add(SegUlRmc);
			SegUlRmc.LoadInstrumentInfo();
			Add(SegTxMeasurement);
			SegTxMeasurement.LoadInstrumentInfo();
			Add(SegTrigger);
			SegTrigger.LoadInstrumentInfo();
			SegArbLtev2x.LoadInstrumentInfo();
			Add(SegArbLtev2x);
			Add(SegMeasurement);
			SegMeasurement.LoadInstrumentInfo();
			Add(SegGraphModulationAnalysis);
			SegGraphModulationAnalysis.LoadInstrumentInfo();
			Add(SegGraphIQConstellation);
			SegGraphIQConstellation.LoadInstrumentInfo();
            if(LI_PSCCH)
            {
                Add(SegGraphModulationAnalysisPSCCH);
                SegGraphModulationAnalysisPSCCH.LoadInstrumentInfo();
                Add(SegGraphIQConstellationPSCCH);
                SegGraphIQConstellationPSCCH.LoadInstrumentInfo();
            }
			Add(SegGraphInBandEmissions);
			SegGraphInBandEmissions.LoadInstrumentInfo();
			Add(SegGraphSpectrumFlatness);
			SegGraphSpectrumFlatness.LoadInstrumentInfo();
			Add(SegGraphSpectrum);
			SegGraphSpectrum.LoadInstrumentInfo();
			Add(SegGraphTimeDomain);
			SegGraphTimeDomain.LoadInstrumentInfo();
			Add(SegGraphFreqDomain);
			SegGraphFreqDomain.LoadInstrumentInfo();

			// These two segments are created inline, so this class keeps no reference to them.
			Add(new SegmentCommonControl());
			Add(new SegmentTestCommand());
			//
			// Instrument Information
			//
			SegBand.AddPropertyChangedHandler();
			FlgRendo = true;
		}

		private void _InitFundamentalsPowerMeasurement()
		{
			AddFundamentalResultsEx("Power Measurement", "Power Measurement",
						_FdmtlPm_TxPower,
						_FdmtlPm_ChannelPower);
		}

		private void _InitFundamentalsModulationAnalysis()
		{
			AddFundamentalResultsEx("Modulation Analysis", "Modulation Analysis",
						_FdmtlMa_CarrierFrequency,
						_FdmtlMa_CarrierFrequencyError_Hz,
						_FdmtlMa_CarrierFrequencyError_ppm,
						_FdmtlMa_EVM,
						_FdmtlMa_ReferenceSignalEVM,
						_FdmtlMa_PeakVectorError,
						_FdmtlMa_PhaseError,
						_FdmtlMa_MagnitudeError,
						_FdmtlMa_CarrierLeakage,
						_FdmtlMa_DetectedNumRB,
						_FdmtlMa_DetectedStartRB);
		}
		/// <summary>
		/// Same section name as _InitFundamentalsModulationAnalysis but without the detected RB
		/// count and starting RB rows; it is used when LI_PSCCH is false.
		/// </summary>
		private void _InitFundamentalsModulationAnalysisNoLi()
		{
			AddFundamentalResultsEx("Modulation Analysis", "Modulation Analysis",
						_FdmtlMa_CarrierFrequency,
						_FdmtlMa_CarrierFrequencyError_Hz,
						_FdmtlMa_CarrierFrequencyError_ppm,
						_FdmtlMa_EVM,
						_FdmtlMa_ReferenceSignalEVM,
						_FdmtlMa_PeakVectorError,
						_FdmtlMa_PhaseError,
						_FdmtlMa_MagnitudeError,
						_FdmtlMa_CarrierLeakage);
		}
		private void _InitFundamentalsModulationAnalysisPSCCH()
		{
			AddFundamentalResultsEx("Modulation Analysis PSCCH", "Modulation Analysis PSCCH",
						_FdmtlMa_CarrierFrequencyPSCCH,
						_FdmtlMa_CarrierFrequencyError_HzPSCCH,
						_FdmtlMa_CarrierFrequencyError_ppmPSCCH,
						_FdmtlMa_EVMPSCCH,
						_FdmtlMa_ReferenceSignalEVMPSCCH,
						_FdmtlMa_PeakVectorErrorPSCCH,
						_FdmtlMa_PhaseErrorPSCCH,
						_FdmtlMa_MagnitudeErrorPSCCH);
		}

		private void _InitFundamentalsInbandEmissions()
		{
			AddFundamentalResultsEx("In-Band Emissions", "In-Band Emissions",
						_FdmtlIme_Judgement,
						_FdmtlIme_General,
						_FdmtlIme_IQImage,
						_FdmtlIme_CarrierLeakage,
						_FdmtlIme_LimitWorstGeneral,
						_FdmtlIme_LimitWorstIqImage,
						_FdmtlIme_LimitWorstCarrierLeakage,
						_FdmtlIme_Margin);
		}

		private void _InitFundamentalsSpectrumFlatness()
		{
			AddFundamentalResultsEx("Spectrum Flatness", "Spectrum Flatness",
						_FdmtlSf_Judgement,
						_FdmtlSf_SpectrumFlatness3MHzR1P,
						_FdmtlSf_SpectrumFlatness3MHzR1M,
						_FdmtlSf_SpectrumFlatness3MHzR2P,
						_FdmtlSf_SpectrumFlatness3MHzR2M,
						_FdmtlSf_SpectrumFlatness3MHzRP1,
						_FdmtlSf_SpectrumFlatness3MHzRP2,
						_FdmtlSf_SpectrumFlatnessRP12,
						_FdmtlSf_SpectrumFlatnessRP21);
		}

		private void _InitFundamentalsACLR()
		{
			AddFundamentalResultsEx("ACLR", "ACLR",
						_FdmtlAcp_E_UTRA_ACLR_LOW,
						_FdmtlAcp_E_UTRA_ACLR_UP);
		}

		/// <summary>
		/// Each rebuild resets the four OBW values to NaN before GetFDM_OBW is called, so a query
		/// that does not fill them leaves NaN rather than earlier values.
		/// </summary>
		private void _InitFundamentalsOBW()
		{
            _FdmtlObw_OccupiedBandwidth.SetResultsMHzV2X(double.NaN, double.NaN, double.NaN, double.NaN);
            _AddFundamentalResultsEx("OBW", "OBW", _FdmtlObw_OccupiedBandwidth);

		}

        /// <summary>
        /// Finds the named OBW container in the section, creating and attaching one on first use;
        /// _FindSection itself creates the section if it is missing.
        /// </summary>
        private void _AddFundamentalResultsEx(string sectionName, string subSectionName, ObwResultMHzV2X result)
        {
            var rd = _FindSubSection<ObwResultMHzV2XContainer>(sectionName, subSectionName);
            if (rd == null)
            {
                var section = _FindSection(sectionName);
                rd = new ObwResultMHzV2XContainer(subSectionName);
                section.AddContainer(rd);
            }
            rd.Add(result);

        }

        private void _InitFundamentalsSEMJudge()
		{
			AddFundamentalResultsEx("Spectrum Emission Mask", "Judgement",
						_FdmtlSem_Judgement);
		}

		/// <summary>
		/// Clears the list before refilling, so every rebuild yields exactly eight rows:
		/// F1(Lower)..F4(Lower), then F1(Upper)..F4(Upper). The rows are new objects each time, so
		/// earlier SEM values are not carried over.
		/// </summary>
		private void _InitFundamentalsSEM()
		{
			_Ltev2xSpectrumEmissionMaskResult.Clear();
			for (int i = 1; i <= 4; i++)
			{
				_Ltev2xSpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskMHzV2XResult(string.Format("F{0}(Lower)", i)));
			}
			for (int i = 1; i <= 4; i++)
			{
				_Ltev2xSpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskMHzV2XResult(string.Format("F{0}(Upper)", i)));
			}
			_AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask", _Ltev2xSpectrumEmissionMaskResult);
		}

		/// <summary>
		/// Same pattern with nine lower and nine upper rows, eighteen in all.
		/// </summary>
		private void _InitFundamentalsSEMDetail()
		{
			_Ltev2xSpectrumEmissionMaskDetailResult.Clear();
			for (int i = 1; i <= 9; i++)
			{
				_Ltev2xSpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskMHzV2XResult(string.Format("F{0}(Lower)", i)));
			}
			for (int i = 1; i <= 9; i++)
			{
				_Ltev2xSpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskMHzV2XResult(string.Format("F{0}(Upper)", i)));
			}
			_AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail", _Ltev2xSpectrumEmissionMaskDetailResult);
		}

		/// <summary>
		/// Looks up a typed container by subsection name inside the section found or created by
		/// _FindSection; callers treat null as not found.
		/// </summary>
		private T _FindSubSection<T>(string sectionName, string subSectionName)
		{
			return _FindSection(sectionName).FindSubSection<T>(subSectionName);
		}

		/// <summary>
		/// - Accepts: multiple Moments
		/// </summary>
		private void _AddFundamentalResultsEx(string sectionName, string subSectionName, List<SpectrumEmissionMaskMHzV2XResult> results)
		{
			// Find-or-create as for OBW, then adds each row of the list in order.
			var rd = _FindSubSection<SpectrumEmissionMaskResultMHzV2XContainer>(sectionName, subSectionName);
			if (rd == null)
			{
				var section = _FindSection(sectionName);
				rd = new SpectrumEmissionMaskResultMHzV2XContainer(subSectionName);
				section.AddContainer(rd);
			}
			foreach (var result in results)
				rd.Add(result);
		}

		private void _AddFundamentalResultsItem(string sectionName, string subSectionName, MeasurementItemResult results)
		{
			var rd = _FindSubSection<MeasurementItemResultContainer>(sectionName, subSectionName);
			if (rd == null)
			{
				var section = _FindSection(sectionName);
				rd = new MeasurementItemResultContainer(subSectionName);
				section.AddContainer(rd);
			}
			rd.Add(results);
		}

		/// <summary>
		/// Resets the status object's label before attaching it to the "Status" section.
		/// </summary>
		private void _InitFundamentalsStatus()
		{
			_Ltev2x1MeasurementResultStatus.SetResults("Measurement Status");
			_AddFundamentalResultsEx("Status", "Status", _Ltev2x1MeasurementResultStatus);
		}

		/// <summary>
		/// Same find-or-create pattern for the status container.
		/// </summary>
		private void _AddFundamentalResultsEx(string sectionName, string subSectionName, MeasurementResultStatus result)
		{
			var rd = _FindSubSection<MeasurementResultStatusContainer>(sectionName, subSectionName);
			if (rd == null)
			{
				var section = _FindSection(sectionName);
				rd = new MeasurementResultStatusContainer(subSectionName);
				section.AddContainer(rd);
			}
			rd.Add(result);
		}

		/// <summary>
		/// Builds every result section in display order; only the modulation sections depend on
		/// LI_PSCCH.
		/// </summary>
		private void _InitFundamentals()
		{
			_InitFundamentalsStatus();
			_InitFundamentalsPowerMeasurement();

            if(LI_PSCCH)
            {
                _InitFundamentalsModulationAnalysis();
                _InitFundamentalsModulationAnalysisPSCCH();
            }
            else
            {
                _InitFundamentalsModulationAnalysisNoLi();
            }

			_InitFundamentalsInbandEmissions();
			_InitFundamentalsSpectrumFlatness();
			_InitFundamentalsACLR();
			_InitFundamentalsOBW();
			_InitFundamentalsSEMJudge();
			_InitFundamentalsSEM();
			_InitFundamentalsSEMDetail();
		}

		/// <summary>
		/// Each Redraw method empties its section and, when enabled, adds the containers again. The
		/// section itself always stays, holding no containers when disabled.
		/// </summary>
		public void RedrawFdmtlMeasStatus(bool enabled)
		{
			RemoveResultSection("Status");
			if (enabled)
				_InitFundamentalsStatus();
		}

		public void RedrawFdmtlPowMeas(bool enabled)
		{
			RemoveResultSection("Power Measurement");
			if (enabled)
				_InitFundamentalsPowerMeasurement();
		}

		public void RedrawFdmtlModAna(bool enabled)
		{
			RemoveResultSection("Modulation Analysis");
			if (enabled)
				_InitFundamentalsModulationAnalysis();
		}
		public void RedrawFdmtlModAnaNoLi(bool enabled)
		{
			RemoveResultSection("Modulation Analysis");
			if (enabled)
				_InitFundamentalsModulationAnalysisNoLi();
		}
		public void RedrawFdmtlModAnaPSCCH(bool enabled)
		{
			RemoveResultSection("Modulation Analysis PSCCH");
			if (enabled)
				_InitFundamentalsModulationAnalysisPSCCH();
		}
		public void RedrawFdmtlInBand(bool enabled)
		{
			RemoveResultSection("In-Band Emissions");
			if (enabled)
				_InitFundamentalsInbandEmissions();
		}

		public void RedrawFdmtlSpectrumFlatness(bool enabled)
		{
			RemoveResultSection("Spectrum Flatness");
			if (enabled)
				_InitFundamentalsSpectrumFlatness();
		}

		public void RedrawFdmtlAclr(bool enabled)
		{
			RemoveResultSection("ACLR");
			if (enabled)
				_InitFundamentalsACLR();
		}

		public void RedrawFdmtlObw(bool enabled)
		{
			RemoveResultSection("OBW");
			if (enabled)
				_InitFundamentalsOBW();
		}

		/// <summary>
		/// Re-adds the judgement, the summary rows and the detail rows in that order, with fresh
		/// SEM row objects.
		/// </summary>
		public void RedrawFdmtlSem(bool enabled)
		{
			RemoveResultSection("Spectrum Emission Mask");
			if (enabled)
			{
				_InitFundamentalsSEMJudge();
				_InitFundamentalsSEM();
				_InitFundamentalsSEMDetail();
			}
		}

		/// <summary>
		/// Copies the container list first so that removal does not change the sequence being
		/// enumerated; if the section did not exist yet, _FindSection creates it hidden and the
		/// loop has nothing to remove.
		/// </summary>
		private void RemoveResultSection(string SectionName)
		{
			var section = _FindSection(SectionName);
			var containers = new List<IMeasurementBase>();
			containers = section.Measurements.ToList();
			foreach (var ele in containers)
			{
				section.RemoveConainer(ele);
			}
		}

		/// <summary>
		/// Searches Tests in order for a FundamentalSection whose name matches exactly, case
		/// included. If none matches, a new hidden section is added to the panel and returned, so
		/// this never returns null.
		/// </summary>
		private FundamentalSection _FindSection(string sectionName)
		{
			FundamentalSection rd = null;
			foreach (var tc in Tests)
			{
				if ((tc is FundamentalSection) && (tc.Name.Equals(sectionName)))
				{
					rd = tc as FundamentalSection;
					break;
				}
			}

			if (rd == null)
			{
				rd = new FundamentalSection(sectionName);
				Add(rd);
				rd.IsVisible = false;
			}
			return rd;
		}
		#endregion Initalize

		#region Graph

		/// <summary>
		/// Creates every graph with its current range. The main graphs are enabled and shown, while
		/// the PSCCH, power-vs-time and spectrum graphs start disabled and hidden, which
		/// _DrawGraphs treats as skip. Each graph is then attached to its segment; OBW and SEM
		/// share SegGraphSpectrum.
		/// </summary>
		private void _InitGraphs()
		{
			_GraphSem = new BaseCellularGraph(_GetSemGraphInfo(), "SEM", "SEM", "Ltev2x_Graph_SEM");
			_GraphSem.Enabled = true;
			_GraphSem.Visible = true;

			_GraphEvm = new BaseCellularGraph(_GetEvmGraphInfo(), "EVM", "EVM", "Ltev2x_Graph_EVM");
			_GraphEvm.Enabled = true;
			_GraphEvm.Visible = true;

			using (var gInfo = new GraphInfo())
			{
				gInfo.StartY = -2.0;
				gInfo.StopY = 2.0;
				gInfo.StartX = -2.0;
				gInfo.StopX = 2.0;
				gInfo.LabelY = "Q";
				gInfo.LabelX = "I";

				gInfo.LabelOrientationY = System.Windows.Controls.Orientation.Horizontal;
				gInfo.LabelFormatY = "F4";
				gInfo.LabelFormatX = "F4";

				gInfo.TickMarkStepY = ((gInfo.StopY - gInfo.StartY) / 2);
				gInfo.TickMarkStepX = ((gInfo.StopX - gInfo.StartX) / 2);

				gInfo.IsSquare = true;

				_GraphIq = new GraphScatter(gInfo, "IQ Constellation", "IQ Constellation", "Ltev2x_Graph_IQ");
				_GraphIq.Enabled = true;
				_GraphIq.Visible = true;
			}

			_GraphPhaseError = new BaseCellularGraph(_GetPErrGraphInfo(), "Phase Error", "Phase Error", "Ltev2x_Graph_PE");
			_GraphPhaseError.Enabled = true;
			_GraphPhaseError.Visible = true;

			_GraphMagnitudeError = new BaseCellularGraph(_GetMErrGraphInfo(), "Magnitude Error", "Magnitude Error", "Ltev2x_Graph_ME");
			_GraphMagnitudeError.Enabled = true;
			_GraphMagnitudeError.Visible = true;
			if(LI_PSCCH)
			{
				// The PSCCH graphs use the same range builders as their PSSCH counterparts.
				_GraphEvmPSCCH = new BaseCellularGraph(_GetEvmGraphInfo(), "EVM(PSCCH)", "EVM(PSCCH)", "Ltev2x_Graph_EVM PSCCH");
				_GraphEvmPSCCH.Enabled = false;
				_GraphEvmPSCCH.Visible = false;

				using (var gInfo = new GraphInfo())
				{
					gInfo.StartY = -2.0;
					gInfo.StopY = 2.0;
					gInfo.StartX = -2.0;
					gInfo.StopX = 2.0;
					gInfo.LabelY = "Q";
					gInfo.LabelX = "I";

					gInfo.LabelOrientationY = System.Windows.Controls.Orientation.Horizontal;
					gInfo.LabelFormatY = "F4";
					gInfo.LabelFormatX = "F4";

					gInfo.TickMarkStepY = ((gInfo.StopY - gInfo.StartY) / 2);
					gInfo.TickMarkStepX = ((gInfo.StopX - gInfo.StartX) / 2);

					gInfo.IsSquare = true;

					_GraphIqPSCCH = new GraphScatter(gInfo, "IQ Constellation(PSCCH)", "IQ Constellation(PSCCH)", "Ltev2x_Graph_IQ PSCCH");
					_GraphIqPSCCH.Enabled = false;
					_GraphIqPSCCH.Visible = false;
				}

				_GraphPhaseErrorPSCCH = new BaseCellularGraph(_GetPErrGraphInfo(), "Phase Error(PSCCH)", "Phase Error(PSCCH)", "Ltev2x_Graph_PE PSCCH");
				_GraphPhaseErrorPSCCH.Enabled = false;
				_GraphPhaseErrorPSCCH.Visible = false;

				_GraphMagnitudeErrorPSCCH = new BaseCellularGraph(_GetMErrGraphInfo(), "Magnitude Error(PSCCH)", "Magnitude Error(PSCCH)", "Ltev2x_Graph_ME(PSCCH)");
				_GraphMagnitudeErrorPSCCH.Enabled = false;
				_GraphMagnitudeErrorPSCCH.Visible = false;
			}

			_GraphInBandEmissions = new BaseCellularGraph(_GetIbEmmGraphInfo(), "In-Band Emissions", "In-Band Emissions", "Ltev2x_Graph_IE");
			_GraphInBandEmissions.Enabled = true;
			_GraphInBandEmissions.Visible = true;

			_GraphObw = new BaseCellularGraph(_GetObwGraphInfo(), "OBW", "OBW", "Ltev2x_Graph_OBW");
			_GraphObw.Enabled = true;
			_GraphObw.Visible = true;

			_GraphSpectrumFlatness = new BaseCellularGraph(_GetSpectrumFlatnessGraphInfo(), "Spectrum Flatness", "Spectrum Flatness", "Ltev2x_Graph_SF");
			_GraphSpectrumFlatness.Enabled = true;
			_GraphSpectrumFlatness.Visible = true;

			_GraphTime = new BaseCellularGraph(_GetTimeDGraphInfo(), "Power vs Time", "Power vs Time", "Ltev2x_Graph_TIME");
			_GraphTime.Enabled = false;
			_GraphTime.Visible = false;

			_GraphFreq = new BaseCellularGraph(_GetFreqDGraphInfo(), "Spectrum", "Spectrum", "Ltev2x_Graph_FREQ");
			_GraphFreq.Enabled = false;
			_GraphFreq.Visible = false;

			// Graphs become part of their segments only here, and the PSCCH graphs only when they
			// exist.
			SegGraphModulationAnalysis.Add(_GraphEvm);
			SegGraphModulationAnalysis.Add(_GraphPhaseError);
			SegGraphModulationAnalysis.Add(_GraphMagnitudeError);
			SegGraphIQConstellation.Add(_GraphIq);
            if(LI_PSCCH)
            {
                SegGraphModulationAnalysisPSCCH.Add(_GraphEvmPSCCH);
                SegGraphModulationAnalysisPSCCH.Add(_GraphPhaseErrorPSCCH);
                SegGraphModulationAnalysisPSCCH.Add(_GraphMagnitudeErrorPSCCH);
                SegGraphIQConstellationPSCCH.Add(_GraphIqPSCCH);
            }
			SegGraphInBandEmissions.Add(_GraphInBandEmissions);
			SegGraphSpectrumFlatness.Add(_GraphSpectrumFlatness);
			SegGraphSpectrum.Add(_GraphObw);
			SegGraphSpectrum.Add(_GraphSem);
			SegGraphTimeDomain.Add(_GraphTime);
			SegGraphFreqDomain.Add(_GraphFreq);
		}

		/// <summary>
		/// Upper-cases the bandwidth name to match the table keys, so "20MHz" finds "20MHZ"; any
		/// name not in the table falls back to the 10MHZ entry.
		/// </summary>
		private double _FindStopX(Dictionary<string, double> list, string cbw)
		{
			cbw = cbw.ToUpper();

			if (!list.ContainsKey(cbw))
				cbw = "10MHZ";

			return list[cbw];
		}

		/// <summary>
		/// Demodulated-symbol span for the modulation graphs: 600 for 10MHz, 1200 for 20MHz, 600
		/// for anything else.
		/// </summary>
		private double _GetEvmStopX(string cbw)
		{
			var table = new Dictionary<string, double>
							{
								{"10MHZ", 600.0},
								{"20MHZ", 1200.0}
							};
			return _FindStopX(table, cbw);
		}

		/// <summary>
		/// Resource-block span for in-band emissions: 50 for 10MHz, 100 for 20MHz, 50 for anything
		/// else.
		/// </summary>
		private double _GetIbeStopX(string cbw)
		{
			var table = new Dictionary<string, double>
							{
								{"10MHZ", 50.0},
								{"20MHZ", 100.0}
							};
			return _FindStopX(table, cbw);
		}

		/// <summary>
		/// Subcarrier span for spectrum flatness, with the same 600 and 1200 values as the EVM
		/// table.
		/// </summary>
		private double _GetSpectrumFStopX(string cbw)
		{
			var table = new Dictionary<string, double>
							{
								{"10MHZ", 600.0},
								{"20MHZ", 1200.0}
							};
			return _FindStopX(table, cbw);
		}

		/// <summary>
		/// With 10MHz the X axis runs from -20 to 20 with ticks of 40 / 10 = 4; with 20MHz, from
		/// -35 to 35 with ticks of 7. Y is fixed at -120 to 30 with ticks of 15.
		/// </summary>
		private GraphInfo _GetSemGraphInfo()
		{
			var StopX = _GetSemGraphRange();

			var gInfo = new GraphInfo
							{
								StartY = -120,
								StopY = 30,
								StartX = StopX * -1,
								StopX = StopX,
								LabelY = "[dBm]",
								LabelX = "Frequency[MHz]",
								LabelFormatY = "F2",
								LabelFormatX = "F3"
							};
			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;
			return gInfo;
		}

		/// <summary>
		/// Compares the cached name exactly, case included, unlike _FindStopX; any other value
		/// gives 20.
		/// </summary>
		private double _GetSemGraphRange()
		{
			double rtn = 0;
			string cbw = "";
			cbw = _SelectedCbwName;
			if (cbw == "10MHz")
			{
				rtn = 20;
			}
			else if (cbw == "20MHz")
			{
				rtn = 35;
			}
			else
			{
				rtn = 20;
			}
			return rtn;
		}

		/// <summary>
		/// The Y top follows the live Scale selector (10, 20 or 50, default 50), while X follows
		/// the cached bandwidth. Example: scale "20" with 10MHz gives Y 0..20 with ticks of 2 and X
		/// 0..600 with ticks of 60.
		/// </summary>
		private GraphInfo _GetEvmGraphInfo()
		{
			double StopY = 50d;

			switch (SegGraphModulationAnalysis.Scale.SelectedName().ToString())
			{
				case "10":
					StopY = 10;
					break;
				case "20":
					StopY = 20;
					break;
				case "50":
					StopY = 50;
					break;
				default:
					StopY = 50;
					break;
			}

			var gInfo = new GraphInfo
							{
								StartY = 0.0,
								StopY = StopY,
                                StartX = 0.0,
                                StopX = _GetEvmStopX(_SelectedCbwName),
								LabelY = "[%]",
								LabelX = "[Demod. symbol]",
								LabelFormatY = "F2",
								LabelFormatX = "F1",
							};

			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;


			return gInfo;
		}

		/// <summary>
		/// The Y axis is symmetric about zero: scale "10" gives -10..10 with ticks of 20 / 10 = 2,
		/// and X uses the EVM symbol span.
		/// </summary>
		private GraphInfo _GetPErrGraphInfo()
		{
			double StopY = 50d;

			switch (SegGraphModulationAnalysis.Scale.SelectedName().ToString())
			{
				case "10":
					StopY = 10;
					break;
				case "20":
					StopY = 20;
					break;
				case "50":
					StopY = 50;
					break;
				default:
					StopY = 50;
					break;
			}

			var gInfo = new GraphInfo
							{
								StartY = -1.0 * StopY,
								StopY = StopY,
								StartX = 0.0,
                                StopX = _GetEvmStopX(_SelectedCbwName),
								LabelY = "[deg.]",
								LabelX = "[Demod. symbol]",
								LabelFormatY = "F2",
								LabelFormatX = "F1",
							};

			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;


			return gInfo;
		}

		/// <summary>
		/// Same symmetric range as phase error, labelled in percent; scale "50" gives -50..50 with
		/// ticks of 10.
		/// </summary>
		private GraphInfo _GetMErrGraphInfo()
		{
			double StopY = 50d;

			switch (SegGraphModulationAnalysis.Scale.SelectedName().ToString())
			{
				case "10":
					StopY = 10;
					break;
				case "20":
					StopY = 20;
					break;
				case "50":
					StopY = 50;
					break;
				default:
					StopY = 50;
					break;
			}
			var gInfo = new GraphInfo
							{
								StartY = -1.0 * StopY,
								StopY = StopY,
								StartX = 0.0,
                                StopX = _GetEvmStopX(_SelectedCbwName),
								LabelY = "[%]",
								LabelX = "[Demod. symbol]",
								LabelFormatY = "F2",
								LabelFormatX = "F1",
							};

			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;


			return gInfo;
		}

		/// <summary>
		/// Scale "100" spans -90..10 and "50" spans -45..5, giving ticks of 10 or 5; any other
		/// value uses the "100" range. The Y label shows the cached unit, e.g. "[dBc]", and X
		/// covers 50 or 100 RBs.
		/// </summary>
		private GraphInfo _GetIbEmmGraphInfo()
		{
			double StartY = -90d;
			double StopY = 10d;

			switch (SegGraphInBandEmissions.Scale.SelectedName().ToString())
			{
				case "100":
					StartY = -90;
					StopY = 10;
					break;
				case "50":
					StartY = -45;
					StopY = 5;
					break;
				default:
					StartY = -90;
					StopY = 10;
					break;
			}

			var gInfo = new GraphInfo
				{
                    StartY = StartY,
					StopY = StopY,
					StartX = 0.0,
                    StopX = _GetIbeStopX(_SelectedCbwName),
					LabelY = "[" + _SelectedUnit + "]",
					LabelX = "[RB]",
					LabelFormatY = "F2",
					LabelFormatX = "F1",
				};

			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

			return gInfo;
		}

		/// <summary>
		/// Scale "5" gives -5..5 with ticks of 1 and "10" gives -10..10 with ticks of 2; X spans
		/// 600 or 1200 subcarriers.
		/// </summary>
		private GraphInfo _GetSpectrumFlatnessGraphInfo()
		{
			double StopY = 5d;

			switch (SegGraphSpectrumFlatness.Scale.SelectedName().ToString())
			{
				case "5":
					StopY = 5;
					break;
				case "10":
					StopY = 10;
					break;
				default:
					StopY = 5;
					break;
			}

			var gInfo = new GraphInfo
							{
								StartY = -1.0 * StopY,
								StopY = StopY,
								StartX = 0.0,
                                StopX = _GetSpectrumFStopX(_SelectedCbwName),
								LabelY = "[dB]",
								LabelX = "[Subcarrier]",
								LabelFormatY = "F2",
								LabelFormatX = "F1",
							};

			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

			return gInfo;
		}

		/// <summary>
		/// X is symmetric about zero: ±10 for 10MHz gives ticks of 2 and ±20 for 20MHz gives ticks
		/// of 4. Y runs from -100 to 0 dB with ticks of 10.
		/// </summary>
		private GraphInfo _GetObwGraphInfo()
		{
			double StopX = _GetObwGraphRange();

			var gInfo = new GraphInfo
							{
								StartY = -100.0,
								StopY = 0,
								StartX = StopX * -1,
								StopX = StopX,
								LabelY = "[dB]",
								LabelX = "Frequency[MHz]",
								LabelFormatY = "F2",
								LabelFormatX = "F3"
							};
			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;
			return gInfo;
		}

		/// <summary>
		/// Compares the cached name exactly, case included; any other value gives 12.6, so the axis
		/// spans -12.6..12.6.
		/// </summary>
		private double _GetObwGraphRange()
		{
			double rtn = 0;
			string cbw = "";
			cbw = _SelectedCbwName;
			if (cbw == "10MHz")
			{
				rtn = 10;
			}
			else if (cbw == "20MHz")
			{
				rtn = 20;
			}
			else
			{
				rtn = 12.6;
			}
			return rtn;
		}

		/// <summary>
		/// The axes are fixed; dividing by 11 gives 1 ms steps over -1..10 ms and 10 dB steps over
		/// -80..30 dBm.
		/// </summary>
		private GraphInfo _GetTimeDGraphInfo()
		{
			var gInfo = new GraphInfo
							{
								StartY = -80.0,
								StopY = 30,
								StartX = -1.0,
								StopX = 10.0,
								LabelY = "[dBm]",
								LabelX = "Time[msec]",
								LabelFormatY = "F2",
								LabelFormatX = "F0",
							};
			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 11;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 11;

			return gInfo;
		}
		/// <summary>
		/// Reuses the SEM range, so the spectrum graph spans ±20 or ±35 like the SEM graph.
		/// </summary>
		private GraphInfo _GetFreqDGraphInfo()
		{
			double StopX = _GetSemGraphRange();
			var gInfo = new GraphInfo
							{
								StartY = -120,
								StopY = 30,
								StartX = StopX * -1,
								StopX = StopX,
								LabelY = "[dBm]",
								LabelX = "Frequency[MHz]",
								LabelFormatY = "F2",
								LabelFormatX = "F3"
							};
			gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
			gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

			return gInfo;
		}

		private int _GetCbwToSubCarrier(string cbw)
		{
			int subCarrier;
			if (cbw.ToUpper() == "10MHZ")
			{
				subCarrier = 600;
			}
			else if (cbw.ToUpper() == "20MHZ")
			{
				subCarrier = 1200;
			}
			else
			{
				subCarrier = 0;
			}
			return subCarrier;
		}

		#endregion Graph

		#region Save/Load settings base functions

		/// <summary>
		/// The base LoadSettings supplies the file name and Ltev2xSettings.Load applies it to this
		/// panel.
		/// </summary>
		public override void ClickLoadSettings()
		{
			LoadSettings(filename => Ltev2xSettings.Load(filename, this));
		}

		public override void ClickSaveSettings()
		{
			// "Ltev2x Settings.xml" is passed as the default file name.
			SaveSettings(filename => Ltev2xSettings.Save(this, filename), "Ltev2x Settings.xml");
		}

		public override void ClickSaveAsSettings()
		{
			SaveAsSettings(filename => Ltev2xSettings.Save(this, filename), "Ltev2x Settings.xml");
		}
		#endregion Save/Load settings base functions


		public void SetSegUlRmcNumberOfRB(int rb)
		{
			SegUlRmc.NoOfRB = rb;
		}

		public void SetSegUlRmcStartingRB(int rb)
		{
			SegUlRmc.StartingRB = rb;
		}

		/// <summary>
		/// Derives both frequencies from the uplink channel alone: the uplink channel gives the
		/// band data and dl_ch, and dl_ch then gives the downlink frequency. For uplink channel
		/// 54540 both frequencies become 5855 + 0.1 × 0 = 5855; for 55239 they become 5855 + 69.9 =
		/// 5924.9.
		/// </summary>
		public void SetFreqUlAndDl()
		{
			//check RF1 band
			double f_low = 0;
			double N_ChOffset = 0;
			int Band = 0;
			double Freq = 0;
			double Freq2 = 0;
			int ch_tmp = 0;

			int dl_ch = 0;
			ch_tmp = SegUplinkFreqLevel.UlChannel;
			GetUlChToBandData(ch_tmp, out f_low, out N_ChOffset, out Band, out dl_ch);
			GetUlFreq(Band, ch_tmp, f_low, N_ChOffset, out Freq);
			SetUlFreq(Freq);
			GetDlChToBandData(dl_ch, out f_low, out N_ChOffset, out Band, out ch_tmp);
			GetDlFreq(Band, dl_ch, f_low, N_ChOffset, out Freq2);
			SetDlFreq(Freq2);
		}


		public void SetSegGenOpeBand(int ob) 
		{ 
			SegBand.OperationBand = ob; 
		}

		public void GetSegGenOpeBand(out int ob) 
		{ 
			ob = SegBand.OperationBand; 
		}


		public void SetSegGenChBandwidth(string ob)
		{
			SegBand.ChannelBandwidth.SelectItemByValue(ob);
		}

		public void GetSegGenChBandwidth(out string ob)
		{
			ob = SegBand.ChannelBandwidth.SelectedName();
		}


		public void SetSegDownlinkFreqLevelLevel(double ob) 
		{ 
			SegDownlinkFreqLevel.DlLevel = ob; 
		}

		public void GetSegDownlinkFreqLevelLevel(out double ob) 
		{ 
			ob = SegDownlinkFreqLevel.DlLevel; 
		}

		/// <summary>
		/// Linear channel raster: FLow plus 0.1 for each channel above ChOff; it always returns
		/// true.
		/// </summary>
		public bool GetUlFreq(int ob, int UlCh, double FLow, double ChOff, out double UlFreq)
		{
			bool bRval = true;
			UlFreq = FLow + 0.1 * (UlCh - ChOff);
			return bRval;
		}

		public void SetUlCh(int UlCh)
		{
			SegUplinkFreqLevel.UlChannel = UlCh;
		}

		public void SetUlFreq(double UlFreq)
		{
			SegUplinkFreqLevel.UlFrequency = UlFreq;
		}

		/// <summary>
		/// The same raster as GetUlFreq, applied to a downlink channel.
		/// </summary>
		public bool GetDlFreq(int ob, int DlCh, double FLow, double ChOff, out double DlFreq)
		{
			bool bRval = true;
			DlFreq = FLow + 0.1 * (DlCh - ChOff);
			return bRval;
		}

		public void SetDlCh(int DlCh)
		{
			SegDownlinkFreqLevel.DlChannel = DlCh;
		}

		public void SetDlFreq(double DlFreq)
		{
			SegDownlinkFreqLevel.DlFrequency = DlFreq;
		}

        public void SetVsgFrequency(double ChFreq)
        {
            Ltev2xSettings.SetVsgFreq(this, ChFreq);
        }

        /// <summary>
        /// ApplySettings calls this after a normal return; it recolors the port segment chosen by
        /// MODEL_NUMBER, then the settings and graph segments listed.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            }
            SegBand.SetPropertyStateColor();
            SegUplinkFreqLevel.SetPropertyStateColor();
            SegDownlinkFreqLevel.SetPropertyStateColor();
            SegSignal.SetPropertyStateColor();
            SegUlRmc.SetPropertyStateColor();
            SegTxMeasurement.SetPropertyStateColor();
            SegTrigger.SetPropertyStateColor();
            SegArbLtev2x.SetPropertyStateColor();
            SegMeasurement.SetPropertyStateColor();
            SegGraphModulationAnalysis.SetPropertyStateColor();
            SegGraphSpectrum.SetPropertyStateColor();
        }
		
        /// <summary>
        /// ApplySettings calls this before sending settings. It resets the port segment chosen by
        /// MODEL_NUMBER, then the listed segments in order; an exception from any one stops the
        /// remaining resets and is caught here.
        /// </summary>
        public override void InitPropertyState()
        {
            try
            {
                if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
                {
                    SegPort00.InitPropertyState();
                }
                else if (MODEL_NUMBER == "MU887002A")
                {
                    SegPort.InitPropertyState();
                }
                SegTxMeasurement.InitPropertyState();
                SegUplinkFreqLevel.InitPropertyState();
                SegDownlinkFreqLevel.InitPropertyState();
                SegSignal.InitPropertyState();
                SegUlRmc.InitPropertyState();
                SegTrigger.InitPropertyState();
                SegArbLtev2x.InitPropertyState();
                SegMeasurement.InitPropertyState();
                SegGraphModulationAnalysis.InitPropertyState();
                SegGraphSpectrum.InitPropertyState();
            }
            catch (Exception)
            {
                bool b = false;
            }
        }

        /// <summary>
        /// Hands the same action to both the VSG and the ARB segments.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            SegVsg.SetDisableButtonsAction(action);
            SegArbLtev2x.SetDisableButtonsAction(action);
        }
    }
}
