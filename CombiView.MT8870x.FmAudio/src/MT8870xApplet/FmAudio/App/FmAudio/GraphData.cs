/*
 * Fetches trace data for the graphs from the instrument with FETC queries and returns it as lists
 * of points whose X is the sample index. Each public getter first calls IsSupportedBinaryData,
 * which asks the instrument for its version unless the connection is in debug mode. It uses the
 * binary query form when the version reaches BinarySupportedVersion and the comma-separated text
 * form otherwise. The reply is parsed by _QDblArray or _QDblArrayBinary, optionally divided, and
 * then cut by _TakeList to the point count that _GetTakeCount derives from the requested stop X.
 * The digital audio getters look up point counts and X maxima in tables keyed by sample rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    internal class GraphData
    {
        #region 定数

        /// <summary>
        /// These point counts fill the {0} slot of each query, and the spectrum and time getters
        /// scale their take count from them.
        /// </summary>
        private static readonly int FmSpPoint = 16385; // スペクトラム取得ポイント
        private static readonly int SpPoint = 32769; // スペクトラム取得ポイント
        private static readonly int FdTdPoint = 15201;  // 時間対周波数取得ポイント
        private static readonly int AuTdPoint = 19201;  // オーディオ時間軸信号取得ポイント

        /// <summary>
        /// This is compared as an integer after the dots are removed, so it orders correctly only
        /// against versions written with two digits per field.
        /// </summary>
        private static readonly string BinarySupportedVersion = "01.07.04"; // バイナリサポートIFが対応したバージョン
        /// <summary>
        /// The X value of the last demodulated AF spectrum point in the stop-X calculation; the
        /// analog audio spectrum uses 96000 below instead.
        /// </summary>
        private static readonly int DemodAfSpMonitorMaxX = 76000; // AF妨害測定 復調AFスペクトラムモニタ X軸最大値
        private readonly int AudioAfAnalogSpMonitorMaxX = 96000; // オーディオ測定[Analog] 解析オーディオスペクトラムモニタ　X軸最大値

        // グラフ表示に必要なデータをGPIBから取ってくる
        #endregion

        #region プライベートGPIB関連メソッド
        private List<Point> _GetDblResults(string cmd, int point)
        {
            // A point count below 1 returns null without sending a query.
            if (point < 1)
            {
                return null;
            }

            // The point count is passed to QDblList, and the result goes through VisaMain.TrimData
            // before it is returned.
            return VisaMain.TrimData(cmd.QDblList(point));
        }

        private List<Point> _GetDblResultsBinary(string cmd)
        {
            // No point count is passed to the binary query here.
            return VisaMain.TrimData(cmd.QDblListBinary());
        }

        /// <summary>
        /// FM RFスペクトラムモニタの値を取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetFmRfSpMonitor()
        {
            // The FM RF spectrum is returned in full; no stop-X cut is applied.
            if (IsSupportedBinaryData())
            {
                return _GetDblResultsBinary(string.Format("FETC:FMA:FM:RF:TRAC:BIN? 1,0,{0}", FmSpPoint));
            }
            else
            {
                return _GetDblResults(string.Format("FETC:FMA:FM:RF:TRAC? 1,0,{0}", FmSpPoint), FmSpPoint);
            }
        }

        /// <summary>
        /// 指定した個数分配列から取ってきたListを返却する
        /// </summary>
        /// <param name="array"></param>
        /// <param name="takeCount"></param>
        /// <returns></returns>
        private List<Point> _TakeList(List<Point> array, int takeCount)
        {
            // Take never goes past the end of the list: a count larger than the list returns every
            // point, and a count of zero or less returns an empty list.
            var list = new List<Point>(array.Select(points => points).Take(takeCount));
            return list;
        }

        /// <summary>
        /// スペクトラムモニタの値を取得する
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="cmdPoint"></param>
        /// <param name="maxX"></param>
        /// <param name="setStopX"></param>
        /// <returns></returns>
        private List<Point> _GetSpMonitor(string cmd, int cmdPoint, double maxX, double setStopX)
        {

            // The count is worked out first; the query then asks for all cmdPoint points, and the
            // list is cut afterwards.
            var setStopXPoints = _GetTakeCount(cmdPoint, maxX, setStopX);

            // スペクトラムのデータを取ってくる
            var spectrumValues = _QDblArray(string.Format(cmd, cmdPoint), cmdPoint);

            // スペクトラムのデータを間引きする
            return _TakeList(spectrumValues, setStopXPoints);
            
        }

        /// <summary>
        /// スペクトラムモニタの値を取得する(バイナリ版)
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="maxX"></param>
        /// <param name="setStopX"></param>
        /// <returns></returns>
        private List<Point> _GetSpMonitorBinary(string cmd, int cmdPoint, double maxX, double setStopX)
        {

            // Same flow as _GetSpMonitor, but the values come from the binary query and no '*'
            // entries are checked.
            var setStopXPoints = _GetTakeCount(cmdPoint, maxX, setStopX);

            // スペクトラムのデータを取ってくる
            List<Point> spectrumValues = _QDblArrayBinary(string.Format(cmd, cmdPoint));

            // スペクトラムのデータを間引きする
            return _TakeList(spectrumValues, setStopXPoints);

        }

        /// <summary>
        /// AF妨害測定 復調AFスペクトラムモニタ 左chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetDemodAfSpMonitorLeft(double setStopX)
        {
            // With SpPoint 32769 and a maximum of 76000, a stop X of 38000 keeps 32768 × 0.5 + 1 =
            // 16385 points, the first half of the trace.
            if (IsSupportedBinaryData())
            {
                return _GetSpMonitorBinary("FETC:FMA:FM:AUD:FREQ:TRAC:LEFT:BIN? 1,0,{0}", SpPoint, DemodAfSpMonitorMaxX, setStopX);
            }
            else
            {
                return _GetSpMonitor("FETC:FMA:FM:AUD:FREQ:TRAC:LEFT? 1,0,{0}", SpPoint, DemodAfSpMonitorMaxX, setStopX);
            }
        }

        /// <summary>
        /// AF妨害測定 復調AFスペクトラムモニタ 右chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetDemodAfSpMonitorRitgh(double setStopX)
        {
            if (IsSupportedBinaryData())
            {
                return _GetSpMonitorBinary("FETC:FMA:FM:AUD:FREQ:TRAC:RIGH:BIN? 1,0,{0}", SpPoint, DemodAfSpMonitorMaxX, setStopX);
            }
            else
            {
                return _GetSpMonitor("FETC:FMA:FM:AUD:FREQ:TRAC:RIGH? 1,0,{0}", SpPoint, DemodAfSpMonitorMaxX, setStopX);
            }
        }

        /// <summary>
        /// GPIBから値を取ってくる
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="point"></param>
        /// <param name="divisor"></param>
        /// <returns></returns>
        private List<Point> _QDblArray(string cmd, int point, double divisor = 1.0)
        {

            string ret;
            // The read buffer is sized at ONE_DATA_SIZEMAX per point; a failed query throws
            // CvVisaException carrying the command and the reply.
            if (!VisaMain.Query(cmd, VisaMain.ONE_DATA_SIZEMAX * point, out ret))
            {
                throw new CvVisaException(cmd, ret);
            }

            // The reply is a comma-separated list, and each entry's position in that list becomes
            // the X of its point.
            var values = ret.Split(',');
            ret = null;

            List<Point> points = new List<Point>();
            for (int i = 0; i < values.Length; i++)
            {
                double val = 0.0;
                // Any entry containing '*' becomes NaN instead of being parsed.
                if (values[i].Contains("*"))
                {
                    val = double.NaN;
                }
                else if (1.0 != divisor)
                {
                    // The demodulated AF time getters pass 1000.0, so a value of 75000 is stored
                    // as 75.
                    val = values[i].ToDouble() / divisor;
                }
                else
                {
                    val = values[i].ToDouble();
                }

                // X is the index in the reply, starting at 0, not a frequency or time value.
                points.Add(new Point(i, val));
            }

            values = null;

            return points;
        }

        /// <summary>
        /// GPIBから値を取ってくる(バイナリ版)
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="divisor"></param>
        /// <returns></returns>
        private List<Point> _QDblArrayBinary(string cmd, double divisor = 1.0)
        {
            // The binary reply is already a list of doubles, so there is no text parsing or '*'
            // check; an empty reply gives an empty list.
            List<double> ret = VisaMain.QueryDoubleArrayBinary(cmd);
            List<Point> points = new List<Point>();
            for (int i = 0; i < ret.Count; i++)
            {
                double val = 0.0;
                if (1.0 != divisor)
                {
                    val = ret[i] / divisor;
                }
                else
                {
                    val = ret[i];
                }

                points.Add(new Point(i, val));
            }
            return points;
        }

        /// <summary>
        /// SETSTOP値に必要な個数を算出する
        /// </summary>
        /// <param name="basePoint"></param>
        /// <param name="maxX"></param>
        /// <param name="setStopX"></param>
        /// <returns></returns>
        private int _GetTakeCount(int basePoint, double maxX, double setStopX)
        {
            // Scales the index of the last point, basePoint - 1, by setStopX / maxX and adds one
            // for the first point. With basePoint 15201 and maxX 100, a setStopX of 50 gives 7600
            // + 1 = 7601. A setStopX equal to maxX keeps every point, and 0 keeps one.
            return ((basePoint - 1) * (setStopX / maxX)).ToInt() + 1;
        }

        /// <summary>
        /// AF妨害測定 復調AF時間波形(時間軸)を取得する
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="setStopX"></param>
        /// <returns></returns>
        private List<Point> _GetDemodAfTimeDomain(string cmd, double setStopX)
        {
            // The demodulated AF time trace uses FdTdPoint points over a maximum X of 100, and its
            // values are divided by 1000.
            var setStopXPoints = _GetTakeCount(FdTdPoint, 100.0, setStopX);

            // 時間対周波数のデータを取ってくる
            var fdTdValues = _QDblArray(string.Format(cmd, FdTdPoint), FdTdPoint, 1000.0);

            // 時間対周波数のデータを間引きする
            return _TakeList(fdTdValues, setStopXPoints);
            
        }

        /// <summary>
        /// AF妨害測定 復調AF時間波形(時間軸)を取得する(バイナリ版)
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="setStopX"></param>
        /// <returns></returns>
        private List<Point> _GetDemodAfTimeDomainBinary(string cmd, double setStopX)
        {
            // Binary counterpart of _GetDemodAfTimeDomain, with the same point count, maximum X
            // and divisor.
            var setStopXPoints = _GetTakeCount(FdTdPoint, 100.0, setStopX);

            // 時間対周波数のデータを取ってくる
            List<Point> fdTdValues = _QDblArrayBinary(string.Format(cmd, FdTdPoint), 1000.0);

            // 時間対周波数のデータを間引きする
            return _TakeList(fdTdValues, setStopXPoints);
            
        }

        /// <summary>
        /// AF妨害測定 復調AF時間波形(時間軸) [FM]
        /// </summary>
        public List<Point> GetDemodAfTimeDomainFm(double setStopX)
        {
            // The FM, left and right time getters differ only in the command they pass.
            if (IsSupportedBinaryData())
            {
                return _GetDemodAfTimeDomainBinary("FETC:FMA:FM:AUD:TIME:TRAC:BOTH:BIN? 1,0,{0}", setStopX);
            }
            else
            {
                return _GetDemodAfTimeDomain("FETC:FMA:FM:AUD:TIME:TRAC:BOTH? 1,0,{0}", setStopX);
            }
        }

        /// <summary>
        /// AF妨害測定 復調AF時間波形(時間軸) [Left]
        /// </summary>
        public List<Point> GetDemodAfTimeDomainLeft(double setStopX)
        {
            if (IsSupportedBinaryData())
            {
                return _GetDemodAfTimeDomainBinary("FETC:FMA:FM:AUD:TIME:TRAC:LEFT:BIN? 1,0,{0}", setStopX);
            }
            else
            {
                return _GetDemodAfTimeDomain("FETC:FMA:FM:AUD:TIME:TRAC:LEFT? 1,0,{0}", setStopX);
            }

        }

        /// <summary>
        /// AF妨害測定 復調AF時間波形(時間軸) [Right]
        /// </summary>
        public List<Point> GetDemodAfTimeDomainRight(double setStopX)
        {
            if (IsSupportedBinaryData())
            {
                return _GetDemodAfTimeDomainBinary("FETC:FMA:FM:AUD:TIME:TRAC:RIGH:BIN? 1,0,{0}", setStopX);
            }
            else
            {
                return _GetDemodAfTimeDomain("FETC:FMA:FM:AUD:TIME:TRAC:RIGH? 1,0,{0}", setStopX);
            }

        }

        /// <summary>
        /// 時間軸の値を取得する
        /// </summary>
        /// <returns></returns>
        private List<Point> _GetTimeDomain(string cmd, int cmdPoint, double maxX, double setStopX)
        {
            // Unlike the demodulated AF version, no divisor is applied; the callers supply the
            // point count and maximum X.
            var setStopXPoints = _GetTakeCount(cmdPoint, maxX, setStopX);

            // 時間対周波数のデータを取ってくる
            var fdTdValues = _QDblArray(string.Format(cmd, cmdPoint), cmdPoint);

            // 時間対周波数のデータを間引きする
            return _TakeList(fdTdValues, setStopXPoints);

        }

        /// <summary>
        /// 時間軸の値を取得する(バイナリ版)
        /// </summary>
        /// <returns></returns>
        private List<Point> _GetTimeDomainBinary(string cmd, int cmdPoint, double maxX, double setStopX)
        {
            var setStopXPoints = _GetTakeCount(cmdPoint, maxX, setStopX);

            // 時間対周波数のデータを取ってくる
            List<Point> fdTdValues = _QDblArrayBinary(string.Format(cmd, cmdPoint));

            // 時間対周波数のデータを間引きする
            return _TakeList(fdTdValues, setStopXPoints);

        }

        /// <summary>
        /// オーディオ測定 解析時間軸[アナログ] 解析時間波形(時間軸) 左chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetAudioAfAnalogTimeDomainLeft(double setStopX)
        {
            // With AuTdPoint 19201 and a maximum X of 100, a stop X of 25 keeps 19200 × 0.25 + 1 =
            // 4801 points.
            if (IsSupportedBinaryData())
            {
                return _GetTimeDomainBinary("FETC:FMA:AF:AUD:TIME:TRAC:LEFT:BIN? 1,0,{0}", AuTdPoint, 100.0, setStopX);
            }
            else
            {
                return _GetTimeDomain("FETC:FMA:AF:AUD:TIME:TRAC:LEFT? 1,0,{0}", AuTdPoint, 100.0, setStopX);
            }
        }

        /// <summary>
        /// オーディオ測定 解析時間軸[アナログ] 解析時間波形(時間軸) 右chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetAudioAfAnalogTimeDomainRight(double setStopX)
        {
            if (IsSupportedBinaryData())
            {
                return _GetTimeDomainBinary("FETC:FMA:AF:AUD:TIME:TRAC:RIGH:BIN? 1,0,{0}", AuTdPoint, 100.0, setStopX);
            }
            else
            {
                return _GetTimeDomain("FETC:FMA:AF:AUD:TIME:TRAC:RIGH? 1,0,{0}", AuTdPoint, 100.0, setStopX);
            }
        }

        /// <summary>
        /// オーディオ測定 解析スペクトラムモニタ[アナログ] 解析オーディオスペクトラムモニタ 左chを取得する
        /// </summary>
        /// <returns></returns>
        private List<Point> _GetAudioAfAnalogSpMonitor(string cmd, double setStopX)
        {
            // Shared by the left and right getters, which differ only in the command string that
            // names the channel; the maximum X is 96000.
            return _GetSpMonitor(cmd, SpPoint, AudioAfAnalogSpMonitorMaxX, setStopX);
        }

        /// <summary>
        /// オーディオ測定 解析スペクトラムモニタ[アナログ] 解析オーディオスペクトラムモニタ 左chを取得する
        /// </summary>
        /// <returns></returns>
        private List<Point> _GetAudioAfAnalogSpMonitorBinary(string cmd, double setStopX)
        {
            return _GetSpMonitorBinary(cmd, SpPoint, AudioAfAnalogSpMonitorMaxX, setStopX);
        }

        /// <summary>
        /// オーディオ測定 解析スペクトラムモニタ[アナログ] 解析オーディオスペクトラムモニタ 左chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetAudioAfAnalogSpMonitorLeft(double setStopX)
        {
            if (IsSupportedBinaryData())
            {
                return _GetAudioAfAnalogSpMonitorBinary("FETC:FMA:AF:AUD:FREQ:TRAC:LEFT:BIN? 1,0,{0}", setStopX);
            }
            else
            {
                return _GetAudioAfAnalogSpMonitor("FETC:FMA:AF:AUD:FREQ:TRAC:LEFT? 1,0,{0}", setStopX);
            }
        }

        /// <summary>
        /// オーディオ測定 解析スペクトラムモニタ[アナログ] 解析オーディオスペクトラムモニタ 右chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetAudioAfAnalogSpMonitorRight(double setStopX)
        {
            if (IsSupportedBinaryData())
            {
                return _GetAudioAfAnalogSpMonitorBinary("FETC:FMA:AF:AUD:FREQ:TRAC:RIGH:BIN? 1,0,{0}", setStopX);
            }
            else
            {
                return _GetAudioAfAnalogSpMonitor("FETC:FMA:AF:AUD:FREQ:TRAC:RIGH? 1,0,{0}", setStopX);
            }
        }

        /// <summary>
        /// デジタルオーディオ取得時のポイント数を返却する
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        private int _GetDigTdPoint(double rate)
        {
            // The rate must match a table key exactly; any other value throws
            // KeyNotFoundException.
            return _DigTdPointTable[rate];
        }

        /// <summary>
        /// Each time-domain point count is the rate times 100, plus one; 48.0 gives 4801.
        /// </summary>
        private static Dictionary<double, int> _DigTdPointTable = new Dictionary<double, int>()
        {
            { 48.0, 4801 },
            { 44.1, 4411 },
            { 32.0, 3201 },
            { 16.0, 1601 },
        };

        // [デジタル]SPコマンド引数指定用
        private static Dictionary<double, int> _CmdPoints = new Dictionary<double, int>()
        {
            {48.0, 8193},
            {44.1, 8193},
            {32.0, 4097},
            {16.0, 2049},
        };

        /// <summary>
        /// The maximum X for the digital spectrum is the rate times 500, so 44.1 gives 22050. In
        /// _CmdPoints, 48.0 and 44.1 share 8193 points.
        /// </summary>
        private static Dictionary<double, int> _GraphMaxXs = new Dictionary<double, int>()
        {
            {48.0, 24000},
            {44.1, 22050},
            {32.0, 16000},
            {16.0, 8000},
        };


        /// <summary>
        /// AF妨害測定 復調AF時間波形(時間軸) 左chを取得する
        /// </summary>
        public List<Point> GetAudioAfDigitalTimeDomainLeft(double rate, double setStopX)
        {
            // The point count comes from the rate table, while the maximum X stays at 100, as in
            // the analog getters.
            var cmdPoint = _GetDigTdPoint(rate);
            if (IsSupportedBinaryData())
            {
                return _GetTimeDomainBinary("FETC:FMA:AF:AUD:TIME:TRAC:LEFT:BIN? 1,0,{0}", cmdPoint, 100.0, setStopX);
            }
            else
            {
                return _GetTimeDomain("FETC:FMA:AF:AUD:TIME:TRAC:LEFT? 1,0,{0}", cmdPoint, 100.0, setStopX);
            }
        }

        /// <summary>
        /// AF妨害測定 復調AF時間波形(時間軸) 右chを取得する
        /// </summary>
        public List<Point> GetAudioAfDigitalTimeDomainRight(double rate, double setStopX)
        {
            var cmdPoint = _GetDigTdPoint(rate);
            if (IsSupportedBinaryData())
            {
                return _GetTimeDomainBinary("FETC:FMA:AF:AUD:TIME:TRAC:RIGH:BIN? 1,0,{0}", cmdPoint, 100.0, setStopX);
            }
            else
            {
                return _GetTimeDomain("FETC:FMA:AF:AUD:TIME:TRAC:RIGH? 1,0,{0}", cmdPoint, 100.0, setStopX);
            }
        }

        private List<Point> _GetAudioAfDigitalSpMonitor(string cmd, double rate, double setStopX)
        {
            // Both lookups throw KeyNotFoundException for a rate that is not in the tables. For
            // rate 32.0, cmdPoint is 4097 and maxX is 16000, so a stop X of 8000 keeps 2049
            // points.
            var cmdPoint = _CmdPoints[rate];
            var maxX = _GraphMaxXs[rate];
            return _GetSpMonitor(cmd, cmdPoint, maxX, setStopX);
        }

        private List<Point> _GetAudioAfDigitalSpMonitorBinary(string cmd, double rate, double setStopX)
        {
            var cmdPoint = _CmdPoints[rate];
            var maxX = _GraphMaxXs[rate];
            return _GetSpMonitorBinary(cmd, cmdPoint, maxX, setStopX);
        }

        /// <summary>
        /// オーディオ測定 解析スペクトラムモニタ[デジタル] 解析オーディオスペクトラムモニタ 左chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetAudioAfDigitalSpMonitorLeft(double rate, double setStopX)
        {
            // Left and right differ only in the channel named in the command.
            if (IsSupportedBinaryData())
            {
                return _GetAudioAfDigitalSpMonitorBinary("FETC:FMA:AF:AUD:FREQ:TRAC:LEFT:BIN? 1,0,{0}", rate, setStopX);
            }
            else
            {
                return _GetAudioAfDigitalSpMonitor("FETC:FMA:AF:AUD:FREQ:TRAC:LEFT? 1,0,{0}", rate, setStopX);
            }
        }

        /// <summary>
        /// オーディオ測定 解析スペクトラムモニタ[デジタル] 解析オーディオスペクトラムモニタ 右chを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> GetAudioAfDigitalSpMonitorRight(double rate, double setStopX)
        {
            if (IsSupportedBinaryData())
            {
                return _GetAudioAfDigitalSpMonitorBinary("FETC:FMA:AF:AUD:FREQ:TRAC:RIGH:BIN? 1,0,{0}", rate, setStopX);
            }
            else
            {
                return _GetAudioAfDigitalSpMonitor("FETC:FMA:AF:AUD:FREQ:TRAC:RIGH? 1,0,{0}", rate, setStopX);
            }
        }

        #endregion

        /// <summary>
        /// バイナリサポートIFが利用可能かを返却する
        /// </summary>
        /// <returns></returns>
        public bool IsSupportedBinaryData()
        {
            bool ret = false;

            string verStr;
            // On a debug connection the version is fixed at 00.00.00, which is below the limit, so
            // the text query form is used.
            if (VisaMain.IsDebugConnect)
            {
                verStr = "00.00.00";
            }
            else
            {
                // The version is queried on every call, so each public getter sends this query
                // before its data query.
                verStr = VisaMain.Query(":SYST:VERS?");
            }

            // Ver.以下に文字が付いていた場合少し文字をとる
            int converted;
            // Only one trailing character is removed, and only when it is not a digit, so
            // 01.07.04A becomes 01.07.04. An empty string makes Substring throw
            // ArgumentOutOfRangeException.
            if (!int.TryParse(verStr.Substring(verStr.Length - 1, 1), out converted))
            {
                verStr = verStr.Substring(0, verStr.Length - 1);
            }

            // 比較するためにintに変換する
            int intVerStr = verStr.Replace(".", "").ToInt();
            // With the dots removed, 01.07.04 becomes 10704 and 01.08.00 becomes 10800; the latter
            // is at least the limit, so it enables the binary form.
            int intLimitedVersion = BinarySupportedVersion.Replace(".", "").ToInt();

            // バイナリサポートバージョン以上場合バイナリIFが利用できる
            if (intVerStr >= intLimitedVersion)
            {
                ret = true;
            }

            return ret;
        }
    }
}
