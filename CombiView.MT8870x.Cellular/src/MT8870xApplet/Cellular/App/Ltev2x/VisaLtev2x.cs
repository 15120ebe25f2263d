/*
 * Talks to the instrument for the Ltev2x panel. Methods turn panel selections or result requests
 * into command strings sent through VisaMain, then map the replies into result objects, point
 * lists or panel spellings. InitialApplication connects and then initialises the application; the
 * other methods send commands without connecting themselves. ApplySettings pushes the whole panel
 * in one fixed chain and sets a state flag per setting, while the single Set and Get methods each
 * touch one setting. Graph readers pick a point count from the bandwidth and a trace id from the
 * graph type, query the instrument and turn the doubles into Points. The class holds no fields;
 * shared state lives in VisaMain and the panel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
	/// <summary>
	/// LTE Release14(Ver.1.0)用VISA
	/// </summary>
    class VisaLtev2x
    {
        /// <summary>
        /// Switching of measuremnrt status setting after Pawer on and after Connection request
        /// </summary>
        /// <param name="rsname">GPIB Address string</param>
        /// <param name="std">comm standard</param>
        /// <returns>success or failure</returns>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // Connect's result replaces this initial true, so the method's outcome is decided by
            // the two calls below, not by this default.
            bool status = true;

            status = VisaMain.Connect(rsname);

            // Initialisation is attempted only on a live connection. A failed Connect returns
            // false, and app and std are never sent.
            if (status == true)
            {
                // app and std pass through unchanged; this class does not check them.
                status = VisaMain.InitApplication_Cellular(app, std);
            }
            // The returned status comes from whichever call ran last: Connect's when it failed,
            // otherwise InitApplication_Cellular's.
            return (status);
        }

        public static bool GetPort(out int input, out int output, out string output_str)
        {
            // A thin pass-through: the success flag and all three out values come straight from
            // VisaMain.GetPort. GetLtev2xPort reads the same values but returns an empty string
            // instead of the flag.
            return (VisaMain.GetPort(out input, out output, out output_str));
        }

        //================================================================
        //Private Support
        //================================================================
        /// <summary>
        /// 波形取得最大数取得
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="cbw">チャネル帯域幅</param>
        /// <returns>取得データ最大数</returns>
        public static int _FindReadLen(Dictionary<string, int> list, string cbw)
        {
            // Keys in the lookup table are upper case, so "10MHz" and "10MHZ" both match. An
            // unknown bandwidth falls back to the 10MHZ entry, so that entry must always be
            // present. A null cbw throws here.
            cbw = cbw.ToUpper();
            if (!list.ContainsKey(cbw))
            {
                cbw = "10MHZ";
            }
            // With the table from _GetFreqReadLen, "20mhz" becomes "20MHZ" and returns 11473,
            // while "5MHz" misses and returns the 10MHZ count 6567.
            return (list[cbw]);
        }

        /// <summary>
        /// 周波数観測波形--取得数取得
        /// </summary>
        /// <param name="cbw">チャネル帯域幅</param>
        /// <returns>取得データ最大数</returns>
        public static int _GetFreqReadLen(string cbw)
        {
            // The table is rebuilt on each call and holds only upper-case keys, which matches the
            // upper-casing done in _FindReadLen.
            Dictionary<string, int> list = new Dictionary<string, int>
            {
                {"10MHZ", 6567},
                {"20MHZ", 11473}
            };
            // A 20MHz panel value yields 11473 points; any other string yields 6567.
            return (_FindReadLen(list, cbw));
        }

        //================================================================
        //Query
        //================================================================
        /// <summary>
        /// Spectrum Emission Mask グラフ取得
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfSemGraph(string ChBandWidth)
        {
            // RemoveNonMeasureData fills this list below through its ref parameter. It starts
            // empty, so the result holds only what that call builds from this query.
            List<Point> DataPoint = new List<Point>();

            // ReadLength1 is the start index sent as the second query field. It stays 0 in this
            // method.
            int ReadLength1 = 0;
            int ReadLength2 = 0;
            // These bandwidth keys are case-sensitive ("10MHz"), unlike _FindReadLen, which
            // upper-cases its key. Any other spelling falls to the 10MHz length.
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength2 = 597;
                    break;
                case "20MHz":
                    ReadLength2 = 1043;
                    break;

                default:
                    ReadLength2 = 597;
                    break;
            }

            // ReadLength1 is 0, so this leaves ReadLength2 unchanged. A non-zero start offset
            // would shrink the count by twice the offset, trimming both ends symmetrically.
            ReadLength2 = ReadLength2 - ReadLength1 * 2;

            // For 10MHz, and with ExObject.ToInt(0) giving 0, the command below is "WAVEFMEAS? 2,
            // 0, 597". The second argument is the point count times VisaMain.ONE_DATA_SIZEMAX, so
            // it grows with the requested length.
            List<double> SourceData = VisaMain.QueryDoubleArray(
            "WAVEFMEAS? " + "2" + ", " + ExObject.ToInt(ReadLength1) + ", " + ReadLength2,
            ReadLength2 * VisaMain.ONE_DATA_SIZEMAX
            );
            // DataPoint is passed by ref, so whatever RemoveNonMeasureData builds from SourceData
            // becomes the method's result.
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// IQ Constellation測定 グラフ取得
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfIQGraph(string ChBandWidth, int SymbolPosition)
        {
            // Unlike the SEM graph, the constellation, EVM, phase and magnitude graphs read 600 or
            // 1200 points with no start trim.
            int ReadLength = 0;
            // The bandwidth match is case-sensitive, as in each switch-based graph reader here.
            // "10MHZ" in upper case lands on the default, which gives the same count as 10MHz.
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }
            //I
            List<double> DataListI = VisaMain.QueryDoubleArray(
            "WAVEFMEAS? " + "3" + ", " + "0" + ", " + ReadLength + ", " + SymbolPosition,
            ReadLength * VisaMain.ONE_DATA_SIZEMAX
            );
            //Q
            List<double> DataListQ = VisaMain.QueryDoubleArray(
            "WAVEFMEAS? " + "4" + ", " + "0" + ", " + ReadLength + ", " + SymbolPosition,
            ReadLength * VisaMain.ONE_DATA_SIZEMAX
            );

            //格納
            List<Point> DataPoint = new List<Point>();
            for (int i = 0; i < DataListI.Count; i++)
            {
                DataPoint.Add(new Point(DataListI[i], DataListQ[i]));
            }
            return (DataPoint);
        }

        /// <summary>
        /// EVMグラフ
        /// GraphType: AVG or MAX
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfGraphEvm(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            // The same bandwidth table as the constellation reader: 600 points for 10MHz or an
            // unknown value, 1200 for 20MHz.
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }

            // Mode is the trace id placed first in the command. GraphType matches only the exact
            // upper-case strings, so "avg" or "Max" fall to the average trace.
            string Mode = "";
            switch (GraphType)
            {
                case "AVG":
                    Mode = "5";     // EVM Average
                    break;
                case "MAX":
                    Mode = "6";     // EVM MAX
                    break;
                default:
                    Mode = "5";
                    break;
            }

            //取得
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + Mode + ", 0, " + ReadLength.ToString() + ", " + SymbolPosition.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // For 20MHz, MAX and symbol 3, the command above was "WAVEFMEAS? 6, 0, 1200, 3", with
            // a size hint of 1200 times ONE_DATA_SIZEMAX.
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// Phase Errorグラフ
        /// GraphType: AVG or MAX
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfPhaseErrorGraph(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            // Same bandwidth table as the EVM graph. A new bandwidth has to be added to each of
            // these switches separately.
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }

            // Phase error uses trace ids 7 and 8. Apart from the ids, the steps are the same as in
            // GetDataOfGraphEvm, so a change to one reader usually needs the same change in its
            // siblings.
            string Mode = "";
            switch (GraphType)
            {
                case "AVG":
                    Mode = "7";     // Phase Average
                    break;
                case "MAX":
                    Mode = "8";     // Phase MAX
                    break;
                default:
                    Mode = "7";
                    break;
            }

            //取得
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + Mode + ", 0, " + ReadLength.ToString() + ", " + SymbolPosition.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // For 10MHz, AVG and symbol 0, the command above was "WAVEFMEAS? 7, 0, 600, 0".
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// Magnitude Erroグラフ
        /// GraphType: AVG or MAX
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfMagnitudeErroGraph(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }

            // Magnitude error uses trace ids 9 and 10, and unknown GraphType values read the
            // average trace.
            string Mode = "";
            switch (GraphType)
            {
                case "AVG":
                    Mode = "9";     // Magnitude Average
                    break;
                case "MAX":
                    // Mode is a string, so the two-digit id concatenates directly, as in
                    // "WAVEFMEAS? 10, 0, ...".
                    Mode = "10";     // Magnitude MAX
                    break;
                default:
                    Mode = "9";
                    break;
            }

            //取得
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + Mode + ", 0, " + ReadLength.ToString() + ", " + SymbolPosition.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // For 20MHz, MAX and symbol 5, the command above was "WAVEFMEAS? 10, 0, 1200, 5".
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// IQ Constellation測定(PSCCH) グラフ取得
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfIQGraphPSCCH(string ChBandWidth, int SymbolPosition)
        {
            int ReadLength = 0;
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }
            //I
            List<double> DataListI = VisaMain.QueryDoubleArray(
            "WAVEFMEAS? " + "18" + ", " + "0" + ", " + ReadLength + ", " + SymbolPosition,
            ReadLength * VisaMain.ONE_DATA_SIZEMAX
            );
            //Q
            List<double> DataListQ = VisaMain.QueryDoubleArray(
            "WAVEFMEAS? " + "19" + ", " + "0" + ", " + ReadLength + ", " + SymbolPosition,
            ReadLength * VisaMain.ONE_DATA_SIZEMAX
            );

            //格納
            List<Point> DataPoint = new List<Point>();
            for (int i = 0; i < DataListI.Count; i++)
            {
                DataPoint.Add(new Point(DataListI[i], DataListQ[i]));
            }
            return (DataPoint);
        }

        /// <summary>
        /// EVMグラフ(PSCCH)
        /// GraphType: AVG or MAX
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfGraphEvmPSCCH(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }

            // PSCCH EVM uses trace ids 20 for average and 21 for maximum. Unknown GraphType values
            // fall to 20.
            string Mode = "";
            switch (GraphType)
            {
                case "AVG":
                    Mode = "20";     // EVM Average
                    break;
                case "MAX":
                    Mode = "21";     // EVM MAX
                    break;
                default:
                    Mode = "20";
                    break;
            }

            //取得
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + Mode + ", 0, " + ReadLength.ToString() + ", " + SymbolPosition.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // For 10MHz, MAX and symbol 1, the command above was "WAVEFMEAS? 21, 0, 600, 1".
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// Phase Errorグラフ(PSCCH)
        /// GraphType: AVG or MAX
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfPhaseErrorGraphPSCCH(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }

            // PSCCH phase error maps AVG to 22 and MAX to 23. Anything else reads the average
            // trace.
            string Mode = "";
            switch (GraphType)
            {
                case "AVG":
                    Mode = "22";     // Phase Average
                    break;
                case "MAX":
                    Mode = "23";     // Phase MAX
                    break;
                default:
                    Mode = "22";
                    break;
            }

            //取得
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + Mode + ", 0, " + ReadLength.ToString() + ", " + SymbolPosition.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // For 20MHz, AVG and symbol 4, the command above was "WAVEFMEAS? 22, 0, 1200, 4".
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// Magnitude Erroグラフ(PSCCH)
        /// GraphType: AVG or MAX
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <param name="SymbolPosition">シンボル位置</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfMagnitudeErroGraphPSCCH(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }

            // PSCCH magnitude error maps AVG to 24 and MAX to 25, with 24 as the default.
            string Mode = "";
            switch (GraphType)
            {
                case "AVG":
                    Mode = "24";     // Magnitude Average
                    break;
                case "MAX":
                    Mode = "25";     // Magnitude MAX
                    break;
                default:
                    Mode = "24";
                    break;
            }

            //取得
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + Mode + ", 0, " + ReadLength.ToString() + ", " + SymbolPosition.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // For 20MHz, MAX and symbol 0, the command above was "WAVEFMEAS? 25, 0, 1200, 0".
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// In-Band Emissions グラフ取得
        /// [AVG][dB] :最大スロット平均-dB :TraceA
        /// [AVG][dBc]:最大スロット平均-dBc:TraceB
        /// [MAX][dB] :最大スロット最大-dB :TraceA
        /// [MAX][dBc]:最大スロット最大-dBc:TraceB
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <param name="Unit">単位</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfBandEmissionsGraph(string ChBandWidth, string GraphType, string Unit)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            string WaveId = "";
            // In-band emissions read far fewer points than the other bandwidth-keyed graphs: 50
            // for 10MHz or an unknown value, 100 for 20MHz.
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 50;
                    break;
                case "20MHz":
                    ReadLength = 100;
                    break;
                default:
                    ReadLength = 50;
                    break;
            }

            // Only the four exact GraphType/Unit combinations set WaveId. Anything else leaves it
            // empty and sends a query with no trace id.
            if (GraphType == "AVG" && Unit == "dB")
            {
                // GraphType and Unit are compared case-sensitively, and "dB" and "dBc" are
                // distinct strings, so "dbc" matches none of the branches.
                WaveId = "11";
            }
            else if (GraphType == "MAX" && Unit == "dB")
            {
                WaveId = "12";
            }
            else if (GraphType == "AVG" && Unit == "dBc")
            {
                WaveId = "13";
            }
            else if (GraphType == "MAX" && Unit == "dBc")
            {
                WaveId = "14";
            }
            //取得
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + WaveId + ", 0, " + ReadLength.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // No symbol position is sent. For 20MHz, AVG and dBc, the command above was
            // "WAVEFMEAS? 13, 0, 100".
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// OBWグラフ取得
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfObwGraph(string ChBandWidth)
        {
            List<Point> DataPoint = new List<Point>();

            // As in the SEM graph, ReadLength1 is the start index and stays 0.
            int ReadLength1 = 0;
            // ReadLength2 has no initial value. The compiler accepts this because every switch
            // branch assigns it before use.
            int ReadLength2;
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength2 = 299;
                    break;
                case "20MHz":
                    ReadLength2 = 597;
                    break;

                default:
                    // This default (293) differs from the 10MHz value (299), so an unrecognised
                    // bandwidth string reads fewer points than 10MHz does.
                    ReadLength2 = 293;
                    break;
            }

            // Same symmetric trim as the SEM graph. With ReadLength1 = 0, a 20MHz request reads
            // 597 points starting at 0.
            ReadLength2 = ReadLength2 - ReadLength1 * 2;

            // For 10MHz this sends "WAVEFMEAS? 1, 0, 299". The trailing empty string adds nothing
            // to the command.
            List<double> SourceData = VisaMain.QueryDoubleArray(
            "WAVEFMEAS? " + "1" + ", " + ReadLength1.ToString() + ", " + ReadLength2.ToString() + "",
            ReadLength2 * VisaMain.ONE_DATA_SIZEMAX
            );
            // The raw values become DataPoint through the ref parameter, as in the SEM reader.
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// Spectrum Flatness グラフ取得(MAX,MIN,AVGのいずれか)
        /// GraphType:AVG or MAX or MIN
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <param name="GraphType">グラフタイプ</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfGraphSpectrumFlatness(string ChBandWidth, string GraphType)
        {
            List<Point> DataPoint = new List<Point>();

            int ReadLength = 0;
            // Flatness uses the 600/1200 table, and its command carries no symbol position.
            switch (ChBandWidth)
            {
                case "10MHz":
                    ReadLength = 600;
                    break;
                case "20MHz":
                    ReadLength = 1200;
                    break;

                default:
                    ReadLength = 600;
                    break;
            }

            // MIN is accepted here as well as AVG and MAX, so this switch has three trace ids
            // instead of two.
            string WaveId = "";
            switch (GraphType)
            {
                case "AVG":
                    WaveId = "15";     // Spectrum Flatness AVG
                    break;
                case "MAX":
                    WaveId = "16";     // Spectrum Flatness MAX
                    break;
                case "MIN":
                    WaveId = "17";     // Spectrum Flatness MIN
                    break;
                default:
                    WaveId = "15";
                    break;
            }
            // Unknown GraphType values fall back to the AVG trace (15).
            List<double> SourceData = VisaMain.QueryDoubleArray("WAVEFMEAS? " + WaveId + ", 0, " + ReadLength.ToString(), ReadLength * VisaMain.ONE_DATA_SIZEMAX);
            // For 20MHz and MIN, the query above was "WAVEFMEAS? 17, 0, 1200". Its values become
            // DataPoint by ref.
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);
            return (DataPoint);
        }

        /// <summary>
        /// Time Domainグラフ取得
        /// </summary>
        /// <param name="format">フォーマット</param>
        /// <param name="frame">1/4/7フレーム</param>
        /// <returns>取得ポイント</returns>
        public static List<Point> GetDataOfGraphTimeDomain(string format, string frame)
        {
            List<Point> DataPoint = new List<Point>();

            // The time-domain read does not depend on bandwidth. It always asks for 2200 points
            // starting at -200.
            int ReadLength = 2200;
            // format and frame arrive as strings and are converted with ExString.ToInt before they
            // are placed in the command. If they convert to 1 and 4, the command is
            // "WAVEFMEAS_TIME? 1, -200, 2200, 4".
            List<double> SourceData = VisaMain.QueryDoubleArray(
                "WAVEFMEAS_TIME? " + ExString.ToInt(format) + ", -200, 2200, " + ExString.ToInt(frame),
                ReadLength * VisaMain.ONE_DATA_SIZEMAX
            );
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);

            return (DataPoint);
        }

        /// <summary>
        /// Spectrum Flatness Graph Frequency Axis取得
        /// 20150901 DCN対応
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <returns>取得角度</returns>
        public static List<Point> GetDataOfFreqGraph(string ChBandWidth)
        {
            List<Point> DataPoint = new List<Point>();

            // The length comes from the upper-cased lookup, so unlike the switch-based graph
            // readers this one accepts "20MHZ" as well as "20MHz".
            int ReadLength = _GetFreqReadLen(ChBandWidth);           //取得ポイント数
            // For 20MHz the command is "WAVEFMEAS_FREQ? 1,0, 11473". This is a different query
            // from WAVEFMEAS?.
            List<double> SourceData = VisaMain.QueryDoubleArray(
                "WAVEFMEAS_FREQ? 1,0, " + ReadLength,
                ReadLength * VisaMain.ONE_DATA_SIZEMAX
            );

            //波形に非数値を滑り込ませて見た目を補間しているため
            for (int i = 0; i < SourceData.Count; i++)
            {
                // The instrument pads the frequency trace with 999.99 so the plot looks
                // continuous. Those points are pulled down to -150 so they sit below the visible
                // range instead of spiking the plot.
                if (SourceData[i] == 999.99)
                {
                    // The comparison is exact on double, so only a value that parses to the same
                    // double as the literal 999.99 is replaced. For example, 999.98 stays as it
                    // is.
                    SourceData[i] = -150;
                }
            }

            // The sentinel substitution has to run before RemoveNonMeasureData, because that call
            // builds the points from SourceData as it stands.
            VisaMain.RemoveNonMeasureData(SourceData, ref DataPoint);
            return (DataPoint);
        }

        //================================================================
        //Measurement Result（UI Panel Control)
        //================================================================
        #region UI Action
        /// <summary>
        /// 測定状態
        /// </summary>
        /// <param name="Status">測定状態</param>
        /// <returns>成功</returns>
        public static bool GetFDM_MeasurementStatus(MeasurementResultStatus Status)
        {
            // status is never changed in this method, so it always returns true, even if the
            // status query could not be read.
            bool status = true;           
            string strTemp;
            // Codes 1 and 6–11 are not listed and map to the "9: in progress" text, as does any
            // other value.
            int intRes = VisaMain.QueryInt("MSTAT?");
            // The integer code is used only to choose the display text; it is not passed to
            // Status.
            switch (intRes)
            {
                case 0:
                    strTemp = "0: Measurement completed normally";
                    break;
                case 2:
                    strTemp = "2: Over level";
                    break;
                case 3:
                    strTemp = "3: Under level";
                    break;
                case 4:
                    strTemp = "4: Measurement failed";
                    break;
                case 5:
                    strTemp = "5: Synchronization word not detected"; //20150415
                    break;
                case 12:
                    strTemp = "12: Tx measurement timeout";
                    break;
                case 13:
                    strTemp = "13: Rx measurement failed";
                    break;

                default:
                    strTemp = "9: Measurement in progress or not measured";
                    break;
            }

            // Status receives one string that begins with the code, for example "4: Measurement
            // failed" for reply 4.
            Status.SetResults(strTemp);
            return (status);
        }

        /// <summary>
        /// FDM用電力測定結果
        /// </summary>
        /// <param name="TxPwr">TX平均電力</param>
        /// <param name="ChPwr">TX全電力</param>
        /// <returns>成功</returns>
        public static bool GetFDM_PowerMeasurement(
                    FundamentalResult TxPwr,
                    FundamentalResult ChPwr
                    )
        {
            // This method does not track query failures and always returns true.
            bool status = true;

            List<double> datalist = new List<double>();
            // The reply must hold at least three values. With fewer, the indexing below throws
            // ArgumentOutOfRangeException.
            datalist = VisaMain.QueryDoubleArray("POWER? TTL");
            // Index 0–2 of the TTL reply fill the three result slots. The first slot is left NaN.
            TxPwr.SetResults(double.NaN, datalist[0], datalist[1], datalist[2]);

            List<double> datalist2 = new List<double>();
            // CHPWR? TTL is read the same way and also needs three values.
            datalist2 = VisaMain.QueryDoubleArray("CHPWR? TTL");
            ChPwr.SetResults(double.NaN, datalist2[0], datalist2[1], datalist2[2]);

            return (status);
        }

        /// <summary>
        /// FDM用変調解析結果
        /// </summary>
        /// <param name="CarFreq"></param>
        /// <param name="CarFreqErrHz"></param>
        /// <param name="CarFreqErrPpm"></param>
        /// <param name="Evm"></param>
        /// <param name="RefEvm"></param>
        /// <param name="PeakEvm"></param>
        /// <param name="PhaseErr"></param>
        /// <param name="MagErr"></param>
        /// <returns>成功</returns>
        public static bool GetFDM_ModulationAnalysis(
                    FundamentalResult CarFreq,
                    FundamentalResult CarFreqErrHz,
                    FundamentalResult CarFreqErrPpm,
                    FundamentalResult Evm,
                    FundamentalResult RefEvm,
                    FundamentalResult PeakEvm,
                    FundamentalResult PhaseErr,
                    FundamentalResult MagErr,
                    FundamentalResult CarFreqPSCCH,
                    FundamentalResult CarFreqErrHzPSCCH,
                    FundamentalResult CarFreqErrPpmPSCCH,
                    FundamentalResult EvmPSCCH,
                    FundamentalResult RefEvmPSCCH,
                    FundamentalResult PeakEvmPSCCH,
                    FundamentalResult PhaseErrPSCCH,
                    FundamentalResult MagErrPSCCH,
                    FundamentalResult CarLeak,
                    FundamentalResult NumRB,
                    FundamentalResult StartRB,
                    PanelLtev2x p
                    )
        {
            // status tracks the string queries only. The array queries below never change it.
            bool status = true;         //成功
            string strData = "";        //文字列取得

            //Carrier Frequency - 含チャネル周波数
            double dblData = 0;
            // lngData holds the detected RB count and start index parsed further down.
            long lngData = 0;
            // Everything else in this method depends on this query. If it fails, none of the
            // result objects are set and false is returned.
            status = VisaMain.Query("CARRF? AVG", out strData);
            if (status)
            {
                // InvariantCulture makes the parse read '.' as the decimal point whatever the
                // machine's locale is. A reply that is not a number throws FormatException.
                dblData = Double.Parse(strData, CultureInfo.InvariantCulture);          //文字列→倍精度
                // CARRF? is read in Hz and divided by 1e6 for display in MHz. Example: 5900000000
                // becomes 5900.
                CarFreq.SetResults(double.NaN, dblData / 1000000);        //実測値(使用頻度が高い)

                //Carrier Frequency Error
                List<double> DataList = new List<double>();
                // CFERR? TTL must return at least six values, because both the ppm and the Hz
                // slots are read from it.
                DataList = VisaMain.QueryDoubleArray("CFERR? TTL");

                // The CFERR? reply interleaves units: even indexes 0, 2, 4 are ppm and odd indexes
                // 1, 3, 5 are Hz, for the same three result slots.
                CarFreqErrPpm.SetResults(double.NaN, DataList[0], DataList[2], DataList[4]);
                CarFreqErrHz.SetResults(double.NaN, DataList[1], DataList[3], DataList[5]);

                //Error Vector Magnitude
                List<double> DataList2 = new List<double>();
                DataList2 = VisaMain.QueryDoubleArray("EVM? TTL");

                // EVM?, RSEVM?, PEVM?, PHASEERR? and MAGERR? each fill three result slots from the
                // first three values of their reply.
                Evm.SetResults(double.NaN, DataList2[0], DataList2[1], DataList2[2]);

                //Reference EVM
                List<double> DataList3 = new List<double>();
                DataList3 = VisaMain.QueryDoubleArray("RSEVM? TTL");

                RefEvm.SetResults(double.NaN, DataList3[0], DataList3[1], DataList3[2]);

                //Error Vector Magnitude(Peak)
                List<double> DataList4 = new List<double>();
                DataList4 = VisaMain.QueryDoubleArray("PEVM? TTL");

                PeakEvm.SetResults(double.NaN, DataList4[0], DataList4[1], DataList4[2]);

                //Phase Error
                List<double> DataList5 = new List<double>();
                DataList5 = VisaMain.QueryDoubleArray("PHASEERR? TTL");

                PhaseErr.SetResults(double.NaN, DataList5[0], DataList5[1], DataList5[2]);

                //Magnitude Error
                List<double> DataList6 = new List<double>();
                DataList6 = VisaMain.QueryDoubleArray("MAGERR? TTL");

                MagErr.SetResults(double.NaN, DataList6[0], DataList6[1], DataList6[2]);

                // PSCCH results are read only when the PSCCH option flag is set. A failed PSCCH
                // carrier-frequency query returns at once, so carrier leak and RB results are
                // skipped.
                if (p.LI_PSCCH)
                {    //Carrier Frequency - 含チャネル周波数
                    // The PSCCH block repeats the main carrier reads with PSCCH_ commands and
                    // needs the same reply lengths: six values for the frequency error, three for
                    // each of the others.
                    status = VisaMain.Query("PSCCH_CARRF? AVG", out strData);
                    if (status)
                    {
                        dblData = Double.Parse(strData, CultureInfo.InvariantCulture);          //文字列→倍精度
                        // The same Hz-to-MHz division as for the main carrier frequency.
                        CarFreqPSCCH.SetResults(double.NaN, dblData / 1000000);        //実測値(使用頻度が高い)

                        //Carrier Frequency Error
                        List<double> DataListPSCCH = new List<double>();
                        DataListPSCCH = VisaMain.QueryDoubleArray("PSCCH_CFERR? TTL");

                        // Even indexes go to ppm and odd ones to Hz, exactly as for the main
                        // carrier.
                        CarFreqErrPpmPSCCH.SetResults(double.NaN, DataListPSCCH[0], DataListPSCCH[2], DataListPSCCH[4]);
                        CarFreqErrHzPSCCH.SetResults(double.NaN, DataListPSCCH[1], DataListPSCCH[3], DataListPSCCH[5]);

                        //Error Vector Magnitude
                        List<double> DataListEvmPSCCH = new List<double>();
                        DataListEvmPSCCH = VisaMain.QueryDoubleArray("PSCCH_EVM? TTL");

                        EvmPSCCH.SetResults(double.NaN, DataListEvmPSCCH[0], DataListEvmPSCCH[1], DataListEvmPSCCH[2]);

                        //Reference EVM
                        List<double> DataListRefEvmPSCCH = new List<double>();
                        DataListRefEvmPSCCH = VisaMain.QueryDoubleArray("PSCCH_RSEVM? TTL");

                        RefEvmPSCCH.SetResults(double.NaN, DataListRefEvmPSCCH[0], DataListRefEvmPSCCH[1], DataListRefEvmPSCCH[2]);

                        //Error Vector Magnitude(Peak)
                        List<double> DataListPeakEvmPSCCH = new List<double>();
                        DataListPeakEvmPSCCH = VisaMain.QueryDoubleArray("PSCCH_PEVM? TTL");

                        PeakEvmPSCCH.SetResults(double.NaN, DataListPeakEvmPSCCH[0], DataListPeakEvmPSCCH[1], DataListPeakEvmPSCCH[2]);

                        //Phase Error
                        List<double> DataListPhaseErrPSCCH = new List<double>();
                        DataListPhaseErrPSCCH = VisaMain.QueryDoubleArray("PSCCH_PHASEERR? TTL");

                        PhaseErrPSCCH.SetResults(double.NaN, DataListPhaseErrPSCCH[0], DataListPhaseErrPSCCH[1], DataListPhaseErrPSCCH[2]);

                        //Magnitude Error
                        List<double> DataListMagErrPSCCH = new List<double>();
                        DataListMagErrPSCCH = VisaMain.QueryDoubleArray("PSCCH_MAGERR? TTL");

                        MagErrPSCCH.SetResults(double.NaN, DataListMagErrPSCCH[0], DataListMagErrPSCCH[1], DataListMagErrPSCCH[2]);
                    }
                    else
                    {
                        // Returning here leaves CarLeak, NumRB and StartRB holding whatever they
                        // held before.
                        return (status);
                    }
                }
                //CarrierLeak
                List<double> DataList9 = new List<double>();
                // Carrier leak is read whether or not the PSCCH option is present, and its reply
                // needs three values.
                DataList9 = VisaMain.QueryDoubleArray("CARRLEAK? TTL");

                CarLeak.SetResults(double.NaN, DataList9[0], DataList9[1], DataList9[2]);

                //NumRB,StartRB
                if (p.LI_PSCCH)
                {
                    // Detected RB values are read only for AUTO allocation. Otherwise both are
                    // blanked, because the configured values are not measurements.
                    if (ExSpecificAnalysisControl.SelectedName(p.SegSignal.RBAlloc) == "AUTO")
                    {
                        // DETECT_ULRMC_RB? returns a single integer. A failed query skips both RB
                        // results and makes the method return false.
                        status = VisaMain.Query("DETECT_ULRMC_RB?", out strData);
                        if (status)
                        {
                            // Int64.Parse uses the current culture and throws on a reply that is
                            // not an integer.
                            lngData = Int64.Parse(strData);          //文字列→整数
                            // 99999 is the reply treated as "nothing detected" and is shown as NaN
                            // rather than as a number.
                            if (lngData == 99999)
                            {
                                NumRB.SetResults(double.NaN);        //実測値
                            }
                            else
                            {
                                NumRB.SetResults(lngData);        //実測値
                            }

                            // Starting RB is queried only after the RB count query succeeds.
                            status = VisaMain.Query("DETECT_ULRB_START?", out strData);
                            // The start index follows the same 99999 rule as the RB count.
                            if (status)
                            {
                                lngData = Int64.Parse(strData);          //文字列→整数
                                if (lngData == 99999)
                                {
                                    StartRB.SetResults(double.NaN);        //実測値
                                }
                                else
                                {
                                    StartRB.SetResults(lngData);        //実測値
                                }
                            }
                        }
                    }
                    else
                    {
                        NumRB.SetResults(double.NaN);
                        StartRB.SetResults(double.NaN);
                    }
                }
            }

            // The result reflects the last string query made. For example, a failed
            // DETECT_ULRB_START? returns false even though every other result was already set.
            // With the PSCCH option off, NumRB and StartRB are not touched at all.
            return (status);
        }

        /// <summary>
        /// Measurement Item
        /// </summary>
        /// <param name="Item">Measurement Item</param>
        /// <returns>成功</returns>
        public static bool GetFDM_InBandEmissionsItem(MeasurementItemResult Item)
        {
            // Always returns true. A bad reply only changes the displayed text.
            bool status = true;

            string strTemp;
            // Only 0, 1, 2 and 4 have their own text. 3 and every other code read as "Not
            // Measurement".
            int intRes = VisaMain.QueryInt("INBANDEITEM?");
            switch (intRes)
            {
                case 0:
                    // Each text carries trailing spaces, which are passed to Item unchanged.
                    strTemp = "0: Not Measurement                    ";
                    break;
                case 1:
                    strTemp = "1: General                            ";
                    break;
                case 2:
                    strTemp = "2: IQ Image                           ";
                    break;
                case 4:
                    strTemp = "4: Carrier Leakage                    ";
                    break;

                default:
                    strTemp = "0: Not Measurement                    ";
                    break;
            }
            Item.SetResults(strTemp);

            return (status);
        }

        /// <summary>
        /// FDM用Spectrum Emission Mask - In Band Emissions間隙無し
        /// </summary>
        /// <param name="General">General Measurement - EVM</param>
        /// <param name="IqImage">IQ Image Measurement - Image Power</param>
        /// <param name="CarLeak">CarrierLeak Measurement - Leak Power</param>
        /// <param name="LimitWorstGeneral">Worst_General Max limit</param>
        /// <param name="LimitWorstIqImage">Worst_IQImage Max limit</param>
        /// <param name="LimitWorstCarLeak">Worst_CarrierLeak Max limit</param>
        /// <param name="InBandEmissionMar">Judgement Margin</param>
        /// <param name="InBandJudgment">Judge</param>
        /// <returns>成功</returns>
        public static bool GetFDM_InBandEmissions2(
                   FundamentalResult General,
                   FundamentalResult IqImage,
                   FundamentalResult CarLeak,
                   FundamentalResult LimitWorstGeneral,
                   FundamentalResult LimitWorstIqImage,
                   FundamentalResult LimitWorstCarLeak,
                   FundamentalResult InBandEmissionMar,
                   FundamentalResult InBandJudgment
                   )
        {
            // status reflects only the limit and margin queries. The three array reads before them
            // are not checked.
            bool status = true;       //成功
            string strData = "";      //取得文字列
            double dblData = 0;
            bool bTemp = false;

            //General
            List<double> DataList = new List<double>();
            // The general, IQ image and carrier leak replies each need at least three values.
            DataList = VisaMain.QueryDoubleArray("INBANDE_GEN? TTL");

            General.SetResults(double.NaN, DataList[0], DataList[1], DataList[2]);

            //IQ Image
            List<double> DataList2 = new List<double>();
            DataList2 = VisaMain.QueryDoubleArray("INBANDE_IMG? TTL");

            IqImage.SetResults(double.NaN, DataList2[0], DataList2[1], DataList2[2]);

            //Carrier Leak
            List<double> DataList3 = new List<double>();
            DataList3 = VisaMain.QueryDoubleArray("INBANDE_LEAK? TTL");

            CarLeak.SetResults(double.NaN, DataList3[0], DataList3[1], DataList3[2]);

            //Worst_General
            status = VisaMain.Query("INBANDE_GENUL?", out strData);
            // The limits are read in a fixed chain: the IQ image limit only after the general
            // limit, the carrier leak limit only after that, then the margin and finally the
            // judgement.
            if (status)
            {
                // Parsed with InvariantCulture. A non-numeric reply throws FormatException instead
                // of returning false.
                dblData = Double.Parse(strData, CultureInfo.InvariantCulture);
                LimitWorstGeneral.SetResults(dblData);

                //Worst_IQImage
                status = VisaMain.Query("INBANDE_IMGUL?", out strData);
                if (status)
                {
                    dblData = Double.Parse(strData, CultureInfo.InvariantCulture);
                    LimitWorstIqImage.SetResults(dblData);


                    //Worst_CarrierLeak
                    status = VisaMain.Query("INBANDE_LEAKUL?", out strData);
                    if (status)
                    {
                        dblData = Double.Parse(strData, CultureInfo.InvariantCulture);
                        LimitWorstCarLeak.SetResults(dblData);

                        //Judgement Margin
                        status = VisaMain.Query("INBANDE_MARG?", out strData);
                        if (status)
                        {
                            dblData = Double.Parse(strData, CultureInfo.InvariantCulture);
                            InBandEmissionMar.SetResults(dblData);

                            //Judgement
                            VisaMain.Query("INBANDEPASS?", out strData);
                            // The judgement query's own status is not checked. A "-" reply clears
                            // the judgement with ResetAll instead of marking it failed.
                            if (strData == "-")
                            {
                                InBandJudgment.ResetAll();
                            }
                            else
                            {
                                // Only the exact reply "PASS" counts as passed. "FAIL", "pass" or
                                // an empty reply all set passed to false.
                                bTemp = strData == "PASS" ? true : false;
                                InBandJudgment.SetResults(passed: bTemp);
                            }
                        }
                    }
                }
            }

            // When the chain reaches the judgement, this is the margin query's status. A failure
            // earlier returns that query's false and leaves the later results unchanged.
            return (status);
        }

        /// <summary>
        /// EUTRA_ACLR
        /// </summary>
        /// <param name="EUTRA_LOW">ACLR(Low)</param>
        /// <param name="EUTRA_UP">ACLR(Up)</param>
        /// <returns>成功</returns>
        public static bool GetFDM_ACLR(
                   FundamentalResult EUTRA_LOW,
                   FundamentalResult EUTRA_UP
                   )
        {
            // The method always returns true. ACLR? TTL must supply at least six values for the
            // indexes below.
            bool status = true;           //成功

            //ACLR Low,ACLR Up
            List<double> DataList = new List<double>();
            DataList = VisaMain.QueryDoubleArray("ACLR? TTL");

            // As with CFERR?, the ACLR reply interleaves lower and upper: even indexes are lower,
            // odd indexes are upper.
            EUTRA_LOW.SetResults(double.NaN, DataList[0], DataList[2], DataList[4]);
            EUTRA_UP.SetResults(double.NaN, DataList[1], DataList[3], DataList[5]);

            return (status);
        }

        /// <summary>
        /// FDM用OBW結果取得（文字列クエリ）
        /// </summary>
        /// <param name="ObwResult">OBW_MHz</param>
        /// <returns>成功</returns>
        public static bool GetFDM_OBW(
                    ObwResultMHzV2X ObwResult
                    )
        {
            bool status = true;       //成功
            string strData = "";      //取得文字列
            double dblData = 0;
            double dblData2 = 0;
            double dblData3 = 0;
            double dblData4 = 0;

            //データ取得
            status = VisaMain.Query("OBW?", out strData);
            // The four queries run in sequence, and each runs only if the previous one succeeded.
            // ObwResult is written only when all four succeed, so a failure part-way leaves it
            // unchanged.
            if (status)
            {
                // dblData holds the OBW? value, dblData4 the upper, dblData3 the lower and
                // dblData2 the center reply.
                dblData = Double.Parse(strData, CultureInfo.InvariantCulture);          //文字列→倍精度

                status = VisaMain.Query("OBWFREQ? UPPER", out strData);
                if (status)
                {
                    dblData4 = Double.Parse(strData, CultureInfo.InvariantCulture);

                    status = VisaMain.Query("OBWFREQ? LOWER", out strData);
                    if (status)
                    {
                        dblData3 = Double.Parse(strData, CultureInfo.InvariantCulture);

                        status = VisaMain.Query("OBWFREQ? CENTER", out strData);
                        if (status)
                        {
                            dblData2 = Double.Parse(strData, CultureInfo.InvariantCulture);

                            // The argument order is bandwidth, lower, upper, center, which differs
                            // from the order the queries are sent in.
                            ObwResult.SetResultsMHzV2X(dblData, dblData3, dblData4, dblData2);
                        }
                    }
                }
            }

            // Returns the status of the last query sent, which is false at the first failure.
            return (status);
        }
        /// <summary>
        /// FDM_Sem判定結果の取得
        /// </summary>
        /// <param name="Judgement">FDM_SemJudge</param>
        /// <returns>成功</returns>
        public static bool GetFDM_SemJudge(FundamentalResult Judgement)
        {
            // Always returns true. The SEM? query's own status is ignored.
            bool status = true;           //成功
            string strData = "";          //取得文字列

            //Judgement
            VisaMain.Query("SEM?", out strData);
            // A "-" reply resets the judgement. Any other reply is judged by an exact match with
            // "PASS".
            if (strData == "-")
            {
                Judgement.ResetAll();
            }
            else
            {
                bool bTemp = strData == "PASS" ? true : false;
                Judgement.SetResults(passed: bTemp);
            }

            return (status);
        }
        /// <summary>
        /// FDM用SEM結果取得
        /// </summary>
        /// <param name="Ltev2xSpectrumEmissionMaskResultTest">SEM_MHz</param>
        /// <returns>成功</returns>
        public static bool GetFDM_Sem(List<SpectrumEmissionMaskMHzV2XResult> Ltev2xSpectrumEmissionMaskResultTest)
        {
            // Always returns true. Both reply lists and the result list are indexed without any
            // length checks.
            bool status = true;       //成功
            int i;

            //LowerLevel
            List<double> DataList = new List<double>();
            // The lower level and lower margin replies each need at least eight values for the
            // four segments.
            DataList = VisaMain.QueryDoubleArray("SEMLVL_LOWER?");

            //LowerMargin
            List<double> DataList2 = new List<double>();
            DataList2 = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER?");

            //PAR_LOW
            for (i = 0; i < 4; i++)
            {
                // Each segment takes two reply values: index 2i feeds the last argument and 2i+1
                // the first, and the margin uses 2i+1 as well. The list must hold at least 8
                // entries.
                Ltev2xSpectrumEmissionMaskResultTest[i].SetResultsMHzV2X(DataList[i * 2 + 1], DataList2[i * 2 + 1], DataList[i * 2]);
            }

            // Clear empties the lower replies before the variables are pointed at the new upper
            // replies.
            DataList.Clear();
            DataList2.Clear();
            //UpperLevel
            DataList = VisaMain.QueryDoubleArray("SEMLVL_UPPER?");

            //UpperMargin
            DataList2 = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER?");

            //PAR_UP
            {
                // w starts at 4, so the upper results follow the lower ones in the same list.
                int w = 4;
                for (i = 0; i < 4; i++)
                {
                    // Upper segments fill list slots 4 to 7 after the four lower ones.
                    Ltev2xSpectrumEmissionMaskResultTest[w].SetResultsMHzV2X(DataList[i * 2 + 1], DataList2[i * 2 + 1], DataList[i * 2]);
                    // At i = 3 the upper loop writes slot 7 from DataList[7], DataList2[7] and
                    // DataList[6].
                    w++;
                }
            }

            return (status);
        }

        /// <summary>
        ///FDM_SemDetail結果取得
        /// </summary>
        /// <param name="Ltev2xSpectrumEmissionMaskDetailResultTest">FDM_SemDetail</param>
        /// <returns>bool</returns>
        public static bool GetFDM_SemDetail(List<SpectrumEmissionMaskMHzV2XResult> Ltev2xSpectrumEmissionMaskDetailResultTest)
        {
            // Same layout as GetFDM_Sem, but with nine segments per side and the _DET_ commands.
            // It always returns true.
            bool status = true;       //成功
            int i;

            //LowerLevel
            List<double> DataList = new List<double>();
            // Each detail reply needs at least eighteen values, two per segment.
            DataList = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER?");

            //LowerMargin
            List<double> DataList2 = new List<double>();
            DataList2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER?");

            //PAR_LOW
            for (i = 0; i < 9; i++)
            {
                // At i = 8 this reads DataList[17], DataList2[17] and DataList[16] into slot 8.
                Ltev2xSpectrumEmissionMaskDetailResultTest[i].SetResultsMHzV2X(DataList[i * 2 + 1], DataList2[i * 2 + 1], DataList[i * 2]);
            }

            DataList.Clear();
            DataList2.Clear();

            //UpperLevel
            DataList = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER?");

            //UpperMargin
            DataList2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER?");

            //PAR_UP
            {
                // j starts at 9, so the upper detail results follow the nine lower ones.
                int j = 9;
                for (i = 0; i < 9; i++)
                {
                    // The detail list holds 9 lower entries then 9 upper ones (slots 9 to 17), so
                    // it needs at least 18 entries.
                    Ltev2xSpectrumEmissionMaskDetailResultTest[j].SetResultsMHzV2X(DataList[i * 2 + 1], DataList2[i * 2 + 1], DataList[i * 2]);
                    j++;
                }
            }

            return (status);
        }

        /// <summary>
        /// Spectrum Flatness Item
        /// </summary>
        /// <param name="Item">Item</param>
        /// <returns>成功</returns>
        public static bool GetFDM_SpectrumFlatnessItem(MeasurementItemResult Item)
        {
            // Always returns true. An unknown code only falls back to the "Not Measurement" text.
            bool status = true;

            string strTemp;
            // Codes 1 and 2 select the two frequency-range texts. 0 and any other code show "Not
            // Measurement".
            int intRes = VisaMain.QueryInt("SPECFLATITEM?");
            switch (intRes)
            {
                case 0:
                    strTemp = "0: Not Measurement                    ";
                    break;
                case 1:
                    strTemp = "1: ≥3MHz                              ";
                    break;
                case 2:
                    strTemp = "2: <3MHz                              ";
                    break;

                default:
                    strTemp = "0: Not Measurement                    ";
                    break;
            }
            Item.SetResults(strTemp);

            return (status);
        }

        /// <summary>
        ///FDM Spectrum Flatness結果読取
        /// </summary>
        /// <param name="_3MHzR1P">_3MHz_R1P</param>
        /// <param name="_3MHzR1M">_3MHz_R1M</param>
        /// <param name="_3MHzR2P">_3MHz_R2P</param>
        /// <param name="_3MHzR2M">_3MHz_R2M</param>
        /// <param name="_3MHzRP1">3MHz_RP1</param>
        /// <param name="_3MHzRP2">3MHz_RP2</param>
        /// <param name="RP12">RP12</param>
        /// <param name="RP21">RP21</param>
        /// <param name="Judgement">Judgemen</param>
        /// <returns>bool</returns>
        public static bool GetFDM_SpectrumFlatness(
                    FundamentalResult _3MHzR1P,
                    FundamentalResult _3MHzR1M,
                    FundamentalResult _3MHzR2P,
                    FundamentalResult _3MHzR2M,
                    FundamentalResult _3MHzRP1,
                    FundamentalResult _3MHzRP2,
                    FundamentalResult RP12,
                    FundamentalResult RP21,
                    FundamentalResult Judgement
                    )
        {
            // Returns true whatever the query outcomes are.
            bool status = true;         //成功
            string strData = "";        //取得文字列

            //R1 Value
            List<double> DataList = new List<double>();
            // Eight array queries fill the eight value results, and each takes the first three
            // values of its reply.
            DataList = VisaMain.QueryDoubleArray("SPECFLAT1_P? TTL");     //20150622_SpectrumFlatnessPeak

            _3MHzR1P.SetResults(double.NaN, DataList[0], DataList[1], DataList[2]);

            List<double> DataList2 = new List<double>();
            DataList2 = VisaMain.QueryDoubleArray("SPECFLAT1_M? TTL");

            _3MHzR1M.SetResults(double.NaN, DataList2[0], DataList2[1], DataList2[2]);

            //R2 Value
            List<double> DataList3 = new List<double>();
            DataList3 = VisaMain.QueryDoubleArray("SPECFLAT2_P? TTL");   //20150622_SpectrumFlatnessPeak

            _3MHzR2P.SetResults(double.NaN, DataList3[0], DataList3[1], DataList3[2]);

            List<double> DataList4 = new List<double>();
            DataList4 = VisaMain.QueryDoubleArray("SPECFLAT2_M? TTL");

            _3MHzR2M.SetResults(double.NaN, DataList4[0], DataList4[1], DataList4[2]);

            List<double> DataList5 = new List<double>();
            DataList5 = VisaMain.QueryDoubleArray("SPECFLAT_RP1? TTL");

            _3MHzRP1.SetResults(double.NaN, DataList5[0], DataList5[1], DataList5[2]);

            List<double> DataList6 = new List<double>();
            DataList6 = VisaMain.QueryDoubleArray("SPECFLAT_RP2? TTL");

            _3MHzRP2.SetResults(double.NaN, DataList6[0], DataList6[1], DataList6[2]);

            List<double> DataList7 = new List<double>();
            DataList7 = VisaMain.QueryDoubleArray("SPECFLAT_RP12? TTL");

            RP12.SetResults(double.NaN, DataList7[0], DataList7[1], DataList7[2]);

            List<double> DataList8 = new List<double>();
            DataList8 = VisaMain.QueryDoubleArray("SPECFLAT_RP21? TTL");

            RP21.SetResults(double.NaN, DataList8[0], DataList8[1], DataList8[2]);

            //Judgement
            VisaMain.Query("SPECFLATPPPASS?", out strData);     //20150622_SpectrumFlatnessPeak
            // As in the other judgement readers, "-" resets the result and only an exact "PASS"
            // counts as passed.
            if (strData == "-")
            {
                Judgement.ResetAll();
            }
            else
            {
                bool bTemp = strData == "PASS" ? true : false;
                Judgement.SetResults(passed: bTemp);
            }

            return (status);
        }
        #endregion

        //================================================================
        //各種設定取得
        //================================================================
        #region Query
        /// <summary>
        /// 各種設定反映
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool ApplySettings(PanelLtev2x p)
        {
            // status carries the outcome of the most recent write, and it is what the method
            // returns.
            bool status = true;       //成功
            // strTemp is reused: first for the input port, then for the bandwidth name, then for
            // the trigger source.
            string strTemp = "";
            int intData;
            // i receives the output port number from GetPort in the twelve-port branch.
            int i;
            string strData;

            // Only these model numbers get a port command. Two models use the fixed four-port
            // mapping; MU887002A uses the twelve-port panel. For any other model, no PORT command
            // is sent.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // For the four-port models, both sides map "Port n" to "PORTn". An unmatched input
                // selection falls back to PORT1.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1": strTemp = "PORT1"; break;
                    case "Port 2": strTemp = "PORT2"; break;
                    case "Port 3": strTemp = "PORT3"; break;
                    case "Port 4": strTemp = "PORT4"; break;
                    default: strTemp = "PORT1"; break;
                }

                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1": strData = "PORT1"; break;
                    case "Port 2": strData = "PORT2"; break;
                    case "Port 3": strData = "PORT3"; break;
                    case "Port 4": strData = "PORT4"; break;
                    // The output default is PORT2 while the input default is PORT1, so an
                    // unmatched selection still yields different ports.
                    default: strData = "PORT2"; break;
                }

                // Input and output travel in one PORT command. For example, input "Port 3" and
                // output "Port 1" send "PORT PORT3,PORT1".
                status = VisaMain.Write("PORT " + strTemp + "," + strData);
                // Both port flags share the one write result, because a single command set both
                // ports.
                p.SegPort00.InputPortState = status;
                p.SegPort00.OutputPortState = status;
                if (!status)
                {
                    // A failed port write stops ApplySettings before the bandwidth or any later
                    // setting is sent.
                    return (status);
                }
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // The twelve-port model also accepts "Off" for the input, which is sent as OFF.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1": strTemp = "PORT1"; break;
                    case "Port 2": strTemp = "PORT2"; break;
                    case "Port 3": strTemp = "PORT3"; break;
                    case "Port 4": strTemp = "PORT4"; break;
                    case "Port 5": strTemp = "PORT5"; break;
                    case "Port 6": strTemp = "PORT6"; break;
                    case "Port 7": strTemp = "PORT7"; break;
                    case "Port 8": strTemp = "PORT8"; break;
                    case "Port 9": strTemp = "PORT9"; break;
                    case "Port 10": strTemp = "PORT10"; break;
                    case "Port 11": strTemp = "PORT11"; break;
                    case "Port 12": strTemp = "PORT12"; break;
                    case "Off": strTemp = "OFF"; break;
                    default: strTemp = "PORT1"; break;
                }

                //20150806_OutputPort
                if (p.SegPort.IsLoadClicked_apply == true)
                {
                    // The load flag is cleared and the counter bumped, so later applies take the
                    // OutputPortForm branch instead of re-reading the instrument.
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;

                    strData = "";
                    // Each ticked checkbox appends ",PORTn" in port order, so the string starts
                    // with a comma whenever anything is ticked. Ticking ports 1 and 3 gives
                    // ",PORT1,PORT3".
                    if (p.SegPort.port1 == true)
                    {
                        strData += ",PORT1";
                    }
                    if (p.SegPort.port2 == true)
                    {
                        strData += ",PORT2";
                    }
                    if (p.SegPort.port3 == true)
                    {
                        strData += ",PORT3";
                    }
                    if (p.SegPort.port4 == true)
                    {
                        strData += ",PORT4";
                    }
                    if (p.SegPort.port5 == true)
                    {
                        strData += ",PORT5";
                    }
                    if (p.SegPort.port6 == true)
                    {
                        strData += ",PORT6";
                    }
                    if (p.SegPort.port7 == true)
                    {
                        strData += ",PORT7";
                    }
                    if (p.SegPort.port8 == true)
                    {
                        strData += ",PORT8";
                    }
                    if (p.SegPort.port9 == true)
                    {
                        strData += ",PORT9";
                    }
                    if (p.SegPort.port10 == true)
                    {
                        strData += ",PORT10";
                    }
                    if (p.SegPort.port11 == true)
                    {
                        strData += ",PORT11";
                    }
                    if (p.SegPort.port12 == true)
                    {
                        strData += ",PORT12";
                    }

                    // No checkbox ticked leaves strData empty, so the output side is sent as OFF
                    // rather than as an empty list.
                    if (strData == "")
                    {
                        // The empty selection is handed to OutputPortForm before OFF is sent, so
                        // the form holds the same choice the instrument received.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref strData);
                        status = VisaMain.Write("PORT " + strTemp + "," + "OFF");
                    }
                    else
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref strData);
                        // Set_OutputPort may rewrite strData by ref; the string still starts with
                        // a comma here, so Substring(1) strips the leading separator. Example:
                        // ",PORT1,PORT3" becomes "PORT1,PORT3" before it is sent.
                        strData = strData.Substring(1);
                        status = VisaMain.Write("PORT " + strTemp + "," + strData);
                    }
                }
                else if (p.SegPort.updateCounter == 0)
                {
                    // Only on the first apply after load (updateCounter still 0) is the output
                    // selection read back from the instrument. This keeps the instrument's current
                    // outputs rather than overwriting them with panel defaults.
                    VisaMain.GetPort(out intData, out i, out strData);

                    // GetPort's success flag is not checked, so a failed read reaches this test
                    // with whatever values GetPort assigned.
                    if (strData == "")
                    {
                        // When GetPort returns no output list, the single output number is used
                        // instead; 13 is mapped to OFF and any other value to "PORT" plus that
                        // number.
                        if (i == 13)
                        {
                            status = VisaMain.Write("PORT " + strTemp + "," + "OFF");
                        }
                        else
                        {
                            // With output number 5 and input Port 2, this sends "PORT
                            // PORT2,PORT5".
                            status = VisaMain.Write("PORT " + strTemp + "," + "PORT" + i);

                        }
                    }
                    else
                    {
                        // A non-empty output list from GetPort is sent as returned, without
                        // dropping a first character as the other branches do.
                        status = VisaMain.Write("PORT " + strTemp + "," + strData);
                    }

                }
                else
                {
                    // On later applies, the form's stored selection is the source of the output
                    // list.
                    p.SegPort.OutputPortForm.Get_OutputPort(out strData);
                    // The string from Get_OutputPort is treated as starting with a separator, like
                    // the one built above, so its first character is dropped. An empty string,
                    // stored when no port was ticked, is sent as OFF.
                    strData = string.IsNullOrEmpty(strData) ? "OFF" : strData.Substring(1);
                    // With input Port 1 and a stored ",PORT2,PORT5", the command is "PORT
                    // PORT1,PORT2,PORT5".
                    status = VisaMain.Write("PORT " + strTemp + "," + strData);
                }

                p.SegPort.InputPortState = status;
                // The twelve-port output result goes to LteV2XOutputPortState, not to the
                // OutputPortState that the four-port branch sets.
                p.SegPort.LteV2XOutputPortState = status;
                if (!status)
                {
                    return (status);
                }
            }

            // The bandwidth mapping is the same as in SetChannelBandwidth: panel "10MHz" and
            // "20MHz" become "10MHZ" and "20MHZ", and anything else is sent as 10MHZ.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegBand.ChannelBandwidth))
            {
                case "10MHz": strTemp = "10MHZ"; break;
                case "20MHz": strTemp = "20MHZ"; break;
                default: strTemp = "10MHZ"; break;
            }
            // From here each setting is sent only if the previous one succeeded. Every write
            // records its own state flag, so the first failure leaves every later flag untouched
            // and its status is returned.
            status = VisaMain.Write("BANDWIDTH " + strTemp);
            p.SegBand.ChannelBandwidthState = status;
            if (status)
            {
                // Band and channel numbers are sent in their plain ToString form, for example
                // "BAND 3".
                status = VisaMain.Write("BAND " + p.SegBand.OperationBand.ToString());
                p.SegBand.OperationBandState = status;
                if (status)
                {
                    status = VisaMain.Write("ULCHAN " + p.SegUplinkFreqLevel.UlChannel.ToString());
                    p.SegUplinkFreqLevel.UlChannelState = status;
                    if (status)
                    {
                        status = VisaMain.Write("DLCHAN " + p.SegDownlinkFreqLevel.DlChannel.ToString());
                        p.SegDownlinkFreqLevel.DlChannelState = status;
                        if (status)
                        {
                            // DlOutput is concatenated without formatting, so the command text is
                            // DlOutput's own string form.
                            status = VisaMain.Write("LVL " + p.SegDownlinkFreqLevel.DlOutput);
                            p.SegDownlinkFreqLevel.DlOutputState = status;
                            if (status)
                            {
                                status = VisaMain.Write("MOD " + p.SegDownlinkFreqLevel.DlModulation);
                                p.SegDownlinkFreqLevel.DlModulationState = status;
                                if (status)
                                {
                                    // The panel holds MHz and the instrument takes Hz. Example:
                                    // 5905.0 is sent as 5905000000.
                                    status = VisaMain.Write("ULFREQ " + (p.SegUplinkFreqLevel.UlFrequency * 1000000).ToString());
                                    p.SegUplinkFreqLevel.UlFrequencyState = status;
                                    if (status)
                                    {
                                        // The downlink frequency uses the same MHz-to-Hz scaling
                                        // as the uplink frequency above.
                                        status = VisaMain.Write("DLFREQ " + (p.SegDownlinkFreqLevel.DlFrequency * 1000000).ToString());
                                        p.SegDownlinkFreqLevel.DlFrequencyState = status;
                                        if (status)
                                        {
                                            // ILVL carries the uplink level and OLVL the downlink
                                            // level.
                                            status = VisaMain.Write("ILVL " + p.SegUplinkFreqLevel.UlLevel.ToString());
                                            p.SegUplinkFreqLevel.UlLevelState = status;
                                            if (status)
                                            {
                                                status = VisaMain.Write("OLVL " + p.SegDownlinkFreqLevel.DlLevel.ToString());
                                                p.SegDownlinkFreqLevel.DlLevelState = status;
                                                // CHCONFIG comes next and sends only the first five
                                                // characters of the selected RMC name, so the
                                                // selection must be at least five characters long.
                                                if (status)
                                                {
                                                    //20150428
                                                    status = VisaMain.Write("CHCONFIG " + ExSpecificAnalysisControl.SelectedName(p.SegSignal.RmcConfig).Substring(0, 5));
                                                    p.SegSignal.RmcConfigState = status;
                                                    if (status)
                                                    {
                                                        // The selected additional-spectrum-emission name is
                                                        // sent unchanged after SIB2_NS.
                                                        status = VisaMain.Write("SIB2_NS " + ExSpecificAnalysisControl.SelectedName(p.SegSignal.UlAdditionalSpectrumEmission));
                                                        p.SegSignal.UlAdditionalSpectrumEmissionState = status;
                                                        if (status)
                                                        {
                                                            // RB_ALLOC is sent only with the PSCCH option. A
                                                            // failure here returns immediately.
                                                            if (p.LI_PSCCH)
                                                            {
                                                                //20150413
                                                                status = VisaMain.Write("RB_ALLOC " + ExSpecificAnalysisControl.SelectedName(p.SegSignal.RBAlloc));
                                                                // RBAllocState is set only on this branch. Without
                                                                // the option, the flag keeps its earlier value.
                                                                p.SegSignal.RBAllocState = status;
                                                                if (!status)
                                                                {
                                                                    return (status);
                                                                }
                                                            }

                                                            // ULRMC_RB is sent whether or not the PSCCH option
                                                            // is present.
                                                            status = VisaMain.Write("ULRMC_RB " + p.SegUlRmc.NoOfRB.ToString());
                                                            p.SegUlRmc.NoOfRBState = status;
                                                            if (status)
                                                            {
                                                                status = VisaMain.Write("ULRB_START " + p.SegUlRmc.StartingRB.ToString());
                                                                p.SegUlRmc.StartingRBState = status;
                                                                if (status)
                                                                {
                                                                    // The modulation selection name is sent unchanged.
                                                                    // Its result is stored in ModulationState.
                                                                    status = VisaMain.Write("ULRMC_MOD " + ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.UlRmcModulation));
                                                                    p.SegUlRmc.ModulationState = status;
                                                                    if (status)
                                                                    {
                                                                        // MEASOFFSET is formatted here with
                                                                        // ExDouble.ToFmString, while SetMeasOffset uses
                                                                        // plain ToString, so the two paths can send
                                                                        // differently formatted numbers.
                                                                        status = VisaMain.Write("MEASOFFSET " + ExDouble.ToFmString(p.SegTxMeasurement.MeasOffset));
                                                                        p.SegTxMeasurement.MeasOffsetState = status;
                                                                        if (status)
                                                                        {
                                                                            // Trigger names are matched case-sensitively.
                                                                            switch (ExSpecificAnalysisControl.SelectedName(p.SegTrigger.TriggerSource))
                                                                            {
                                                                                case "Free": strTemp = "FREE"; break;
                                                                                case "Video": strTemp = "VIDEO"; break;
                                                                                case "Frame": strTemp = "FRAME"; break;
                                                                                // Unmatched trigger names fall back to FRAME, which
                                                                                // matches the default GetTriggerSource maps back to.
                                                                                default: strTemp = "FRAME"; break;
                                                                            }
                                                                            // For example, panel "Video" sends "TRGSRC VIDEO".
                                                                            status = VisaMain.Write("TRGSRC " + strTemp);
                                                                            p.SegTrigger.TriggerSourceState = status;
                                                                            if (status)
                                                                            {
                                                                                // TRGLVL and TRGTOUT are sent with plain ToString,
                                                                                // while TRGDLY and TRGMGAP go through
                                                                                // ExDouble.ToFmString.
                                                                                status = VisaMain.Write("TRGLVL " + p.SegTrigger.TriggerLevel.ToString());
                                                                                p.SegTrigger.TriggerLevelState = status;
                                                                                if (status)
                                                                                {
                                                                                    status = VisaMain.Write("TRGDLY " + ExDouble.ToFmString(p.SegTrigger.TriggerDelay));
                                                                                    p.SegTrigger.TriggerDelayState = status;
                                                                                    if (status)
                                                                                    {
                                                                                        status = VisaMain.Write("TRGTOUT " + p.SegTrigger.TriggerTimeout.ToString());
                                                                                        p.SegTrigger.TriggerTimeoutState = status;
                                                                                        if (status)
                                                                                        {
                                                                                            status = VisaMain.Write("TRGMGAP " + ExDouble.ToFmString(p.SegTrigger.TriggerMGap));
                                                                                            p.SegTrigger.TriggerMGapState = status;
                                                                                            if (status)
                                                                                            {
                                                                                                // Each measurement command carries the on/off value
                                                                                                // and the averaging count as one comma-separated
                                                                                                // pair, and both state flags share one result.
                                                                                                status = VisaMain.Write("PWR_SET " + p.SegMeasurement.PowerMeas + "," + p.SegMeasurement.PowerMeasAvg.ToString());
                                                                                                p.SegMeasurement.PowerMeasState = status;
                                                                                                p.SegMeasurement.PowerMeasAvgState = status;
                                                                                                if (status)
                                                                                                {
                                                                                                    status = VisaMain.Write("MOD_SET " + p.SegMeasurement.ModAnalysis + "," + p.SegMeasurement.ModAnalysisAvg.ToString());
                                                                                                    p.SegMeasurement.ModAnalysisState = status;
                                                                                                    p.SegMeasurement.ModAnalysisAvgState = status;
                                                                                                    if (status)
                                                                                                    {
                                                                                                        status = VisaMain.Write("ACLR_SET " + p.SegMeasurement.AclrMeas + "," + p.SegMeasurement.AclrMeasAvg.ToString());
                                                                                                        p.SegMeasurement.AclrMeasState = status;
                                                                                                        p.SegMeasurement.AclrMeasAvgState = status;
                                                                                                        if (status)
                                                                                                        {
                                                                                                            status = VisaMain.Write("OBW_SET " + p.SegMeasurement.ObwMeas + "," + p.SegMeasurement.ObwMeasAvg.ToString());
                                                                                                            p.SegMeasurement.ObwMeasState = status;
                                                                                                            p.SegMeasurement.ObwMeasAvgState = status;
                                                                                                            if (status)
                                                                                                            {
                                                                                                                // SEM_SET is the last write. Its result becomes the
                                                                                                                // return value when every earlier write succeeded.
                                                                                                                status = VisaMain.Write("SEM_SET " + p.SegMeasurement.SemMeas + "," + p.SegMeasurement.SemMeasAvg.ToString());
                                                                                                                p.SegMeasurement.SemMeasState = status;
                                                                                                                p.SegMeasurement.SemMeasAvgState = status;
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
            }
            // Returns the status of the last write attempted, so it is true only when every
            // command in the chain succeeded.
            return (status);
        }

        /// <summary>
        /// 入力出力ポート（[Input] - [Output]）
        /// </summary>
        /// <returns>入力ポート文字列</returns>
        public static string GetLtev2xPort(out int input, out int output, out string output_str)
        {
            string strTemp = "";
            // The port values come back through the out parameters. The returned string is always
            // empty.
            VisaMain.GetPort(out input, out output, out output_str);
            return (strTemp);
        }

        /// <summary>
        /// Frame Type取得（FDD/ＴＤＤ）
        /// </summary>
        /// <returns>Frameネミック</returns>
        public static string GetFrameType()
        {
            string strTemp = "";
            // As in the other simple getters below, the query's success flag is ignored. The
            // caller gets, unmapped, whatever string Query assigned to its out parameter.
            VisaMain.Query("FRAMETYPE?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// Channel Bandwidth設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetChannelBandwidth(PanelLtev2x p)
        {
            bool status = true;       //成功

            string strTemp = "";
            // The same mapping as the bandwidth step of ApplySettings; unknown selections send
            // 10MHZ.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegBand.ChannelBandwidth))
            {
                case "10MHz":
                    strTemp = "10MHZ";
                    break;
                case "20MHz":
                    strTemp = "20MHZ";
                    break;
                default:
                    strTemp = "10MHZ";
                    break;
            }
            status = VisaMain.Write("BANDWIDTH " + strTemp);
            // The state flag lets the panel show whether this one write succeeded.
            p.SegBand.ChannelBandwidthState = status;

            return (status);
        }

        /// <summary>
        /// Channel Bandwidth取得
        /// </summary>
        /// <returns>チャネル帯域幅</returns>
        public static string GetChannelBandwidth()
        {
            string strTemp = "";
            string strTemp2 = "";

            VisaMain.Query("BANDWIDTH?", out strTemp);

            // The instrument's upper-case reply is mapped back to the panel spelling. Unknown
            // replies show as 10MHz.
            switch (strTemp)
            {
                case "10MHZ":
                    strTemp2 = "10MHz";
                    break;
                case "20MHZ":
                    strTemp2 = "20MHz";
                    break;
                default:
                    strTemp2 = "10MHz";
                    break;
            }
            return (strTemp2);
        }

        /// <summary>
        /// Operation Band設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetOpeBand(PanelLtev2x p)
        {
            bool status = true;       //成功

            // Sends only the band. ApplySettings sends the same command as part of its chain.
            status = VisaMain.Write("BAND " + p.SegBand.OperationBand.ToString());
            p.SegBand.OperationBandState = status;

            return (status);
        }

        /// <summary>
        /// Operation Band取得
        /// </summary>
        /// <returns>オペレーションバンド</returns>
        public static string GetOpeBand()
        {
            string strTemp = "";
            // The reply is returned as a raw string, not converted to a number.
            VisaMain.Query("BAND?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// UL Channel設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetUlChannel(PanelLtev2x p)
        {
            bool status = true;       //成功

            // The same command as the ULCHAN step in ApplySettings, sent on its own.
            status = VisaMain.Write("ULCHAN " + p.SegUplinkFreqLevel.UlChannel.ToString());
            p.SegUplinkFreqLevel.UlChannelState = status;

            return (status);
        }

        /// <summary>
        /// UL Channel取得
        /// </summary>
        /// <returns>上りチャンネル</returns>
        public static string GetUlChannel()
        {
            string strTemp = "";
            VisaMain.Query("ULCHAN?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// UL Freqeuncy設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetUlFrequency(PanelLtev2x p)
        {
            bool status = true;       //成功

            // The panel's MHz value is scaled by 1e6 before sending, so 5860.5 becomes 5860500000.
            // double.ToString here follows the current culture.
            status = VisaMain.Write("ULFREQ " + (p.SegUplinkFreqLevel.UlFrequency * 1000000).ToString());
            p.SegUplinkFreqLevel.UlFrequencyState = status;

            return (status);
        }

        /// <summary>
        /// UL Frequency取得
        /// </summary>
        /// <returns>上り周波数</returns>
        public static string GetUlFrequency()
        {
            string strTemp = "";
            // The reply is returned unconverted. SetUlFrequency's MHz-to-Hz scaling is not undone
            // here.
            VisaMain.Query("ULFREQ?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// UL Level取得
        /// </summary>
        /// <returns>上りレベル</returns>
        public static string GetUlLevel()
        {
            string strTemp = "";
            // In this class ILVL is written only by ApplySettings; no single setter for it is
            // defined here.
            VisaMain.Query("ILVL?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// DL Channel設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetDlChannel(PanelLtev2x p)
        {
            bool status = true;       //成功

            status = VisaMain.Write("DLCHAN " + p.SegDownlinkFreqLevel.DlChannel.ToString());
            p.SegDownlinkFreqLevel.DlChannelState = status;

            return (status);
        }

        /// <summary>
        /// DL Channel取得
        /// </summary>
        /// <returns>下りチャンネル</returns>
        public static string GetDlChannel()
        {
            string strTemp = "";
            VisaMain.Query("DLCHAN?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// DL Frequency設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetDlFrequency(PanelLtev2x p)
        {
            bool status = true;       //成功

            // The same scaling as SetUlFrequency: 5900 MHz is sent as 5900000000.
            status = VisaMain.Write("DLFREQ " + (p.SegDownlinkFreqLevel.DlFrequency * 1000000).ToString());
            p.SegDownlinkFreqLevel.DlFrequencyState = status;

            return (status);
        }

        /// <summary>
        /// DL Frequency取得
        /// </summary>
        /// <returns>下り周波数</returns>
        public static string GetDlFrequency()
        {
            string strTemp = "";
            VisaMain.Query("DLFREQ?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// DL Level設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetDlLevel(PanelLtev2x p)
        {
            bool status = true;       //成功

            // OLVL sets the downlink level. LVL, used by SetDlOutput, is the separate on/off
            // command.
            status = VisaMain.Write("OLVL " + p.SegDownlinkFreqLevel.DlLevel.ToString());
            p.SegDownlinkFreqLevel.DlLevelState = status;

            return (status);
        }

        /// <summary>
        /// DL Level取得
        /// </summary>
        /// <returns>下りレベル</returns>
        public static string GetDlLevel()
        {
            string strTemp = "";
            VisaMain.Query("OLVL?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// DL Output 設定（オンオフ）
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetDlOutput(PanelLtev2x p)
        {
            bool status = true;       //成功

            // DlOutput is concatenated in its own string form.
            status = VisaMain.Write("LVL " + p.SegDownlinkFreqLevel.DlOutput);
            p.SegDownlinkFreqLevel.DlOutputState = status;

            return (status);
        }

        /// <summary>
        /// DL Output取得（オンオフ）
        /// </summary>
        /// <returns>OnOffの状態</returns>
        public static OnOffSelector GetDlOutput()
        {
            string strTemp = "";
            VisaMain.Query("LVL?", out strTemp);
            // Only an exact "ON" reply counts as on. Any other reply, including an empty one,
            // reads as off.
            if (strTemp == "ON")
            {
                return (OnOffSelector.On);
            }
            else
            {
                return (OnOffSelector.Off);
            }
        }

        /// <summary>
        /// DL Modulation設定（オフ/256qam)
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>bool</returns>
        public static bool SetDlModulation(PanelLtev2x p)
        {
            bool status = true;       //成功

            // DlModulation is sent after MOD in its own string form.
            status = VisaMain.Write("MOD " + p.SegDownlinkFreqLevel.DlModulation);
            p.SegDownlinkFreqLevel.DlModulationState = status;

            return (status);
        }

        /// <summary>
        /// DL Modulation取得（オンオフ）
        /// </summary>
        /// <returns>OnOffの状態</returns>
        public static OnOffSelector GetDlModulation()
        {
            string strTemp = "";
            VisaMain.Query("MOD?", out strTemp);
            // The same rule as GetDlOutput: only an exact "ON" reply reads as On.
            if (strTemp == "ON")
            {
                return (OnOffSelector.On);
            }
            else
            {
                return (OnOffSelector.Off);
            }
        }

        /// <summary>
        /// UL additionalSpectrumEmission取得（3GPP要求値）
        /// </summary>
        /// <returns>addition</returns>
        public static string GetadditionalSpectrumEmission()
        {
            string strTemp = "";
            VisaMain.Query("SIB2_NS?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// UL RMCname取得（UL RMC設定）
        /// </summary>
        /// <returns>RmcConfig</returns>
        public static string GetRmcConfig()
        {
            string strTemp = "";
            // ApplySettings writes only the first five characters of the selected name. This
            // getter returns the reply without mapping it to a panel name.
            VisaMain.Query("CHCONFIG?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// RB_ALLOC取得（RB割り当て）
        /// </summary>
        /// <returns>RBAlloc</returns>
        public static string GetRBAlloc()
        {
            string strTemp = "";
            // RB_ALLOC is written only when the PSCCH option is present, but this query is sent
            // regardless.
            VisaMain.Query("RB_ALLOC?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// Number of RB-Guard_RB取得（Tx Measurementの）
        /// </summary>
        /// <returns>Num of Guard_RB</returns>
        public static string GetNoOfRB()
        {
            string strTemp = "";
            VisaMain.Query("ULRMC_RB?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// Number of RB-Guard_RB設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetNoOfRB(PanelLtev2x p)
        {
            bool status = true;       //成功

            status = VisaMain.Write("ULRMC_RB " + p.SegUlRmc.NoOfRB.ToString());
            p.SegUlRmc.NoOfRBState = status;

            return (status);
        }

        /// <summary>
        /// Starting RB・Guard_RB_Index取得（Tx測定）
        /// </summary>
        /// <returns>Starting RB/Guard_RB</returns>
        public static string GetStartingRB()
        {
            string strTemp = "";
            VisaMain.Query("ULRB_START?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// Starting RB・Guard_RB_Index設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetStartingRB(PanelLtev2x p)
        {
            bool status = true;       //成功

            status = VisaMain.Write("ULRB_START " + p.SegUlRmc.StartingRB.ToString());
            p.SegUlRmc.StartingRBState = status;

            return (status);
        }

        /// <summary>
        /// Modlation取得
        /// </summary>
        /// <returns>UL Modlation</returns>
        public static string GetModulation()
        {
            string strTemp = "";
            // ULRMC_MOD is written by ApplySettings. The reply is returned raw, not mapped to a
            // panel name.
            VisaMain.Query("ULRMC_MOD?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// TXmeas_Offset設定
        /// </summary>
        /// <param name="p">UIパネル</param>
        /// <returns>成功</returns>
        public static bool SetMeasOffset(PanelLtev2x p)
        {
            bool status = true;       //成功

            // Formatted with ToString here, while ApplySettings uses ExDouble.ToFmString.
            status = VisaMain.Write("MEASOFFSET " + p.SegTxMeasurement.MeasOffset.ToString());
            p.SegTxMeasurement.MeasOffsetState = status;

            return (status);
        }

        /// <summary>
        /// TXmeas_Offset取得
        /// </summary>
        /// <returns>TXmeas_Offset string</returns>
        public static string GetMeasOffset()
        {
            string strTemp = "";
            VisaMain.Query("MEASOFFSET?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// TriggerSource取得
        /// </summary>
        /// <returns>Trigger ソース</returns>
        public static string GetTriggerSource()
        {
            string strTemp = "";
            string strTemp2 = "";

            // The reply is mapped from the instrument's spelling back to panel names, the reverse
            // of the trigger switch in ApplySettings.
            VisaMain.Query("TRGSRC?", out strTemp);

            switch (strTemp)
            {
                case "VIDEO":
                    strTemp2 = "Video";
                    break;
                case "FRAME":
                    strTemp2 = "Frame";
                    break;
                case "FREE":
                    strTemp2 = "Free";
                    break;
                default:
                    // Any other reply, including an empty one, shows as Frame.
                    strTemp2 = "Frame";
                    break;
            }
            return (strTemp2);
        }

        /// <summary>
        /// TriggerLevel取得
        /// </summary>
        /// <returns>トリガーレベル</returns>
        public static string GetTriggerLevel()
        {
            string strTemp = "";
            VisaMain.Query("TRGLVL?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// TriggerDelay取得
        /// </summary>
        /// <returns>トリガ遅延</returns>
        public static string GetTriggerDelay()
        {
            string strTemp = "";
            VisaMain.Query("TRGDLY?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// TriggerTimeout取得
        /// </summary>
        /// <returns>トリガータイタイムアウト</returns>
        public static string GetTriggerTimeout()
        {
            string strTemp = "";
            VisaMain.Query("TRGTOUT?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// TriggerMax Gap取得
        /// </summary>
        /// <returns>トリガ最大間隙</returns>
        public static string GetTriggerMGap()
        {
            string strTemp = "";
            VisaMain.Query("TRGMGAP?", out strTemp);
            return (strTemp);
        }

        /// <summary>
        /// Tx Power測定設定取得
        /// </summary>
        /// <param name="MeasEnable">有効状態</param>
        /// <param name="AvgCount">平均化回数</param>
        public static void GetMeasPwrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            // ReadMeasuretSettings returns one MeasureSettings value, whose OnOff and Count become
            // the two out values.
            MeasureSettings setting = VisaMain.ReadMeasuretSettings("PWR_SET?");
            MeasEnable = setting.OnOff;
            AvgCount = setting.Count;
        }

        /// <summary>
        /// Modulation変調解析設定取得
        /// </summary>
        /// <param name="MeasEnable">有効状態</param>
        /// <param name="AvgCount">平均化回数</param>
        public static void GetMeasModInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            //カンマ区切りの文字列
            MeasureSettings setting = VisaMain.ReadMeasuretSettings("MOD_SET?");
            // The same pattern as GetMeasPwrInfo, reading back what the MOD_SET write in
            // ApplySettings sends.
            MeasEnable = setting.OnOff;
            AvgCount = setting.Count;
        }

        /// <summary>
        /// Adjacent Channel Leakage Ratio設定取得
        /// </summary>
        /// <param name="MeasEnable">有効状態</param>
        /// <param name="AvgCount">平均化回数</param>
        public static void GetMeasAclrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            //カンマ区切りの文字列
            MeasureSettings setting = VisaMain.ReadMeasuretSettings("ACLR_SET?");
            // ACLR_SET? is read the same way as the other measurement settings.
            MeasEnable = setting.OnOff;
            AvgCount = setting.Count;
        }

        /// <summary>
        /// OccupiedBandwidth設定取得
        /// </summary>
        /// <param name="MeasEnable">有効状態</param>
        /// <param name="AvgCount">平均化回数</param>
        public static void GetMeasObwInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            //カンマ区切りの文字列
            MeasureSettings setting = VisaMain.ReadMeasuretSettings("OBW_SET?");
            MeasEnable = setting.OnOff;
            AvgCount = setting.Count;
        }

        /// <summary>
        /// Spectrum Emission Mask設定取得
        /// </summary>
        /// <param name="MeasEnable">有効状態</param>
        /// <param name="AvgCount">平均化回数</param>
        public static void GetMeasSemInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            //カンマ区切りの文字列
            MeasureSettings setting = VisaMain.ReadMeasuretSettings("SEM_SET?");
            // SEM_SET? completes the five measurement-setting readers, one for each _SET command
            // in ApplySettings.
            MeasEnable = setting.OnOff;
            AvgCount = setting.Count;
        }

        /// <summary>
        ///ステータスESR表記取得
        /// </summary>
        public static void GetStatusESR()
        {
            string strTemp = "";
            // The reply is read and then discarded. Reading *ESR? also clears the event status
            // register.
            VisaMain.Query("*ESR?", out strTemp);
        }

        /// <summary>
        /// LANG設定
        /// </summary>
        /// <param name="lang">言語コード</param>
        public static void SetLang(string lang)
        {
            // The language code is appended without checks, and the write's success flag is
            // discarded.
            VisaMain.Write("SYST:LANG " + lang);
        }

        /// <summary>
        /// ModelNumber取得
        /// </summary>
        /// <returns>Model Number string</returns>
        public static string GetModelNumber()
        {
            // A pass-through to VisaMain.GetModelNumber.
            return (VisaMain.GetModelNumber());
        }

        /// <summary>
        /// バージョン取得
        /// </summary>
        /// <returns>ファームウェアver</returns>
        public static string GetNRVersion()
        {
            // status is reassigned by each query, and only the combined query's result decides the
            // outcome.
            bool status = true;
            string strTemp = "";

            //20150623_通信テスト
            if (VisaMain.IsDebugConnect)
            {
                // In debug connection mode no instrument is queried and a fixed version string is
                // returned.
                strTemp = "99.99.99b";
            }
            else
            {
                // Reading SYSERRALL? first clears the error queue, so the SYSERRCODE? that follows
                // reports only the outcome of the version query. Its own status is overwritten by
                // the next line.
                status = VisaMain.Query("SYSERRALL?", out strTemp);
                // Two queries are joined with ';' in one request. The reply is expected as
                // "version;code", and the version is accepted only when there are exactly two
                // fields and the code is "0".
                status = VisaMain.Query("SYSVER?;SYSERRCODE?", out strTemp);
                if (status)
                {
                    string[] ret = strTemp.Split(';');
                    // A reply "2.00.00;0" yields "2.00.00". "2.00.00;5", or a reply with no ';',
                    // yields an empty string.
                    if (ret.Length == 2 && ret[1] == "0")
                    {
                        strTemp = ret[0];
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    // A failed combined query also yields an empty string, so callers cannot tell
                    // a failed query from a bad error code.
                    return ("");
                }
            }

            return (strTemp);
        }

        /// <summary>
        /// PSCCHアップグレードオプション
        /// </summary>
        /// <returns>PSCCHアップグレードオプション有無</returns>
        public static bool CheckPSCCH()
        {
            // In debug connection mode no query is sent and status stays true, so the option is
            // reported as present.
            bool status = true;
            string strTemp = "";

            //20150623_通信テスト
            if (VisaMain.IsDebugConnect == false)
            {
                // The query's own result is kept only if the reply contains one of the two option
                // identifiers.
                status = VisaMain.Query("MFINFO? 9", out strTemp);
                // The option counts as installed if either identifier appears anywhere in the
                // MFINFO? 9 reply. Otherwise false is returned, whatever the query status was.
                if (!strTemp.Contains("MX887068A-001") && !strTemp.Contains("MX887068A-TL001"))
                {
                    status = false;
                }
            }

            return (status);
        }

        #endregion
    }
}
