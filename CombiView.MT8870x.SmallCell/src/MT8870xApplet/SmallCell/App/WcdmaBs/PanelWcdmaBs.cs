/*
 * Hosts one measurement panel that connects to an instrument application, builds its setting
 * controls and result tables, and shows measurement results and a spectrum emission mask graph.
 * The constructor runs a fixed setup order: it initialises the instrument link and reads the model
 * number, then builds the controls from instrument values, the segments, the graph and the result
 * rows. After that it draws once and attaches the change handlers. Any later edit to a watched
 * setting re-sends all panel settings through _ApplySettings and recolours the controls. A
 * measurement run polls a status register until a done bit appears, then DrawGraphAndFundametal
 * refreshes the result rows and the graph. The model number decides which port segment is created,
 * wired, coloured and reset everywhere in the class.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI;
using SegmentPort00 = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI.SegmentPort00;
using SegmentVsgBs = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI.SegmentVsgBs;
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using System.Diagnostics;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.WcdmaBs
{
	/// <summary>
	/// Shared state: the model number string, the per-control state flags used for colouring, and
	/// the result row objects that the draw code fills in place.
	/// </summary>
	public class PanelWcdmaBs : BasePanel
	{
		#region for compatible
		/// <summary>
		/// Stays empty until InitialAppication reads the model number, so every model branch before
		/// that point takes no path. If the value matches none of the three strings tested in this
		/// class, no port segment is added, wired, coloured or reset.
		/// </summary>
		public string MODEL_NUMBER = "";
		#endregion

		#region PropertyState
		/// <summary>
		/// Colour state per setting control. InitPropertyState sets the listed flags back to true
		/// at the start of every ApplySettings, and SetPropertyStateColor reads them after the send
		/// to colour each control.
		/// </summary>
		public bool FrequencyState = true;
		public bool TriggerState = true;
		public bool TriggerEdgeState = true;
		public bool TriggerDelayState = true;
		public bool InputLevelState = true;
		public bool CHDetectionState = true;
		public bool DTXSetupState = true;
		public bool PICHChannelizationCodeState = true;
		public bool PICHTimingOffsetState = true;
		public bool ScramblingCodeSyncState = true;
		public bool ScramblingCodeState = true;
		#endregion

		#region Segments
		/// <summary>
		/// Only one of the two port segments is used, and the model number picks which one. The
		/// other is still built here but is never added to the panel.
		/// </summary>
		public SegmentPort SegPort = new SegmentPort();
		public SegmentPort00 SegPort00 = new SegmentPort00();
		public SegmentVsgBs SegVsgBs = new SegmentVsgBs();
		/// <summary>
		/// The string passed to these two segment constructors is the title they are given. SegSem
		/// also receives the graph in _InitGraphs.
		/// </summary>
		public SegmentStartFrameTrigger SegStartFrameTrigger = new SegmentStartFrameTrigger("Start Trigger");
		public SegmentMeasurement SegFundamental = new SegmentMeasurement();
		public SegmentSem SegSem = new SegmentSem("Spectrum Emission Mask");
		#endregion

		#region Graphs
		/// <summary>
		/// Created in _InitGraphs. It must exist before _ApplySettings or _DrawGraphs runs, because
		/// both use it without a null check.
		/// </summary>
		BaseCellularGraph _GraphSem;
		#endregion

		#region Fundamentals.ModulationAnalysis
		/// <summary>
		/// Each result row holds a display label and a composite format string used for its values.
		/// For example, "{0:F2}" shows 12.345 as "12.35". _DrawFundamentals updates these same
		/// instances in place on every draw.
		/// </summary>
		FundamentalResult _FdmtlMa_Tx_Power_dBm = new FundamentalResult("Tx Power [dBm]", "{0:F2}");
		FundamentalResult _FdmtlMa_Tx_Power_Unsync_dBm = new FundamentalResult("Tx Power (Unsync) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlMa_Carrier_Frequency_Error_Hz = new FundamentalResult("Carrier Frequency Error [Hz]", "{0:F1}");
		/// <summary>
		/// Six decimals, so a value of 0.0000123 ppm displays as "0.000012".
		/// </summary>
		FundamentalResult _FdmtlMa_Carrier_Frequency_Error_ppm = new FundamentalResult("Carrier Frequency Error [ppm]", "{0:F6}");
		FundamentalResult _FdmtlMa_Carrier_Frequency = new FundamentalResult("Carrier Frequency [Hz]", "{0:F1}");
		FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM [%]", "{0:F2}");
		FundamentalResult _FdmtlMa_Peak_Code_Domain_Error = new FundamentalResult("Peak Code Domain Error [dB]", "{0:F2}");
		FundamentalResult _FdmtlMa_CPICH_Power_dB = new FundamentalResult("CPICH Power [dB]", "{0:F2}");
		FundamentalResult _FdmtlMa_CPICH_Power_dBm = new FundamentalResult("CPICH Power [dBm]", "{0:F2}");
		FundamentalResult _FdmtlMa_Relative_Code_Domain_Error = new FundamentalResult("Relative Code Domain Error [dB]", "{0:F2}");
		FundamentalResult _FdmtlMa_Peak_EVM = new FundamentalResult("Peak EVM [%]", "{0:F2}");
		FundamentalResult _FdmtlMa_IQ_Origin_Offset = new FundamentalResult("IQ Origin Offset [dB]", "{0:F2}");
		/// <summary>
		/// The "{0:F0}" rows show integers. For example, 37.6 would round to "38".
		/// </summary>
		FundamentalResult _FdmtlMa_Scrambling_Code = new FundamentalResult("Scrambling Code ", "{0:F0}");
		FundamentalResult _FdmtlMa_Parameters_of_Peak_Code_Domain_Error_CH = new FundamentalResult("Parameters of Peak Code Domain Error - CH", "{0:F0}");
		FundamentalResult _FdmtlMa_Parameters_of_Peak_Code_Domain_Error_SF = new FundamentalResult("Parameters of Peak Code Domain Error - SF", "{0:F0}");
		FundamentalResult _FdmtlMa_Parameters_of_Peak_Code_Domain_Error_Slot = new FundamentalResult("Parameters of Peak Code Domain Error - Slot", "{0:F0}");
		#endregion

		#region Fundamentals.OccupiedBandwidth
		FundamentalResult _FdmtlObw_Occupied_Bandwidth_Hz = new FundamentalResult("Occupied Bandwidth [Hz]", "{0:F2}");
		#endregion

		#region Fundamentals.SEM
		/// <summary>
		/// This row is filled only through the boolean last argument of SetResults, and all of its
		/// numeric slots are NaN.
		/// </summary>
		FundamentalResult _FdmtlSem_SEM_judgement = new FundamentalResult("Judgment", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_E_minus_range_dBm = new FundamentalResult("Range E (-range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_E_minus_range_dB = new FundamentalResult("Range E (-range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_D_minus_range_dBm = new FundamentalResult("Range D (-range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_D_minus_range_dB = new FundamentalResult("Range D (-range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_C_minus_range_dBm = new FundamentalResult("Range C (-range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_C_minus_range_dB = new FundamentalResult("Range C (-range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_B_minus_range_dBm = new FundamentalResult("Range B (-range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_B_minus_range_dB = new FundamentalResult("Range B (-range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_A_minus_range_dBm = new FundamentalResult("Range A (-range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_A_minus_range_dB = new FundamentalResult("Range A (-range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_A_plus_range_dBm = new FundamentalResult("Range A (+range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_A_plus_range_dB = new FundamentalResult("Range A (+range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_B_plus_range_dBm = new FundamentalResult("Range B (+range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_B_plus_range_dB = new FundamentalResult("Range B (+range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_C_plus_range_dBm = new FundamentalResult("Range C (+range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_C_plus_range_dB = new FundamentalResult("Range C (+range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_D_plus_range_dBm = new FundamentalResult("Range D (+range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_D_plus_range_dB = new FundamentalResult("Range D (+range) [dB]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_E_plus_range_dBm = new FundamentalResult("Range E (+range) [dBm]", "{0:F2}");
		FundamentalResult _FdmtlSem_Range_E_plus_range_dB = new FundamentalResult("Range E (+range) [dB]", "{0:F2}");
		#endregion

		#region Fundamentals.ACLR
		/// <summary>
		/// ACLR rows for the four offsets. Each one gets an average, a maximum and a minimum from
		/// the same result object.
		/// </summary>
		FundamentalResult _FdmtlAlcr_minus_10_MHz = new FundamentalResult("-10 MHz [dB]", "{0:F2}");
		FundamentalResult _FdmtlAlcr_minus_5_MHz = new FundamentalResult("-5 MHz [dB]", "{0:F2}");
		FundamentalResult _FdmtlAlcr_plus_5_MHz = new FundamentalResult("5 MHz [dB]", "{0:F2}");
		FundamentalResult _FdmtlAlcr_plus_10_MHz = new FundamentalResult("10 MHz [dB]", "{0:F2}");
		#endregion

		#region メソッド
		/// <summary>
		/// The order here matters. MODEL_NUMBER must be read before _InitPanel and _InitSegments,
		/// which branch on it. _InitPanel must set Frequency and InputLevel before _InitGraphs
		/// sizes the graph from them. The change handlers are attached last, so the property
		/// assignments made during setup do not trigger _ApplySettings.
		/// </summary>
		public PanelWcdmaBs() : base("WCDMA BS")
		{
			// 適用ボタン非表示
			HasApplyButton = false;

			// Appletフラグon
			AppletViewer.IsApplet = true;

			// アプリケーション初期化失敗したら
			bool isSuccess = InitialAppication();
			// If initialisation fails, the exception aborts construction of the panel, so no
			// controls or segments are built.
			if (!isSuccess)
			{
				// プローブウィンドウ生成に失敗してアプレットロードキャンセル
				throw new System.Exception("PanelWcdmaBs InitialAppication Error.");
			}

			// _InitPanel assigns the Trigger, TriggerEdge, CHDetection, ScramblingCodeSync and
			// ScramblingCode controls. AddPropertyChangedHander casts and subscribes to each of
			// them, so it would fail if it ran first.
			_InitPanel();
			_InitSegments();
			_InitGraphs();
			_InitFundamentals();
			// Passing true makes _DrawFundamentals fetch results and fill every group regardless
			// of the enable switches, so the tables are populated on first display.
			_DrawFundamentals(isStartApplet:true);
			_DrawGraphs();

			// The port segment subscribes to its own change events here, before the panel's
			// handler is attached below.
			if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				// PortはApply前に再接続したいので、ここで登録する
				SegPort00.AddPropertyChangedHandler();
			}
			else if (MODEL_NUMBER == "MU887002A")
			{
				SegPort.AddPropertyChangedHandler();
			}



			// From this point on, a change to any watched property re-sends the settings and
			// recolours the controls through PanelWcdmaBs_PropertyChanged.
			AddPropertyChangedHander();
		}
		/// <summary>
		/// Subscribes one handler to the panel's own events and to the five control objects. The
		/// casts assume the controls were created by Ar2ComboBox.Create or Ar2TextBox.Create in
		/// _InitPanel.
		/// </summary>
		private void AddPropertyChangedHander()
		{
			this.PropertyChanged += PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.Trigger).PropertyChanged += PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.TriggerEdge).PropertyChanged += PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.CHDetection).PropertyChanged += PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.ScramblingCodeSync).PropertyChanged += PanelWcdmaBs_PropertyChanged;
			((Ar2TextBox)this.ScramblingCode).PropertyChanged += PanelWcdmaBs_PropertyChanged;
		}
		/// <summary>
		/// Mirror of AddPropertyChangedHander. Every add must be paired with one remove, or the
		/// handler would run more than once per change.
		/// </summary>
		private void RemovePropertyChangedHander()
		{
			this.PropertyChanged -= PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.Trigger).PropertyChanged -= PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.TriggerEdge).PropertyChanged -= PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.CHDetection).PropertyChanged -= PanelWcdmaBs_PropertyChanged;
			((Ar2ComboBox)this.ScramblingCodeSync).PropertyChanged -= PanelWcdmaBs_PropertyChanged;
			((Ar2TextBox)this.ScramblingCode).PropertyChanged -= PanelWcdmaBs_PropertyChanged;
		}

		/// <summary>
		/// Adds nothing to the base behaviour and simply forwards the call.
		/// </summary>
		protected override void AfterPropertyChanged(string propertyName)
		{
			base.AfterPropertyChanged(propertyName);
		}

		#region ソフトキー処理
		/// <summary>
		/// Returns false without reading the model number when the instrument application cannot be
		/// initialised. In that case the constructor throws.
		/// </summary>
		private bool InitialAppication()
		{
			bool ret = true;
			ret = VisaWcdmaBs.InitialApplication(VisaSrcName, "SMALLCELL", "WCDMA_BS");

			if (!ret)
			{
				return ret;
			}
			MODEL_NUMBER = VisaWcdmaBs.GetModelNumber();
			return ret;
		}

		#region Load Setting 処理
		/// <summary>
		/// Load Settingボタン処理
		/// </summary>
		public override void ClickLoadSettings()
		{
			// Every change handler is detached before loading, so that each value the load writes
			// does not trigger its own _ApplySettings and recolour. The same set is attached again
			// below, in the same model-dependent shape.
			RemovePropertyChangedHander();
			if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				this.SegPort00.RemoveProperyChangedHandler();
			}
			else if (MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.RemoveProperyChangedHandler();
			}
			this.SegVsgBs.RemoveProperyChangedHandler();
			this.SegStartFrameTrigger.RemoveProperyChangedHandler();
			this.SegFundamental.RemoveProperyChangedHandler();
			this.SegSem.RemoveProperyChangedHandler();

			// LoadSettings gets a callback with the chosen file name, and WcdmaBsSettings.Load
			// writes the stored values into this panel.
			LoadSettings(filename =>
			{
				WcdmaBsSettings.Load(filename, this);
			});
			// The handlers are re-attached only after the load returns, so later user edits are
			// watched again.
			AddPropertyChangedHander();
			if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				this.SegPort00.AddPropertyChangedHandler();
			}
			else if (MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.AddPropertyChangedHandler();
			}
			this.SegVsgBs.AddPropertyChangedHandler();
			this.SegStartFrameTrigger.AddPropertyChangedHandler();
			this.SegFundamental.AddPropertyChangedHandler();
			this.SegSem.AddPropertyChangedHandler();
		}
		#endregion

		#region Save Setting　処理
		/// <summary>
		/// Save Settingボタン処理
		/// </summary>
		public override void ClickSaveSettings()
		{
			// Both save commands pass the same default file name and serialise the whole panel
			// with WcdmaBsSettings.Save.
			SaveSettings(filename =>
			{
				WcdmaBsSettings.Save(this, filename);
			}, "WCDMABS Settings.xml");
		}
		#endregion

		#region Save As Setting 処理
		/// <summary>
		/// Save As Settingボタン処理
		/// </summary>
		public override void ClickSaveAsSettings()
		{
			SaveAsSettings(filename =>
			{
				WcdmaBsSettings.Save(this, filename);
			}, "WCDMABS Settings.xml");
		}
		#endregion
		#endregion 	ソフトキー処理 終了

		#region コントロール色付け処理
		/// <summary>
		/// コントロール色付け処理
		/// </summary>
		public override void SetPropertyStateColor()
		{
			// The panel's handler is detached while the controls are coloured. Without this, any
			// PropertyChanged raised during colouring would reach PanelWcdmaBs_PropertyChanged,
			// which calls _ApplySettings and this method again.
			RemovePropertyChangedHander();
			this.SetPropertyStateColor(() => Frequency, FrequencyState);
			this.SetPropertyStateColor(() => Trigger, TriggerState);
			this.SetPropertyStateColor(() => TriggerEdge, TriggerEdgeState);
			this.SetPropertyStateColor(() => TriggerDelay, TriggerDelayState);
			this.SetPropertyStateColor(() => InputLevel, InputLevelState);
			this.SetPropertyStateColor(() => CHDetection, CHDetectionState);
			this.SetPropertyStateColor(() => DTXSetup, DTXSetupState);
			this.SetPropertyStateColor(() => PICHChannelizationCode, PICHChannelizationCodeState);
			this.SetPropertyStateColor(() => PICHTimingOffset, PICHTimingOffsetState);
			this.SetPropertyStateColor(() => ScramblingCodeSync, ScramblingCodeSyncState);
			this.SetPropertyStateColor(() => ScramblingCode, ScramblingCodeState);
			
			// The handlers are back on before the segments colour their own controls. The segments
			// manage their own handlers.
			AddPropertyChangedHander();
			if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				this.SegPort00.SetPropertyStateColor();
			}
			else if (MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.SetPropertyStateColor();
			}
			this.SegFundamental.SetPropertyStateColor();
			this.SegSem.SetPropertyStateColor();
			this.SegStartFrameTrigger.SetPropertyStateColor();
			this.SegVsgBs.SetPropertyStateColor();
		}
		#endregion 	コントロール色付け処理 終了

		#region プロパティステート初期化処理
		/// <summary>
		/// プロパティステート初期化処理
		/// </summary>
		public override void InitPropertyState()
		{
			// Resets the listed flags to true, then lets the model-selected port segment and the
			// other segments reset their own state.
			FrequencyState = true;
			TriggerState = true;
			TriggerEdgeState = true;
			InputLevelState = true;
			CHDetectionState = true;
			DTXSetupState = true;
			PICHChannelizationCodeState = true;
			PICHTimingOffsetState = true;
			ScramblingCodeSyncState = true;
			ScramblingCodeState = true;
			
			if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				this.SegPort00.InitPropertyState();
			}
			else if (MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.InitPropertyState();
			}
			this.SegStartFrameTrigger.InitPropertyState();
			this.SegSem.InitPropertyState();
			this.SegVsgBs.InitPropertyState();
			this.SegFundamental.InitPropertyState();
		}
		#endregion 	プロパティステート初期化処理

		#region 測定処理
		/// <summary>
		/// The button-disable action is passed only to the VSG segment. The panel does not keep it.
		/// </summary>
		public override void SetDisableButtonsAction(Action action)
		{
			this.SegVsgBs.SetDisableButtonsAction(action);
		}

		/// <summary>
		/// 測定実行と完了待ち
		/// </summary>
		public override void TheadPoolCallback(object obj)
		{
			// Runs on a pool thread. Whatever happens inside, the finally block signals
			// _threadsync so that a waiter is released even after an exception.
			try
			{
				// In debug-connect mode no command is sent, and the method only signals
				// completion.
				if (!VisaMain.IsDebugConnect)
				{
					string res;
					bool ret = true;
					// Sends one combined command string. Polling starts only if that write
					// succeeds.
					ret = VisaWcdmaBs.VisaAppleteWrite("*CLS;SNGLS;*OPC");
					if (ret)
					{
						do
						{
							// Queries the status register repeatedly until isFinished accepts the
							// reply or a query fails. There is no retry limit or delay in this
							// loop.
							ret = NIVISA.Instatnce.Query("ESR2?", out res);
						} while (ret && !isFinished(res));
					}
				}
			}
			catch (Exception e)
			{
				CvLog.ErrorLog(string.Format("{0}\n{1}", e.Message, e.StackTrace));
			}
			finally
			{
				// Always reached, whether the loop finished, a write failed or an exception was
				// logged.
				_threadsync.Set();
			}
		}

		/// <summary>
		/// 測定完了判定
		/// </summary>
		protected override bool isFinished(string res)
		{
			// Converts the reply to an integer and tests two bit masks. For example, "80" gives 80
			// & 16 = 16, so the method returns true. "64" matches the second mask and also returns
			// true. "4" matches neither mask and returns false.
			if (16 == (ExString.ToInt(res) & 16) || 64 == (ExString.ToInt(res) & 64))
			{
				return true;
			}
			return false;
		}
		#endregion

		public override void DrawGraphAndFundametal()
		{
			// The timed span covers the status update and result fetching only. The graph is drawn
			// after the stopwatch stops, so its time is not included in the status bar figure.
			Stopwatch sw = new Stopwatch();
			sw.Start();

			// Does nothing when the instrument is not connected.
			if (!VisaMain.IsConnect)
			{
				return;
			}

			// 測定中表示
			MeasureStart(out MeasurementStatus.MeasureStatus);

			// Fundamental表示
			this._DrawFundamentals();

			// The elapsed time passed to the status bar is in milliseconds.
			sw.Stop();
			DrawStatusBar(MeasurementStatus.GetErrorCodeString_SmallCell(), sw.Elapsed.TotalMilliseconds);

			// Connection is checked again because fetching results can take time. The graph fetch
			// is skipped if the link is down by now.
			if (!VisaMain.IsConnect)
			{
				return;
			}

			// Graph表示
			this._DrawGraphs();
		}
		/// <summary>
		/// Apply処理
		/// </summary>
		/// <returns>成否</returns>
		public override bool ApplySettings()
		{
			// The apply steps run in a fixed order: the panel's own settings, then start trigger,
			// VSG, SEM and fundamental segments. Each step runs only if every earlier step
			// succeeded, so the first failure stops the rest.
			bool isSuccess = true;
			try
			{
				// 全てのプロパティステートを初期化
				InitPropertyState();

				// 本体に設定リストの設定を送信
				isSuccess = _ApplySettings();

				// The nested checks make the &= operators equivalent to plain assignment. A
				// segment is never called once isSuccess is false.
				if (isSuccess)
				{
					isSuccess &= this.SegStartFrameTrigger.ApplySettings();
					if (isSuccess)
					{
						isSuccess &= this.SegVsgBs.ApplySettings();
						if (isSuccess)
						{
							isSuccess &= this.SegSem.ApplySettings();
							if (isSuccess)
							{
								isSuccess &= this.SegFundamental.ApplySettings();
							}
						}
					}
				}

				// パラメータエラーの場合は、Captureを禁止する
				if (!isSuccess && VisaMain.IsNotParamError)
				{
					// Capture is disabled only when the apply failed and VisaMain.IsNotParamError
					// is true.
					captureSystem.DisableCaptureButton();
				}
			}
			catch (CvVisaTimeoutException)
			{
				// VISA Timeout エラーはStatusで表示されているため何もしない
				isSuccess = false;
			}
			catch (Exception ex)
			{
				// Any other exception returns false right away and skips the recolouring below. A
				// timeout still falls through to the recolouring.
				ApplyExceptionProc(ex);
				return false;
			}

			// ステート関係の色付け処理
			SetPropertyStateColor();

			// The result reflects the first failing step, or true when all five steps succeeded.
			return isSuccess;
		}
		/// <summary>
		/// 測定パラメータを本体に送信する
		/// </summary>
		/// <returns>成否を返す</returns>
		private bool _ApplySettings()
		{
			bool isSuccess = true;
			// Sends every panel setting to the instrument. The graph is resized and cleared only
			// on success. It is resized because its axes are derived from Frequency and
			// InputLevel, which may have just changed.
			isSuccess = VisaWcdmaBs.ApplySettings(this);

			// UIの更新
			if (isSuccess)
			{
				// グラフサイズ更新
				this._GraphSem.ReSize(this._GetSemGraphInfo());

				// グラフクリア
				if (this._GraphSem.GraphDataPoints != null)
				{
					// Clearing and redrawing shows an empty plot with the new axes, so stale
					// points from the old span are not left visible. When GraphDataPoints is null,
					// the graph is only resized.
					this._GraphSem.GraphDataPoints.Clear();
					this._GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
				}
			}
			return isSuccess;
		}
		#endregion 	メソッド 終了

		#region GraphInit
		/// <summary>
		/// SEMグラフの初期化
		/// </summary>
		private void _InitGraphs()
		{
			// The graph is sized from the current Frequency and InputLevel and handed to the SEM
			// segment, which presents it.
			this._GraphSem = new BaseCellularGraph(this._GetSemGraphInfo(), "Graph", "Spectrum Emission Mask", "WCDMA_Graph_SEM", true);
			this.SegSem.Add(this._GraphSem);
		}

		private void _DrawGraphs()
		{
			// A disabled graph is neither fetched nor redrawn and keeps its last data.
			if (_GraphSem.Enabled)
			{
				this._GraphSem.GraphDataPoints = VisaWcdmaBs.GetDataOfSemGraph();
				this._GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			}
		}

		/// <summary>
		/// 測定結果の表示
		/// </summary>
		/// <param name="isStartApplet">初期表示時はTrue、NumberOfCaptureが1であれば初期表示以外もTrue</param>
		private void _DrawFundamentals(bool isStartApplet = false)
		{
			// Stays null when no group is enabled and this is not the start-up draw. In that case
			// every group takes its reset branch, so results is never dereferenced.
			VisaWcdmaBs.MeasurementResult results = null;

			// Results are fetched once for all groups, and only when at least one group will use
			// them.
			if ((isStartApplet == true)
			|| (this.SegFundamental.MAEnable == OnOffSelector.On)
			|| (this.SegFundamental.OBWEnable == OnOffSelector.On)
			|| (this.SegFundamental.SEMEnable == OnOffSelector.On)
			|| (this.SegFundamental.ACLREnable == OnOffSelector.On)
			)
			{
				// キャプチャ結果の取得
				results = VisaWcdmaBs.GetAllMeasurementResult();
				// A failed fetch leaves every row showing its previous values, because nothing is
				// reset on this path.
				if (results == null)
				{
					// 結果取得に失敗と表示している。
					return;
				}
			}

			double ave, max, min;

			#region Modulation Analysis
			// Each group uses the same condition as the fetch above, so results is non-null inside
			// every fill branch.
			if ((isStartApplet == true) || (this.SegFundamental.MAEnable == OnOffSelector.On))
			{
				//Tx Power[dBm]
				ave = results.Tx_Power_dBm_ave;
				max = results.Tx_Power_dBm_max;
				min = results.Tx_Power_dBm_min;
				// The SetResults slots are positional. These rows leave the first slot NaN and
				// fill average, maximum and minimum. Single-value rows such as Tx Power (Unsync)
				// and Scrambling Code use only the first slot.
				_FdmtlMa_Tx_Power_dBm.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//Tx Power(Unsync) [dBm]
				double cur = results.Tx_Power_UnSync_dBm_cur;
				_FdmtlMa_Tx_Power_Unsync_dBm.SetResults(cur, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null);


				//Carrier Frequency Error [Hz]
				ave = results.Carrier_Frequency_Error_Hz_ave;
				max = results.Carrier_Frequency_Error_Hz_max;
				min = results.Carrier_Frequency_Error_Hz_min;
				_FdmtlMa_Carrier_Frequency_Error_Hz.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//Carrier Frequency Error [ppm]
				ave = results.Carrier_Frequency_Error_ppm_ave;
				max = results.Carrier_Frequency_Error_ppm_max;
				min = results.Carrier_Frequency_Error_ppm_min;
				_FdmtlMa_Carrier_Frequency_Error_ppm.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//Carrier Frequency [Hz]
				ave = results.Carrier_Frequency_ave;
				max = results.Carrier_Frequency_max;
				min = results.Carrier_Frequency_min;
				_FdmtlMa_Carrier_Frequency.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//EVM[%]
				ave = results.EVM_ave;
				max = results.EVM_max;
				min = results.EVM_min;
				_FdmtlMa_EVM.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//Peak Code Domain Error [dB]
				ave = results.Peak_Code_Domain_Error_ave;
				max = results.Peak_Code_Domain_Error_max;
				min = results.Peak_Code_Domain_Error_min;
				_FdmtlMa_Peak_Code_Domain_Error.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//CPICH Power [dB]
				ave = results.CPICH_Power_dB_ave;
				max = results.CPICH_Power_dB_max;
				min = results.CPICH_Power_dB_min;
				_FdmtlMa_CPICH_Power_dB.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//CPICH Power [dBm]
				ave = results.CPICH_Power_dBm_ave;
				max = results.CPICH_Power_dBm_max;
				min = results.CPICH_Power_dBm_min;
				_FdmtlMa_CPICH_Power_dBm.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//Relative Code Domain Error[dB]
				ave = results.Relative_Code_Domain_Error_ave;
				max = results.Relative_Code_Domain_Error_max;
				min = results.Relative_Code_Domain_Error_min;
				_FdmtlMa_Relative_Code_Domain_Error.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//Peak EVM[%]
				ave = results.Peak_EVM_ave;
				max = results.Peak_EVM_max;
				min = results.Peak_EVM_min;
				_FdmtlMa_Peak_EVM.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//IQ Origin Offset [dB]
				ave = results.IQ_Origin_Offset_ave;
				max = results.IQ_Origin_Offset_max;
				min = results.IQ_Origin_Offset_min;
				_FdmtlMa_IQ_Origin_Offset.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				//Scrambling Code
				double val = results.Scrambling_Code;
				_FdmtlMa_Scrambling_Code.SetResults(val, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Parameters of Peak Code Domain Error - CH
				val = results.Parameters_of_Peak_Code_Domain_Error_CH;
				// The three peak-code-domain parameter rows put their single value in the third
				// slot, the one the averaged rows use for the maximum.
				_FdmtlMa_Parameters_of_Peak_Code_Domain_Error_CH.SetResults(double.NaN, double.NaN, val, double.NaN, double.NaN, double.NaN, null);

				//Parameters of Peak Code Domain Error - SF
				val = results.Parameters_of_Peak_Code_Domain_Error_SF;
				_FdmtlMa_Parameters_of_Peak_Code_Domain_Error_SF.SetResults(double.NaN, double.NaN, val, double.NaN, double.NaN, double.NaN, null);

				//Parameters of Peak Code Domain Error - Slot
				val = results.Parameters_of_Peak_Code_Domain_Error_Slot;
				_FdmtlMa_Parameters_of_Peak_Code_Domain_Error_Slot.SetResults(double.NaN, double.NaN, val, double.NaN, double.NaN, double.NaN, null);
			}
			else
			{
				// A disabled group clears every row in it, so results from an earlier run do not
				// stay on screen.
				_FdmtlMa_Tx_Power_dBm.ResetAll();
				_FdmtlMa_Tx_Power_Unsync_dBm.ResetAll();
				_FdmtlMa_Carrier_Frequency_Error_Hz.ResetAll();
				_FdmtlMa_Carrier_Frequency_Error_ppm.ResetAll();
				_FdmtlMa_Carrier_Frequency.ResetAll();
				_FdmtlMa_EVM.ResetAll();
				_FdmtlMa_Peak_Code_Domain_Error.ResetAll();
				_FdmtlMa_CPICH_Power_dB.ResetAll();
				_FdmtlMa_CPICH_Power_dBm.ResetAll();
				_FdmtlMa_Relative_Code_Domain_Error.ResetAll();
				_FdmtlMa_Peak_EVM.ResetAll();
				_FdmtlMa_IQ_Origin_Offset.ResetAll();
				_FdmtlMa_Scrambling_Code.ResetAll();
				_FdmtlMa_Parameters_of_Peak_Code_Domain_Error_CH.ResetAll();
				_FdmtlMa_Parameters_of_Peak_Code_Domain_Error_SF.ResetAll();
				_FdmtlMa_Parameters_of_Peak_Code_Domain_Error_Slot.ResetAll();
			}
			#endregion

			#region Occupied Bandwidth
			if ((isStartApplet == true) || (this.SegFundamental.OBWEnable == OnOffSelector.On))
			{
				//Occupied Bandwidth[Hz]
				double val = results.Occupied_Bandwidth_Hz_ave;
				// Only the average field is read for occupied bandwidth, and it is shown in the
				// first slot.
				_FdmtlObw_Occupied_Bandwidth_Hz.SetResults(val, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null);
			}
			else
			{
				_FdmtlObw_Occupied_Bandwidth_Hz.ResetAll();
			}
			#endregion

			#region SEM
			// The judgement is true only when the text is exactly "PASS". Any other text,
			// including a different case or null, gives false. Each range row shows only its
			// average.
			if ((isStartApplet == true) || (this.SegFundamental.SEMEnable == OnOffSelector.On))
			{
				//Judgment
				_FdmtlSem_SEM_judgement.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, ((results.SEM_judgement == "PASS") ? true : false));

				//Range E (-range) [dBm]
				ave = results.Range_E_minus_range_dBm_ave;
				_FdmtlSem_Range_E_minus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range E (-range) [dB]
				ave = results.Range_E_minus_range_dB_ave;
				_FdmtlSem_Range_E_minus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range D (-range) [dBm]
				ave = results.Range_D_minus_range_dBm_ave;
				_FdmtlSem_Range_D_minus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range D (-range) [dB]
				ave = results.Range_D_minus_range_dB_ave;
				_FdmtlSem_Range_D_minus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range C (-range) [dBm]
				ave = results.Range_C_minus_range_dBm_ave;
				_FdmtlSem_Range_C_minus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range C (-range) [dB]
				ave = results.Range_C_minus_range_dB_ave;
				_FdmtlSem_Range_C_minus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range B (-range) [dBm]
				ave = results.Range_B_minus_range_dBm_ave;
				_FdmtlSem_Range_B_minus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range B (-range) [dB]
				ave = results.Range_B_minus_range_dB_ave;
				_FdmtlSem_Range_B_minus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range A (-range) [dBm]
				ave = results.Range_A_minus_range_dBm_ave;
				_FdmtlSem_Range_A_minus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range A (-range) [dB]
				ave = results.Range_A_minus_range_dB_ave;
				_FdmtlSem_Range_A_minus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range A (+range) [dBm]
				ave = results.Range_A_plus_range_dBm_ave;
				_FdmtlSem_Range_A_plus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range A (+range) [dB]
				ave = results.Range_A_plus_range_dB_ave;
				_FdmtlSem_Range_A_plus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range B (+range) [dBm]
				ave = results.Range_B_plus_range_dBm_ave;
				_FdmtlSem_Range_B_plus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range B (+range) [dB]
				ave = results.Range_B_plus_range_dB_ave;
				_FdmtlSem_Range_B_plus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range C (+range) [dBm]
				ave = results.Range_C_plus_range_dBm_ave;
				_FdmtlSem_Range_C_plus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range C (+range) [dB]
				ave = results.Range_C_plus_range_dB_ave;
				_FdmtlSem_Range_C_plus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range D (+range) [dBm]
				ave = results.Range_D_plus_range_dBm_ave;
				_FdmtlSem_Range_D_plus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range D (+range) [dB]
				ave = results.Range_D_plus_range_dB_ave;
				_FdmtlSem_Range_D_plus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range E (+range) [dBm]
				ave = results.Range_E_plus_range_dBm_ave;
				_FdmtlSem_Range_E_plus_range_dBm.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);

				//Range E (+range) [dB]
				ave = results.Range_E_plus_range_dB_ave;
				_FdmtlSem_Range_E_plus_range_dB.SetResults(double.NaN, ave, double.NaN, double.NaN, double.NaN, double.NaN, null);


			}
			else
			{
				_FdmtlSem_SEM_judgement.ResetAll();
				_FdmtlSem_Range_E_minus_range_dBm.ResetAll();
				_FdmtlSem_Range_E_minus_range_dB.ResetAll();
				_FdmtlSem_Range_D_minus_range_dBm.ResetAll();
				_FdmtlSem_Range_D_minus_range_dB.ResetAll();
				_FdmtlSem_Range_C_minus_range_dBm.ResetAll();
				_FdmtlSem_Range_C_minus_range_dB.ResetAll();
				_FdmtlSem_Range_B_minus_range_dBm.ResetAll();
				_FdmtlSem_Range_B_minus_range_dB.ResetAll();
				_FdmtlSem_Range_A_minus_range_dBm.ResetAll();
				_FdmtlSem_Range_A_minus_range_dB.ResetAll();
				_FdmtlSem_Range_A_plus_range_dBm.ResetAll();
				_FdmtlSem_Range_A_plus_range_dB.ResetAll();
				_FdmtlSem_Range_B_plus_range_dBm.ResetAll();
				_FdmtlSem_Range_B_plus_range_dB.ResetAll();
				_FdmtlSem_Range_C_plus_range_dBm.ResetAll();
				_FdmtlSem_Range_C_plus_range_dB.ResetAll();
				_FdmtlSem_Range_D_plus_range_dBm.ResetAll();
				_FdmtlSem_Range_D_plus_range_dB.ResetAll();
				_FdmtlSem_Range_E_plus_range_dBm.ResetAll();
				_FdmtlSem_Range_E_plus_range_dB.ResetAll();

			}
			#endregion

			#region ACLR
			// The four ACLR rows use the same average, maximum and minimum pattern as the
			// modulation rows.
			if ((isStartApplet == true) || (this.SegFundamental.ACLREnable == OnOffSelector.On))
			{

				//UTRA ACLR - [dB]
				ave = results.minus_10_MHz_ave;
				max = results.minus_10_MHz_max;
				min = results.minus_10_MHz_min;
				_FdmtlAlcr_minus_10_MHz.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				ave = results.minus_5_MHz_ave;
				max = results.minus_5_MHz_max;
				min = results.minus_5_MHz_min;
				_FdmtlAlcr_minus_5_MHz.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				ave = results.plus_5_MHz_ave;
				max = results.plus_5_MHz_max;
				min = results.plus_5_MHz_min;
				_FdmtlAlcr_plus_5_MHz.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

				ave = results.plus_10_MHz_ave;
				max = results.plus_10_MHz_max;
				min = results.plus_10_MHz_min;
				_FdmtlAlcr_plus_10_MHz.SetResults(double.NaN, ave, max, min, double.NaN, double.NaN, null);

			}
			else
			{
				_FdmtlAlcr_minus_10_MHz.ResetAll();
				_FdmtlAlcr_minus_5_MHz.ResetAll();
				_FdmtlAlcr_plus_5_MHz.ResetAll();
				_FdmtlAlcr_plus_10_MHz.ResetAll();

			}
			#endregion
		}
		#endregion

		#region SetGraphInfo
		private GraphInfo _GetSemGraphInfo()
		{
			// The SEM span is a fixed 25 MHz centred on Frequency, with the Y axis running from
			// 100 dB below InputLevel up to InputLevel. For example, Frequency 2140 and InputLevel
			// -10 give X from 2127.5 to 2152.5 and Y from -110 to -10.
			const double graphWidthSem = 25;
			GraphInfo semGraphInfo = new GraphInfo
			{
				StartY = this.InputLevel - 100,
				StopY = this.InputLevel,
				StartX = this.Frequency - (graphWidthSem / 2),
				StopX = this.Frequency + (graphWidthSem / 2),
				LabelY = "[dBm]",
				LabelX = "Frequency[MHz]",
				LabelFormatY = "F2",
				LabelFormatX = "F3",
			};
			// Both axes get ten ticks. In the example, the Y step is 100 / 10 = 10 and the X step
			// is 25 / 10 = 2.5.
			semGraphInfo.TickMarkStepY = (semGraphInfo.StopY - semGraphInfo.StartY) / 10;
			semGraphInfo.TickMarkStepX = (semGraphInfo.StopX - semGraphInfo.StartX) / 10;

			return semGraphInfo;
		}
		private GraphInfo _GetObwGraphInfo()
		{
			// This span is fixed at 12.6 MHz around Frequency, on a fixed -100 to 0 Y axis. For
			// example, Frequency 2140 gives X from 2133.7 to 2146.3, with an X step of 1.26 and a
			// Y step of 10.
			const double graphWidthObw = 12.6;
			GraphInfo obwGraphInfo = new GraphInfo
			{
				StartY = -100,
				StopY = 0,
				StartX = this.Frequency - (graphWidthObw / 2),
				StopX = this.Frequency + (graphWidthObw / 2),
				LabelY = "[dB]",
				LabelX = "Frequency[MHz]",
				LabelFormatY = "F2",
				LabelFormatX = "F3",
			};
			obwGraphInfo.TickMarkStepY = (obwGraphInfo.StopY - obwGraphInfo.StartY) / 10;
			obwGraphInfo.TickMarkStepX = (obwGraphInfo.StopX - obwGraphInfo.StartX) / 10;

			return obwGraphInfo;
		}
		#endregion　SetGraphInfo

		#region Segmentの初期化
		/// <summary>
		/// Segmentすべての初期化
		/// </summary>
		private void _InitSegments()
		{
			// Adds only the port segment that matches the model number. The two port branches
			// differ in whether instrument info is loaded before or after Add.
			if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				this.Add(this.SegPort00);
				this.SegPort00.LoadInstrumentInfo();
			}
			else if (MODEL_NUMBER == "MU887002A")
			{
				this.SegPort.LoadInstrumentInfo();
				this.Add(this.SegPort);
			}
			this.SegVsgBs.LoadInstrumentInfo();
			this.Add(this.SegVsgBs);
			this.SegStartFrameTrigger.LoadInstrumentInfo();
			this.Add(this.SegStartFrameTrigger);
			this.SegFundamental.LoadInstrumentInfo();
			this.Add(this.SegFundamental);
			this.SegSem.LoadInstrumentInfo();
			this.Add(this.SegSem);

			// These two segments are created here and are not held in fields, so the panel never
			// calls their apply, colour or handler methods.
			this.Add(new SegmentCommonControl());
			this.Add(new SegmentTestCommand());
		}
		#endregion 	Segmentの初期化

		#region FundamentalResultの初期化
		private void _InitFundamentals()
		{
			// Registers the result rows in four titled groups, each with its own key. The row
			// objects listed here are the same instances that _DrawFundamentals fills or resets.
			AddFundamentalResults("Modulation Analysis", "WCDMA_BS_MA", new[]
			{
				this._FdmtlMa_Tx_Power_dBm,
				this._FdmtlMa_Tx_Power_Unsync_dBm,
				this._FdmtlMa_Carrier_Frequency_Error_Hz,
				this._FdmtlMa_Carrier_Frequency_Error_ppm,
				this._FdmtlMa_Carrier_Frequency,
				this._FdmtlMa_EVM,
				this._FdmtlMa_Peak_Code_Domain_Error,
				this._FdmtlMa_CPICH_Power_dB,
				this._FdmtlMa_CPICH_Power_dBm,
				this._FdmtlMa_Relative_Code_Domain_Error,
				this._FdmtlMa_Peak_EVM,
				this._FdmtlMa_IQ_Origin_Offset,
				this._FdmtlMa_Scrambling_Code,
				this._FdmtlMa_Parameters_of_Peak_Code_Domain_Error_CH,
				this._FdmtlMa_Parameters_of_Peak_Code_Domain_Error_SF,
				this._FdmtlMa_Parameters_of_Peak_Code_Domain_Error_Slot,
			});
			AddFundamentalResults("Occupied Bandwidth", "WCDMA_BS_OB", new[]
			{
				this._FdmtlObw_Occupied_Bandwidth_Hz,
			});
			AddFundamentalResults("Spectrum Emission Mask", "WCDMA_BS_SE", new[]
			{
				this._FdmtlSem_SEM_judgement,
			this._FdmtlSem_Range_E_minus_range_dBm,
			this._FdmtlSem_Range_E_minus_range_dB,
			this._FdmtlSem_Range_D_minus_range_dBm,
			this._FdmtlSem_Range_D_minus_range_dB,
			this._FdmtlSem_Range_C_minus_range_dBm,
			this._FdmtlSem_Range_C_minus_range_dB,
			this._FdmtlSem_Range_B_minus_range_dBm,
			this._FdmtlSem_Range_B_minus_range_dB,
			this._FdmtlSem_Range_A_minus_range_dBm,
			this._FdmtlSem_Range_A_minus_range_dB,
			this._FdmtlSem_Range_A_plus_range_dBm,
			this._FdmtlSem_Range_A_plus_range_dB,
			this._FdmtlSem_Range_B_plus_range_dBm,
			this._FdmtlSem_Range_B_plus_range_dB,
			this._FdmtlSem_Range_C_plus_range_dBm,
			this._FdmtlSem_Range_C_plus_range_dB,
			this._FdmtlSem_Range_D_plus_range_dBm,
			this._FdmtlSem_Range_D_plus_range_dB,
			this._FdmtlSem_Range_E_plus_range_dBm,
			this._FdmtlSem_Range_E_plus_range_dB,
			});
			AddFundamentalResults("ACLR", "WCDMA_BS_ACLR", new[]
			{
				this._FdmtlAlcr_minus_10_MHz,
				this._FdmtlAlcr_minus_5_MHz,
				this._FdmtlAlcr_plus_5_MHz,
				this._FdmtlAlcr_plus_10_MHz,
			});
		}
		#endregion 	FundamentalResultの初期化

		#region SetPropertyValue
		private void _InitPanel()
		{
			// Every control starts with the value read from the instrument. Frequency is converted
			// to MHz, the unit that _GetSemGraphInfo uses for the graph span.
			Frequency = ExDouble.ToMHz(VisaWcdmaBs.GetFrequency());

			// The combo boxes are created with fixed labels and items, and the instrument's
			// current value is selected by its display text. These labels are the names that
			// PanelWcdmaBs_PropertyChanged compares against.
			Trigger = Ar2ComboBox.Create("Trigger");
			Trigger.Fill("Free Run", "External");
			Trigger.SelectItemByDisplayText(VisaWcdmaBs.GetTrigger());

			TriggerEdge = Ar2ComboBox.Create("Trigger Edge");
			TriggerEdge.Fill("Rise", "Fall");
			TriggerEdge.SelectItemByDisplayText(VisaWcdmaBs.GetTriggerEdge());

			TriggerDelay = VisaWcdmaBs.GetTriggerDelay();
			InputLevel = VisaWcdmaBs.GetInputLevel();

			CHDetection = Ar2ComboBox.Create("CH Detection");
			CHDetection.Fill(VisaWcdmaBs.GetCHDetectionKeys()); //Fillはオーバーロードがないため、配列に変換して渡す
			CHDetection.SelectItemByDisplayText(VisaWcdmaBs.GetCHDetection());

			DTXSetup = VisaWcdmaBs.GetDTXSetup();
			PICHChannelizationCode = VisaWcdmaBs.GetPICHChannelizationCode();
			PICHTimingOffset = VisaWcdmaBs.GetPICHTimingOffset();

			ScramblingCodeSync = Ar2ComboBox.Create("Scrambling Code Sync");
			ScramblingCodeSync.Fill("Auto", "User Define");
			ScramblingCodeSync.SelectItemByDisplayText(VisaWcdmaBs.GetScramblingCodeSync());
			// The scrambling code control is a text box, and the instrument value is assigned
			// straight to its Text property.
			ScramblingCode = Ar2TextBox.Create("Scrambling Code(0x)");
			((Ar2TextBox)ScramblingCode).Text = VisaWcdmaBs.GetScramblingCode();

			// Runs last, and relies on MODEL_NUMBER being set and on SegPort already existing as a
			// field.
			this.LoadPortSetting();
		}

		#endregion 	SetPropertyValue終了

		#region プロパティ
		#region BasicAnalysis
		/// <summary>
		/// Frequency, in MHz. As with the other value properties below, the setter raises
		/// PropertyChanged only when the value actually changes, so assigning the same value
		/// triggers no apply.
		/// </summary>
		[ReNaming(DisplayedText = "Frequency [MHz]")]
		[NumericEntry(6, 0.000001, true)]
		public double Frequency
		{
			get
			{
				return _Frequency;
			}
			set
			{
				// This is an exact double comparison, so any difference, however small, counts as
				// a change.
				if (_Frequency != value)
				{
					_Frequency = value;
					OnPropertyChanged(() => Frequency);
				}
			}
		}
		double _Frequency;

		/// <summary> SpecificAnalysisControl Property </summary>
		public SpecificAnalysisControl Trigger
		{
			get;
			set;
		}

		/// <summary> SpecificAnalysisControl Property </summary>
		public SpecificAnalysisControl TriggerEdge
		{
			get;
			set;
		}

		/// <summary>
		/// Trigger delay as an integer count, shown with its unit in the label.
		/// </summary>
		[ReNaming(DisplayedText = "Trigger Delay [chip]")]
		public int TriggerDelay
		{
			get
			{
				return _TriggerDelay;
			}
			set
			{
				if (_TriggerDelay != value)
				{
					_TriggerDelay = value;
					OnPropertyChanged(() => TriggerDelay);
				}
			}
		}
		int _TriggerDelay;

		[ReNaming(DisplayedText = "Input Level [dBm]")]
		[NumericEntry(1, 0.1)]
		public double InputLevel
		{
			get
			{
				return _InputLevel;
			}
			set
			{
				if (_InputLevel != value)
				{
					_InputLevel = value;
					OnPropertyChanged(() => InputLevel);
				}
			}
		}
		double _InputLevel;

		/// <summary> SpecificAnalysisControl Property </summary>
		public SpecificAnalysisControl CHDetection
		{
			get;
			set;
		}

		/// <summary>
		/// On/off switch. Its change notification name is "DTXSetup", one of the names the panel
		/// handler watches.
		/// </summary>
		public OnOffSelector DTXSetup
		{
			get
			{
				return _DTXSetup;
			}
			set
			{
				if (_DTXSetup != value)
				{
					_DTXSetup = value;
					OnPropertyChanged(() => DTXSetup);
				}
			}
		}
		OnOffSelector _DTXSetup;

		[ReNaming(DisplayedText ="PICH Channelization Code")]
		[NumericEntry(true)]
		public int PICHChannelizationCode
		{
			get
			{
				return _PICHChannelizationCode;
			}
			set
			{
				if (_PICHChannelizationCode != value)
				{
					_PICHChannelizationCode = value;
					OnPropertyChanged(() => PICHChannelizationCode);
				}
			}
		}
		int _PICHChannelizationCode;

		[ReNaming(DisplayedText = "PICH Timing Offset")]
		[NumericEntry(true)]
		public int PICHTimingOffset
		{
			get
			{
				return _PICHTimingOffset;
			}
			set
			{
				if (_PICHTimingOffset != value)
				{
					_PICHTimingOffset = value;
					OnPropertyChanged(() => PICHTimingOffset);
				}
			}
		}
		int _PICHTimingOffset;

		/// <summary> SpecificAnalysisControl Property </summary>
		public SpecificAnalysisControl ScramblingCodeSync
		{
			get;
			set;
		}

		/// <summary> SpecificAnalysisControl Property </summary>
		public SpecificAnalysisControl ScramblingCode
		{
			get;
			set;
		}
		#endregion
		#endregion プロパティ終了

		#region イベント
		#region PanelWcdmaBs_PropertyChanged
		private void PanelWcdmaBs_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Does nothing unless the applet flag is set. The constructor sets that flag before
			// the handler is ever attached.
			if (!AppletViewer.IsApplet)
			{
				return;
			}
			// The names without spaces come from the panel's own OnPropertyChanged calls. The
			// names with spaces equal the labels given to the controls in _InitPanel. "InputPort"
			// and "OutputPort" are also accepted, although the panel never subscribes to the port
			// segments' own events. Any other name is ignored.
			if (e.PropertyName == "InputPort" || e.PropertyName == "OutputPort"
				|| e.PropertyName == "Frequency"
				|| e.PropertyName == "Trigger"
				|| e.PropertyName == "Trigger Edge"
				|| e.PropertyName == "TriggerDelay"
				|| e.PropertyName == "InputLevel"
				|| e.PropertyName == "CH Detection"
				|| e.PropertyName == "DTXSetup"
				|| e.PropertyName == "PICHChannelizationCode"
				|| e.PropertyName == "PICHTimingOffset"
				|| e.PropertyName == "Scrambling Code Sync"
				|| e.PropertyName == "Scrambling Code(0x)"
				)
			{
				// LoadSetting時は除く
				var ret = _ApplySettings();
				// Each watched change re-sends all panel settings, not just the changed one, and
				// then recolours the controls. Only _ApplySettings runs here; the segment applies
				// are not called.
				SetPropertyStateColor();
			}
		}
		// SegmentPortのPort情報読み込みSegmentCommonControlのPort情報が依存関係になり、ローカルに持つようにする。
		private void LoadPortSetting()
		{
			// Port values are read straight from the instrument here, instead of through the port
			// segment. This keeps the panel independent of another segment's port data.
			int val1, val2;
			string val3;
			//Port情報読み込み移動
			if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
			{
				VisaWcdmaBs.GetPort(out val1, out val2, out val3);
			}
			else if (MODEL_NUMBER == "MU887002A")
			{
				// For the third model, only the string output is used.
				VisaWcdmaBs.GetPort(out val1, out val2, out val3);
				// A comma is prefixed to the output port text before it is passed by reference to
				// the port segment's output form.
				var value = "," + val3;
				this.SegPort.OutputPortForm.Set_OutputPort(ref value);
			}
	}


		#endregion 	PanelWcdmaBs_PropertyChanged
		#endregion 	イベント終了
	}
}
