/*
 * Sends the spectrum monitor settings to the instrument and reads them back, as static methods
 * over VisaMain. ApplySettings first routes the ports according to the model number. It then
 * writes frequency, level, span, RBW, detection, storage, analysis time, power bandwidth and
 * trigger settings in a fixed chain. Each write's result goes into the matching State flag on the
 * panel, and a failed write stops the chain. The getters each send one query, and
 * GetDataOfWaveDataGraph turns the wave data into graph points.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
	class VisaSpectrumMonitor
	{
		/// <summary>
		/// Graph表示(Spectrum Monitor)のデータ取得処理
		/// Visaコマンド送信.受信データ処理
		/// </summary>
		/// <returns>データ</returns>
		public static List<Point> GetDataOfWaveDataGraph()
		{
			List<Point> values = new List<Point>();
			List<double> result = new List<double>();
			// The point count sizes both the query and the receive buffer. A count below one
			// returns null rather than an empty list, so callers must check for null.
			int nWavePoint = VisaMain.QueryInt("SPMWAVEPOINT?");
			//取得データなし(初回時だけ)
			if (nWavePoint < 1)
			{
				return null;
			}

			// With 1001 points the command is "WAVESPMON? 2, 0, 1001" and the buffer allows 1001
			// times ONE_DATA_SIZEMAX. The list returned is values as RemoveNonMeasureData leaves
			// it.
			result = VisaMain.QueryDoubleArray("WAVESPMON? 2, 0, " + nWavePoint.ToString(), nWavePoint * VisaMain.ONE_DATA_SIZEMAX);
			VisaMain.RemoveNonMeasureData(result, ref values);
			return values;
		}
        /// <summary>
        /// Visaコマンド [PORT?]をInstrumentに送信して、値を受信する。
        /// 正常時はtrueを返し、値を引数に格納。異常時はfalseを返す。
        /// </summary>
        /// <param name="input">出力結果(Input)</param>
        /// <param name="output">出力結果(Output)</param>
        /// <param name="output_str">出力結果(Input,Output)文字列</param>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            // Forwards to VisaMain; ApplySettings calls VisaMain.GetPort directly for the same
            // reading.
            return VisaMain.GetPort(out input, out output, out output_str);
        }
        /// <summary>
        /// InstrumentにVisa接続して、セルラーアプリケーションを初期化する。
        /// 正常時はtrueを返す。異常時はfalseを返す。
        /// </summary>
        /// <param name="rsname">リソース名称</param>
        /// <returns>異常の場合はfalse</returns>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // Application setup runs only after a successful connect, and a false result from
            // either step is returned.
            bool retbool = true;

            // Instrument接続
            retbool = VisaMain.Connect(rsname);
            // アプリケーションを初期化
            if (retbool)
            {
                retbool = VisaMain.InitApplication_Cellular(app, std);
            }
            return retbool;
        }
        /// <summary>
        /// Visaコマンドデータページの内容をInstrumentに送信して反映する。
        /// 正常時はtrueを返す。異常時はfalseを返す。
        /// </summary>
        /// <param name="p">Segmentクラスをまとめたインスタンス</param>
        public static bool ApplySettings(PanelSpectrumMonitor p)
        {
            bool bSet = true;
            string input_port = "";
            string output_port = "";
            string output_str = "";
            // Port routing depends on the model. The two four-port models use SegPort00 and the
            // twelve-port model uses SegPort. Any other model skips port setup with bSet still
            // true, so the settings chain below still runs.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                #region 4PortSw
                // Unknown names fall back to PORT1 for input and PORT2 for output. For example,
                // Input "Port 3" and Output "Port 1" send "PORT PORT3,PORT1".
                switch (p.SegPort00.InputPort.SelectedName())
                {
                    case "Port 1":
                        input_port = "PORT1";
                        break;

                    case "Port 2":
                        input_port = "PORT2";
                        break;

                    case "Port 3":
                        input_port = "PORT3";
                        break;

                    case "Port 4":
                        input_port = "PORT4";
                        break;

                    default:
                        input_port = "PORT1";
                        break;
                }
                switch (p.SegPort00.OutputPort.SelectedName())
                {
                    case "Port 1":
                        output_port = "PORT1";
                        break;

                    case "Port 2":
                        output_port = "PORT2";
                        break;

                    case "Port 3":
                        output_port = "PORT3";
                        break;

                    case "Port 4":
                        output_port = "PORT4";
                        break;

                    default:
                        output_port = "PORT2";
                        break;
                }
                bSet = VisaMain.Write("PORT" + " " + input_port + "," + output_port);
                // Both port flags share one write result because input and output go out in the
                // same command.
                p.SegPort00.InputPortState = bSet;
                p.SegPort00.OutputPortState = bSet;
                #endregion
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                #region 12PortSw 
				// The twelve-port input also accepts "Off", which is sent as OFF; any unknown name
				// becomes PORT1.
				switch (p.SegPort.InputPort.SelectedName())
				{
					case "Port 1":
						input_port = "PORT1";
						break;

					case "Port 2":
						input_port = "PORT2";
						break;

					case "Port 3":
						input_port = "PORT3";
						break;

					case "Port 4":
						input_port = "PORT4";
						break;

					case "Port 5":
						input_port = "PORT5";
						break;

					case "Port 6":
						input_port = "PORT6";
						break;

					case "Port 7":
						input_port = "PORT7";
						break;

					case "Port 8":
						input_port = "PORT8";
						break;

					case "Port 9":
						input_port = "PORT9";
						break;

					case "Port 10":
						input_port = "PORT10";
						break;

					case "Port 11":
						input_port = "PORT11";
						break;

					case "Port 12":
						input_port = "PORT12";
						break;
					case "Off":
						input_port = "OFF";
						break;

					default:
						input_port = "PORT1";
						break;
				}

				// The output part of the command has three sources. It comes from the port1 to
				// port12 flags just after a load, from the instrument's current routing before any
				// load has been applied, and from the text kept by OutputPortForm after that.
				if (p.SegPort.IsLoadClicked_apply)
				{
					// The load flag is cleared here so the selection is sent once. updateCounter
					// moves off zero, so later applies use the form text.
					p.SegPort.IsLoadClicked_apply = false;
					p.SegPort.updateCounter += 1;
					string buf = "";
					// Set ports are appended in ascending order, each with a leading comma. Ports
					// 2 and 5 give ",PORT2,PORT5", which the form stores as is; with input Port 1
					// the command sent is "PORT PORT1,PORT2,PORT5".
					if (p.SegPort.port1 == true)
					{
						buf += ",PORT1";
					}
					if (p.SegPort.port2 == true)
					{
						buf += ",PORT2";
					}
					if (p.SegPort.port3 == true)
					{
						buf += ",PORT3";
					}
					if (p.SegPort.port4 == true)
					{
						buf += ",PORT4";
					}
					if (p.SegPort.port5 == true)
					{
						buf += ",PORT5";
					}
					if (p.SegPort.port6 == true)
					{
						buf += ",PORT6";
					}
					if (p.SegPort.port7 == true)
					{
						buf += ",PORT7";
					}
					if (p.SegPort.port8 == true)
					{
						buf += ",PORT8";
					}
					if (p.SegPort.port9 == true)
					{
						buf += ",PORT9";
					}
					if (p.SegPort.port10 == true)
					{
						buf += ",PORT10";
					}
					if (p.SegPort.port11 == true)
					{
						buf += ",PORT11";
					}
					if (p.SegPort.port12 == true)
					{
						buf += ",PORT12";
					}
					// With no port set, the form stores the empty text and the output is sent as
					// OFF.
					if (buf == "")
					{
						p.SegPort.OutputPortForm.Set_OutputPort(ref buf);
						bSet = VisaMain.Write("PORT" + " " + input_port + "," + "OFF");
					}
					else
					{
						p.SegPort.OutputPortForm.Set_OutputPort(ref buf);
						buf = buf.Substring(1);
						bSet = VisaMain.Write("PORT" + " " + input_port + "," + buf);
					}
				}
				else if (p.SegPort.updateCounter == 0)
				{
					int pInput;
					int pOutput;
					string buffer_out;
					// Before any load has been applied, the current routing is read back and sent
					// again with the new input. A non-empty port list is used as is; otherwise
					// output number 13 goes out as OFF and any other number n as PORTn.
					VisaMain.GetPort(out pInput, out pOutput, out buffer_out);
					if (buffer_out == "")
					{
						if (pOutput == 13)
						{
							bSet = VisaMain.Write("PORT" + " " + input_port + "," + "OFF");
						}
						else
						{
							bSet = VisaMain.Write("PORT" + " " + input_port + "," + "PORT" + pOutput);
						}
					}
					else
					{
						bSet = VisaMain.Write("PORT" + " " + input_port + "," + buffer_out);
					}
				}
				else
				{
					string buf = "";
					p.SegPort.OutputPortForm.Get_OutputPort(out buf);
					// The form text is expected to begin with a comma; an empty string, stored when
					// no port was ticked, is sent as OFF.
					buf = string.IsNullOrEmpty(buf) ? "OFF" : buf.Substring(1);
					bSet = VisaMain.Write("PORT" + " " + input_port + "," + buf);
				}

				p.SegPort.InputPortState = bSet;
				p.SegPort.OutputPortState = bSet;
                #endregion
            }
            // Each setting is written only if every earlier write succeeded. A failure leaves the
            // later State flags at their previous values and is returned.
            if (bSet)
            {
                // The frequency is sent in MHz, with an MHZ suffix.
                bSet = VisaMain.Write("ULFREQ" + " " + p.Frequency.ToString() + "MHZ");
                p.FrequencyState = bSet;
                if (bSet)
                {
                    bSet = VisaMain.Write("ILVL" + " " + p.InputLevel.ToString());
                    p.InputLevelState = bSet;
                    if (bSet)
                    {
                        // Span, RBW, detection, analysis time and trigger source are sent as the
                        // displayed item names, so those names must be valid instrument
                        // parameters.
                        bSet = VisaMain.Write("SPMSPAN" + " " + p.Span.SelectedName());
                        p.SpanState = bSet;
                        if (bSet)
                        {
                            bSet = VisaMain.Write("SPMRBW" + " " + p.Rbw.SelectedName());
                            p.RbwState = bSet;
                            if (bSet)
                            {
                                bSet = VisaMain.Write("SPMDETECT" + " " + p.Detection.SelectedName());
                                p.DetectionState = bSet;
                                if (bSet)
                                {
                                    // Storage mode is the only setting sent by SelectedValue
                                    // rather than by SelectedName.
                                    bSet = VisaMain.Write("SPMSTORAGEMODE" + " " + p.Storage.SelectedValue());
                                    p.StorageState = bSet;
                                    if (bSet)
                                    {
                                        bSet = VisaMain.Write("SPMSTORAGECOUNT" + " " + p.StorageCount.ToString());
                                        p.StorageCountState = bSet;
                                        if (bSet)
                                        {
                                            bSet = VisaMain.Write("SPMTIME" + " " + p.AnalysisTime.SelectedName());
                                            p.AnalysisTimeState = bSet;
                                            if (bSet)
                                            {
                                                bSet = VisaMain.Write("SPMPMBW" + " " + p.PowerMeasurementBw.ToString());
                                                p.PowerMeasurementBwState = bSet;
                                                if (bSet)
                                                {
                                                    bSet = VisaMain.Write("SPMTGSRC" + " " + p.TrgSource.SelectedName());
                                                    p.TrgSourceState = bSet;
                                                    // Trigger delay and timeout are sent only when the
                                                    // trigger source is PWR. With any other source,
                                                    // their State flags are not touched.
                                                    if (bSet && p.TrgSource.SelectedName() == "PWR")
                                                    {
                                                        bSet = VisaMain.Write("SPMTGDELAY" + " " + p.TrgDelay);
                                                        p.TrgDelayState = bSet;
                                                        if (bSet)
                                                        {
                                                            bSet = VisaMain.Write("SPMTIMEOUT" + " " + p.TrgTimeout);
                                                            p.TrgTimeoutState = bSet;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bSet;
        }
        /// <summary>
        /// VisaコマンドInput Levelの数値を取得する。
        /// </summary>
        public static double GetInputLevel()
        {
            // The numeric getters below each send one query and return VisaMain's parsed reply.
            return VisaMain.QueryDouble("ILVL?");
        }
        /// <summary>
        /// VisaコマンドUplink Frequencyの数値を取得する。
        /// </summary>
        public static double GetFrequency()
        {
            return VisaMain.QueryDouble("ULFREQ?");
        }
        /// <summary>
        /// VisaコマンドSpm Wave Pointの数値を取得する。
        /// </summary>
        public static int GetWavePoint()
        {
            return VisaMain.QueryInt("SPMWAVEPOINT?");
        }
        /// <summary>
        /// VisaコマンドSpm Power MeasurementBW の数値を取得する。
        /// </summary>
        public static double GetPowerMeasurementBandwidth()
        {
            return VisaMain.QueryDouble("SPMPMBW?");
        }
        /// <summary>
        /// VisaコマンドSpm Storage Count?の数値を取得する。
        /// </summary>
        public static int GetStorageCount()
        {
            return VisaMain.QueryInt("SPMSTORAGECOUNT?");
        }
        /// <summary>
        /// VisaコマンドSpm RBW?の値を取得する。
        /// </summary>
        public static string GetRBW()
        {
            // The text getters return only the reply written to result. The success value of Query
            // is kept in bSet and is not returned.
            bool bSet = true;
            string result = "";
            bSet = VisaMain.Query("SPMRBW?", out result);
            return result;
        }
        /// <summary>
        /// VisaコマンドSpm Span?の値を取得する。
        /// </summary>
        public static string GetSpan()
        {
            bool bSet = true;
            string result = "";
            bSet = VisaMain.Query("SPMSPAN?", out result);
            return result;
        }
        /// <summary>
        /// VisaコマンドSpm Detection?の値を取得する。
        /// </summary>
        public static string GetDetection()
        {
            bool bSet = true;
            string result = "";
            bSet = VisaMain.Query("SPMDETECT?", out result);
            return result;
        }
        /// <summary>
        /// VisaコマンドSpm Analysis Time?の値を取得する。
        /// </summary>
        public static string GetAnalysisTime()
        {
            bool bSet = true;
            string result = "";
            bSet = VisaMain.Query("SPMTIME?", out result);
            return result;
        }
        /// <summary>
        /// VisaコマンドSpm Trigger Source?の値を取得する。
        /// </summary>
        public static string GetTrgSource()
        {
            bool bSet = true;
            string result = "";
            bSet = VisaMain.Query("SPMTGSRC?", out result);
            return result;
        }
        /// <summary>
        /// VisaコマンドSpm StorageMode?の値を取得する。
        /// </summary>
        public static string GetStorageMode()
        {
            bool bSet = true;
            string result = "";
            bSet = VisaMain.Query("SPMSTORAGEMODE?", out result);
            return result;
        }
        /// <summary>
        /// VisaコマンドSpm Delay?の数値を取得する。
        /// </summary>
        public static double GetTrgDelay()
        {
            return VisaMain.QueryDouble("SPMTGDELAY?");
        }
        /// <summary>
        /// VisaコマンドSpm Timeout?の数値を取得する。
        /// </summary>
        public static int GetTrgTimeout()
        {
            return VisaMain.QueryInt("SPMTIMEOUT?");
        }
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }
    }
}
