/*
 * Builds the Category M measurement panel. It sets up the instrument application, fills the
 * setting segments' choice lists, adds the segments and result sections to the panel, then reads
 * measurement results and graph traces through VisaCatM and shows them. The constructor fixes the
 * start-up order. The model number read from the instrument decides which port segment is used,
 * and the graph selections cached by _ReadGraphParameter feed every later graph draw.
 * ApplySettings sends the panel's settings and refreshes that cache; DrawGraphAndFundametal
 * rebuilds the enabled result sections, fills them and redraws the graphs. Table methods convert
 * between UL channel, DL channel, band and frequency, and rescale levels by channel bandwidth.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
	using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;
	
	/// <summary>
	/// Keeps every segment, graph and result object in fields, so the setup, apply, draw and
	/// settings-file paths all work on the same instances.
	/// </summary>
	public class PanelCatM : BasePanel
	{
		/// <summary>
		/// TOTAL パラメータ
		/// </summary>
		private const string TOTAL_PARAM = "";
		/// <summary>アップリンクとアップリンクレベルのセグメントスタックパネル情報</summary>
		public SegmentUplinkFreqLevel SegUplinkFreqLevel;
		/// <summary>ダウンリンクとダウンリンクレベルのセグメントスタックパネル情報</summary>
		public SegmentDownlinkFreqLevel SegDownlinkFreqLevel;
		/// <summary>送信測定のセグメントスタックパネル情報</summary>
		public SegmentTxMeasurement SegTxMeasurement;
		/// <summary>シグナルのセグメントスタックパネル情報</summary>
		public SegmentSignal SegSignal;
		/// <summary>ULRMCのセグメントスタックパネル情報</summary>
		public SegmentUlRmc SegUlRmc;
		/// <summary>動作バンド/帯域幅のセグメントスタックパネル情報</summary>
		public SegmentBandBandwidth SegBand;
		/// <summary>ポートパネル情報（2ch、衛星機）</summary>
		public SegmentPort SegPort = new SegmentPort();
		/// <summary>ポートパネル情報（1ch、通常機）</summary>
		public SegmentPort00 SegPort00 = new SegmentPort00();
		/// <summary>
		/// SegMeasurement's On/Off selectors decide which result sections _DrawFundamentals fills
		/// after the first draw.
		/// </summary>
		public SegmentBaseStationIdentity SegBaseStationIdentity = new SegmentBaseStationIdentity();
		public SegmentTrigger SegTrigger = new SegmentTrigger();
		public SegmentMeasurement SegMeasurement = new SegmentMeasurement();
		
		/// <summary>EVMグラフ用パラメータ</summary>
		private BaseCellularGraph _GraphEvm;
		/// <summary>Phase Errorグラフ用パラメータ</summary>
		private BaseCellularGraph _GraphPhaseError;
		/// <summary>Magnitude Errorグラフ用パラメータ</summary>
		private BaseCellularGraph _GraphMagnitudeError;
		/// <summary>IQコンステレーショングラフ用パラメータ</summary>
		private GraphScatter _GraphIq;
		/// <summary>In-band Emissionsグラフ用パラメータ</summary>
		private BaseCellularGraph _GraphInBandEmissions;
		/// <summary>Spectrum Flatnessグラフ用パラメータ</summary>
		private BaseCellularGraph _GraphSpectrumFlatness;
		/// <summary>SEMグラフ用パラメータ</summary>
		private BaseCellularGraph _GraphSem;
		/// <summary>OBWグラフ用パラメータ</summary>
		private BaseCellularGraph _GraphObw;
		/// <summary>
		/// Graph segments that hold the graph objects built in _InitGraphs. Their combo boxes are
		/// filled in _InitPanel and read by _ReadGraphParameter and the GraphInfo getters.
		/// </summary>
		public SegmentGraphModulationAnalysis SegGraphModulationAnalysis = new SegmentGraphModulationAnalysis();
		public SegmentGraphSpectrum SegGraphSpectrum = new SegmentGraphSpectrum();
		public SegmentGraphIQConstellation SegGraphIQConstellation = new SegmentGraphIQConstellation();
		public SegmentGraphInBandEmissions SegGraphInBandEmissions = new SegmentGraphInBandEmissions();
		public Ltev2x.SegmentGraphSpectrumFlatness SegGraphSpectrumFlatness = new Ltev2x.SegmentGraphSpectrumFlatness();		
		/// <summary>
		/// Set to false at the start of _InitSegments and to true on its last line, so it is true
		/// only after every segment has been added and loaded.
		/// </summary>
		public bool FlgRendo;
		#region 変更検出
		/// <summary> 動作バンドチェンジフラグ </summary>
		public bool isBandChanged;
		/// <summary> Uplink Channel チェンジフラグ </summary>
		public bool isUlChannelChanged;
		/// <summary> Downlink Channel チェンジフラグ </summary>
		public bool isDlChannelChanged;
		/// <summary> 帯域幅チェンジフラグ </summary>
		public bool isBandwidthChanged;						
		/// <summary> Power[dBm] チェンジフラグ </summary>
		public bool isDlLevelChanged;
		/// <summary> Power[dBm/SC] チェンジフラグ </summary>		
		public bool isDlLevelNbChanged;
		/// <summary> Channel Bandwidth チェンジフラグ </summary>		
		public bool isNoOfRBChanged;
		#endregion
		/// <summary> SG-NB-IoT Setting 画面の初期化を実施</summary>
		public bool InstRendo;
		/// <summary>
		/// Both segments receive the button-disable action in SetDisableButtonsAction, but only
		/// SegArbCatM is added to the panel and loaded in _InitSegments.
		/// </summary>
		public SegmentArbCatM SegArbCatM = new SegmentArbCatM();
		public SegmentVsgAWGN SegVsg = new SegmentVsgAWGN();
		#region 測定結果
		/// <summary>Status 測定結果</summary>
		private MeasurementResultStatus _CatM1MeasurementResultStatus = new MeasurementResultStatus("Measurement Status");
		/// <summary> Power Measurement の測定結果：Tx Power</summary>
		private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power [dBm]", "{0:F2}");
		/// <summary> Power Measurement の測定結果：Channel Power</summary>
		private FundamentalResult _FdmtlPm_ChannelPower = new FundamentalResult("Channel Power [dBm]", "{0:F2}");

		/// <summary> Modulation Analysis の測定結果：Carrier Frequency</summary>
		private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency [MHz]", "{0:F6}");
		/// <summary> Modulation Analysis の測定結果：Carrier Frequency Error Hz</summary>
		private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error [Hz]", "{0:F1}");
		/// <summary> Modulation Analysis の測定結果：Carrier Frequency Error ppm</summary>
		private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error [ppm]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：EVM</summary>
		private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM [%]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：Reference Signal EVM</summary>
		private FundamentalResult _FdmtlMa_ReferenceSignalEVM = new FundamentalResult("Reference Signal EVM [%]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：Peak Vector Error [%]</summary>
		private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak EVM [%]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：Phase Error</summary>
		private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error [deg.]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：Magnitude Error</summary>
		private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error [%]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：Rho</summary>
		private FundamentalResult _FdmtlMa_Rho = new FundamentalResult("Rho", "{0:F5}");
		/// <summary> Modulation Analysis の測定結果：Carrier Leakage</summary>
		private FundamentalResult _FdmtlMa_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：IQ Imbalance [%]</summary>
		private FundamentalResult _FdmtlMa_IQImbalanceParcent = new FundamentalResult("IQ Imbalance [%]", "{0:F2}");
		/// <summary> Modulation Analysis の測定結果：IQ Imbalance [dB]</summary>
		private FundamentalResult _FdmtlMa_IQImbalanceDb = new FundamentalResult("IQ Imbalance [dB]", "{0:F2}");
		
		/// <summary> In-Band Emissions の測定結果：Judgement</summary>
		private FundamentalResult _FdmtlIme_Judgement = new FundamentalResult("Judgment", "{0:F2}");
		/// <summary> In-Band Emissions の測定結果：General[dB]</summary>
		private FundamentalResult _FdmtlIme_General = new FundamentalResult("General [dB]", "{0:F2}");
		/// <summary> In-Band Emissions の測定結果：IQ Image[dB]</summary>
		private FundamentalResult _FdmtlIme_IQImage = new FundamentalResult("IQ Image [dB]", "{0:F2}");
		/// <summary> In-Band Emissions の測定結果：Carrier Leakage[dBc]</summary>
		private FundamentalResult _FdmtlIme_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
		/// <summary> In-Band Emissions の測定結果：Limit Worst General[dB]</summary>
		private FundamentalResult _FdmtlIme_LimitWorstGeneral = new FundamentalResult("Limit Worst General [dB]", "{0:F1}");
		/// <summary> In-Band Emissions の測定結果：Limit Worst IQ Image[dB]</summary>
		private FundamentalResult _FdmtlIme_LimitWorstIqImage = new FundamentalResult("Limit Worst IQ Image [dB]", "{0:F1}");
		/// <summary> In-Band Emissions の測定結果：Limit Worst CarrierLeakage[dBc]</summary>
		private FundamentalResult _FdmtlIme_LimitWorstCarrierLeakage = new FundamentalResult("Limit Worst Carrier Leakage [dBc]", "{0:F1}");
		/// <summary> In-Band Emissions の測定結果：Margin[dB]</summary>
		private FundamentalResult _FdmtlIme_Margin = new FundamentalResult("In-Band Emissions Margin [dB]", "{0:F2}");

		/// <summary> Spectrum Flatness の測定結果：Judgement</summary>
		private FundamentalResult _FdmtlSf_Judgement = new FundamentalResult("Judgment", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  R1+[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1P = new FundamentalResult(">= 3MHz R1+ [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  R1-[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1M = new FundamentalResult(">= 3MHz R1- [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  Worst[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzWorst = new FundamentalResult(">= 3MHz Worst [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  R2+[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2P = new FundamentalResult("< 3MHz R2+ [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  R2-[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2M = new FundamentalResult("< 3MHz R2- [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  Worst[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzLtWorst = new FundamentalResult("< 3MHz Worst [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  RP1[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP1 = new FundamentalResult(">= 3MHz RP1 [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness 3MHz  RP2[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP2 = new FundamentalResult("< 3MHz RP2 [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness RP12[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatnessRP12 = new FundamentalResult("RP12 [dB]", "{0:F2}");
		/// <summary> Spectrum Flatness の測定結果：SpectrumFlatness RP21[dB]</summary>
		private FundamentalResult _FdmtlSf_SpectrumFlatnessRP21 = new FundamentalResult("RP21 [dB]", "{0:F2}");
		
		/// <summary> ACLR の測定結果</summary>
		private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_LOW = new FundamentalResult("E-UTRA ACLR LOW [dB]", "{0:F2}");
		/// <summary> ACLR の測定結果</summary>
		private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_UP = new FundamentalResult("E-UTRA ACLR UP [dB]", "{0:F2}");
		/// <summary> ACLR の測定結果</summary>
		private FundamentalResult _FdmtlAcp_UTRA_ACLR2_LOW = new FundamentalResult("UTRA ACLR2 LOW [dB]", "{0:F2}");
		/// <summary> ACLR の測定結果</summary>
		private FundamentalResult _FdmtlAcp_UTRA_ACLR1_LOW = new FundamentalResult("UTRA ACLR1 LOW [dB]", "{0:F2}");
		/// <summary> ACLR の測定結果</summary>
		private FundamentalResult _FdmtlAcp_UTRA_ACLR1_UP = new FundamentalResult("UTRA ACLR1 UP [dB]", "{0:F2}");
		/// <summary> ACLR の測定結果</summary>
		private FundamentalResult _FdmtlAcp_UTRA_ACLR2_UP = new FundamentalResult("UTRA ACLR2 UP [dB]", "{0:F2}");
		
		/// <summary> OBW の測定結果</summary>
		private ObwResult _FdmtlObw_OccupiedBandwidth = new ObwResult("Occupied Bandwidth");
		
		/// <summary> SEM Judgeの測定結果</summary>
		private FundamentalResult _FdmtlSem_Judgement = new FundamentalResult("Judgement", "{0:F2}");
		/// <summary> SEM の測定結果</summary>
		private List<SpectrumEmissionMaskResult> _CatM1SpectrumEmissionMaskResult = new List<SpectrumEmissionMaskResult>();
		/// <summary> SEM Detail の測定結果</summary>
		private List<SpectrumEmissionMaskResult> _CatM1SpectrumEmissionMaskDetailResult = new List<SpectrumEmissionMaskResult>();		
		#endregion
		#region モデル番号(MsOC etc.)
		/// <summary>
		/// Filled from VisaCatM.GetModelNumber once the application is set up. Its value chooses
		/// SegPort00 or SegPort in LoadPortSetting, _InitSegments, SetPropertyStateColor and
		/// InitPropertyState; for any other value, no port segment is used.
		/// </summary>
		public string MODEL_NUMBER = "";
		#endregion モデル番号(MsOC etc.)
		/// <summary>
		/// Builds the panel in a fixed order: create segments that need this panel, set up the
		/// instrument application and read the model number, fill the choice lists, add and load
		/// the segments, cache the graph selections, build the graphs and result sections, then do
		/// a first full draw.
		/// </summary>
		public PanelCatM() : base("Category M")
		{
			//Prepare for Applet
			AppletViewer.IsApplet = true;
			// These six segments are constructed here with a reference to the panel, not at their
			// field declarations. _InitPanel assigns their combo boxes, so they must exist before
			// it runs.
			SegTxMeasurement = new SegmentTxMeasurement(this);
			SegUplinkFreqLevel = new SegmentUplinkFreqLevel(this);
			SegDownlinkFreqLevel = new SegmentDownlinkFreqLevel(this);
			SegUlRmc = new SegmentUlRmc(this);
			SegSignal = new SegmentSignal(this);
			SegBand = new SegmentBandBandwidth(this);

			// The return value is not used here. When setup fails, MODEL_NUMBER stays at its
			// initial value and neither port segment is added later.
			InitialAppication();
			// Must run before _InitSegments and _ReadGraphParameter, because it creates and fills
			// the combo boxes they load and read. Its first step, LoadPortSetting, needs the
			// MODEL_NUMBER that was set just above.
			_InitPanel();
			//設定画面部品初期化

			_InitSegments();
			//下記２メソッドは配置を変えると測定グラフ、Fundametalsが描かれない事象がある
			_ReadGraphParameter();
			//グラフ
			_InitGraphs();
			//Fundametals
			_InitFundamentals();
			// Passing true draws every result section whatever SegMeasurement's On/Off choices
			// are, so the first view has all sections built.
			_DrawFundamentals(true);
			// Needs the graph objects from _InitGraphs and the selections cached by
			// _ReadGraphParameter, so it must come after both.
			_DrawGraphs();
		}
		/// <summary>
		/// Sets up the instrument application. Only when that succeeds does it read the model
		/// number into MODEL_NUMBER. Returns the setup result.
		/// </summary>
		private bool InitialAppication()
		{
			bool bRet = true;
			bRet = VisaCatM.InitialApplication(VisaSrcName, "Cellular", "CatM");
			if (!bRet)
			{
				return bRet;
			}
			this.MODEL_NUMBER = VisaCatM.GetModelNumber();
			return bRet;
		}
		/// <summary>Generic MTxOCパネルの初期化</summary>
		private void _InitPanel()
		{
			//接続機器から値を取得し、ポート設定に反映する
			this.LoadPortSetting();
			#region 動作バンド/帯域幅
			/// <summary> チャネル帯域幅</summary>
			string[] list_ch_bw =
			{
				"1.4MHz", "3MHz", "5MHz", "10MHz", "15MHz", "20MHz"
			};
			// Each combo box is created with its label and a null second argument, then filled
			// from the local array in array order. The rest of this method repeats the pattern for
			// the other segments.
			SegBand.ChannelBandwidth = Ar2ComboBox.Create("Channel Bandwidth", null);
			SegBand.ChannelBandwidth.Fill(list_ch_bw);
			
			/// <summary> 回路構成</summary>
			string[] list_frame_structure =
			{
				"FDD"
			};
			SegBand.FrameStructure = Ar2ComboBox.Create("Frame Structure", null);
			SegBand.FrameStructure.Fill(list_frame_structure);
			
			/// <summary> 通信方式 </summary>
			string[] list_duplex_mode =
			{
				"Half Duplex"
			};
			SegBand.DuplexMode = Ar2ComboBox.Create("Duplex Mode", null);
			SegBand.DuplexMode.Fill(list_duplex_mode);
			#endregion 動作バンド/帯域幅
			#region シグナル
			/// <summary> Transport channel モード </summary>
			string[] list_channel_coding =
			{
				"RMC"
			};
			SegSignal.ChannelCoding = Ar2ComboBox.Create("Channel Coding", null);
			SegSignal.ChannelCoding.Fill(list_channel_coding);

			/// <summary> UL RMCコンフィグレーション </summary>
			string[] list_rmc_config =
			{
				"PUSCH", "PUCCH"
			};
			SegSignal.RmcConfig = Ar2ComboBox.Create("RMC Configuration", null);
			SegSignal.RmcConfig.Fill(list_rmc_config);
			
			// Thirty-two choices, NS_01 to NS_32, written out in rows of eight.
			string[] list_additional_spurious_items =
			{
				"NS_01","NS_02","NS_03","NS_04","NS_05","NS_06","NS_07","NS_08",
				"NS_09","NS_10","NS_11","NS_12","NS_13","NS_14","NS_15","NS_16",
				"NS_17","NS_18","NS_19","NS_20","NS_21","NS_22","NS_23","NS_24",
				"NS_25","NS_26","NS_27","NS_28","NS_29","NS_30","NS_31","NS_32"
			};
			SegSignal.UlAdditionalSpectrumEmission = Ar2ComboBox.Create("additionalSpectrumEmission", null);
			SegSignal.UlAdditionalSpectrumEmission.Fill(list_additional_spurious_items);
			#endregion
			#region ULRMC
			/// <summary> 変調方式 </summary>
			string[] list_ul_rmc_modulation =
			{
				"QPSK", "16QAM"
			};
			SegUlRmc.UlRmcModulation = Ar2ComboBox.Create("Modulation", null);
			SegUlRmc.UlRmcModulation.Fill(list_ul_rmc_modulation);			
			#endregion
			#region Tx測定			
			string[] list_cyclic_shift =
			{
				"On", "Off", "AUTO"
			};
			SegTxMeasurement.CyclicShift = Ar2ComboBox.Create("Cyclic Shift", null);
			SegTxMeasurement.CyclicShift.Fill(list_cyclic_shift);
			
			string[] list_carrier_leakage_freq =
			{
				"at Carrier Frequency", "at Narrow Band Center"
			};
			SegTxMeasurement.CarrierLeakFreq = Ar2ComboBox.Create("Carrier Leakage Freq.", null);
			SegTxMeasurement.CarrierLeakFreq.Fill(list_carrier_leakage_freq);

			#endregion
			#region トリガ
			string[] source_list =
			{
				"Rise Config", "Frame"
			};
			SegTrigger.TriggerSource = Ar2ComboBox.Create("Source", null);
			SegTrigger.TriggerSource.Fill(source_list);
			#endregion トリガ
			
			#region GraphModulationAnalysis
			/// <summary> グラフタイプ </summary>
			string[] mod_ana_graph_type_list =
			{
				"AVG", "MAX"
			};
			SegGraphModulationAnalysis.GraphType = Ar2ComboBox.Create("Graph Type", null);
			SegGraphModulationAnalysis.GraphType.Fill(mod_ana_graph_type_list);

			/// <summary> Symbol Pos. </summary>
			string[] list_symbol_pos =
			{
				"0", "1", "2", "3", "4", "5", "6"
			};
			
			// Symbol positions 0 to 6. _ReadGraphParameter turns the selected name into an int,
			// and that one value drives the EVM, phase-error, magnitude-error and IQ graphs.
			SegGraphModulationAnalysis.SymbolPos = Ar2ComboBox.Create("Symbol Pos.", null);
			SegGraphModulationAnalysis.SymbolPos.Fill(list_symbol_pos);

			/// <summary> Scale </summary>
			string[] lis_scale =
			{
				"10", "20", "50"
			};
			// The selected scale sets the Y range in the EVM, phase-error and magnitude-error
			// GraphInfo getters. For example, "20" gives 0..20 for EVM and -20..20 for the other
			// two.
			SegGraphModulationAnalysis.Scale = Ar2ComboBox.Create("Scale", null);
			SegGraphModulationAnalysis.Scale.Fill(lis_scale);	
			#endregion
			#region GraphIQConstellation			
			/// <summary> Symbol Pos. </summary>
			string[] iq_list_symbol_pos =
			{
				"0", "1", "2", "3", "4", "5", "6"
			};
			SegGraphIQConstellation.SymbolPos = Ar2ComboBox.Create("Symbol Pos.", null);
			SegGraphIQConstellation.SymbolPos.Fill(iq_list_symbol_pos);
			#endregion
			#region GraphInBandEmissions
			/// <summary> グラフタイプ </summary>
			string[] ibe_graph_type_list =
			{
				"AVG", "MAX"
			};
			SegGraphInBandEmissions.GraphType = Ar2ComboBox.Create("Graph Type", null);
			SegGraphInBandEmissions.GraphType.Fill(ibe_graph_type_list);

			/// <summary> Scale </summary>
			string[] ibe_lis_scale =
			{
				"50", "100"
			};
			// In _GetIbEmmGraphInfo, "50" maps to a Y range of -45..5 and "100" to -90..10.
			SegGraphInBandEmissions.Scale = Ar2ComboBox.Create("Scale", null);
			SegGraphInBandEmissions.Scale.Fill(ibe_lis_scale);

			/// <summary> Unit </summary>
			string[] lis_unit =
			{
				"dB", "dBc"
			};
			// The chosen unit is cached in _SelectedUnit. It becomes the in-band emissions graph's
			// Y label and is also passed when fetching that graph's data.
			SegGraphInBandEmissions.Unit = Ar2ComboBox.Create("Unit", null);
			SegGraphInBandEmissions.Unit.Fill(lis_unit);
			#endregion
			#region GraphSpectrumFlatness
			/// <summary> グラフタイプ </summary>
			string[] graph_spectrum_type_list =
			{
				"AVG", "MAX", "MIN"
			};
			SegGraphSpectrumFlatness.GraphType = Ar2ComboBox.Create("Graph Type", null);
			SegGraphSpectrumFlatness.GraphType.Fill(graph_spectrum_type_list);

			/// <summary> Scale </summary>
			string[] spectrum_lis_scale =
			{
				"5", "10"
			};
			// "5" or "10" gives a symmetric Y range of -5..5 or -10..10 in
			// _GetSpectrumFlatnessGraphInfo.
			SegGraphSpectrumFlatness.Scale = Ar2ComboBox.Create("Scale", null);
			SegGraphSpectrumFlatness.Scale.Fill(spectrum_lis_scale);
			#endregion
		}
		#region アップロード＆オープン対応
		/// <summary>
		/// Queries the port count, RF port number and port map only for the three listed model
		/// numbers. Only for the third is the map then written into SegPort's output-port form.
		/// </summary>
		private void LoadPortSetting()
		{
			int portcount = 0;
			int rfportnumber = 0;
			string rfportmap = "";

			if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
			{
				VisaCatM.GetPort(out portcount, out rfportnumber, out rfportmap);
			}
			else if (this.MODEL_NUMBER == "MU887002A")
			{
				VisaCatM.GetPort(out portcount, out rfportnumber, out rfportmap);
				// The map gets a leading comma before being passed by reference to Set_OutputPort.
				string map = "," + rfportmap;
				this.SegPort.OutputPortForm.Set_OutputPort(ref map);
			}
		}
		#endregion
		#region Ch To Band変換
		/// <summary>UL ChからBandの情報を取得</summary>
		/// <param name="Ch">UL CH番号</param>
		/// <param name="f_low">UL 最低周波数</param>
		/// <param name="N_ChOffset">UL CHオフセット値</param>
		/// <param name="Band">番組バンド</param>
		/// <param name="dl_ch">対応するDl CH</param>
		public bool GetUlChToBandData(int ch, out double f_low, out double N_ChOffset, out int Band, out int dl_ch) 
		{
			// Maps an uplink channel to its band's lowest uplink frequency in MHz, the band's
			// channel offset, the band number and the paired downlink channel. It tests half-open
			// ranges [start, end) in ascending order, and the first match wins. For example, ch
			// 19500 falls in [19200, 19950): f_low 1710.0, offset 19200, band 3, dl_ch 19500 -
			// 18000 = 1500.
			bool bRet = true;

			// The DL pairing offset depends on the group. It is 18000 for bands 1 to 28 and 17890
			// for bands 30 and 31. There is none for bands 33 to 48 and 250 to 255, where dl_ch
			// equals ch. Bands 65 to 85 use band-specific offsets of 65536, 65136, 64636, 64536
			// and 63636. Channels in gaps between ranges, such as 22950 to 23009 or 23380 to
			// 23729, match nothing and reach the final else.
			if (ch >= 18000 && ch < 18600)
			{ f_low = 1920.0; N_ChOffset = 18000; Band = 1;dl_ch = ch - 18000;}
			else if (ch >= 18600 && ch < 19200)
			{ f_low = 1850.0; N_ChOffset = 18600; Band = 2;dl_ch = ch - 18000;}
			else if (ch >= 19200 && ch < 19950)
			{ f_low = 1710.0; N_ChOffset = 19200; Band = 3;dl_ch = ch - 18000;}
			else if (ch >= 19950 && ch < 20400)
			{ f_low = 1710.0; N_ChOffset = 19950; Band = 4;dl_ch = ch - 18000;}
			else if (ch >= 20400 && ch < 20650)
			{ f_low = 824.0; N_ChOffset = 20400; Band = 5;dl_ch = ch - 18000;}
			else if (ch >= 20650 && ch < 20750)
			{ f_low = 830.0; N_ChOffset = 20650; Band = 6;dl_ch = ch - 18000;}
			else if (ch >= 20750 && ch < 21450)
			{ f_low = 2500.0; N_ChOffset = 20750; Band = 7;dl_ch = ch - 18000;}
			else if (ch >= 21450 && ch < 21800)
			{ f_low = 880.0; N_ChOffset = 21450; Band = 8;dl_ch = ch - 18000;}
			else if (ch >= 21800 && ch < 22150)
			{ f_low = 1749.9; N_ChOffset = 21800; Band = 9;dl_ch = ch - 18000;}
			else if (ch >= 22150 && ch < 22750)
			{ f_low = 1710.0; N_ChOffset = 22150; Band = 10;dl_ch = ch - 18000;}
			else if (ch >= 22750 && ch < 22950)
			{ f_low = 1427.9; N_ChOffset = 22750; Band = 11;dl_ch = ch - 18000;}
			else if (ch >= 23010 && ch < 23180)
			{ f_low = 699.0; N_ChOffset = 23010; Band = 12;dl_ch = ch - 18000;}
			else if (ch >= 23180 && ch < 23280)
			{ f_low = 777.0; N_ChOffset = 23180; Band = 13;dl_ch = ch - 18000;}
			else if (ch >= 23280 && ch < 23380)
			{ f_low = 788.0; N_ChOffset = 23280; Band = 14;dl_ch = ch - 18000;}
			else if (ch >= 23730 && ch < 23850)
			{ f_low = 704.0; N_ChOffset = 23730; Band = 17;dl_ch = ch - 18000;}
			else if (ch >= 23850 && ch < 24000)
			{ f_low = 815.0; N_ChOffset = 23850; Band = 18;dl_ch = ch - 18000;}
			else if (ch >= 24000 && ch < 24150)
			{ f_low = 830.0; N_ChOffset = 24000; Band = 19;dl_ch = ch - 18000;}
			else if (ch >= 24150 && ch < 24450)
			{ f_low = 832.0; N_ChOffset = 24150; Band = 20;dl_ch = ch - 18000;}
			else if (ch >= 24450 && ch < 24600)
			{ f_low = 1447.9; N_ChOffset = 24450; Band = 21;dl_ch = ch - 18000;}
			else if (ch >= 24600 && ch < 25400)
			{ f_low = 3410.0; N_ChOffset = 24600; Band = 22;dl_ch = ch - 18000;}
			else if (ch >= 25500 && ch < 25700)
			{ f_low = 2000.0; N_ChOffset = 25500; Band = 23;dl_ch = ch - 18000;}
			else if (ch >= 25700 && ch < 26040)
			{ f_low = 1626.5; N_ChOffset = 25700; Band = 24;dl_ch = ch - 18000;}
			else if (ch >= 26040 && ch < 26690)
			{ f_low = 1850.0; N_ChOffset = 26040; Band = 25;dl_ch = ch - 18000;}
			else if (ch >= 26690 && ch < 27040)
			{ f_low = 814.0; N_ChOffset = 26690; Band = 26;dl_ch = ch - 18000;}
			else if (ch >= 27040 && ch < 27210)
			{ f_low = 807.0; N_ChOffset = 27040; Band = 27;dl_ch = ch - 18000;}
			else if (ch >= 27210 && ch < 27660)
			{ f_low = 703.0; N_ChOffset = 27210; Band = 28;dl_ch = ch - 18000;}
			else if (ch >= 27660 && ch < 27760)
			{ f_low = 2305.0; N_ChOffset = 27660; Band = 30;dl_ch = ch - 17890;}
			else if (ch >= 27760 && ch < 27810)
			{ f_low = 452.5; N_ChOffset = 27760; Band = 31;dl_ch = ch - 17890;}
			else if (ch >= 36000 && ch < 36200)
			{ f_low = 1900.0; N_ChOffset = 36000; Band = 33;dl_ch = ch;}
			else if (ch >= 36200 && ch < 36350)
			{ f_low = 2010.0; N_ChOffset = 36200; Band = 34;dl_ch = ch;}
			else if (ch >= 36350 && ch < 36950)
			{ f_low = 1850.0; N_ChOffset = 36350; Band = 35;dl_ch = ch;}
			else if (ch >= 36950 && ch < 37550)
			{ f_low = 1930.0; N_ChOffset = 36950; Band = 36;dl_ch = ch;}
			else if (ch >= 37550 && ch < 37750)
			{ f_low = 1910.0; N_ChOffset = 37550; Band = 37;dl_ch = ch;}
			else if (ch >= 37750 && ch < 38250)
			{ f_low = 2570.0; N_ChOffset = 37750; Band = 38;dl_ch = ch;}
			else if (ch >= 38250 && ch < 38650)
			{ f_low = 1880.0; N_ChOffset = 38250; Band = 39;dl_ch = ch;}
			else if (ch >= 38650 && ch < 39650)
			{ f_low = 2300.0; N_ChOffset = 38650; Band = 40;dl_ch = ch;}
			else if (ch >= 39650 && ch < 41590)
			{ f_low = 2496.0; N_ChOffset = 39650; Band = 41;dl_ch = ch;}
			else if (ch >= 41590 && ch < 43590)
			{ f_low = 3400.0; N_ChOffset = 41590; Band = 42;dl_ch = ch;}
			else if (ch >= 43590 && ch < 45590)
			{ f_low = 3600.0; N_ChOffset = 43590; Band = 43;dl_ch = ch;}
			else if (ch >= 45590 && ch < 46590)
			{ f_low = 703.0; N_ChOffset = 45590; Band = 44;dl_ch = ch;}
			else if (ch >= 46590 && ch < 46790)
			{ f_low = 1447.0; N_ChOffset = 46590; Band = 45;dl_ch = ch;}
			else if (ch >= 46790 && ch < 54540)
			{ f_low = 5150.0; N_ChOffset = 46790; Band = 46;dl_ch = ch;}
			else if (ch >= 54540 && ch < 55240)
			{ f_low = 5855.0; N_ChOffset = 54540; Band = 47;dl_ch = ch;}
			else if (ch >= 55240 && ch < 56740)
			{ f_low = 3550.0; N_ChOffset = 55240; Band = 48;dl_ch = ch;}
			else if (ch >= 131072 && ch < 131972)
			{ f_low = 1920.0; N_ChOffset = 131072; Band = 65;dl_ch = ch - 65536;}
			else if (ch >= 131972 && ch < 132672)
			{ f_low = 1710.0; N_ChOffset = 131972; Band = 66;dl_ch = ch - 65536;}
			else if (ch >= 132672 && ch < 132972)
			{ f_low = 698.0; N_ChOffset = 132672; Band = 68;dl_ch = ch - 65136;}
			else if (ch >= 132972 && ch < 133122)
			{ f_low = 1695.0; N_ChOffset = 132972; Band = 70;dl_ch = ch - 64636;}
			else if (ch >= 133122 && ch < 133472)
			{ f_low = 663.0; N_ChOffset = 133122; Band = 71;dl_ch = ch - 64536;}
			else if (ch >= 134002 && ch < 134181)
			{ f_low = 698.0; N_ChOffset = 134002; Band = 85;dl_ch = ch - 63636;}
			else if (ch >= 253644 && ch < 255143)
			{ f_low = 3550.0; N_ChOffset = 253644; Band = 250;dl_ch = ch;}
			else if (ch >= 255144 && ch < 256143)
			{ f_low = 0.0; N_ChOffset = 255144; Band = 252;dl_ch = ch;}
			else if (ch >= 260894 && ch < 262143)
			{ f_low = 0.0; N_ChOffset = 260894; Band = 255;dl_ch = ch;}
			else
			{ f_low = -1; N_ChOffset = -1; Band = -1;dl_ch = -1;bRet = false;}

			// False comes only from the final else, where every output is -1. Callers need this
			// result before trusting the outputs.
			return bRet;
		}
		/// <summary>Dl ChからBandの情報を取得</summary>
		/// <param name="ch">DL CH番号</param>
		/// <param name="f_low">DL 最低周波数</param>
		/// <param name="N_ChOffset">DL CHオフセット値</param>
		/// <param name="Band">番組バンド</param>
		/// <param name="ul_ch">対応するdUL CH</param>
		public bool GetDlChToBandData(int ch, out double f_low, out double N_ChOffset, out int Band, out int ul_ch) 
		{
			// Reverse lookup from a downlink channel, again over ascending half-open ranges. ul_ch
			// is the paired uplink channel, or -1 for bands 29, 32, 67, 69, 252 and 255, which the
			// code gives no uplink pairing. For example, DL 1500 falls in [1200, 1950): f_low
			// 1805.0, offset 1200, band 3, ul_ch 19500.
			bool bRet = true;
			// For bands 66 and 70, only the lower part of the range pairs with an uplink channel:
			// band 66 when ch - 66436 < 700, band 70 when ch - 68336 < 150. For example, DL 67200
			// gives 764, so ul_ch is -1 while the method still returns true.
			if (ch >= 0 && ch < 600)
			{ f_low = 2110.0; N_ChOffset = 0; Band = 1;ul_ch = ch + 18000;}
			else if (ch >= 600 && ch < 1200)
			{ f_low = 1930.0; N_ChOffset = 600; Band = 2;ul_ch = ch + 18000;}
			else if (ch >= 1200 && ch < 1950)
			{ f_low = 1805.0; N_ChOffset = 1200; Band = 3;ul_ch = ch + 18000;}
			else if (ch >= 1950 && ch < 2400)
			{ f_low = 2110.0; N_ChOffset = 1950; Band = 4;ul_ch = ch + 18000;}
			else if (ch >= 2400 && ch < 2650)
			{ f_low = 869.0; N_ChOffset = 2400; Band = 5;ul_ch = ch + 18000;}
			else if (ch >= 2650 && ch < 2750)
			{ f_low = 875.0; N_ChOffset = 2650; Band = 6;ul_ch = ch + 18000;}
			else if (ch >= 2750 && ch < 3450)
			{ f_low = 2620.0; N_ChOffset = 2750; Band = 7;ul_ch = ch + 18000;}
			else if (ch >= 3450 && ch < 3800)
			{ f_low = 925.0; N_ChOffset = 3450; Band = 8;ul_ch = ch + 18000;}
			else if (ch >= 3800 && ch < 4150)
			{ f_low = 1844.9; N_ChOffset = 3800; Band = 9;ul_ch = ch + 18000;}
			else if (ch >= 4150 && ch < 4750)
			{ f_low = 2110.0; N_ChOffset = 4150; Band = 10;ul_ch = ch + 18000;}
			else if (ch >= 4750 && ch < 4950)
			{ f_low = 1475.9; N_ChOffset = 4750; Band = 11;ul_ch = ch + 18000;}
			else if (ch >= 5010 && ch < 5180)
			{ f_low = 729.0; N_ChOffset = 5010; Band = 12;ul_ch = ch + 18000;}
			else if (ch >= 5180 && ch < 5280)
			{ f_low = 746.0; N_ChOffset = 5180; Band = 13;ul_ch = ch + 18000;}
			else if (ch >= 5280 && ch < 5380)
			{ f_low = 758.0; N_ChOffset = 5280; Band = 14;ul_ch = ch + 18000;}
			else if (ch >= 5730 && ch < 5850)
			{ f_low = 734.0; N_ChOffset = 5730; Band = 17;ul_ch = ch + 18000;}
			else if (ch >= 5850 && ch < 6000)
			{ f_low = 860.0; N_ChOffset = 5850; Band = 18;ul_ch = ch + 18000;}
			else if (ch >= 6000 && ch < 6150)
			{ f_low = 875.0; N_ChOffset = 6000; Band = 19;ul_ch = ch + 18000;}
			else if (ch >= 6150 && ch < 6450)
			{ f_low = 791.0; N_ChOffset = 6150; Band = 20;ul_ch = ch + 18000;}
			else if (ch >= 6450 && ch < 6600)
			{ f_low = 1495.9; N_ChOffset = 6450; Band = 21;ul_ch = ch + 18000;}
			else if (ch >= 6600 && ch < 7400)
			{ f_low = 3510.0; N_ChOffset = 6600; Band = 22;ul_ch = ch + 18000;}
			else if (ch >= 7500 && ch < 7700)
			{ f_low = 2180.0; N_ChOffset = 7500; Band = 23;ul_ch = ch + 18000;}
			else if (ch >= 7700 && ch < 8040)
			{ f_low = 1525.0; N_ChOffset = 7700; Band = 24;ul_ch = ch + 18000;}
			else if (ch >= 8040 && ch < 8690)
			{ f_low = 1930.0; N_ChOffset = 8040; Band = 25;ul_ch = ch + 18000;}
			else if (ch >= 8690 && ch < 9040)
			{ f_low = 859.0; N_ChOffset = 8690; Band = 26;ul_ch = ch + 18000;}
			else if (ch >= 9040 && ch < 9210)
			{ f_low = 852.0; N_ChOffset = 9040; Band = 27;ul_ch = ch + 18000;}
			else if (ch >= 9210 && ch < 9660)
			{ f_low = 758.0; N_ChOffset = 9210; Band = 28;ul_ch = ch + 18000;}
			else if (ch >= 9660 && ch < 9770)
			{ f_low = 717.0; N_ChOffset = 9660; Band = 29;ul_ch = -1;}
			else if (ch >= 9770 && ch < 9870)
			{ f_low = 2350.0; N_ChOffset = 9770; Band = 30;ul_ch = ch + 17890;}
			else if (ch >= 9870 && ch < 9920)
			{ f_low = 462.5; N_ChOffset = 9870; Band = 31;ul_ch = ch + 17890;}
			else if (ch >= 9920 && ch < 10360)
			{ f_low = 1452.0; N_ChOffset = 9920; Band = 32;ul_ch = -1;}
			else if (ch >= 36000 && ch < 36200)
			{ f_low = 1900.0; N_ChOffset = 36000; Band = 33;ul_ch = ch;}
			else if (ch >= 36200 && ch < 36350)
			{ f_low = 2010.0; N_ChOffset = 36200; Band = 34;ul_ch = ch;}
			else if (ch >= 36350 && ch < 36950)
			{ f_low = 1850.0; N_ChOffset = 36350; Band = 35;ul_ch = ch;}
			else if (ch >= 36950 && ch < 37550)
			{ f_low = 1930.0; N_ChOffset = 36950; Band = 36;ul_ch = ch;}
			else if (ch >= 37550 && ch < 37750)
			{ f_low = 1910.0; N_ChOffset = 37550; Band = 37;ul_ch = ch;}
			else if (ch >= 37750 && ch < 38250)
			{ f_low = 2570.0; N_ChOffset = 37750; Band = 38;ul_ch = ch;}
			else if (ch >= 38250 && ch < 38650)
			{ f_low = 1880.0; N_ChOffset = 38250; Band = 39;ul_ch = ch;}
			else if (ch >= 38650 && ch < 39650)
			{ f_low = 2300.0; N_ChOffset = 38650; Band = 40;ul_ch = ch;}
			else if (ch >= 39650 && ch < 41590)
			{ f_low = 2496.0; N_ChOffset = 39650; Band = 41;ul_ch = ch;}
			else if (ch >= 41590 && ch < 43590)
			{ f_low = 3400.0; N_ChOffset = 41590; Band = 42;ul_ch = ch;}
			else if (ch >= 43590 && ch < 45590)
			{ f_low = 3600.0; N_ChOffset = 43590; Band = 43;ul_ch = ch;}
			else if (ch >= 45590 && ch < 46590)
			{ f_low = 703.0; N_ChOffset = 45590; Band = 44;ul_ch = ch;}
			else if (ch >= 46590 && ch < 46790)
			{ f_low = 1447.0; N_ChOffset = 46590; Band = 45;ul_ch = ch;}
			else if (ch >= 46790 && ch < 54540)
			{ f_low = 5150.0; N_ChOffset = 46790; Band = 46;ul_ch = ch;}
			else if (ch >= 54540 && ch < 55240)
			{ f_low = 5855.0; N_ChOffset = 54540; Band = 47;ul_ch = ch;}
			else if (ch >= 55240 && ch < 56740)
			{ f_low = 3550.0; N_ChOffset = 55240; Band = 48;ul_ch = ch;}
			else if (ch >= 65536 && ch < 66436)
			{ f_low = 2110.0; N_ChOffset = 65536; Band = 65;ul_ch = ch + 65536;}
			else if (ch >= 66436 && ch < 67336)
			{ f_low = 2110.0; N_ChOffset = 66436; Band = 66;if (ch - N_ChOffset < 700) {ul_ch = ch + 65536;} else {ul_ch = -1;}}
			else if (ch >= 67336 && ch < 67536)
			{ f_low = 738.0; N_ChOffset = 67336; Band = 67;ul_ch = -1;}
			else if (ch >= 67536 && ch < 67836)
			{ f_low = 753.0; N_ChOffset = 67536; Band = 68;ul_ch = ch + 65136;}
			else if (ch >= 67836 && ch < 68336)
			{ f_low = 2570.0; N_ChOffset = 67836; Band = 69;ul_ch = -1;}
			else if (ch >= 68336 && ch < 68586)
			{ f_low = 1995.0; N_ChOffset = 68336; Band = 70;if (ch - N_ChOffset < 150) {ul_ch = ch + 64636;} else {ul_ch = -1;}}
			else if (ch >= 68586 && ch < 68936)
			{ f_low = 617.0; N_ChOffset = 68586; Band = 71;ul_ch = ch + 64536;}
			else if (ch >= 70366 && ch < 70545)
			{ f_low = 728.0; N_ChOffset = 70366; Band = 85;ul_ch = ch + 63636;}
			else if (ch >= 253644 && ch < 255144)
			{ f_low = 3550.0; N_ChOffset = 253644; Band = 250;ul_ch = ch;}
			else if (ch >= 255144 && ch < 256144)
			{ f_low = 5150.0; N_ChOffset = 255144; Band = 252;ul_ch = -1;}
			else if (ch >= 260894 && ch < 262144)
			{ f_low = 5725.0; N_ChOffset = 260894; Band = 255;ul_ch = -1;}
			else
			{ f_low = -1; N_ChOffset = -1; Band = -1;ul_ch = -1;bRet = false;}

			// As in the uplink lookup, false comes only from the final else, with every output set
			// to -1.
			return bRet;
		}
		/// <summary>BandからUL/DL Channelへ変換</summary>
		public bool GetBandToDlUlChannel(int band, out int dl_ch, out int ul_ch, out int frame_structure)
		{
			// Returns a default DL/UL channel pair for a band. frame_structure is 0 for the
			// FDD-region bands and 65 to 85, and 1 for bands 33 to 48 and 250. For example, band 3
			// returns DL 1575, the midpoint of its DL range [1200, 1950), and UL 1575 + 18000 =
			// 19575. Bands with no uplink pairing return ul_ch -1, and band 0 returns DL 4980 with
			// no UL channel.
			bool bRet = true;

			#region FDD
			/// <summary>FDD動作時</summary>
			if (band == 1)
			{ dl_ch = 300; ul_ch = dl_ch + 18000; frame_structure = 0;}
			else if (band == 2)
			{ dl_ch = 900; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 3)
			{ dl_ch = 1575; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 4)
			{ dl_ch = 2175; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 5)
			{ dl_ch = 2525; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 6)
			{ dl_ch = 2700; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 7)
			{ dl_ch = 3100; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 8)
			{ dl_ch = 3625; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 9)
			{ dl_ch = 3975; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 10)
			{ dl_ch = 4450; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 11)
			{ dl_ch = 4850; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 12)
			{ dl_ch = 5095; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 13)
			{ dl_ch = 5230; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 14)
			{ dl_ch = 5330; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 17)
			{ dl_ch = 5790; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 18)
			{ dl_ch = 5925; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 19)
			{ dl_ch = 6075; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 20)
			{ dl_ch = 6300; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 21)
			{ dl_ch = 6525; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 22)
			{ dl_ch = 7000; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 23)
			{ dl_ch = 7600; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 24)
			{ dl_ch = 7870; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 25)
			{ dl_ch = 8365; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 26)
			{ dl_ch = 8865; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 27)
			{ dl_ch = 9125; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 28)
			{ dl_ch = 9435; ul_ch = dl_ch + 18000; frame_structure = 0; }
			else if (band == 29)
			{ dl_ch = 9715; ul_ch = -1; frame_structure = 0; }
			else if (band == 30)
			{ dl_ch = 9820; ul_ch = dl_ch + 17890; frame_structure = 0; }
			else if (band == 31)
			{ dl_ch = 9895; ul_ch = dl_ch + 17890; frame_structure = 0; }
			else if (band == 32)
			{ dl_ch = 10140; ul_ch = -1; frame_structure = 0; }
			#endregion FDD
			#region TDD
			/// <summary>TDD動作時</summary>
			else if (band == 33)
			{ dl_ch = 36100; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 34)
			{ dl_ch = 36275; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 35)
			{ dl_ch = 36650; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 36)
			{ dl_ch = 37250; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 37)
			{ dl_ch = 37650; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 38)
			{ dl_ch = 38000; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 39)
			{ dl_ch = 38450; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 40)
			{ dl_ch = 39150; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 41)
			{ dl_ch = 40620; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 42)
			{ dl_ch = 42590; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 43)
			{ dl_ch = 44590; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 44)
			{ dl_ch = 46090; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 45)
			{ dl_ch = 46690; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 46)
			{ dl_ch = 50665; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 47)
			{ dl_ch = 54890; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 48)
			{ dl_ch = 55640; ul_ch = dl_ch; frame_structure = 1; }
			#endregion TDD
			#region その他
			/// <summary>その他動作時</summary>
			else if (band == 65)
			{ dl_ch = 65986; ul_ch = dl_ch + 65536; frame_structure = 0;}
			else if (band == 66)
			{ dl_ch = 66886; ul_ch = dl_ch + 65536;frame_structure = 0;}
			else if (band == 67)
			{ dl_ch = 67436; ul_ch = -1;frame_structure = 0; }
			else if (band == 68)
			{ dl_ch = 67686; ul_ch = dl_ch + 65136; frame_structure = 0;}
			else if (band == 69)
			{ dl_ch = 68086; ul_ch = -1;frame_structure = 0;}
			else if (band == 70)
			{ dl_ch = 68461; ul_ch = dl_ch + 64636; frame_structure = 0;}
			else if (band == 71)
			{ dl_ch = 68761; ul_ch = dl_ch + 64536;frame_structure = 0;}
			else if (band == 85)
			{ dl_ch = 70456; ul_ch = dl_ch + 63636; frame_structure = 0;}
			else if (band == 250)
			{ dl_ch = 254394; ul_ch = dl_ch; frame_structure = 1; }
			else if (band == 252)
			{ dl_ch = 255644; ul_ch = -1; frame_structure = 0; }
			else if (band == 255)
			{ dl_ch = 261494; ul_ch = -1; frame_structure = 0; }
			#endregion その他
			/// <summary>TC-50200.NbIoTScript.xml設定初期値動作時</summary>
			else if (band == 0)
			{ dl_ch = 4980; ul_ch = -1;frame_structure = 0; }
			else
			{ dl_ch = -1; ul_ch = -1; frame_structure = -1; bRet = false; }

			// Any band not listed, such as 15, 16 or 49 to 64, returns false with all three
			// outputs set to -1.
			return bRet;
		}
		#endregion
		/// <summary>Segments関連の初期化</summary>
		private void _InitSegments()
		{
			// Every change flag is reset here, so a freshly built panel starts with no recorded
			// change.
			this.FlgRendo = false;
			//Changeフラグ初期化
			this.isBandChanged = false;
			this.isDlChannelChanged = false;
			this.isUlChannelChanged = false;
			this.isBandwidthChanged = false;
			this.isDlLevelChanged = false;
			this.isDlLevelNbChanged = false;
			this.isNoOfRBChanged = false;			

			
			#region ポート
			// At most one port segment is added, chosen by model number. For any other model
			// value, neither is added.
			if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
			{
				this.Add(this.SegPort00);
				this.SegPort00.LoadInstrumentInfo();
			}
			else if (this.MODEL_NUMBER == "MU887002A")
			{
				this.Add(this.SegPort);
				this.SegPort.LoadInstrumentInfo();
			}
			#endregion ポート
			#region 動作バンド/帯域幅
			// Each segment is added to the panel and then loads its current values from the
			// instrument. The Add calls below set the order in which segments join the panel.
			this.Add(this.SegBand);
			this.SegBand.LoadInstrumentInfo();
			#endregion 動作バンド/帯域幅
			#region 測定設定
			this.Add(this.SegUplinkFreqLevel);
			this.SegUplinkFreqLevel.LoadInstrumentInfo();
			this.Add(this.SegDownlinkFreqLevel);
			this.SegDownlinkFreqLevel.LoadInstrumentInfo();
			#region シグナル
			this.Add(this.SegSignal);
			this.SegSignal.LoadInstrumentInfo();
			#endregion シグナル
			#region ULRMC
			this.Add(this.SegUlRmc);
			this.SegUlRmc.LoadInstrumentInfo();
			#endregion ULRMC
			#region 基地局識別情報
			this.Add(this.SegBaseStationIdentity);
			this.SegBaseStationIdentity.LoadInstrumentInfo();
			#endregion 基地局識別情報
			#region 送信測定
			this.Add(this.SegTxMeasurement);
			this.SegTxMeasurement.LoadInstrumentInfo();
			#endregion 送信測定
			#region TRIGGER
			this.Add(this.SegTrigger);
			this.SegTrigger.LoadInstrumentInfo();
			#endregion TRIGGER
			#region ARB
			// Unlike the other segments, the ARB segment loads its values before it is added.
			this.SegArbCatM.LoadInstrumentInfo();
			this.Add(this.SegArbCatM);
			#endregion
			#endregion
			#region 測定
			this.Add(this.SegMeasurement);
			this.SegMeasurement.LoadInstrumentInfo();
			#endregion
			//Graph Parameter
			#region グラフ
			#region GraphModulationAnalysis
			this.Add(this.SegGraphModulationAnalysis);
			this.SegGraphModulationAnalysis.LoadInstrumentInfo();
			#endregion
			#region GraphIQConstellation			
			this.Add(this.SegGraphIQConstellation);
			this.SegGraphIQConstellation.LoadInstrumentInfo();
			#endregion			
			#region GraphInBandEmissions
			this.Add(this.SegGraphInBandEmissions);			
			this.SegGraphInBandEmissions.LoadInstrumentInfo();			
			#endregion
			#region GraphSpectrumFlatness
			this.Add(this.SegGraphSpectrumFlatness);
			this.SegGraphSpectrumFlatness.LoadInstrumentInfo();
			#endregion
			#region GraphSpectrum
			this.Add(this.SegGraphSpectrum);
			this.SegGraphSpectrum.LoadInstrumentInfo();
			#endregion
			#endregion グラフ						
			//Command Parameter
			#region 設定画面の対応
			this.Add(new SegmentCommonControl());
	        
			// The common-control and test-command segments are created inline and not kept in
			// fields, so nothing else in this class refers to them again.
			this.Add(new SegmentTestCommand());
			#endregion
			#region セグメント間依存関係
			// The band segment's change handler is attached only after every segment above has
			// been added and loaded.
			this.SegBand.AddPropertyChangedHandler();
			#endregion

			FlgRendo = true;
		}
		#region 測定結果
		/// <summary>Power Measurementの測定結果の初期化</summary>
		private void _InitFundamentalsPowerMeasurement()
		{
			// Adds the two Power Measurement result fields under a section and subsection of the
			// same name. VisaCatM.GetFDM_PowerMeasurement later fills these same instances.
			AddFundamentalResultsEx("Power Measurement", "Power Measurement",
				this._FdmtlPm_TxPower,
				this._FdmtlPm_ChannelPower
				);
		}
		/// <summary>Modulation Analysisの測定結果の初期化</summary>
		private void _InitFundamentalsModulationAnalysis()
		{
			// The twelve Modulation Analysis results are listed in the same order as in the
			// GetFDM_ModulationAnalysis call, which fills the same objects.
			AddFundamentalResultsEx("Modulation Analysis", "Modulation Analysis",
				this._FdmtlMa_CarrierFrequency,
				this._FdmtlMa_CarrierFrequencyError_Hz,
				this._FdmtlMa_CarrierFrequencyError_ppm,
				this._FdmtlMa_EVM,
				this._FdmtlMa_ReferenceSignalEVM,
				this._FdmtlMa_PeakVectorError,
				this._FdmtlMa_PhaseError,
				this._FdmtlMa_MagnitudeError,
				this._FdmtlMa_Rho,
				this._FdmtlMa_CarrierLeakage,
				this._FdmtlMa_IQImbalanceParcent,
				this._FdmtlMa_IQImbalanceDb
				);
		}
		/// <summary>In-Band Emissionsの測定結果の初期化</summary>
		private void _InitFundamentalsInbandEmissions()
		{
			// The judgement result is added first here but passed last to GetFDM_InBandEmissions2,
			// so the section order and the call's argument order differ.
			AddFundamentalResultsEx("In-Band Emissions", "In-Band Emissions",
				this._FdmtlIme_Judgement,
				this._FdmtlIme_General,
				this._FdmtlIme_IQImage,
				this._FdmtlIme_CarrierLeakage,
				this._FdmtlIme_LimitWorstGeneral,
				this._FdmtlIme_LimitWorstIqImage,
				this._FdmtlIme_LimitWorstCarrierLeakage,
				this._FdmtlIme_Margin
				);
		}
		/// <summary>Spectrum Flatnessの測定結果の初期化</summary>
		private void _InitFundamentalsSpectrumFlatness()
		{
			// As with in-band emissions, the judgement is added first but passed last to
			// GetFDM_SpectrumFlatness. The other ten follow the call's order.
			AddFundamentalResultsEx("Spectrum Flatness", "Spectrum Flatness",
				this._FdmtlSf_Judgement,
				this._FdmtlSf_SpectrumFlatness3MHzR1P,
				this._FdmtlSf_SpectrumFlatness3MHzR1M,
				this._FdmtlSf_SpectrumFlatness3MHzWorst,
				this._FdmtlSf_SpectrumFlatness3MHzR2P,
				this._FdmtlSf_SpectrumFlatness3MHzR2M,
				this._FdmtlSf_SpectrumFlatness3MHzLtWorst,
				this._FdmtlSf_SpectrumFlatness3MHzRP1,
				this._FdmtlSf_SpectrumFlatness3MHzRP2,
				this._FdmtlSf_SpectrumFlatnessRP12,
				this._FdmtlSf_SpectrumFlatnessRP21
				);
		}
		/// <summary>ACLRの測定結果の初期化</summary>
		private void _InitFundamentalsACLR()
		{
			// The six ACLR results are added in the order GetFDM_ACLR receives them: E-UTRA low
			// and up, then UTRA ACLR2 low, ACLR1 low, ACLR1 up and ACLR2 up.
			AddFundamentalResultsEx("ACLR", "ACLR",
				this._FdmtlAcp_E_UTRA_ACLR_LOW,
				this._FdmtlAcp_E_UTRA_ACLR_UP,
				this._FdmtlAcp_UTRA_ACLR2_LOW,
				this._FdmtlAcp_UTRA_ACLR1_LOW,
				this._FdmtlAcp_UTRA_ACLR1_UP,
				this._FdmtlAcp_UTRA_ACLR2_UP
				);
		}
		/// <summary>OBWの測定結果の初期化</summary>
		private void _InitFundamentalsOBW()
		{
			// All four OBW values are set to NaN before the result is added, so the object holds
			// no earlier values until GetFDM_OBW fills it.
			this._FdmtlObw_OccupiedBandwidth.SetResults(double.NaN, double.NaN, double.NaN, double.NaN);
			//Condition
			this._AddFundamentalResultsEx("OBW", "OBW",
				this._FdmtlObw_OccupiedBandwidth
				);
		}
		/// <summary>指定のセクション名、サブセクション名を持つFundamentalResultを指定の要素を追加します。
		/// 存在しない場合は作成する。</summary>
		/// <param name="sectionName">セクション名</param>
		/// <param name="subSectionName">サブセクション名</param>
		/// <param name="result">FundamentalResult</param>
		private void _AddFundamentalResultsEx(string sectionName, string subSectionName, ObwResult result)
		{
			// OBW overload of the find-or-create pattern. It looks up an ObwResultContainer under
			// the named section and subsection, creates and attaches one if the lookup returns
			// null, then adds the result. Later calls with the same names add to that same
			// container.
			var objCont = this._FindSubSection<ObwResultContainer>(sectionName, subSectionName);
			if (objCont == null)
			{
				// _FindSection creates a hidden section when none matches, so this branch always
				// has a section to attach the new container to.
				FundamentalSection objSec = this._FindSection(sectionName);
				objCont = new ObwResultContainer(subSectionName);
				objSec.AddContainer(objCont);
			}
			objCont.Add(result);
		}
		#region ACLR関連
		/// <summary>SEM Judgeの測定結果の初期化</summary>
		private void _InitFundamentalsSEMJudge()
		{
			//Condition
			this.AddFundamentalResultsEx("Spectrum Emission Mask", "Judgement",
				this._FdmtlSem_Judgement
				);
		}
		/// <summary>SEMの測定結果の初期化</summary>
		private void _InitFundamentalsSEM()
		{
			// Rebuilds the eight-entry SEM list: F1(Lower) to F4(Lower), then F1(Upper) to
			// F4(Upper).
			int i = 0;
			/// <summary>SPURIOUS EMISSIONSの測定結果数，最低測定数</summary>
			this._CatM1SpectrumEmissionMaskResult.Clear();
			//Lower
			for (i = 1; i <= 4; i++)
			{
				// The list is cleared just before these loops, so it stays at eight entries when
				// RedrawFdmtlSem runs this again. Without the clear, each redraw would append
				// eight more.
				this._CatM1SpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskResult(string.Format("F{0}(Lower)", i)));
			}
			for (i = 1; i <= 4; i++)
			{
				this._CatM1SpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskResult(string.Format("F{0}(Upper)", i)));
			}
			// Calls the List overload below, which adds each entry to the subsection's container.
			_AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask",
				this._CatM1SpectrumEmissionMaskResult
				);
		}
		/// <summary>SEM Detailの測定結果の初期化</summary>
		private void _InitFundamentalsSEMDetail()
		{
			// Same pattern with nine lower and nine upper entries, eighteen in all, in a separate
			// Detail subsection. GetFDM_SemDetail later receives this same list.
			int i = 0;
			/// <summary>SPURIOUS EMISSIONSの測定結果数，最低測定数</summary>
			this._CatM1SpectrumEmissionMaskDetailResult.Clear();
			//Lower
			for (i = 1; i <= 9; i++)
			{
				this._CatM1SpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskResult(string.Format("F{0}(Lower)", i)));
			}
			for (i = 1; i <= 9; i++)
			{
				this._CatM1SpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskResult(string.Format("F{0}(Upper)", i)));
			}
			_AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail",
				this._CatM1SpectrumEmissionMaskDetailResult
				);
		}
		/// <summary>指定のセクション名、サブセクション名を持つFundamentalResultを返します。</summary>
		/// <param name="sectionName">セクション名</param>
		/// <param name="subSectionName">サブセクション名</param>
		/// <typeparam name="T">
		/// 取得するオブジェクトの型。
		/// 存在しない場合はnullが返ります。
		/// </typeparam>
		private T _FindSubSection<T>(string sectionName, string subSectionName)
		{
			// _FindSection creates the section when it is absent, so only the subsection lookup
			// can come back empty. The Add overloads test for that.
			return this._FindSection(sectionName).FindSubSection<T>(subSectionName);
		}
		/// <summary>指定のセクション名、サブセクション名を持つFundamentalResultを指定の要素を追加します。
		/// 存在しない場合は作成する。</summary>
		/// <param name="sectionName">セクション名</param>
		/// <param name="subSectionName">サブセクション名</param>
		/// <param name="result">SpectrumEmissionMaskResult</param>
		private void _AddFundamentalResultsEx(string sectionName, string subSectionName, List<SpectrumEmissionMaskResult> results)
		{
			//スプリアス包絡線の小セクションを取得する。
			var objCont = this._FindSubSection<SpectrumEmissionMaskResultContainer>(sectionName, subSectionName);
			// Creates the SEM container on first use. After RemoveResultSection has emptied the
			// section, this branch runs again and makes a new container.
			if (objCont == null)
			{
				//小セクションが見つからない場合
				//大セクションを取得
				FundamentalSection objSec = this._FindSection(sectionName);
				objCont = new SpectrumEmissionMaskResultContainer(subSectionName);
				objSec.AddContainer(objCont);
			}
			// Entries are added one by one in list order, so the container holds the same objects
			// the instrument reads later write into.
			foreach (SpectrumEmissionMaskResult result in results)
			{
				objCont.Add(result);
			}
		}
		#endregion ACLR関連
		/// <summary>Measurement Statusの測定結果の初期化</summary>
		private void _InitFundamentalsStatus()
		{
			// The status object is given its label before being added to the Status section.
			// GetFDM_MeasurementStatus later writes into this same object.
			this._CatM1MeasurementResultStatus.SetResults("Measurement Status");
			_AddFundamentalResultsEx("Status", "Status",
				this._CatM1MeasurementResultStatus
				);
		}
		/// <summary>指定のセクション名、サブセクション名を持つFundamentalResultを指定の要素を追加します。
		/// 存在しない場合は作成する。</summary>
		/// <param name="sectionName">セクション名</param>
		/// <param name="subSectionName">サブセクション名</param>
		/// <param name="result">MeasurementResultStatus</param>
		private void _AddFundamentalResultsEx(string sectionName, string subSectionName, MeasurementResultStatus result)
		{
			// Third overload of the same find-or-create pattern, this time for
			// MeasurementResultStatusContainer.
			var objCont = this._FindSubSection<MeasurementResultStatusContainer>(sectionName, subSectionName);
			if (objCont == null)
			{
				FundamentalSection objSec = this._FindSection(sectionName);
				objCont = new MeasurementResultStatusContainer(subSectionName);
				objSec.AddContainer(objCont);
			}
			objCont.Add(result);
		}		
		/// <summary>測定結果の初期化</summary>
		private void _InitFundamentals() 
		{
			// Builds the sections in a fixed order, starting with Status. The Redraw methods below
			// later empty and refill these sections by the same names.
			this._InitFundamentalsStatus();
			this._InitFundamentalsPowerMeasurement(); //測定結果
			this._InitFundamentalsModulationAnalysis(); //測定結果
			this._InitFundamentalsInbandEmissions(); //測定結果
			this._InitFundamentalsSpectrumFlatness(); //測定結果
			this._InitFundamentalsACLR(); //測定結果
			this._InitFundamentalsOBW(); //測定結果
			this._InitFundamentalsSEMJudge(); //測定結果
			this._InitFundamentalsSEM(); //測定結果
			this._InitFundamentalsSEMDetail(); //測定結果
		}
		#endregion
		#region セグメント再生成
		/// <summary> Measurement Status セグメント再生成</summary>
		public void RedrawFdmtlMeasStatus(bool enabled)
		{
			// Each Redraw method first empties the named section, then refills it only when
			// enabled is true. With false, the section stays in place with no containers.
			this.RemoveResultSection("Status");
			if (enabled)
			{
				this._InitFundamentalsStatus();
			}
		}
		/// <summary> Power Measurement セグメント再生成</summary>
		public void RedrawFdmtlPowMeas(bool enabled)
		{
			this.RemoveResultSection("Power Measurement");
			if (enabled)
			{
				this._InitFundamentalsPowerMeasurement();
			}
		}
		/// <summary> Modulation Analysis セグメント再生成</summary>
		public void RedrawFdmtlModAna(bool enabled)
		{
			this.RemoveResultSection("Modulation Analysis");
			if (enabled)
			{
				this._InitFundamentalsModulationAnalysis();
			}
		}
		/// <summary> In-Band Emissions セグメント再生成</summary>
		public void RedrawFdmtlInBand(bool enabled)
		{
			this.RemoveResultSection("In-Band Emissions");
			if (enabled)
			{
				this._InitFundamentalsInbandEmissions();
			}
		}
		/// <summary> Spectrum Flatness セグメント再生成</summary>
		public void RedrawFdmtlSpectrumFlatness(bool enabled)
		{
			this.RemoveResultSection("Spectrum Flatness");
			if (enabled)
			{
				this._InitFundamentalsSpectrumFlatness();
			}
		}
		/// <summary> ACLR セグメント再生成</summary>
		public void RedrawFdmtlAclr(bool enabled)
		{
			this.RemoveResultSection("ACLR");
			if (enabled)
			{
				this._InitFundamentalsACLR();
			}
		}		
		/// <summary> OBW セグメント再生成</summary>
		public void RedrawFdmtlObw(bool enabled)
		{
			this.RemoveResultSection("OBW");
			if (enabled)
			{
				this._InitFundamentalsOBW();
			}
		}
		/// <summary> Spectrum Emission Mask セグメント再生成</summary>
		public void RedrawFdmtlSem(bool enabled)
		{
			// The SEM section holds three subsections, so all three init methods run: the
			// judgement first, then the 8-entry and 18-entry lists.
			this.RemoveResultSection("Spectrum Emission Mask");

			if (enabled)
			{
				this._InitFundamentalsSEMJudge();
				this._InitFundamentalsSEM();
				this._InitFundamentalsSEMDetail();
			}
		}
		#endregion セグメント再生成
		/// <summary>指定したセクション名のFundamentalSectionをPanelから削除する。</summary>
		/// <param name="SectionName">セクション名</param>
		private void RemoveResultSection(string SectionName) 
		{
			// _FindSection creates the section if it is absent, so removing from a section that
			// does not exist leaves an empty hidden one behind.
			FundamentalSection section = this._FindSection(SectionName);
			var conts = new List<Interfaces.UI.IMeasurementBase>();
			// The containers are copied to a list first, so the loop walks a snapshot while
			// RemoveConainer changes the section's collection.
			conts = section.Measurements.ToList();
			foreach(Interfaces.UI.IMeasurementBase conv in conts) {
				section.RemoveConainer(conv);
			}
		}
		/// <summary>指定した名前のFundamentalSectionがあれば取得し、なければ作成する。</summary>
		/// <param name="sectionName">セクション名</param>
		private FundamentalSection _FindSection(string sectionName)
		{
			// Scans this.Tests for a FundamentalSection whose Name equals sectionName exactly
			// (ordinal, case-sensitive) and stops at the first match.
			FundamentalSection section = null;
			//タブを検索
			foreach (Interfaces.UI.ITestConfiguration tests in this.Tests)
			{
				if (tests is MT8870x.Common.UI.FundamentalSection)
				{
					if (tests.Name.Equals(sectionName))
					{
						section = (MT8870x.Common.UI.FundamentalSection)tests;
						break;
					}
				}
			}
			//タブがなければ作る
			if (section == null)
			{
				// When nothing matches, a new section is created, added to the panel and hidden,
				// so callers always get a non-null section.
				section = new FundamentalSection(sectionName);
				this.Add(section);
				section.IsVisible = false;
			}
			return section;
		}
		#region Utility Function
		/* 共通コード更新が反映されない状況が解消するまでのワークアラウンドコード */
		#region RMCIndexのSet
		/// <summary>RMCIndex変更反映</summary>
		/// <param name="index">RMCIndex番号</param>
		public void SetSegUlRmcNarrowbandIndex(int index)
		{
			// These three setters write straight into SegUlRmc's properties. Whatever the segment
			// does on assignment is their only effect.
			this.SegUlRmc.NarrowbandIndex = index;
		}
		#endregion RMCIndexのSet
		#region NoOfRBのSet
		/// <summary>NoOfRB変更反映</summary>
		/// <param name="rb">No Of RB</param>
		public void SetSegUlRmcNumberOfRB(int rb)
		{
			this.SegUlRmc.NoOfRB = rb;
		}
		#endregion NoOfRBのSet
		#region Starting RBのSet
		/// <summary>Starting RB変更反映</summary>
		/// <param name="rb">Starting RB</param>
		public void SetSegUlRmcStartingRB(int rb)
		{
			this.SegUlRmc.StartingRB = rb;
		}
		#endregion Starting RBのSet
		#region 周波数のセット
		/// <summary>UPlink,DownlinkのFreqを取得しCBWより周波数にセットする</summary>
		public void SetFreqUlAndDl()
		{
			// Recomputes both frequencies from the current UL channel. The UL table gives band
			// data and the paired DL channel, then the DL table gives the DL band data. For
			// example, UL 18300 maps to band 1, f_low 1920, offset 18000, so 1920 + 0.1 * 300 =
			// 1950.0 MHz. The paired DL 300 has f_low 2110 and offset 0, giving 2140.0 MHz.
			double f_low = 0;
			double ch_offs = 0;
			int band_num = 0;
			double freq = 0;
			double dl_freq = 0;
			int ch_num = 0;
			int dl_ch = 0;

			/// <summary>AUtoでUl Freqの値のみ変更する場合は未知なので、SCを探して計算する</summary>			
			ch_num = this.SegUplinkFreqLevel.UlChannel;

			// The lookups' boolean results play no part here. An unknown channel passes on the -1
			// outputs from the table's final else.
			GetUlChToBandData(ch_num, out f_low, out ch_offs, out band_num, out dl_ch);
			GetUlFreq(band_num, ch_num, f_low, ch_offs, out freq);

			this.SetUlFreq(freq);
			
			// ch_num is reused as the out target for the paired UL channel. Only dl_freq from this
			// step goes on to SetDlFreq.
			GetDlChToBandData(dl_ch, out f_low, out ch_offs, out band_num, out ch_num);
			GetDlFreq(band_num, dl_ch, f_low, ch_offs, out dl_freq);

			this.SetDlFreq(dl_freq);
		}
		#endregion 周波数のセット
		#region 動作バンドの取得
		/// <summary>動作バンドのセット</summary>
		public void SetSegGenOpeBand(int ob)
		{
			this.SegBand.OperationBand = ob;
		}
		/// <summary>動作バンドの取得</summary>
		public void GetSegGenOpeBand(out int ob)
		{
			ob = this.SegBand.OperationBand;
		}
		/// <summary>Channel Bandwidthのセット</summary>
		public void SetSegGenChBandwidth(string ob)
		{
			// Selects the bandwidth by item value, such as "10MHz". GetSegGenChBandwidth reads
			// back the selected name.
			this.SegBand.ChannelBandwidth.SelectItemByValue(ob);
		}
		/// <summary>Channel Bandwidthの取得</summary>
		public void GetSegGenChBandwidth(out string ob)
		{
			ob = this.SegBand.ChannelBandwidth.SelectedName();
		}
		#endregion 動作バンドの取得
		#region DL受信レベルの取得
		/// <summary>Power[dBm]のセット</summary>
		public void SetSegDownlinkFreqLevelLevel(double ob)
		{
			this.SegDownlinkFreqLevel.DlLevel = ob;
		}
		/// <summary>Power[dBm]の取得</summary>
		public void GetSegDownlinkFreqLevelLevel(out double ob)
		{
			ob = this.SegDownlinkFreqLevel.DlLevel;
		}
		/// <summary>Power[dBm/SC]のセット</summary>
		public void SetSegDownlinkFreqLevelLevelNb(double ob)
		{
			this.SegDownlinkFreqLevel.DlLevelNB = ob;
		}
		/// <summary>Power[dBm/SC]の取得</summary>
		public void GetSegDownlinkFreqLevelLevelNb(out double ob)
		{
			ob = this.SegDownlinkFreqLevel.DlLevelNB;
		}
		#endregion DL受信レベルの取得
		#region UL Ch/周波数の取得/セット
		/// <summary>Uplink ChからUplink周波数を計算</summary>
		/// <param name="UlCh">Uplink Channel番号</param>
		/// <param name="FLow">UL 最低周波数</param>
		/// <param name="ChOff">Channelオフセット値</param>
		/// <param name="UlFreq">Uplink周波数</param>
		public bool GetUlFreq(int ob, int UlCh, double FLow, double ChOff, out double UlFreq) {
			bool blnRes = true;
			// Uses a 0.1 MHz channel raster: FLow + 0.1 * (UlCh - ChOff). The band argument ob
			// takes no part, and the method returns true for every input. For example, band 3 UL
			// 19500 gives 1710 + 0.1 * 300 = 1740.0 MHz.
			UlFreq = FLow + 0.1 * (UlCh - ChOff);
			return blnRes;
		}
		/// <summary>Uplink ChのUlチャネルのセット</summary>
		public void SetUlCh(int UlCh)
		{
			this.SegUplinkFreqLevel.UlChannel = UlCh;
		}
		/// <summary>Uplink周波数のセット</summary>
		public void SetUlFreq(double UlFreq)
		{
			this.SegUplinkFreqLevel.UlFrequency = UlFreq;
		}
		#endregion UL Ch/周波数の取得/セット
		#region DL Ch/周波数の取得/セット
		/// <summary>Downlink ChからDownlink周波数を計算</summary>
		/// <param name="DlCh">Downlink Channel番号</param>
		/// <param name="FLow">DL 最低周波数</param>
		/// <param name="ChOff">Channelオフセット値</param>
		/// <param name="DlFreq">Downlink周波数</param>
		public bool GetDlFreq(int ob, int DlCh, double FLow, double ChOff, out double DlFreq) {
			bool blnRes = true;
			// Same 0.1 MHz raster for the downlink. For example, band 3 DL 1500 gives 1805 + 0.1 *
			// 300 = 1835.0 MHz.
			DlFreq = FLow + 0.1 * (DlCh - ChOff);
			return blnRes;
		}
		/// <summary>Downlink ChのDlチャネルのセット</summary>
		public void SetDlCh(int DlCh)
		{
			this.SegDownlinkFreqLevel.DlChannel = DlCh;
		}
		/// <summary>Downlink周波数のセット</summary>
		public void SetDlFreq(double DlFreq)
		{
			this.SegDownlinkFreqLevel.DlFrequency = DlFreq;
		}
		#endregion DL Ch/周波数の取得/セット
		#region 回路構成
		/// <summary>回路構成のセット</summary>
		public void SetFrameStructure(int FrameStructure)
		{
			// 0 selects "FDD" and any other value, including -1, selects "TDD". This follows the
			// frame_structure codes from GetBandToDlUlChannel.
			this.SegBand.FrameStructure.SelectItemByValue(FrameStructure == 0 ? "FDD" : "TDD");
		}
		#endregion 回路構成
		#region CBWチェック
		/// <summary>サブキャリア数を取得</summary>
		/// <param name="cbw">CBW値</param>
		private int _GetCbwToSubCarrier(string cbw)
		{
			int nSubCarrier;
			// Each branch compares the upper-cased text, so "10MHz" and "10mhz" both match.
			if(cbw.ToUpper() == "1.4MHZ"){
				nSubCarrier = 72;
			}else if(cbw.ToUpper() == "3MHZ"){
				nSubCarrier = 180;
			}else if(cbw.ToUpper() == "5MHZ"){
				nSubCarrier = 300;
			}else if(cbw.ToUpper() == "10MHZ"){
				nSubCarrier = 600;
			}else if(cbw.ToUpper() == "15MHZ"){
				nSubCarrier = 900;
			}else if(cbw.ToUpper() == "20MHZ"){
				nSubCarrier = 1200;
			}else{
				// Any other text gives 0, which both level converters treat as failure.
				nSubCarrier = 0;
			}
			return nSubCarrier;
		}
		#endregion CBWチェック
		#region レベルチェック
		/// <summary>レベルとレベルNBの変換チェック</summary>
		/// <param name="lvl">レベル</param>
		/// <param name="cbw">CBW設定値</param>
		/// <param name="lvl_nb">レベルNB</param>
		public bool GetLevelToLevelNb(double lvl, string cbw, out double lvl_nb) {
			bool blnRes = true;
			// Converts a level to the NB level by subtracting 10 * log10(sc / 72) and rounding to
			// 0.1. At 1.4MHz (72 subcarriers) the level is unchanged. For example, -50 at 10MHz:
			// sc 600, 600 / 72 = 8.333, 10 * log10 = 9.21, result -59.2.
			int sc = _GetCbwToSubCarrier(cbw);
			if(sc == 0){
				lvl_nb = 0;
				blnRes = false;
			}else{
				// Math.Round with a digit count uses the default midpoint rule, which rounds
				// halves to the even digit.
				lvl_nb = Math.Round(lvl - 10.0 * Math.Log10((double)sc / 72), 1);
			}
			return blnRes;
		}
		/// <summary>レベルNBとレベルの変換チェック</summary>
		/// <param name="lvl_nb">レベルNB</param>
		/// <param name="cbw">CBW設定値</param>
		/// <param name="lvl">レベル</param>
		public bool GetLevelNbToLevel(double lvl_nb, string cbw, out double lvl) {
			bool blnRes = true;
			// Reverse of GetLevelToLevelNb: adds the same 10 * log10(sc / 72) term. For example,
			// -59.2 at 10MHz gives -49.992, which rounds to -50.0.
			int sc = _GetCbwToSubCarrier(cbw);
			if(sc == 0){
				lvl = 0;
				blnRes = false;
			}else{
				lvl = Math.Round(lvl_nb + 10.0 * Math.Log10((double)sc / 72), 1);
			}
			return blnRes;
		}
		#endregion レベルチェック
		#region Graph
		/// <summary>
		/// Graph selections cached by _ReadGraphParameter. The draw code and GraphInfo getters read
		/// these rather than the live combo boxes, so a changed choice takes effect only after a
		/// successful apply. The Scale combos are the exception: the getters read them live.
		/// </summary>
		private string _SelectedCbwName;
		private string _SelectedModAnaGraphType;
		private string _SelectedIBEGraphType;
		private int _SelectedSymbolPosition;
		private string _SelectedUnit;
		private string _SelectedGraphType;
		private void _ReadGraphParameter()
		{
			// Reads six combo selections. The symbol position comes from the modulation-analysis
			// segment and also drives the IQ graph, so the IQ segment's own Symbol Pos. combo is
			// not read here.
			this._SelectedCbwName = this.SegBand.ChannelBandwidth.SelectedName().ToString();
			this._SelectedModAnaGraphType = this.SegGraphModulationAnalysis.GraphType.SelectedName().ToString();
			this._SelectedIBEGraphType = this.SegGraphInBandEmissions.GraphType.SelectedName().ToString();
			this._SelectedSymbolPosition = this.SegGraphModulationAnalysis.SymbolPos.SelectedName().ToInt();
			this._SelectedUnit = this.SegGraphInBandEmissions.Unit.SelectedName().ToString();			
			this._SelectedGraphType = this.SegGraphSpectrumFlatness.GraphType.SelectedName().ToString();
		}
		#endregion
		#region 設定適用処理
		//Apply ボタン押下処理
		public override bool ApplySettings()
		{
			// Resets segment state, sends the panel through VisaCatM.ApplySettings, and refreshes
			// the cached graph selections only when that returns true.
			bool blnRes = true;
			try
			{
				// Runs before the apply so each segment's state is reset first. Exceptions inside
				// it are swallowed there and do not reach the catches below.
				this.InitPropertyState();
				blnRes = VisaCatM.ApplySettings(this);
				if(blnRes)
				{
					// Only a successful apply refreshes the cache. After a failed one, the graphs
					// keep using the earlier selections.
					this._ReadGraphParameter();
				}
			}
			catch (MT8870x.Common.CvException.CvVisaTimeoutException)
			{
				// A VISA timeout returns false at once, skipping both ApplyExceptionProc and the
				// final SetPropertyStateColor.
				return false;
			}
			catch (Exception ex)
			{
				// Any other exception goes to ApplyExceptionProc and also returns false without
				// recolouring the segments.
				this.ApplyExceptionProc(ex);
				return false;
			}
			// Reached whenever no exception was thrown, so the segments are recoloured even when
			// the apply returned false.
			this.SetPropertyStateColor();
			return blnRes;
		}
		#endregion
		#region グラフ描画
		/// <summary>グラフの初期化</summary>
		private void _InitGraphs()
		{
			// Each graph is created from its GraphInfo getter, which reads _SelectedCbwName and
			// the Scale combos, so _InitPanel and _ReadGraphParameter must have run first. Every
			// graph starts enabled and visible.
			this._GraphSem = new BaseCellularGraph(this._GetSemGraphInfo(), "SEM", "SEM", "CatM1_Graph_SEM", true);
			this._GraphSem.Enabled = true;
			this._GraphSem.Visible = true;

			this._GraphEvm = new BaseCellularGraph(this._GetEvmGraphInfo(), "EVM", "EVM", "CatM1_Graph_EVM", true);
			this._GraphEvm.Enabled = true;
			this._GraphEvm.Visible = true;

			// The IQ GraphInfo is built inline with a fixed -2..2 range on both axes. The using
			// block disposes it once the scatter graph has been created from it.
			using (GraphInfo iqInfo = new GraphInfo()
			{
				StartY = -2,
				StopY = 2,
				StartX = -2,
				StopX = 2,
				LabelY = "Q",
				LabelX = "I"
			})
			{
				iqInfo.LabelOrientationY = Orientation.Horizontal;
				iqInfo.LabelFormatY = "F4";
				iqInfo.LabelFormatX = "F4";
				// Half the span gives two tick steps per axis: (2 - -2) / 2 = 2, so ticks fall at
				// -2, 0 and 2.
				iqInfo.TickMarkStepY = (iqInfo.StopY - iqInfo.StartY) / 2;
				iqInfo.TickMarkStepX = (iqInfo.StopX - iqInfo.StartX) / 2;
				iqInfo.IsSquare = true;
				this._GraphIq = new GraphScatter(iqInfo, "IQ Constellation", "IQ Constellation", "CatM1_Graph_IQ", true);
				this._GraphIq.Enabled = true;
				this._GraphIq.Visible = true;
			}

			this._GraphPhaseError = new BaseCellularGraph(this._GetPErrGraphInfo(), "Phase Error", "Phase Error", "CatM1_Graph_PE", true);
			this._GraphPhaseError.Enabled = true;
			this._GraphPhaseError.Visible = true;

			this._GraphMagnitudeError = new BaseCellularGraph(this._GetMErrGraphInfo(), "Magnitude Error", "Magnitude Error", "CatM1_Graph_ME", true);
			this._GraphMagnitudeError.Enabled = true;
			this._GraphMagnitudeError.Visible = true;

			this._GraphInBandEmissions = new BaseCellularGraph(this._GetIbEmmGraphInfo(), "In-Band Emissions", "In-Band Emissions", "CatM1_Graph_IE", true);
			this._GraphInBandEmissions.Enabled = true;
			this._GraphInBandEmissions.Visible = true;

			this._GraphObw = new BaseCellularGraph(this._GetObwGraphInfo(), "OBW", "OBW", "CatM1_Graph_OBW", true);
			this._GraphObw.Enabled = true;
			this._GraphObw.Visible = true;

			this._GraphSpectrumFlatness = new BaseCellularGraph(this._GetSpectrumFlatnessGraphInfo(), "Spectrum Flatness", "Spectrum Flatness", "CatM1_Graph_SF", true);
			this._GraphSpectrumFlatness.Enabled = true;
			this._GraphSpectrumFlatness.Visible = true;

			// Attaches the graphs to their segments. EVM, phase error and magnitude error share
			// the modulation-analysis segment; OBW and SEM share the spectrum segment.
			this.SegGraphModulationAnalysis.Add(this._GraphEvm);
			this.SegGraphModulationAnalysis.Add(this._GraphPhaseError);
			this.SegGraphModulationAnalysis.Add(this._GraphMagnitudeError);
			this.SegGraphIQConstellation.Add(this._GraphIq);
			this.SegGraphInBandEmissions.Add(this._GraphInBandEmissions);
			this.SegGraphSpectrumFlatness.Add(this._GraphSpectrumFlatness);
			this.SegGraphSpectrum.Add(this._GraphObw);
			this.SegGraphSpectrum.Add(this._GraphSem);
		}
		/// <summary>測定結果描画</summary>
		/// <param name="isAppletStart">アプレット起動時はtrue</param>
		private void _DrawFundamentals(bool isAppletStart = false)
		{
			// Fills the result sections from the instrument in a fixed order: Status, Power,
			// Modulation Analysis with In-Band Emissions and Spectrum Flatness, ACLR, OBW, SEM. An
			// enabled block rebuilds its sections and then reads values; a disabled block only
			// empties them. The first failed read returns at once, so the sections after it are
			// neither rebuilt nor refilled in this pass.
			bool bRet = true;
			this.RedrawFdmtlMeasStatus(true);
			// Status is always rebuilt and read. If this read fails, nothing after it is touched.
			bRet = VisaCatM.GetFDM_MeasurementStatus(this._CatM1MeasurementResultStatus);
			if (!bRet)
			{
				return;
			}

			// isAppletStart forces every block on the first draw. After that, the SegMeasurement
			// On/Off selectors decide.
			if (isAppletStart || this.SegMeasurement.PowerMeas == OnOffSelector.On)
			{
				this.RedrawFdmtlPowMeas(true);
				bRet = VisaCatM.GetFDM_PowerMeasurement(this._FdmtlPm_TxPower, this._FdmtlPm_ChannelPower);
				if (!bRet)
				{
					return;
				}
			}
			else
			{
				this.RedrawFdmtlPowMeas(false);
			}

			if (isAppletStart || this.SegMeasurement.ModAnalysis == OnOffSelector.On)
			{
				// One Mod. Analysis switch covers three sections. They are rebuilt together and
				// read in the order Modulation Analysis, In-Band Emissions, Spectrum Flatness.
				this.RedrawFdmtlModAna(true);
				this.RedrawFdmtlInBand(true);
				this.RedrawFdmtlSpectrumFlatness(true);
				bRet = VisaCatM.GetFDM_ModulationAnalysis(
					this._FdmtlMa_CarrierFrequency,
					this._FdmtlMa_CarrierFrequencyError_Hz,
					this._FdmtlMa_CarrierFrequencyError_ppm,
					this._FdmtlMa_EVM,
					this._FdmtlMa_ReferenceSignalEVM,
					this._FdmtlMa_PeakVectorError,
					this._FdmtlMa_PhaseError,
					this._FdmtlMa_MagnitudeError,
					this._FdmtlMa_Rho,
					this._FdmtlMa_CarrierLeakage,
					this._FdmtlMa_IQImbalanceParcent,
					this._FdmtlMa_IQImbalanceDb);
				if (!bRet)
				{
					return;
				}
				bRet = VisaCatM.GetFDM_InBandEmissions2(
					this._FdmtlIme_General,
					this._FdmtlIme_IQImage,
					this._FdmtlIme_CarrierLeakage,
					this._FdmtlIme_LimitWorstGeneral,
					this._FdmtlIme_LimitWorstIqImage,
					this._FdmtlIme_LimitWorstCarrierLeakage,
					this._FdmtlIme_Margin,
					this._FdmtlIme_Judgement);
				if (!bRet)
				{
					return;
				}
				bRet = VisaCatM.GetFDM_SpectrumFlatness(
					this._FdmtlSf_SpectrumFlatness3MHzR1P,
					this._FdmtlSf_SpectrumFlatness3MHzR1M,
					this._FdmtlSf_SpectrumFlatness3MHzWorst,
					this._FdmtlSf_SpectrumFlatness3MHzR2P,
					this._FdmtlSf_SpectrumFlatness3MHzR2M,
					this._FdmtlSf_SpectrumFlatness3MHzLtWorst,
					this._FdmtlSf_SpectrumFlatness3MHzRP1,
					this._FdmtlSf_SpectrumFlatness3MHzRP2,
					this._FdmtlSf_SpectrumFlatnessRP12,
					this._FdmtlSf_SpectrumFlatnessRP21,
					this._FdmtlSf_Judgement);
				if (!bRet)
				{
					return;
				}
			}
			else
			{
				this.RedrawFdmtlModAna(false);
				this.RedrawFdmtlInBand(false);
				this.RedrawFdmtlSpectrumFlatness(false);
			}

			if (isAppletStart || this.SegMeasurement.AclrMeas == OnOffSelector.On)
			{
				this.RedrawFdmtlAclr(true);
				bRet = VisaCatM.GetFDM_ACLR(
					this._FdmtlAcp_E_UTRA_ACLR_LOW,
					this._FdmtlAcp_E_UTRA_ACLR_UP,
					this._FdmtlAcp_UTRA_ACLR2_LOW,
					this._FdmtlAcp_UTRA_ACLR1_LOW,
					this._FdmtlAcp_UTRA_ACLR1_UP,
					this._FdmtlAcp_UTRA_ACLR2_UP);
				if (!bRet)
				{
					return;
				}
			}
			else
			{
				this.RedrawFdmtlAclr(false);
			}

			if (isAppletStart || this.SegMeasurement.ObwMeas == OnOffSelector.On)
			{
				this.RedrawFdmtlObw(true);
				bRet = VisaCatM.GetFDM_OBW(this._FdmtlObw_OccupiedBandwidth);
				if (!bRet)
				{
					return;
				}
			}
			else
			{
				this.RedrawFdmtlObw(false);
			}

			// The three SEM reads receive the judgement and the 8-entry and 18-entry lists that
			// RedrawFdmtlSem has just rebuilt.
			if (isAppletStart || this.SegMeasurement.SemMeas == OnOffSelector.On)
			{
				this.RedrawFdmtlSem(true);
				bRet = VisaCatM.GetFDM_SemJudge(this._FdmtlSem_Judgement);
				if (!bRet)
				{
					return;
				}
				bRet = VisaCatM.GetFDM_Sem(this._CatM1SpectrumEmissionMaskResult);
				if (!bRet)
				{
					return;
				}
				bRet = VisaCatM.GetFDM_SemDetail(this._CatM1SpectrumEmissionMaskDetailResult);
				if (!bRet)
				{
					return;
				}
			}
			else
			{
				this.RedrawFdmtlSem(false);
			}
		}
		/// <summary>測定結果とグラフの描画</summary>
		public override void DrawGraphAndFundametal()
		{
			// Times the measurement and the result reads, but not the graph draw. The elapsed
			// milliseconds go to the status bar with the error-code text.
			Stopwatch sw = new Stopwatch();
			sw.Start();
			// When disconnected, nothing runs, not even the status bar update.
			if (!VisaMain.IsConnect)
			{
				return;
			}
			// The out argument is the static MeasurementStatus.MeasureStatus field.
			this.MeasureStart(out MeasurementStatus.MeasureStatus);
			VisaCatM.GetStatusESR();
			this._DrawFundamentals(false);
			sw.Stop();
			this.DrawStatusBar.Invoke(MeasurementStatus.GetErrorCodeString(), sw.Elapsed.TotalMilliseconds);
			// Checked again after the reads, so graphs are fetched only if the connection is still
			// open.
			if (!VisaMain.IsConnect)
			{
				return;
			}
			this._DrawGraphs();
		}
		/// <summary>グラフ描画</summary>
		private void _DrawGraphs()
		{
			
			// Each enabled graph is resized from a fresh GraphInfo, given data fetched with the
			// cached selections, then drawn. A disabled graph is skipped.
			if (this._GraphEvm.Enabled)
			{
				this._GraphEvm.ReSize(this._GetEvmGraphInfo());
				this._GraphEvm.GraphDataPoints = VisaCatM.GetDataOfGraphEvm(
					this._SelectedCbwName,
					this._SelectedModAnaGraphType,
					this._SelectedSymbolPosition);
				this._GraphEvm.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			// The IQ graph keeps the fixed range from _InitGraphs and is not resized.
			if (this._GraphIq.Enabled)
			{
				this._GraphIq.GraphDataPoints = VisaCatM.GetDataOfIQGraph(
					this._SelectedCbwName,
					this._SelectedSymbolPosition);
				this._GraphIq.DrawScatterPlot();
			}

			if (this._GraphPhaseError.Enabled)
			{
				this._GraphPhaseError.ReSize(this._GetPErrGraphInfo());
				this._GraphPhaseError.GraphDataPoints = VisaCatM.GetDataOfPhaseErrorGraph(
					this._SelectedCbwName, 
					this._SelectedModAnaGraphType,
					this._SelectedSymbolPosition);
				this._GraphPhaseError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			if (this._GraphMagnitudeError.Enabled)
			{
				this._GraphMagnitudeError.ReSize(this._GetMErrGraphInfo());
				this._GraphMagnitudeError.GraphDataPoints = VisaCatM.GetDataOfMagnitudeErroGraph(
					this._SelectedCbwName, 
					this._SelectedModAnaGraphType,
					this._SelectedSymbolPosition);
				this._GraphMagnitudeError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			if (this._GraphInBandEmissions.Enabled)
			{
				// In-band emissions uses ReSizeCatM1 instead of ReSize. It fetches data with its
				// own cached graph type and the cached unit.
				this._GraphInBandEmissions.ReSizeCatM1(this._GetIbEmmGraphInfo());
				this._GraphInBandEmissions.GraphDataPoints = VisaCatM.GetDataOfBandEmissionsGraph(
					this._SelectedCbwName, 
					this._SelectedIBEGraphType,
					this._SelectedUnit);
				this._GraphInBandEmissions.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			if (this._GraphSpectrumFlatness.Enabled)
			{
				this._GraphSpectrumFlatness.ReSize(this._GetSpectrumFlatnessGraphInfo());
				this._GraphSpectrumFlatness.GraphDataPoints = VisaCatM.GetDataOfGraphSpectrumFlatness(
					this._SelectedCbwName,
					this._SelectedGraphType);
				this._GraphSpectrumFlatness.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}
			if (this._GraphObw.Enabled)
			{
				this._GraphObw.ReSize(this._GetObwGraphInfo());
				this._GraphObw.GraphDataPoints = VisaCatM.GetDataOfObwGraph(
					this._SelectedCbwName);
				// OBW and SEM are drawn with DrawLinePlot2 rather than DrawLinePlot.
				this._GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
			if (this._GraphSem.Enabled)
			{
				this._GraphSem.ReSize(this._GetSemGraphInfo());
				this._GraphSem.GraphDataPoints = VisaCatM.GetDataOfSemGraph(
					this._SelectedCbwName);
				this._GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
		}
		/// <summary>指定の周波数帯域に対し、波形切れが発生する帯域の周波数を返す</summary>
		/// <param name="list">測定周波数帯域の一覧</param>
		/// <param name="cbw">測定周波数帯域</param>
		private double _FindStopX(Dictionary<string, double> list, string cbw)
		{
			// The table keys are upper case, so the bandwidth is upper-cased first, and an unknown
			// one falls back to the 1.4MHZ entry. For example, "10MHz" becomes "10MHZ", which
			// gives 599 in the EVM table.
			cbw = cbw.ToUpper();
			if (!list.ContainsKey(cbw))
			{
				cbw = "1.4MHZ";
			}
			return list[cbw];
		}
		/// <summary>EVMグラフのX用途に最大表示用の値を返す</summary>
		/// <param name="cbw">測定周波数帯域</param>
		private double _GetEvmStopX(string cbw)
		{
			// Each stop is one less than the subcarrier count from _GetCbwToSubCarrier, e.g. 600 -
			// 1 = 599 for 10MHz, so the axis runs 0..599.
			Dictionary<string, double> list = new Dictionary<string, double>()
			{
				{ "1.4MHZ", 71 }, { "3MHZ", 179 }, { "5MHZ", 299 }, { "10MHZ", 599 }, { "15MHZ", 899 }, { "20MHZ", 1199 },
			};
			return this._FindStopX(list, cbw);
		}
		/// <summary>IBEグラフのX軸用途に最大表示用の値を返す</summary>
		/// <param name="cbw">測定周波数帯域</param>
		private double _GetIbeStopX(string cbw)
		{
			// For example, 10MHz gives an X axis of 0..49 with a tick step of 4.9.
			Dictionary<string, double> list = new Dictionary<string, double>()
			{
				{ "1.4MHZ", 5 }, { "3MHZ", 14 }, { "5MHZ", 24 }, { "10MHZ", 49 }, { "15MHZ", 74 }, { "20MHZ", 99 },
			};
			return this._FindStopX(list, cbw);
		}
		/// <summary>SpectrumFのX用途に最大表示用の値を返す</summary>
		/// <param name="cbw">測定周波数帯域</param>
		private double _GetSpectrumFStopX(string cbw)
		{
			// Same values as the EVM table.
			Dictionary<string, double> list = new Dictionary<string, double>()
			{
				{ "1.4MHZ", 71 }, { "3MHZ", 179 }, { "5MHZ", 299 }, { "10MHZ", 599 }, { "15MHZ", 899 }, { "20MHZ", 1199 },
			};
			return this._FindStopX(list, cbw);
		}
		#region SEM
		/// <summary>SEMグラフ取得関数</summary>
		private GraphInfo _GetSemGraphInfo()
		{
			// The X axis is symmetric about zero, running from -range to +range as given by
			// _GetSemGraphRange. Y is fixed at -120..30, and each axis has ten tick steps. For
			// example, 5MHz gives a range of 10.35, so X runs -10.35..10.35 with a step of 20.7 /
			// 10 = 2.07.
			double StartX = this._GetSemGraphRange();
			GraphInfo res = new GraphInfo()
			{
				/* Y軸：振幅 */
				StartY = -120,
				StopY = 30,
				/* X軸：周波数 */
				StartX = StartX * -1,
				StopX = StartX,
				/* 目盛ラベル */
				LabelY = "[dBm]",
				LabelX = "Frequency[MHz]",
				LabelFormatY = "F2",
				LabelFormatX = "F3"
			};
			res.TickMarkStepY = (res.StopY - res.StartY) / 10;
			res.TickMarkStepX = (res.StopX - res.StartX) / 10;
			return res;
		}
		/// <summary>SEMのX軸設定取得関数</summary>
		private double _GetSemGraphRange()
		{
			/* %Initialize variables */
			double freq = 0;
			string cbw = "";
			cbw = this._SelectedCbwName;
			
			// Compared case-sensitively, unlike _FindStopX. A name with other casing falls to the
			// else and gets the same 25.38 as 20MHz.
			if (cbw == "1.4MHz")
			{
				freq = 3.150;
			}
			else if (cbw == "3MHz")
			{
				freq = 6.300;
			}
			else if (cbw == "5MHz")
			{
				freq = 10.350;
			}
			else if (cbw == "10MHz")
			{
				freq = 15.390;
			}
			else if (cbw == "15MHz")
			{
				freq = 20.340;
			}
			else if (cbw == "20MHz")
			{
				freq = 25.380;
			}
			else
			{
				freq = 25.380;
			}
			return freq;
		}
		#endregion
		#region EVM, IQ Constellation, Phase Error, Magnitude Error
		/// <summary>EVMグラフ用のGraphInfoを返す</summary>
		private GraphInfo _GetEvmGraphInfo()
		{
			double ydBm = 50;
			// Scale text "10", "20" or "50" sets the Y top, and any other text uses 50. For
			// example, "20" with 10MHz gives Y 0..20 (step 2) and X 0..599 (step 59.9).
			switch (this.SegGraphModulationAnalysis.Scale.SelectedName().ToString())
			{
				case "10":
					ydBm = 10;
					break;
				case "20":
					ydBm = 20;
					break;
				case "50":
					ydBm = 50;
					break;
				default:
					ydBm = 50;
					break;
			}
			GraphInfo res = new GraphInfo()
			{
				/* Y軸：振幅 */
				StartY = 0,
				StopY = ydBm,
				/* X軸：周波数 */
				StartX = 0,
				StopX = this._GetEvmStopX(this._SelectedCbwName),
				/* 目盛ラベル */
				LabelY = "[%]",
				LabelX = "[Demod. symbol]",
				LabelFormatY = "F2",
				LabelFormatX = "F1"
			};
			res.TickMarkStepY = (res.StopY - res.StartY) / 10;
			res.TickMarkStepX = (res.StopX - res.StartX) / 10;
			return res;
		}
		/// <summary>Phase Errorグラフ用のGraphInfoを返す</summary>
		private GraphInfo _GetPErrGraphInfo()
		{
			double ydBm = 50;
			switch (this.SegGraphModulationAnalysis.Scale.SelectedName().ToString())
			{
				case "10":
					ydBm = 10;
					break;
				case "20":
					ydBm = 20;
					break;
				case "50":
					ydBm = 50;
					break;
				default:
					ydBm = 50;
					break;
			}

			// Uses the same scale as EVM but a symmetric Y range. For example, "10" gives -10..10
			// with a step of 20 / 10 = 2 degrees.
			GraphInfo res = new GraphInfo()
			{
				/* Y軸：振幅 */
				StartY = -1.0 * ydBm,
				StopY = ydBm,
				/* X軸：周波数 */
				StartX = 0,
				StopX = this._GetEvmStopX(this._SelectedCbwName),
				/* 目盛ラベル */
				LabelY = "[deg.]",
				LabelX = "[Demod. symbol]",
				LabelFormatY = "F2",
				LabelFormatX = "F1"
			};
			res.TickMarkStepY = (res.StopY - res.StartY) / 10;
			res.TickMarkStepX = (res.StopX - res.StartX) / 10;
			return res;
		}
		/// <summary>Magnitude Errorグラフ用のGraphInfoを返す</summary>
		private GraphInfo _GetMErrGraphInfo()
		{
			double ydBm = 50;
			switch (this.SegGraphModulationAnalysis.Scale.SelectedName().ToString())
			{
				case "10":
					ydBm = 10;
					break;
				case "20":
					ydBm = 20;
					break;
				case "50":
					ydBm = 50;
					break;
				default:
					ydBm = 50;
					break;
			}

			// Same ranges as phase error, labelled in percent.
			GraphInfo res = new GraphInfo()
			{
				/* Y軸：振幅 */
				StartY = -1.0 * ydBm,
				StopY = ydBm,
				/* X軸：周波数 */
				StartX = 0,
				StopX = this._GetEvmStopX(this._SelectedCbwName),
				/* 目盛ラベル */
				LabelY = "[%]",
				LabelX = "[Demod. symbol]",
				LabelFormatY = "F2",
				LabelFormatX = "F1"
			};
			res.TickMarkStepY = (res.StopY - res.StartY) / 10;
			res.TickMarkStepX = (res.StopX - res.StartX) / 10;
			return res;
		}
		#endregion
		/// <summary>In-band Emmisions用のGraphInfoを返す</summary>
		private GraphInfo _GetIbEmmGraphInfo()
		{
			double StartY = -90;
			double StopY = 10;
			// "50" moves the window to -45..5. "100" or any other text gives -90..10. Both have
			// ten ticks, 5 or 10 apart.
			switch (this.SegGraphInBandEmissions.Scale.SelectedName().ToString())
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

			// The Y label is built from the cached unit, e.g. "[dBc]".
			GraphInfo res = new GraphInfo()
			{
				/* Y軸：振幅 */
				StartY = StartY,
				StopY = StopY,
				/* X軸：周波数 */
				StartX = 0,
				StopX = this._GetIbeStopX(this._SelectedCbwName),
				/* 目盛ラベル */
				LabelY = "[" + this._SelectedUnit + "]",
				LabelX = "[Subcarrier]",
				LabelFormatY = "F2",
				LabelFormatX = "F1"
			};
			res.TickMarkStepY = (res.StopY - res.StartY) / 10;
			res.TickMarkStepX = (res.StopX - res.StartX) / 10;
			return res;
		}
		/// <summary>SpectrumFlatness用のGraphInfoを返す</summary>
		private GraphInfo _GetSpectrumFlatnessGraphInfo()
		{
			// "5" or "10" gives -5..5 or -10..10 with a step of 1 or 2. Any other text falls back
			// to 5.
			double ydBm = 5;
			switch (this.SegGraphSpectrumFlatness.Scale.SelectedName().ToString())
			{
				case "5":
					ydBm = 5;
					break;
				case "10":
					ydBm = 10;
					break;
				default:
					ydBm = 5;
					break;
			}
			GraphInfo res = new GraphInfo()
			{
				/* Y軸：振幅 */
				StartY = -1.0 * ydBm,
				StopY = ydBm,
				/* X軸：周波数 */
				StartX = 0,
				StopX = this._GetSpectrumFStopX(this._SelectedCbwName),
				/* 目盛ラベル */
				LabelY = "[dB]",
				LabelX = "[Subcarrier]",
				LabelFormatY = "F2",
				LabelFormatX = "F1"
			};
			res.TickMarkStepY = (res.StopY - res.StartY) / 10;
			res.TickMarkStepX = (res.StopX - res.StartX) / 10;
			return res;
		}
		#region OBW
		/// <summary>OBWグラフ取得関数</summary>
		private GraphInfo _GetObwGraphInfo()
		{
			// X runs from -range to +range as given by _GetObwGraphRange, and Y is fixed at
			// -100..0. For example, 10MHz gives 12.6, so X runs -12.6..12.6 with a step of 2.52.
			double StartX = this._GetObwGraphRange();
			GraphInfo res = new GraphInfo()
			{
				/* Y軸：振幅 */
				StartY = -100,
				StopY = 0,
				/* X軸：周波数 */
				StartX = StartX * -1,
				StopX = StartX,
				/* 目盛ラベル */
				LabelY = "[dB]",
				LabelX = "Frequency[MHz]",
				LabelFormatY = "F2",
				LabelFormatX = "F3"
			};
			res.TickMarkStepY = (res.StopY - res.StartY) / 10;
			res.TickMarkStepX = (res.StopX - res.StartX) / 10;
			return res;
		}
		/// <summary>OBWのX軸設定取得関数</summary>
		private double _GetObwGraphRange()
		{
			/* %Initialize variables */
			double freq = 0;
			string cbw = "";
			cbw = this._SelectedCbwName;

			// Case-sensitive compare again. Unlike SEM, an unmatched name gets the 10MHz range of
			// 12.6.
			if (cbw == "1.4MHz")
			{
				freq = 1.800;
			}
			else if (cbw == "3MHz")
			{
				freq = 3.780;
			}
			else if (cbw == "5MHz")
			{
				freq = 6.300;
			}
			else if (cbw == "10MHz")
			{
				freq = 12.600;
			}
			else if (cbw == "15MHz")
			{
				freq = 18.900;
			}
			else if (cbw == "20MHz")
			{
				freq = 25.200;
			}
			else
			{
				freq = 12.600;
			}
			return freq;
		}
		#endregion
		#endregion グラフ描画
		#region Load/Save/Save As処理の呼び出し
		/// <summary>Loadボタン押下処理</summary>
		public override void ClickLoadSettings()
		{
			// The callback receives the chosen file name and has CatMSettings apply that file to
			// this panel.
			base.LoadSettings(filename =>
			{
				CatMSettings.Load(filename, this);
			});
		}
		/// <summary>Saveボタン押下処理</summary>
		public override void ClickSaveSettings()
		{
			// Save and Save As both write this panel with CatMSettings.Save, offering "CatM1
			// Settings.xml" as the default name.
			base.SaveSettings(filename =>
			{
				CatMSettings.Save(this, filename);
			}, "CatM1 Settings.xml");
		}
		/// <summary>Save Asボタン押下処理</summary>
		public override void ClickSaveAsSettings()
		{
			base.SaveAsSettings(filename =>
			{
				CatMSettings.Save(this, filename);
			}, "CatM1 Settings.xml");
		}
		#endregion
		#region WB読込・VSGセット
		/// <summary>微小変位差対策のための無理やりなXML読込再スタート。XMLを読んでしまえばこんな感じで別パネルにすることもできる。</summary>
		public void SetVsgFrequency(double ChFreq)
		{
			// Passes this panel and the channel frequency to CatMSettings.SetVsgFreq.
			CatMSettings.SetVsgFreq(this, ChFreq);
		}
		#endregion
		#endregion Utility Function
		#region プロパティ情報
		/// <summary>プロパティや選択肢設定色の変更</summary>
		public override void SetPropertyStateColor()
		{
			#region 機器設定
			#region ポート
			// Recolours the segments in the same grouping as _InitSegments, choosing the port
			// segment by model number.
			if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
			{
				this.SegPort00.SetPropertyStateColor();
			}
			else if (this.MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.SetPropertyStateColor();
			}
			#endregion ポート
			#endregion 機器設定
			#region 測定設定
			#region 動作バンド/帯域幅
			this.SegBand.SetPropertyStateColor();
			#endregion 動作バンド/帯域幅
			this.SegUplinkFreqLevel.SetPropertyStateColor();
			this.SegDownlinkFreqLevel.SetPropertyStateColor();
			#region シグナル
			this.SegSignal.SetPropertyStateColor();
			#endregion シグナル
			#region ULRMC
			this.SegUlRmc.SetPropertyStateColor();
			#endregion ULRMC
			#region 基地局識別情報
			this.SegBaseStationIdentity.SetPropertyStateColor();
			#endregion 基地局識別情報
			#region 送信測定
			this.SegTxMeasurement.SetPropertyStateColor();
			#endregion 送信測定
			#region TRIGGER
			this.SegTrigger.SetPropertyStateColor();
			#endregion TRIGGER
			#region ARB
			this.SegArbCatM.SetPropertyStateColor();
			#endregion
			#endregion 測定設定
			#region 測定
			this.SegMeasurement.SetPropertyStateColor();
			#endregion
			#region グラフ
			#region GraphModulationAnalysis
			this.SegGraphModulationAnalysis.SetPropertyStateColor();
			#endregion
			#region GraphSpectrum								
			this.SegGraphSpectrum.SetPropertyStateColor();
			#endregion
			#endregion グラフ			
			
		}
		/// <summary>セグメントの状態を有効にする (初期化用)</summary>
		public override void InitPropertyState()
		{
			// Any exception from a segment is swallowed, and the segments after the failing one in
			// this block are not reset.
			try
			{
				#region 機器設定
				#region ポート
				if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
				{
					this.SegPort00.SetPropertyStateColor();
				}
				else if (this.MODEL_NUMBER == "MU887002A")
				{
					this.SegPort.InitPropertyState();
				}
				#endregion ポート
				#endregion 機器設定
				#region 測定設定
				this.SegTxMeasurement.InitPropertyState();
				this.SegUplinkFreqLevel.InitPropertyState();
				this.SegDownlinkFreqLevel.InitPropertyState();
				#region シグナル
				this.SegSignal.InitPropertyState();
				#endregion シグナル
				#region ULRMC
				this.SegUlRmc.InitPropertyState();
				#endregion ULRMC
				#region 基地局識別情報
				this.SegBaseStationIdentity.InitPropertyState();
				#endregion 基地局識別情報
				#region TRIGGER
				this.SegTrigger.InitPropertyState();
				#endregion TRIGGER
				#region ARB
				this.SegArbCatM.InitPropertyState();
				#endregion
				#endregion 測定設定
				#region 測定
				this.SegMeasurement.InitPropertyState();
				#endregion
				#region グラフ
				#region GraphModulationAnalysis
				this.SegGraphModulationAnalysis.InitPropertyState();
				#endregion
				#region GraphSpectrum
				this.SegGraphSpectrum.InitPropertyState();
				#endregion
				#endregion グラフ

			}
			catch (Exception)
			{
			}
		}
		#endregion プロパティ情報
		#region ボタン無効化処理
		/// <summary>
		/// Hands the same action to both the VSG and the ARB segments.
		/// </summary>
		public override void SetDisableButtonsAction(System.Action action)
		{
			// action パネルを開いた瞬間のボタンの有効状態
			SegVsg.SetDisableButtonsAction(action);
			SegArbCatM.SetDisableButtonsAction(action);
		}
		#endregion
	}
}
