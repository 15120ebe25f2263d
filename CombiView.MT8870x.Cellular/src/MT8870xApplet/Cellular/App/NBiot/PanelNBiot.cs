/*
 * Drives an NB-IoT measurement panel against an instrument through the VisaNBiot calls.
 * Construction opens the application, reads the model, then builds the setting segments and fills
 * them from the instrument before it creates the result tables and graphs and reads them once. Two
 * channel tables turn an uplink channel into its band, low-edge frequency, channel offset and
 * paired downlink channel, and SetFreqUlAndDl chains them to write both frequencies into the
 * frequency segments. Selections cached in private fields decide which graph data is read. Each
 * later measurement cycle reads only the result families that are switched on, then the enabled
 * graphs, and settings are applied, loaded or saved through the base panel.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
	using System;
	using System.Diagnostics;
	using System.Windows.Controls;
	using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
	using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

	/// <summary>
	/// NB-IoT control panel, built as the Category M panel is: the constructor reads the setup from
	/// the instrument into the segments, and the UL/DL channel, frequency and operation band follow
	/// one another once FlgRendo is set.
	/// </summary>
	public class PanelNBiot : BasePanel
	{
		/// <summary>
		/// Passed unchanged as the last argument to the SEM and OBW graph reads in _DrawGraphs.
		/// </summary>
		private const string TOTAL_PARAM = "";
		/// <summary>
		/// These five segments are built in the constructor rather than here, because each one
		/// takes the panel as an argument. The segments below need no panel and are built with the
		/// object.
		/// </summary>
		public SegmentNbIotGen SegNbIotGen;
		public SegmentUplinkFreqLevel SegUplinkFreqLevel;
		public SegmentDownlinkFreqLevel SegDownlinkFreqLevel;
		public SegmentSignal SegSignal;
		public SegmentUlRmc SegUlRmc;
		/// <summary>
		/// _InitSegments adds and loads only one of SegPort and SegPort00, chosen by MODEL_NUMBER.
		/// The other one is still constructed but never placed on the panel.
		/// </summary>
		public SegmentPort SegPort = new SegmentPort();
		public SegmentPort00 SegPort00 = new SegmentPort00();
		public SegmentBaseStationIdentity SegBaseStationIdentity = new SegmentBaseStationIdentity();
		public SegmentTrigger SegTrigger = new SegmentTrigger();
		public SegmentMeasurement SegMeasurement = new SegmentMeasurement();
		public SegmentModulationAnalysis SegModulationAnalysis = new SegmentModulationAnalysis();
		public SegmentSpectrum SegSpectrum = new SegmentSpectrum();
		public SegmentArbNbIot SegArbNbIot = new SegmentArbNbIot();
		/// <summary>
		/// SegVsg takes part in property-state and disable-button handling below, but this class
		/// never passes it to Add.
		/// </summary>
		public SegmentVsgAWGN SegVsg = new SegmentVsgAWGN();

		/// <summary>
		/// False while the segments are filled from the instrument, so a channel read then does not
		/// overwrite the frequencies read next.
		/// </summary>
		public bool FlgRendo;

		/// <summary>
		/// Filled from VisaNBiot.GetModelNumber in InitialAppication. If initialisation returns
		/// false, it keeps its initial value, so none of the model checks match and no port segment
		/// is added or touched.
		/// </summary>
		public string MODEL_NUMBER = "";

		#region Graph
		/// <summary>
		/// Created in _InitGraphs and attached to the modulation-analysis and spectrum segments.
		/// _DrawGraphs reads and draws each graph only while its Enabled is true.
		/// </summary>
		private BaseCellularGraph _GraphEvm;
		private BaseCellularGraph _GraphPhaseError;
		private BaseCellularGraph _GraphMagnitudeError;
		private GraphScatter _GraphIq;
		private BaseCellularGraph _GraphInBandEmissions;
		private BaseCellularGraph _GraphSem;
		private BaseCellularGraph _GraphObw;

		/// <summary>
		/// Cached selections, seeded from the loaded segments at the end of _InitSegments and later
		/// replaced through the Set methods below. The spacing is passed into every modulation
		/// graph read, so the initial value here only matters until _InitSegments overwrites it.
		/// </summary>
		private string _SelectedSubcarSpacing = "15kHz";
		private int _SelectedNoOfSubcar = 1;
		private string _SelectedNpuschFormat = "1";
		#endregion

		#region 測定結果
		/// <summary>
		/// Each result pairs a display label with a composite format for its value. "{0:F2}" shows
		/// two decimals, so 1.5 appears as 1.50, while "{0:F0}" shows whole hertz.
		/// </summary>
		private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power [dBm]", "{0:F2}");
		private FundamentalResult _FdmtlPm_ChannelPower = new FundamentalResult("Channel Power [dBm]", "{0:F2}");

		private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency [Hz]", "{0:F0}");
		private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error [Hz]", "{0:F1}");
		private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error [ppm]", "{0:F2}");
		private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_ReferenceSignalEVM = new FundamentalResult("Reference Signal EVM [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak EVM [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error [deg.]", "{0:F2}");
		private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_Rho = new FundamentalResult("Rho", "{0:F5}");
		private FundamentalResult _FdmtlMa_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
		private FundamentalResult _FdmtlMa_IQImbalanceParcent = new FundamentalResult("IQ Imbalance [%]", "{0:F2}");
		private FundamentalResult _FdmtlMa_IQImbalanceDb = new FundamentalResult("IQ Imbalance [dB]", "{0:F2}");

		/// <summary>
		/// In-band emission results are read and cleared together with the modulation-analysis
		/// group in _DrawFundamentals, because both follow the ModAnalysis switch.
		/// </summary>
		private FundamentalResult _FdmtlIme_Judgement = new FundamentalResult("Judgment", "{0:F2}");
		private FundamentalResult _FdmtlIme_General = new FundamentalResult("General [dB]", "{0:F2}");
		private FundamentalResult _FdmtlIme_IQImage = new FundamentalResult("IQ Image [dB]", "{0:F2}");
		private FundamentalResult _FdmtlIme_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
		private FundamentalResult _FdmtlIme_LimitWorstGeneral = new FundamentalResult("Limit Worst General [dB]", "{0:F1}");
		private FundamentalResult _FdmtlIme_LimitWorstIqImage = new FundamentalResult("Limit Worst IQ Image [dB]", "{0:F1}");
		private FundamentalResult _FdmtlIme_LimitWorstCarrierLeakage = new FundamentalResult("Limit Worst Carrier Leakage [dBc]", "{0:F1}");
		private FundamentalResult _FdmtlIme_Margin = new FundamentalResult("In-Band Emissions Margin [dB]", "{0:F2}");

		private FundamentalResult _FdmtlAcp_GSM_ACLR_LOW = new FundamentalResult("GSM ACLR -300kHz [dB]", "{0:F2}");
		private FundamentalResult _FdmtlAcp_GSM_ACLR_UP = new FundamentalResult("GSM ACLR +300kHz [dB]", "{0:F2}");
		private FundamentalResult _FdmtlAcp_UTRA_ACLR_LOW = new FundamentalResult("UTRA ACLR -2.5MHz [dB]", "{0:F2}");
		private FundamentalResult _FdmtlAcp_UTRA_ACLR_UP = new FundamentalResult("UTRA ACLR +2.5MHz [dB]", "{0:F2}");

		private FundamentalResult _FdmtlObw_OccupiedBandwidth = new FundamentalResult("Occupied Bandwidth [Hz]", "{0:F0}");
		private FundamentalResult _FdmtlObw_UpperFrequency = new FundamentalResult("Upper Frequency [Hz]", "{0:F0}");
		private FundamentalResult _FdmtlObw_LowerFrequency = new FundamentalResult("Lower Frequency [Hz]", "{0:F0}");
		private FundamentalResult _FdmtlObw_Center = new FundamentalResult("Center Frequency [Hz]", "{0:F0}");

		/// <summary>
		/// Offset frequency, peak level and template margin for F1 to F5 below the carrier, then
		/// above it. The guard-band mask has four segments a side and leaves F5 empty.
		/// </summary>
		private FundamentalResult[,] _FdmtlSem_Lower = new FundamentalResult[5, 3];
		/// <summary>
		/// _InitFundamentals fills both arrays with labelled results. Index [f, 0], [f, 1] and [f,
		/// 2] hold the offset, peak and margin for segment F(f+1).
		/// </summary>
		private FundamentalResult[,] _FdmtlSem_Upper = new FundamentalResult[5, 3];
		private FundamentalResult _FdmtlSem_Judgement = new FundamentalResult("Judgment", "{0:F2}");
		#endregion

		public PanelNBiot() : base("NB-IoT")
		{
			AppletViewer.IsApplet = true;
			// The segments that need the panel are created before InitialAppication and
			// _InitPanel, because _InitPanel assigns combo boxes into them.
			SegNbIotGen = new SegmentNbIotGen(this);
			SegUplinkFreqLevel = new SegmentUplinkFreqLevel(this);
			SegDownlinkFreqLevel = new SegmentDownlinkFreqLevel(this);
			SegSignal = new SegmentSignal(this);
			SegUlRmc = new SegmentUlRmc(this);

			// InitialAppication must run first because it sets MODEL_NUMBER, which both _InitPanel
			// and _InitSegments test. _InitPanel must then create the combo boxes before
			// _InitSegments loads them and reads their selections.
			InitialAppication();
			_InitPanel();
			_InitSegments();
			_InitGraphs();
			// The result tables, including the SEM arrays, must exist before the first
			// _DrawFundamentals reads into them.
			_InitFundamentals();
			// Passing true makes this first read fetch every result family, whatever the
			// measurement switches hold.
			_DrawFundamentals(true);
			// _DrawGraphs reads the graph type, symbol position and unit selections that
			// _InitSegments loaded.
			_DrawGraphs();
		}

		/// <summary>
		/// Returns false without reading the model when the application cannot be initialised. The
		/// constructor does not act on this result.
		/// </summary>
		private bool InitialAppication()
		{
			bool bRet = VisaNBiot.InitialApplication(VisaSrcName, "Cellular", "NBIoT");
			if (!bRet)
			{
				return bRet;
			}
			// Reached only after a successful initialisation.
			this.MODEL_NUMBER = VisaNBiot.GetModelNumber();
			return bRet;
		}

		private void _InitPanel()
		{
			// Reads MODEL_NUMBER, so InitialAppication must have run before _InitPanel.
			this.LoadPortSetting();

			// Each combo box is only created here with its fixed choices; the selected choice
			// comes later from the instrument in _InitSegments. _IsGuardBand compares against the
			// "Guard-Band" text listed here, so renaming that entry changes which SEM reads are
			// used.
			SegNbIotGen.NbOperationMode = Ar2ComboBox.Create("Operation Mode", new[] { "Stand-alone", "Guard-Band", "In-Band" });
			SegNbIotGen.CoexistingBw = Ar2ComboBox.Create("Coexisting LTE Bandwidth", new[] { "1.4MHz", "3MHz", "5MHz", "10MHz", "15MHz", "20MHz" });
			SegNbIotGen.NbFrameStructure = Ar2ComboBox.Create("Frame Structure", new[] { "FDD" });
			SegNbIotGen.DuplexMode = Ar2ComboBox.Create("Duplex Mode", new[] { "Half Duplex" });

			SegSignal.ChannelCoding = Ar2ComboBox.Create("Channel Coding", new[] { "RMC" });
			SegSignal.NpuschFormat = Ar2ComboBox.Create("NPUSCH Format", new[] { "1", "2" });

			SegUlRmc.SubcarrierSpacing = Ar2ComboBox.Create("Subcarrier Spacing", new[] { "3.75kHz", "15kHz" });
			// _InitSegments reads the subcarrier count back with ToInt, so every entry must stay
			// an integer string.
			SegUlRmc.NoOfSubcarrier = Ar2ComboBox.Create("No. of Subcarrier", new[] { "1", "3", "6", "12" });
			SegUlRmc.NoOfResourceUnits = Ar2ComboBox.Create("No. of Resource Units", new[] { "1", "2", "3", "4", "5", "6", "8", "10" });
			SegUlRmc.UlRmcModulation = Ar2ComboBox.Create("Modulation", new[] { "BPSK", "QPSK" });

			// The trigger level and timeout selectors come from a shared helper, not from fixed
			// lists here.
			SegTrigger.NbTriggerSource = Ar2ComboBox.Create("Source", new[] { "Free Run", "Rise Config" });
			SegTrigger.NbTriggerLevel = TriggerUtil.CreateLevelSelector();
			SegTrigger.NbTriggerTimeout = TriggerUtil.CreateTimeoutSelector();

			// The graph type text is passed as is to the EVM, phase-error, magnitude-error and
			// in-band emission graph reads. The IQ read does not take it.
			SegModulationAnalysis.GraphType = Ar2ComboBox.Create("Graph Type", new[] { "AVG", "MAX" });
			// _DrawGraphs converts the symbol position with ToInt and passes it to the EVM, phase,
			// magnitude and IQ graph reads.
			SegModulationAnalysis.SymbolPos = Ar2ComboBox.Create("Symbol Pos.", new[] { "0", "1", "2", "3", "4", "5", "6" });
			SegModulationAnalysis.IbeUnit = Ar2ComboBox.Create("Unit", new[] { "dB", "dBc" });
		}

		private void LoadPortSetting()
		{
			// Only one model string gets a port map from the instrument. For any other model this
			// method does nothing.
			if (this.MODEL_NUMBER == "MU887002A")
			{
				int input;
				int output;
				string map;
				VisaNBiot.GetPort(out input, out output, out map);
				// The map gets a leading comma before it is handed to the output-port form.
				// Because it is passed by ref, Set_OutputPort can reassign the local string.
				map = "," + map;
				this.SegPort.OutputPortForm.Set_OutputPort(ref map);
			}
		}

		private void _InitSegments()
		{
			// Held false for the whole load, as the FlgRendo summary requires, and set true only
			// after the change handlers are attached.
			this.FlgRendo = false;

			// The port segment depends on the model: two model strings use SegPort00, a third uses
			// SegPort, and any other model gets no port segment. SetPropertyStateColor and
			// InitPropertyState repeat this same test.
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
			// Each segment is added to the panel and then loaded from the instrument, in the panel
			// order shown.
			this.Add(this.SegNbIotGen);
			this.SegNbIotGen.LoadInstrumentInfo();
			this.Add(this.SegUplinkFreqLevel);
			this.SegUplinkFreqLevel.LoadInstrumentInfo();
			this.Add(this.SegDownlinkFreqLevel);
			this.SegDownlinkFreqLevel.LoadInstrumentInfo();
			this.Add(this.SegSignal);
			this.SegSignal.LoadInstrumentInfo();
			this.Add(this.SegUlRmc);
			this.SegUlRmc.LoadInstrumentInfo();
			this.Add(this.SegBaseStationIdentity);
			this.SegBaseStationIdentity.LoadInstrumentInfo();
			this.Add(this.SegTrigger);
			this.SegTrigger.LoadInstrumentInfo();
			// SegArbNbIot is loaded before it is added, the reverse of its neighbours.
			this.SegArbNbIot.LoadInstrumentInfo();
			this.Add(this.SegArbNbIot);
			this.Add(this.SegMeasurement);
			this.SegMeasurement.LoadInstrumentInfo();
			this.Add(this.SegModulationAnalysis);
			this.SegModulationAnalysis.LoadInstrumentInfo();
			this.Add(this.SegSpectrum);
			this.SegSpectrum.LoadInstrumentInfo();

			// These two segments are added without any load call.
			this.Add(new SegmentCommonControl());
			this.Add(new SegmentTestCommand());

			// Taken after every load so the caches match what the instrument reported. ToInt turns
			// a selection such as "12" into 12.
			this._SelectedSubcarSpacing = this.SegUlRmc.SubcarrierSpacing.SelectedName();
			this._SelectedNoOfSubcar = this.SegUlRmc.NoOfSubcarrier.SelectedName().ToInt();
			this._SelectedNpuschFormat = this.SegSignal.NpuschFormat.SelectedName();

			// Change handlers are attached only after all the loads, so filling the combo boxes
			// from the instrument does not trigger them. Only these five segments get handlers.
			this.SegNbIotGen.AddPropertyChangedHandler();
			this.SegUplinkFreqLevel.AddPropertyChangedHandler();
			this.SegDownlinkFreqLevel.AddPropertyChangedHandler();
			this.SegSignal.AddPropertyChangedHandler();
			this.SegUlRmc.AddPropertyChangedHandler();

			// From here on, channel, frequency and band are kept in step, as described in the
			// FlgRendo summary.
			FlgRendo = true;
		}

		#region Ch To Band変換
		/// <summary>UL ChからBandの情報を取得</summary>
		/// <param name="Ch">UL CH番号</param>
		/// <param name="f_low">UL 最低周波数</param>
		/// <param name="N_ChOffset">UL CHオフセット値</param>
		/// <param name="Band">番組バンド</param>
		/// <param name="dl_ch">対応するDl CH</param>
		public bool GetUlChToBandData(int ch, out double f_low, out double N_ChOffset, out int Band, out int dl_ch) 
		{
			// Another trace: 132700 falls in [132672, 132972), giving band 68, f_low 698 and DL
			// 132700 - 65136 = 67564. GetDlChToBandData maps 67564 back to band 68 and UL 67564 +
			// 65136 = 132700, and the UL frequency is 698 + 0.1 × 28 = 700.8.
			bool bRet = true;

			// Each band covers a half-open channel range [offset, next offset). The matching DL
			// channel is the UL channel minus a fixed per-group distance: 18000 for bands 1–28,
			// 17890 for bands 30–31, and 65536 or the listed values for bands 65 and up. TDD bands
			// use the same number for both directions. For example, 18300 gives band 1 and DL 300.
			// Channels in a gap between ranges, such as 22950–23009, fall to the final else.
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

			// On false, every out value is -1. Callers must check the result before using f_low or
			// Band in a frequency calculation.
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
			// Example: DL 67135 is in band 66 and lies 67135 - 66436 = 699 channels in, which is
			// below 700, so ul_ch = 67135 + 65536 = 132671, inside UL band 66. DL 67136 is 700
			// channels in and gets -1. Band 70 works the same way with 150: DL 68486 is 150 past
			// 68336 and gets -1.
			bool bRet = true;
			// DL ranges are half-open, like the UL table. Bands 29, 32, 67, 69, 252 and 255 get
			// ul_ch = -1 because no uplink channel is mapped to them. Band 66 maps to UL only for
			// its first 700 channels, and band 70 only for its first 150. Above that limit, ul_ch
			// is -1.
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

			// On false, all outs are -1, including f_low and N_ChOffset.
			return bRet;
		}
		#endregion

		#region UL/DL Ch・周波数
		/// <summary>UL,DLのChから周波数を求めてセットする</summary>
		public void SetFreqUlAndDl()
		{
			double f_low = 0;
			double ch_offs = 0;
			int band_num = 0;
			double freq = 0;
			double dl_freq = 0;
			// The uplink channel is the only input; the DL channel and both frequencies are
			// derived from it.
			int ch_num = this.SegUplinkFreqLevel.UlChannel;
			int dl_ch = 0;

			// Yields the band data for the UL channel and its paired DL channel. For example,
			// 18300 gives f_low 1920, offset 18000, band 1 and dl_ch 300.
			GetUlChToBandData(ch_num, out f_low, out ch_offs, out band_num, out dl_ch);
			// With that example, the UL frequency is 1920 + 0.1 × (18300 - 18000) = 1950.0.
			GetUlFreq(band_num, ch_num, f_low, ch_offs, out freq);
			this.SetUlFreq(freq);

			// The DL lookup starts from the derived dl_ch, and its ul_ch output overwrites ch_num,
			// which is no longer needed. For dl_ch 300 it gives f_low 2110 and offset 0.
			GetDlChToBandData(dl_ch, out f_low, out ch_offs, out band_num, out ch_num);
			// Continuing the example, the DL frequency is 2110 + 0.1 × (300 - 0) = 2140.0. The
			// operation band is not changed here; SetSegGenOpeBand does that separately.
			GetDlFreq(band_num, dl_ch, f_low, ch_offs, out dl_freq);
			this.SetDlFreq(dl_freq);
		}

		/// <summary>
		/// Pass-throughs to the generator and frequency segments, used to keep channel, frequency
		/// and band together. What happens on assignment is decided inside those segments.
		/// </summary>
		public void SetSegGenOpeBand(int ob)
		{
			this.SegNbIotGen.SetOperationBand(ob);
		}

		public void GetSegGenOpeBand(out int ob)
		{
			ob = this.SegNbIotGen.OperationBand;
		}

		/// <summary>Channels are spaced 100 kHz apart from the band's low edge.</summary>
		public bool GetUlFreq(int ob, int UlCh, double FLow, double ChOff, out double UlFreq)
		{
			// Example: FLow 1710, UlCh 19250 and ChOff 19200 give 1710 + 0.1 × 50 = 1715.0, in the
			// unit of FLow. The method always returns true.
			UlFreq = FLow + 0.1 * (UlCh - ChOff);
			return true;
		}

		public void SetUlCh(int UlCh)
		{
			this.SegUplinkFreqLevel.UlChannel = UlCh;
		}

		public void SetUlFreq(double UlFreq)
		{
			this.SegUplinkFreqLevel.UlFrequency = UlFreq;
		}

		public bool GetDlFreq(int ob, int DlCh, double FLow, double ChOff, out double DlFreq)
		{
			// Uses the same formula as GetUlFreq. For example, FLow 2110, DlCh 2000 and ChOff 1950
			// give 2110 + 5 = 2115.0, and the result is always true.
			DlFreq = FLow + 0.1 * (DlCh - ChOff);
			return true;
		}

		public void SetDlCh(int DlCh)
		{
			this.SegDownlinkFreqLevel.DlChannel = DlCh;
		}

		public void SetDlFreq(double DlFreq)
		{
			this.SegDownlinkFreqLevel.DlFrequency = DlFreq;
		}
		#endregion

		#region グラフパラメータ
		/// <summary>The subcarrier spacing decides how many subcarriers the modulation graphs read.</summary>
		public void SetSubCarSpacing(string spacing)
		{
			this._SelectedSubcarSpacing = spacing;
		}

		/// <summary>
		/// Receives the parsed subcarrier count and stores it with the other cached graph
		/// selections.
		/// </summary>
		public void SetNoOfSubcar(int count)
		{
			this._SelectedNoOfSubcar = count;
		}

		/// <summary>
		/// Stored as the selected text, such as "1" or "2".
		/// </summary>
		public void SetNpuschFormat(string format)
		{
			this._SelectedNpuschFormat = format;
		}
		#endregion

		/// <summary>
		/// Property states are reset before sending, so that SetPropertyStateColor afterwards
		/// reflects this apply. The colours are set whenever no exception escapes, whatever blnRes
		/// holds.
		/// </summary>
		public override bool ApplySettings()
		{
			bool blnRes = true;
			try
			{
				this.InitPropertyState();
				blnRes = VisaNBiot.ApplySettings(this);
			}
			catch (CvVisaTimeoutException)
			{
				return false;
			}
			catch (Exception ex)
			{
				// Any other exception goes to ApplyExceptionProc and also returns false.
				this.ApplyExceptionProc(ex);
				return false;
			}
			this.SetPropertyStateColor();
			return blnRes;
		}

		#region グラフ描画
		private void _InitGraphs()
		{
			// Tick spacing is one tenth of each span. The SEM x axis from -1.7 to 1.7 gives 0.34
			// per tick and its y axis from -80 to 20 gives 10, while the subcarrier graphs run
			// from 0 to 11 and give 1.1 per tick.
			_GraphSem = new BaseCellularGraph(_GetGraphInfo(-1.7, 1.7, -80, 20, "[dBm]"), "SEM", "SEM", "NBIoT_Graph_SEM");
			_GraphObw = new BaseCellularGraph(_GetGraphInfo(-0.5, 0.5, -80, 20, "[dBm]"), "OBW", "OBW", "NBIoT_Graph_OBW");
			_GraphEvm = new BaseCellularGraph(_GetGraphInfo(0, 11, 0, 20, "[%]", "Subcarrier"), "EVM", "EVM", "NBIoT_Graph_EVM");
			_GraphPhaseError = new BaseCellularGraph(_GetGraphInfo(0, 11, -20, 20, "[deg.]", "Subcarrier"), "Phase Error", "Phase Error", "NBIoT_Graph_PE");
			_GraphMagnitudeError = new BaseCellularGraph(_GetGraphInfo(0, 11, -20, 20, "[%]", "Subcarrier"), "Magnitude Error", "Magnitude Error", "NBIoT_Graph_ME");
			_GraphInBandEmissions = new BaseCellularGraph(_GetGraphInfo(0, 11, -80, 0, "[dB]", "Subcarrier"), "In-Band Emissions", "In-Band Emissions", "NBIoT_Graph_IE");
			// The IQ graph is built separately so both axes are square, span -2 to 2 with a tick
			// every 2 (at -2, 0 and 2), and show four decimals.
			using (GraphInfo iqInfo = new GraphInfo()
			{
				StartY = -2, StopY = 2, StartX = -2, StopX = 2,
				LabelY = "Q", LabelX = "I", LabelFormatY = "F4", LabelFormatX = "F4",
				LabelOrientationY = Orientation.Horizontal, IsSquare = true
			})
			{
				iqInfo.TickMarkStepY = (iqInfo.StopY - iqInfo.StartY) / 2;
				iqInfo.TickMarkStepX = (iqInfo.StopX - iqInfo.StartX) / 2;
				// The GraphInfo is disposed when the using block ends, after the scatter graph has
				// been built from it.
				_GraphIq = new GraphScatter(iqInfo, "IQ Constellation", "IQ Constellation", "NBIoT_Graph_IQ", true);
			}

			// Modulation graphs go into the modulation-analysis segment and spectrum graphs into
			// the spectrum segment, in display order.
			this.SegModulationAnalysis.Add(_GraphEvm);
			this.SegModulationAnalysis.Add(_GraphPhaseError);
			this.SegModulationAnalysis.Add(_GraphMagnitudeError);
			this.SegModulationAnalysis.Add(_GraphIq);
			this.SegModulationAnalysis.Add(_GraphInBandEmissions);
			this.SegSpectrum.Add(_GraphSem);
			this.SegSpectrum.Add(_GraphObw);
		}

		/// <summary>
		/// Labels show two decimals, and the x label defaults to frequency in MHz. Tick steps are
		/// one tenth of the span, so an axis from 0 to 20 gets a tick every 2.
		/// </summary>
		private GraphInfo _GetGraphInfo(double startX, double stopX, double startY, double stopY, string labelY, string labelX = "Frequency[MHz]")
		{
			var gi = new GraphInfo()
			{
				StartY = startY, StopY = stopY,
				StartX = startX, StopX = stopX,
				LabelY = labelY, LabelX = labelX,
				LabelFormatY = "F2", LabelFormatX = "F2"
			};
			gi.TickMarkStepY = (gi.StopY - gi.StartY) / 10.0;
			gi.TickMarkStepX = (gi.StopX - gi.StartX) / 10.0;
			return gi;
		}

		private void _DrawGraphs()
		{
			// Read on every call, so a new graph type or symbol position takes effect on the next
			// draw. ToInt turns "3" into 3.
			string graphType = this.SegModulationAnalysis.GraphType.SelectedName();
			int symbolPos = this.SegModulationAnalysis.SymbolPos.SelectedName().ToInt();

			// Only enabled graphs are read from the instrument, so a disabled graph triggers no
			// query.
			if (_GraphEvm.Enabled)
			{
				_GraphEvm.GraphDataPoints = VisaNBiot.GetDataOfGraphEvm(_SelectedSubcarSpacing, graphType, symbolPos);
				_GraphEvm.DrawLinePlot2("Subcarrier", "", "EVM", "%");
			}
			if (_GraphPhaseError.Enabled)
			{
				_GraphPhaseError.GraphDataPoints = VisaNBiot.GetDataOfPhaseErrorGraph(_SelectedSubcarSpacing, graphType, symbolPos);
				_GraphPhaseError.DrawLinePlot2("Subcarrier", "", "Phase Error", "deg.");
			}
			if (_GraphMagnitudeError.Enabled)
			{
				_GraphMagnitudeError.GraphDataPoints = VisaNBiot.GetDataOfMagnitudeErroGraph(_SelectedSubcarSpacing, graphType, symbolPos);
				_GraphMagnitudeError.DrawLinePlot2("Subcarrier", "", "Magnitude Error", "%");
			}
			if (_GraphIq.Enabled)
			{
				// The IQ read takes no graph type, only the spacing and the symbol position.
				_GraphIq.GraphDataPoints = VisaNBiot.GetDataOfIQGraph(_SelectedSubcarSpacing, symbolPos);
				_GraphIq.DrawScatterPlot();
			}
			if (_GraphInBandEmissions.Enabled)
			{
				// The unit selection is used both in the query and as the y unit label, so the two
				// always agree.
				_GraphInBandEmissions.GraphDataPoints = VisaNBiot.GetDataOfBandEmissionsGraph(_SelectedSubcarSpacing, graphType, this.SegModulationAnalysis.IbeUnit.SelectedName());
				_GraphInBandEmissions.DrawLinePlot2("Subcarrier", "", "Power", this.SegModulationAnalysis.IbeUnit.SelectedName());
			}
			if (_GraphSem.Enabled)
			{
				// Guard-band mode reads the SEM trace using the coexisting LTE bandwidth; every
				// other mode uses the general read.
				_GraphSem.GraphDataPoints = _IsGuardBand()
					? VisaNBiot.GetDataOfSemGraphGB(this.SegNbIotGen.CoexistingBw.SelectedName(), TOTAL_PARAM)
					: VisaNBiot.GetDataOfSemGraphGen(TOTAL_PARAM);
				_GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
			if (_GraphObw.Enabled)
			{
				_GraphObw.GraphDataPoints = VisaNBiot.GetDataOfObwGraph(TOTAL_PARAM);
				_GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
		}
		#endregion

		/// <summary>
		/// An exact text match against the operation-mode entry created in _InitPanel.
		/// </summary>
		private bool _IsGuardBand()
		{
			return this.SegNbIotGen.NbOperationMode.SelectedName() == "Guard-Band";
		}

		#region 測定結果
		private void _InitFundamentals()
		{
			// Labels are built per side and segment; for s = 1 and f = 0 the first label is
			// "Offset Frequency F1 (Upper) [MHz]". Offsets show three decimals, and levels and
			// margins show two.
			string[] side = { "Lower", "Upper" };
			for (int s = 0; s < 2; s++)
			{
				var results = (s == 0) ? _FdmtlSem_Lower : _FdmtlSem_Upper;
				for (int f = 0; f < 5; f++)
				{
					results[f, 0] = new FundamentalResult(string.Format("Offset Frequency F{0} ({1}) [MHz]", f + 1, side[s]), "{0:F3}");
					results[f, 1] = new FundamentalResult(string.Format("Peak Level F{0} ({1}) [dBm]", f + 1, side[s]), "{0:F2}");
					results[f, 2] = new FundamentalResult(string.Format("Template Margin F{0} ({1}) [dB]", f + 1, side[s]), "{0:F2}");
				}
			}

			AddFundamentalResults("Power Measurement", "NBIoT_FM_PM", _FdmtlPm_TxPower, _FdmtlPm_ChannelPower);
			AddFundamentalResults("Modulation Analysis", "NBIoT_FM_MA",
				_FdmtlMa_CarrierFrequency, _FdmtlMa_CarrierFrequencyError_Hz, _FdmtlMa_CarrierFrequencyError_ppm,
				_FdmtlMa_EVM, _FdmtlMa_ReferenceSignalEVM, _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError, _FdmtlMa_MagnitudeError,
				_FdmtlMa_Rho, _FdmtlMa_CarrierLeakage, _FdmtlMa_IQImbalanceParcent, _FdmtlMa_IQImbalanceDb);
			AddFundamentalResults("In-Band Emissions", "NBIoT_FM_IE",
				_FdmtlIme_Judgement, _FdmtlIme_General, _FdmtlIme_IQImage, _FdmtlIme_CarrierLeakage,
				_FdmtlIme_LimitWorstGeneral, _FdmtlIme_LimitWorstIqImage, _FdmtlIme_LimitWorstCarrierLeakage, _FdmtlIme_Margin);
			AddFundamentalResults("ACLR", "NBIoT_FM_ACLR",
				_FdmtlAcp_GSM_ACLR_LOW, _FdmtlAcp_GSM_ACLR_UP, _FdmtlAcp_UTRA_ACLR_LOW, _FdmtlAcp_UTRA_ACLR_UP);
			AddFundamentalResults("OBW", "NBIoT_FM_OBW",
				_FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center);

			// The judgement comes first, then each array in foreach order, which for a
			// two-dimensional array runs the last index fastest. The list therefore holds F1
			// offset, peak and margin, then F2 and so on, lower side before upper, for 31 results
			// in all.
			var sem = new System.Collections.Generic.List<FundamentalResult> { _FdmtlSem_Judgement };
			foreach (var r in _FdmtlSem_Lower) { sem.Add(r); }
			foreach (var r in _FdmtlSem_Upper) { sem.Add(r); }
			AddFundamentalResults("Spectrum Emission Mask", "NBIoT_FM_SEM", sem.ToArray());
		}

		/// <summary>
		/// At start every family is read; afterwards only those whose measurement is on, and the
		/// others are cleared.
		/// </summary>
		private void _DrawFundamentals(bool isAppletStart = false)
		{
			// Each family is read only at start or when its measurement is on. Otherwise its
			// results are cleared so that earlier values are not left on display.
			if (isAppletStart || this.SegMeasurement.PowerMeas == OnOffSelector.On)
			{
				VisaNBiot.GetFDM_PowerMeasurement(_FdmtlPm_TxPower, _FdmtlPm_ChannelPower);
			}
			else
			{
				_ResetAll(_FdmtlPm_TxPower, _FdmtlPm_ChannelPower);
			}

			// The ModAnalysis switch controls both the modulation-analysis results and the in-band
			// emission results.
			if (isAppletStart || this.SegMeasurement.ModAnalysis == OnOffSelector.On)
			{
				VisaNBiot.GetFDM_ModulationAnalysis(_FdmtlMa_CarrierFrequency, _FdmtlMa_CarrierFrequencyError_Hz, _FdmtlMa_CarrierFrequencyError_ppm,
					_FdmtlMa_EVM, _FdmtlMa_ReferenceSignalEVM, _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError, _FdmtlMa_MagnitudeError,
					_FdmtlMa_Rho, _FdmtlMa_CarrierLeakage, _FdmtlMa_IQImbalanceParcent, _FdmtlMa_IQImbalanceDb);
				VisaNBiot.GetFDM_InBandEmissions2(_FdmtlIme_General, _FdmtlIme_IQImage, _FdmtlIme_CarrierLeakage,
					_FdmtlIme_LimitWorstGeneral, _FdmtlIme_LimitWorstIqImage, _FdmtlIme_LimitWorstCarrierLeakage,
					_FdmtlIme_Margin, _FdmtlIme_Judgement);
			}
			else
			{
				_ResetAll(_FdmtlMa_CarrierFrequency, _FdmtlMa_CarrierFrequencyError_Hz, _FdmtlMa_CarrierFrequencyError_ppm,
					_FdmtlMa_EVM, _FdmtlMa_ReferenceSignalEVM, _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError, _FdmtlMa_MagnitudeError,
					_FdmtlMa_Rho, _FdmtlMa_CarrierLeakage, _FdmtlMa_IQImbalanceParcent, _FdmtlMa_IQImbalanceDb,
					_FdmtlIme_General, _FdmtlIme_IQImage, _FdmtlIme_CarrierLeakage, _FdmtlIme_LimitWorstGeneral,
					_FdmtlIme_LimitWorstIqImage, _FdmtlIme_LimitWorstCarrierLeakage, _FdmtlIme_Margin, _FdmtlIme_Judgement);
			}

			if (isAppletStart || this.SegMeasurement.AclrMeas == OnOffSelector.On)
			{
				VisaNBiot.GetFDM_ACLR2(_FdmtlAcp_GSM_ACLR_LOW, _FdmtlAcp_GSM_ACLR_UP, _FdmtlAcp_UTRA_ACLR_LOW, _FdmtlAcp_UTRA_ACLR_UP);
			}
			else
			{
				_ResetAll(_FdmtlAcp_GSM_ACLR_LOW, _FdmtlAcp_GSM_ACLR_UP, _FdmtlAcp_UTRA_ACLR_LOW, _FdmtlAcp_UTRA_ACLR_UP);
			}

			if (isAppletStart || this.SegMeasurement.ObwMeas == OnOffSelector.On)
			{
				VisaNBiot.GetFDM_OBW2(_FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center);
			}
			else
			{
				_ResetAll(_FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center);
			}

			// All SEM results are cleared before any read. In guard-band mode the read fills only
			// F1 to F4, so the F5 rows stay cleared, and with SEM off everything here stays
			// cleared.
			foreach (var r in _FdmtlSem_Lower) { r.ResetAll(); }
			foreach (var r in _FdmtlSem_Upper) { r.ResetAll(); }
			_FdmtlSem_Judgement.ResetAll();
			if (isAppletStart || this.SegMeasurement.SemMeas == OnOffSelector.On)
			{
				var L = _FdmtlSem_Lower;
				var U = _FdmtlSem_Upper;
				if (_IsGuardBand())
				{
					// Guard-band read: four segments per side, giving 12 results per side plus the
					// judgement.
					VisaNBiot.GetFDM_SemGB(
						L[0, 0], L[0, 1], L[0, 2], L[1, 0], L[1, 1], L[1, 2], L[2, 0], L[2, 1], L[2, 2], L[3, 0], L[3, 1], L[3, 2],
						U[0, 0], U[0, 1], U[0, 2], U[1, 0], U[1, 1], U[1, 2], U[2, 0], U[2, 1], U[2, 2], U[3, 0], U[3, 1], U[3, 2],
						_FdmtlSem_Judgement);
				}
				else
				{
					// General read: five segments per side, giving 15 results per side plus the
					// judgement, with arguments in the arrays' row order.
					VisaNBiot.GetFDM_SemGen(
						L[0, 0], L[0, 1], L[0, 2], L[1, 0], L[1, 1], L[1, 2], L[2, 0], L[2, 1], L[2, 2], L[3, 0], L[3, 1], L[3, 2], L[4, 0], L[4, 1], L[4, 2],
						U[0, 0], U[0, 1], U[0, 2], U[1, 0], U[1, 1], U[1, 2], U[2, 0], U[2, 1], U[2, 2], U[3, 0], U[3, 1], U[3, 2], U[4, 0], U[4, 1], U[4, 2],
						_FdmtlSem_Judgement);
				}
			}
		}

		/// <summary>
		/// Called only with result fields that are created at construction.
		/// </summary>
		private static void _ResetAll(params FundamentalResult[] results)
		{
			foreach (var r in results)
			{
				r.ResetAll();
			}
		}
		#endregion

		public override void DrawGraphAndFundametal()
		{
			// The stopwatch covers the measure start, the status read and the result reads but not
			// the graph reads, so the time in the status bar excludes graph drawing.
			Stopwatch sw = new Stopwatch();
			sw.Start();
			// Nothing is measured or drawn while the instrument is not connected.
			if (!VisaMain.IsConnect)
			{
				return;
			}
			// The measure status is written into MeasurementStatus, whose error code string the
			// status bar shows below.
			this.MeasureStart(out MeasurementStatus.MeasureStatus);
			VisaNBiot.GetStatusESR();
			this._DrawFundamentals(false);
			sw.Stop();
			this.DrawStatusBar(MeasurementStatus.GetErrorCodeString(), sw.Elapsed.TotalMilliseconds);
			// The connection is checked again after the result reads, and the graphs are skipped
			// if it is no longer connected.
			if (!VisaMain.IsConnect)
			{
				return;
			}
			this._DrawGraphs();
		}

		#region 設定ファイル
		public override void ClickLoadSettings()
		{
			// The base panel handles choosing the file; this class only supplies how a chosen file
			// is applied to the panel.
			base.LoadSettings(filename =>
			{
				NBiotSettings.Load(filename, this);
			});
		}

		public override void ClickSaveSettings()
		{
			// Both save paths write the same settings and offer the same default file name.
			base.SaveSettings(filename =>
			{
				NBiotSettings.Save(this, filename);
			}, "NB-IoT Settings.xml");
		}

		public override void ClickSaveAsSettings()
		{
			base.SaveAsSettings(filename =>
			{
				NBiotSettings.Save(this, filename);
			}, "NB-IoT Settings.xml");
		}
		#endregion

		public override void SetPropertyStateColor()
		{
			// Uses the same model test as _InitSegments, so only the port segment that was added
			// is updated.
			if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
			{
				this.SegPort00.SetPropertyStateColor();
			}
			else if (this.MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.SetPropertyStateColor();
			}
			this.SegNbIotGen.SetPropertyStateColor();
			this.SegUplinkFreqLevel.SetPropertyStateColor();
			this.SegDownlinkFreqLevel.SetPropertyStateColor();
			this.SegSignal.SetPropertyStateColor();
			this.SegUlRmc.SetPropertyStateColor();
			this.SegBaseStationIdentity.SetPropertyStateColor();
			this.SegTrigger.SetPropertyStateColor();
			this.SegArbNbIot.SetPropertyStateColor();
			this.SegVsg.SetPropertyStateColor();
			this.SegMeasurement.SetPropertyStateColor();
			this.SegModulationAnalysis.SetPropertyStateColor();
		}

		/// <summary>
		/// ApplySettings calls this before sending. It visits the same segments as
		/// SetPropertyStateColor, in the same order.
		/// </summary>
		public override void InitPropertyState()
		{
			if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
			{
				this.SegPort00.InitPropertyState();
			}
			else if (this.MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.InitPropertyState();
			}
			this.SegNbIotGen.InitPropertyState();
			this.SegUplinkFreqLevel.InitPropertyState();
			this.SegDownlinkFreqLevel.InitPropertyState();
			this.SegSignal.InitPropertyState();
			this.SegUlRmc.InitPropertyState();
			this.SegBaseStationIdentity.InitPropertyState();
			this.SegTrigger.InitPropertyState();
			this.SegArbNbIot.InitPropertyState();
			this.SegVsg.InitPropertyState();
			this.SegMeasurement.InitPropertyState();
			this.SegModulationAnalysis.InitPropertyState();
		}

		/// <summary>
		/// Only the VSG and ARB segments receive the action.
		/// </summary>
		public override void SetDisableButtonsAction(Action action)
		{
			SegVsg.SetDisableButtonsAction(action);
			SegArbNbIot.SetDisableButtonsAction(action);
		}
	}
}
