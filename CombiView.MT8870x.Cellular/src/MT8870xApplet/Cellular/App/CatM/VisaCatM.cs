/*
 * Controls a measuring instrument's Cat.M cellular application over VISA; every call goes through
 * the static Common.Visa.VisaMain helper. InitialApplication connects VisaMain to the named
 * resource and switches it to the cellular application, and the other methods then send text
 * commands and queries over that connection. ApplySettings pushes a whole PanelCatM to the
 * instrument one command at a time and records each command's success in the panel's matching
 * *State property; the single-field Set* methods repeat individual steps of it. The Get* methods
 * read settings back, turning instrument tokens into the labels the panel uses. The GetFDM_*
 * methods fill FundamentalResult-style objects from measurement replies, and the GetDataOf*
 * methods turn a channel bandwidth label into a point count and a WAVEFMEAS? function number, then
 * return the trace as WPF Points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    using Common = Rendalor.SELNOVAN.CombiView.MT8870x.Common;

    /// <summary>
    /// 8970xVISAとのやり取りを行う
    /// </summary>
    class VisaCatM
    {
        
        /// <summary>
        /// Visa通信を開始し、システムアプリケーションに切り替える
        /// </summary>
        /// <param name="rsname"></param>
        /// <param name="app"></param>
        /// <param name="std"></param>
        /// <returns></returns>
        public static bool InitialApplication(String rsname, String app, String std)
        {
            bool rt = true;
            // The initial true is always overwritten by Connect. InitApplication_Cellular runs
            // only after a successful connect, so the method returns false from whichever step
            // failed and true only when both succeeded.
            rt = Common.Visa.VisaMain.Connect(rsname);    
            if (rt == true)
            {
                rt = Common.Visa.VisaMain.InitApplication_Cellular(app, std);
            }
            return rt;
        }

        /// <summary>
        /// 入力用(0)と出力用(1)のPortを返す。
        /// 戻り値：入力用ポート、出力用ポート
        /// </summary>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            // A direct pass-through, so the out values and the success flag are exactly what
            // VisaMain.GetPort produces. ApplySettings calls VisaMain.GetPort itself to read the
            // current routing, and there an empty output_str with output 13 leads to an OFF
            // output.
            return Common.Visa.VisaMain.GetPort(out input, out output, out output_str);
        }

        /// <summary>
        /// Modulation Power Spectrum比較用のデータを取得
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfSemGraph(string ChBandWidth)
        {
            List<Point> retval = new List<Point>();
            int ReturnCount = 7;
            int nPoint = 0;
            // The point count depends on an exact string match on the bandwidth label, including
            // case. For example, "5MHZ" or an empty string falls to the default and gets 3695, the
            // same count as "5MHz".
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    nPoint = 1135;
                    break;
                case "3MHz":
                    nPoint = 2255;
                    break;
                case "5MHz":
                    nPoint = 3695;
                    break;
                case "10MHz":
                    nPoint = 5487;
                    break;
                case "15MHz":
                    nPoint = 7247;
                    break;
                case "20MHz":
                    nPoint = 9039;
                    break;
                default:
                    nPoint = 3695;
                    break;
            }
            // The requested count is reduced by twice ReturnCount, which is 14 here. For example,
            // 5MHz gives 3695 − 14 = 3681, and 20MHz gives 9039 − 14 = 9025. The reduced value
            // becomes the count argument and also the base of the reply buffer size, nPoint *
            // ONE_DATA_SIZEMAX.
            nPoint -= (ReturnCount * 2);
            // This builds "WAVEFMEAS? 2, <ReturnCount via ExObject.ToInt>, <nPoint>". The Occupied
            // Bandwidth trace uses the same shape with function 1. Neither query sends a symbol
            // position.
            List<double> SemData = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? 2, " + ExObject.ToInt(ReturnCount) + ", " + nPoint, nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            // RemoveNonMeasureData turns the raw values into points. retval is passed by ref, so
            // the method returns whatever list retval refers to after that call.
            Common.Visa.VisaMain.RemoveNonMeasureData(SemData, ref retval);
            return retval;
        }

        /// <summary>
        /// Constellationグラフの表示限界値Pointを返す
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfIQGraph(string ChBandWidth, int SymbolPosition)
        {
            int nPoint = 0;
            // This table maps 1.4, 3, 5, 10, 15 and 20 MHz to 72, 180, 300, 600, 900 and 1200
            // points, and any other label to 300. The EVM, phase error, magnitude error and
            // spectrum flatness graphs repeat the same table.
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    nPoint = 72;
                    break;
                case "3MHz":
                    nPoint = 180;
                    break;
                case "5MHz":
                    nPoint = 300;
                    break;
                case "10MHz":
                    nPoint = 600;
                    break;
                case "15MHz":
                    nPoint = 900;
                    break;
                case "20MHz":
                    nPoint = 1200;
                    break;
                default:
                    nPoint = 300;
                    break;
            }
            List<double> I = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? 3, 0, " + nPoint + ", " + SymbolPosition, nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            List<double> Q = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? 4, 0, " + nPoint + ", " + SymbolPosition, nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            List<Point> retval = new List<Point>();
            for (int i = 0; i < I.Count; i++)
            {
                retval.Add(new Point(I[i], Q[i]));
            }
            return retval;
        }

        /// <summary>
        /// EVMグラフ（AVG）の表示限界値Pointを返す
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="GraphType"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfGraphEvm(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> retval = new List<Point>();
            int nPoint = 0;
            string strFuncNum = "";
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    nPoint = 72;
                    break;
                case "3MHz":
                    nPoint = 180;
                    break;
                case "5MHz":
                    nPoint = 300;
                    break;
                case "10MHz":
                    nPoint = 600;
                    break;
                case "15MHz":
                    nPoint = 900;
                    break;
                case "20MHz":
                    nPoint = 1200;
                    break;
                default:
                    nPoint = 300;
                    break;
            }
            // "AVG" selects function 5, "MAX" selects 6, and anything else falls back to 5. For
            // example, 5MHz with MAX at symbol 3 sends "WAVEFMEAS? 6, 0, 300, 3".
            switch (GraphType)
            {
                case "AVG":
                    strFuncNum = "5";
                    break;
                case "MAX":
                    strFuncNum = "6";
                    break;
                default:
                    strFuncNum = "5";
                    break;
            }
            // Because nPoint is converted with ToString() and SymbolPosition is appended after it,
            // the symbol index is always the fourth argument. The buffer size is again nPoint
            // times ONE_DATA_SIZEMAX.
            List<double> Evm = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? " + strFuncNum + ", 0, " + nPoint.ToString() + ", " + SymbolPosition.ToString(), nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            Common.Visa.VisaMain.RemoveNonMeasureData(Evm, ref retval);
            return retval;
        }

        /// <summary>
        /// Phase Error(All Symbol) Graphのピーク点を表すPointを返す
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="GraphType"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfPhaseErrorGraph(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> retval = new List<Point>();
            int nPoint = 0;
            string strFuncNum = "";
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    nPoint = 72;
                    break;
                case "3MHz":
                    nPoint = 180;
                    break;
                case "5MHz":
                    nPoint = 300;
                    break;
                case "10MHz":
                    nPoint = 600;
                    break;
                case "15MHz":
                    nPoint = 900;
                    break;
                case "20MHz":
                    nPoint = 1200;
                    break;
                default:
                    nPoint = 300;
                    break;
            }

            // Phase error uses the same bandwidth table as EVM but functions 7 for AVG and 8 for
            // MAX, with AVG as the fallback. For example, 10MHz MAX at symbol 0 sends "WAVEFMEAS?
            // 8, 0, 600, 0".
            switch (GraphType)
            {
                case "AVG":
                    strFuncNum = "7";
                    break;
                case "MAX":
                    strFuncNum = "8";
                    break;
                default:
                    strFuncNum = "7";
                    break;
            }

            List<double> PhaseError = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? " + strFuncNum + ", 0, " + nPoint.ToString() + ", " + SymbolPosition.ToString(), nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            Common.Visa.VisaMain.RemoveNonMeasureData(PhaseError, ref retval);
            return retval;
        }

        /// <summary>
        /// Magnitude Error(All Symbol)Graphのピーク点を表すPointを返す
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="GraphType"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfMagnitudeErroGraph(string ChBandWidth, string GraphType, int SymbolPosition)
        {
            List<Point> retval = new List<Point>();
            int nPoint = 0;
            string strFuncNum = "";
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    nPoint = 72;
                    break;
                case "3MHz":
                    nPoint = 180;
                    break;
                case "5MHz":
                    nPoint = 300;
                    break;
                case "10MHz":
                    nPoint = 600;
                    break;
                case "15MHz":
                    nPoint = 900;
                    break;
                case "20MHz":
                    nPoint = 1200;
                    break;
                default:
                    nPoint = 300;
                    break;
            }

            // Magnitude error uses functions 9 for AVG and 10 for MAX, with AVG as the fallback.
            // For example, 1.4MHz AVG at symbol 2 sends "WAVEFMEAS? 9, 0, 72, 2".
            switch (GraphType)
            {
                case "AVG":
                    strFuncNum = "9";
                    break;
                case "MAX":
                    strFuncNum = "10";
                    break;
                default:
                    strFuncNum = "9";
                    break;
            }

            List<double> MagErr = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? " + strFuncNum + ", 0, " + nPoint.ToString() + ", " + SymbolPosition.ToString(), nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            Common.Visa.VisaMain.RemoveNonMeasureData(MagErr, ref retval);
            return retval;
        }

        /// <summary>
        /// Band Emissions Graphのピーク点を表すPointを返す
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="GraphType"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfBandEmissionsGraph(string ChBandWidth, string GraphType, string Unit)
        {
            List<Point> retval = new List<Point>();
            int nPoint = 0;
            string strFuncNum = "";

            //Set Number of vector points
            switch (ChBandWidth)
            {
                // Band emissions uses its own, smaller table: 6, 15, 25, 50, 75 and 100 points
                // from 1.4 MHz to 20 MHz, and 25 for any other label.
                case "1.4MHz":
                    nPoint = 6;
                    break;
                case "3MHz":
                    nPoint = 15;
                    break;
                case "5MHz":
                    nPoint = 25;
                    break;
                case "10MHz":
                    nPoint = 50;
                    break;
                case "15MHz":
                    nPoint = 75;
                    break;
                case "20MHz":
                    nPoint = 100;
                    break;
                default:
                    nPoint = 25;
                    break;
            }

            //Set Graph Type and Unit
            if (GraphType == "AVG" && Unit == "dB")
            {
                strFuncNum = "11";
            }
            else if (GraphType == "MAX" && Unit == "dB")
            {
                strFuncNum = "12";
            }
            else if (GraphType == "AVG" && Unit == "dBc")
            {
                strFuncNum = "13";
            }
            else if (GraphType == "MAX" && Unit == "dBc")
            {
                strFuncNum = "14";
            }

            // This query has no symbol position argument. For example, 10MHz with MAX and dBc
            // sends "WAVEFMEAS? 14, 0, 50".
            List<double> BandEmissions = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? " + strFuncNum + ", 0, " + nPoint.ToString(), nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            Common.Visa.VisaMain.RemoveNonMeasureData(BandEmissions, ref retval);
            return retval;
        }

        /// <summary>
        /// Occupied Bandwidthグラフの表示限界値Pointを返す
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfObwGraph(string ChBandWidth)
        {
            List<Point> retval = new List<Point>();
            int ReturnCount = 7;
            int nPoint = 0;
            // The Occupied Bandwidth trace has its own counts, from 655 to 8975, and 2255 for an
            // unknown label. Like the SEM trace, each count is reduced by twice ReturnCount before
            // the query.
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    nPoint = 655;
                    break;
                case "3MHz":
                    nPoint = 1359;
                    break;
                case "5MHz":
                    nPoint = 2255;
                    break;
                case "10MHz":
                    nPoint = 4495;
                    break;
                case "15MHz":
                    nPoint = 6735;
                    break;
                case "20MHz":
                    nPoint = 8975;
                    break;
                default:
                    nPoint = 2255;
                    break;
            }
            // For example, 5MHz gives 2255 − 14 = 2241, and the command sent is "WAVEFMEAS? 1, 7,
            // 2241".
            nPoint -= (ReturnCount * 2);
            List<double> ObwData = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? 1, " + ReturnCount.ToString() + ", " + nPoint, nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            Common.Visa.VisaMain.RemoveNonMeasureData(ObwData, ref retval);
            return retval;
        }
        /// <summary>
        /// Spectrum Flatnessグラフの表示限界値Pointを返す
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="GraphType"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfGraphSpectrumFlatness(string ChBandWidth, string GraphType)
        {
            List<Point> retval = new List<Point>();
            int nPoint = 0;
            string strFuncNum = "";
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    nPoint = 72;
                    break;
                case "3MHz":
                    nPoint = 180;
                    break;
                case "5MHz":
                    nPoint = 300;
                    break;
                case "10MHz":
                    nPoint = 600;
                    break;
                case "15MHz":
                    nPoint = 900;
                    break;
                case "20MHz":
                    nPoint = 1200;
                    break;
                default:
                    nPoint = 300;
                    break;
            }
            // Spectrum flatness is the only graph with a MIN option. AVG is 15, MAX is 16 and MIN
            // is 17, and anything else falls back to 15.
            switch (GraphType)
            {
                case "AVG":
                    strFuncNum = "15";
                    break;
                case "MAX":
                    strFuncNum = "16";
                    break;
                case "MIN":
                    strFuncNum = "17";
                    break;
                default:
                    strFuncNum = "15";
                    break;
            }
            // This query has no symbol position. For example, 3MHz with MIN sends "WAVEFMEAS? 17,
            // 0, 180".
            List<double> Evm = Common.Visa.VisaMain.QueryDoubleArray("WAVEFMEAS? " + strFuncNum + ", 0, " + nPoint.ToString(), nPoint * Common.Visa.VisaMain.ONE_DATA_SIZEMAX);
            Common.Visa.VisaMain.RemoveNonMeasureData(Evm, ref retval);
            return retval;
        }

        /// <summary>
        /// 測定結果のステータス取得(FDM)
        /// </summary>
        /// <param name="Status"></param>
        /// <returns></returns>
        public static bool GetFDM_MeasurementStatus(MeasurementResultStatus Status)
        {
            bool rt = true;
            int i;
            string strStatus;

            // MSTAT? returns an integer status code. Only that code drives the text chosen below.
            i = Common.Visa.VisaMain.QueryInt("MSTAT?");

            // Each text begins with its code. Any code that is not listed, such as 1, 6 to 11,
            // anything above 13 or a negative value, gets the "9: …" text, not its own number.
            switch (i)
            {
                case 0:
                    strStatus = "0: Measurement completed normally";
                    break;
                case 2:
                    strStatus = "2: Over level";
                    break;
                case 3:
                    strStatus = "3: Under level";
                    break;
                case 4:
                    strStatus = "4: Measurement failed";
                    break;
                case 5:
                    strStatus = "5: Synchronization word not detected";
                    break;
                case 12:
                    strStatus = "12: Tx measurement timeout";
                    break;
                case 13:
                    strStatus = "13: Rx measurement failed";
                    break;
                default:
                    strStatus = "9: Measurement in progress or not measured";
                    break;
            }
            
            // Status receives only the text. rt is never changed, so the method returns true
            // whatever the instrument reported.
            Status.SetResults(strStatus);
            return rt;
        }
        

        /// <summary>
        /// Power測定結果取得
        /// </summary>
        /// <param name="TxPwr"></param>
        /// <param name="ChPwr"></param>
        /// <returns></returns>
        public static bool GetFDM_PowerMeasurement(FundamentalResult TxPwr, FundamentalResult ChPwr)
        {
            bool rt = true;
            List<double> Results = new List<double>();

            // The reply is read as a list, and its first three values go into the second to fourth
            // SetResults arguments, with NaN first. The reply must hold at least three values, or
            // the List indexer throws ArgumentOutOfRangeException.
            Results = Common.Visa.VisaMain.QueryDoubleArray("POWER? TTL");
            TxPwr.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

            Results = new List<double>();
            // Channel power uses the same three-value layout as transmit power. The list is
            // reassigned, so nothing carries over from the POWER? reply.
            Results = Common.Visa.VisaMain.QueryDoubleArray("CHPWR? TTL");
            ChPwr.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

            return rt;
        }


        /// <summary>
        /// Modulation Analysis測定結果取得
        /// </summary>
        /// <param name="CarFreq"></param>
        /// <param name="CarFreqErrHz"></param>
        /// <param name="CarFreqErrPpm"></param>
        /// <param name="Evm"></param>
        /// <param name="RefEvm"></param>
        /// <param name="PeakEvm"></param>
        /// <param name="PhaseErr"></param>
        /// <param name="MagErr"></param>
        /// <param name="Rho"></param>
        /// <param name="CarLeak"></param>
        /// <param name="IqImbPer"></param>
        /// <param name="IqImbDb"></param>
        /// <returns></returns>
        public static bool GetFDM_ModulationAnalysis(FundamentalResult CarFreq, FundamentalResult CarFreqErrHz, FundamentalResult CarFreqErrPpm
            ,FundamentalResult Evm, FundamentalResult RefEvm, FundamentalResult PeakEvm, FundamentalResult PhaseErr, FundamentalResult MagErr
            , FundamentalResult Rho, FundamentalResult CarLeak, FundamentalResult IqImbPer, FundamentalResult IqImbDb)
        {
            bool rt = true;
            String strResult = "";
            Double dResult = 0;
            List<double> Results = new List<double>();


            // The CARRF? AVG query gates everything else. If it fails, none of the twelve results
            // is touched and false is returned. The array queries that follow are not checked.
            rt = Common.Visa.VisaMain.Query("CARRF? AVG", out strResult);
            if (rt == true)
            {
                // InvariantCulture makes '.' the decimal separator on any OS locale, and a
                // non-numeric reply throws FormatException. The value is divided by 1,000,000, the
                // inverse of the ×1,000,000 that ApplySettings applies to ULFREQ and DLFREQ. For
                // example, "1920000000" becomes 1920, and it is stored in the second slot only.
                dResult = Double.Parse(strResult, CultureInfo.InvariantCulture);
                CarFreq.SetResults(Double.NaN, dResult/1000000, Double.NaN, Double.NaN);                                        

                Results = new List<double>();
                // The CFERR? reply is interleaved and needs at least six values. Even indices 0, 2
                // and 4 go to the ppm result, and odd indices 1, 3 and 5 go to the Hz result.
                Results = Common.Visa.VisaMain.QueryDoubleArray("CFERR? TTL");
                CarFreqErrPpm.SetResults(Double.NaN, Results[0], Results[2], Results[4]);
                CarFreqErrHz.SetResults(Double.NaN, Results[1], Results[3], Results[5]);

                Results = new List<double>();
                // The remaining nine queries each use the same three-value layout as POWER?. The
                // order of the calls only sets the order in which the commands reach the
                // instrument.
                Results = Common.Visa.VisaMain.QueryDoubleArray("EVM? TTL");
                Evm.SetResults(Double.NaN, Results[0], Results[1], Results[2]);


                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("RSEVM? TTL");
                RefEvm.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("PVECTERR? TTL");
                PeakEvm.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("PHASEERR? TTL");
                PhaseErr.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("MAGTDERR? TTL");
                MagErr.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("RHO? TTL");
                Rho.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("CARRLEAK? TTL");
                CarLeak.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("IQIMB_PER? TTL");
                IqImbPer.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("IQIMB_DB? TTL");
                IqImbDb.SetResults(Double.NaN, Results[0], Results[1], Results[2]);
            }

            return rt;
        }




        /// <summary>
        /// In Band Emmision測定結果の取得(FDM)
        /// </summary>
        /// <param name="General"></param>
        /// <param name="IqImage"></param>
        /// <param name="CarLeak"></param>
        /// <param name="LimitWorstGeneral"></param>
        /// <param name="LimitWorstIqImage"></param>
        /// <param name="LimitWorstCarLeak"></param>
        /// <param name="InBandEmissionMar"></param>
        /// <param name="InBandJudgment"></param>
        /// <returns></returns>
        public static bool GetFDM_InBandEmissions2(FundamentalResult General, FundamentalResult IqImage, FundamentalResult CarLeak, FundamentalResult LimitWorstGeneral
             , FundamentalResult LimitWorstIqImage, FundamentalResult LimitWorstCarLeak, FundamentalResult InBandEmissionMar, FundamentalResult InBandJudgment)
        {
            bool rt = true;
            String strResult = "";
            Double dResult = 0;
            List<double> Results = new List<double>();
            bool bPass;

            // The first three In-Band Emission results are read without any success check. A later
            // failure in the limit chain does not undo them.
            Results = Common.Visa.VisaMain.QueryDoubleArray("INBANDE_GEN? TTL");
            General.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

            Results = new List<double>();
            Results = Common.Visa.VisaMain.QueryDoubleArray("INBANDE_IMG? TTL");
            IqImage.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

            Results = new List<double>();
            Results = Common.Visa.VisaMain.QueryDoubleArray("INBANDE_LEAK? TTL");
            CarLeak.SetResults(Double.NaN, Results[0], Results[1], Results[2]);


            // Each limit query runs only if the one before it succeeded: GENUL, then IMGUL, then
            // LEAKUL, then MARG. rt therefore holds the first failure. These four use the
            // single-value SetResults overload.
            rt = Common.Visa.VisaMain.Query("INBANDE_GENUL?", out strResult);
            if (rt == true)
            {
                dResult = Double.Parse(strResult, CultureInfo.InvariantCulture);
                LimitWorstGeneral.SetResults(dResult);

                rt = Common.Visa.VisaMain.Query("INBANDE_IMGUL?", out strResult);
                if (rt == true)
                {
                    dResult = Double.Parse(strResult, CultureInfo.InvariantCulture);
                    LimitWorstIqImage.SetResults(dResult);

                    rt = Common.Visa.VisaMain.Query("INBANDE_LEAKUL?", out strResult);
                    if (rt == true)
                    {
                        dResult = Double.Parse(strResult, CultureInfo.InvariantCulture);
                        LimitWorstCarLeak.SetResults(dResult);

                        rt = Common.Visa.VisaMain.Query("INBANDE_MARG?", out strResult);
                        if (rt == true)
                        {
                            dResult = Double.Parse(strResult, CultureInfo.InvariantCulture);
                            InBandEmissionMar.SetResults(dResult);

                            // This query runs only if all four limit values were read, and its
                            // success flag is not stored in rt. A reply of "-" clears the
                            // judgement, "PASS" sets passed to true, and any other text, such as
                            // "FAIL", sets it to false.
                            Common.Visa.VisaMain.Query("INBANDEPASS?", out strResult);
                            if (strResult == "-")
                            {
                                InBandJudgment.ResetAll();
                            }
                            else
                            {
                                bPass = (strResult == "PASS") ? true : false;
                                InBandJudgment.SetResults(passed: bPass);
                            }
                        }
                    }
                }
            }

            return rt;
        }




        /// <summary>
        /// Adjacent Channel Leakage Raito測定結果取得
        /// </summary>
        /// <param name="EUTRA_LOW"></param>
        /// <param name="EUTRA_UP"></param>
        /// <param name="UTRA_ACLR2_LOW"></param>
        /// <param name="UTRA_ACLR1_LOW"></param>
        /// <param name="UTRA_ACLR1_UP"></param>
        /// <param name="UTRA_ACLR2_UP"></param>
        /// <returns></returns>
        public static bool GetFDM_ACLR(FundamentalResult EUTRA_LOW, FundamentalResult EUTRA_UP, FundamentalResult UTRA_ACLR2_LOW, FundamentalResult UTRA_ACLR1_LOW, FundamentalResult UTRA_ACLR1_UP, FundamentalResult UTRA_ACLR2_UP)
        {
            bool rt = true;
            List<double> Results = new List<double>();

            // The ACLR? reply has 18 values in three blocks of six, and column j feeds one result
            // with Results[j], Results[j+6] and Results[j+12]. For example, UTRA_ACLR1_LOW uses j
            // = 3, so it reads indices 3, 9 and 15. A shorter reply throws
            // ArgumentOutOfRangeException.
            Results = Common.Visa.VisaMain.QueryDoubleArray("ACLR? TTL");
            EUTRA_LOW.SetResults(Double.NaN, Results[0], Results[6], Results[12]);

            EUTRA_UP.SetResults(Double.NaN, Results[1], Results[7], Results[13]);

            UTRA_ACLR2_LOW.SetResults(Double.NaN, Results[2], Results[8], Results[14]);

            UTRA_ACLR1_LOW.SetResults(Double.NaN, Results[3], Results[9], Results[15]);

            UTRA_ACLR1_UP.SetResults(Double.NaN, Results[4], Results[10], Results[16]);

            UTRA_ACLR2_UP.SetResults(Double.NaN, Results[5], Results[11], Results[17]);
            return rt;
        }


        /// <summary>
        /// Occupied Bandwidth測定結果取得
        /// </summary>
        /// <param name="ObwResult"></param>
        /// <returns></returns>
        public static bool GetFDM_OBW(ObwResult ObwResult)
        {
            bool rt = true;
            string strResult = "";
            Double dOccupiedBW = 0;
            Double dLower = 0;
            Double dPeakPower = 0;
            Double dCenter = 0;

            // The four OBW queries are chained. ObwResult is set only after all four succeed, so a
            // partial read leaves it unchanged and returns false.
            rt = Common.Visa.VisaMain.Query("OBW?", out strResult);

            if (rt == true)
            {
                dOccupiedBW = Double.Parse(strResult, CultureInfo.InvariantCulture);

                rt = Common.Visa.VisaMain.Query("OBWFREQ? UPPER", out strResult);
                if (rt == true)
                {
                    // The value read for OBWFREQ? UPPER is kept in dPeakPower and passed as the
                    // third SetResults argument.
                    dPeakPower = Double.Parse(strResult, CultureInfo.InvariantCulture);

                    rt = Common.Visa.VisaMain.Query("OBWFREQ? LOWER", out strResult);
                    if (rt == true)
                    {
                        dLower = Double.Parse(strResult, CultureInfo.InvariantCulture);

                        rt = Common.Visa.VisaMain.Query("OBWFREQ? CENTER", out strResult);
                        if (rt == true)
                        {
                            dCenter = Double.Parse(strResult, CultureInfo.InvariantCulture);

                            // The first three values are divided by 1000 and the center by
                            // 1,000,000. For example, a width of 1080000 becomes 1080, and a
                            // center of 1920000000 becomes 1920.
                            ObwResult.SetResults(dOccupiedBW / 1000, dLower / 1000, dPeakPower / 1000, dCenter / 1000000);
                        }
                    }
                }
            }
            return rt;
        }


        /// <summary>
        /// Spectrum Emission Mask測定結果の判定
        /// </summary>
        /// <param name="Judgement"></param>
        /// <returns></returns>
        public static bool GetFDM_SemJudge(FundamentalResult Judgement)
        {
            bool rt = true;
            string strResult = "";
            bool bPass;


            // The Query success flag is ignored, so the method always returns true. The reply
            // alone decides the outcome: "-" resets the judgement, "PASS" passes, and anything
            // else fails.
            Common.Visa.VisaMain.Query("SEMPASS?", out strResult);

            if (strResult == "-")
            {
                Judgement.ResetAll();
            }
            else
            {
                bPass = (strResult == "PASS") ? true : false;
                Judgement.SetResults(passed: bPass);
            }

            return rt;
        }

        /// <summary>
        /// Spectrum Emission Mask測定結果取得
        /// </summary>
        /// <param name="CatMSpectrumEmissionMaskResultTest"></param>
        /// <returns></returns>
        public static bool GetFDM_Sem(List<SpectrumEmissionMaskResult> CatMSpectrumEmissionMaskResultTest)
        {
            bool rt = true;
            int RsltCount;

            List<double> Levels = new List<double>();
            // Levels holds two values per entry. Levels[2k] is passed as the first argument, and
            // Levels[2k+1] is divided by 1000 and passed as the third. Only the even entries of
            // Frequency, Frequency[2k], are used, as the second argument.
            Levels = Common.Visa.VisaMain.QueryDoubleArray("TTL_WORST_SEM_LV?");

            List<double> Frequency = new List<double>();
            Frequency = Common.Visa.VisaMain.QueryDoubleArray("TTL_WORST_SEM?");

            //Obtaining measurement.
            for (RsltCount = 0; RsltCount < 8; RsltCount++)
            {
                CatMSpectrumEmissionMaskResultTest[RsltCount].SetResults(Levels[RsltCount * 2], Frequency[RsltCount * 2], Levels[RsltCount * 2 + 1] / 1000);
            }
            return rt;
        }

        /// <summary>
        /// Spectrum Emission Mask(Detail)測定結果取得
        /// </summary>
        /// <param name="CatMSpectrumEmissionMaskDetailResultTest"></param>
        /// <returns></returns>
        public static bool GetFDM_SemDetail(List<SpectrumEmissionMaskResult> CatMSpectrumEmissionMaskDetailResultTest)
        {
            bool rt = true;
            int RsltCount;

            List<double> Levels = new List<double>();
            Levels = Common.Visa.VisaMain.QueryDoubleArray("TTL_WORST_SEM_DET_LV?");

            List<double> Frequency = new List<double>();
            Frequency = Common.Visa.VisaMain.QueryDoubleArray("TTL_WORST_SEM_DET?");

            //Obtaining measurement.
            for (RsltCount = 0; RsltCount < 18; RsltCount++)
            {
                CatMSpectrumEmissionMaskDetailResultTest[RsltCount].SetResults(Levels[RsltCount * 2], Frequency[RsltCount * 2], Levels[RsltCount * 2 + 1] / 1000);
            }
            return rt;
        }

        /// <summary>
        /// Spectrum Flatness(Normal)測定の結果取得
        /// </summary>
        /// <returns></returns>
        public static bool GetFDM_SpectrumFlatness(FundamentalResult _3MHzR1P, FundamentalResult _3MHzR1M, FundamentalResult _3MHzWorst, FundamentalResult _3MHzR2P
            , FundamentalResult _3MHzR2M, FundamentalResult _3MHzLtWorst, FundamentalResult _3MHzRP1, FundamentalResult _3MHzRP2, FundamentalResult RP12, FundamentalResult RP21, FundamentalResult Judgement)
        {
            bool rt = true;
            String strResult = "";
            Double dResult = 0;
            List<double> Results = new List<double>();
            bool bPass;

            // The first two range results are read without a check. SPECFLAT1? then gates
            // everything after it, and SPECFLAT2? in turn gates the ripple results and the
            // judgement.
            Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT1_P? TTL");
            _3MHzR1P.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

            Results = new List<double>();
            Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT1_M? TTL");
            _3MHzR1M.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

            rt = Common.Visa.VisaMain.Query("SPECFLAT1?", out strResult);
            if (rt == true)
            {
                dResult = Double.Parse(strResult, CultureInfo.InvariantCulture);
                _3MHzWorst.SetResults(dResult);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT2_P? TTL");
                _3MHzR2P.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                Results = new List<double>();
                Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT2_M? TTL");
                _3MHzR2M.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                rt = Common.Visa.VisaMain.Query("SPECFLAT2?", out strResult);
                if (rt == true)
                {
                    dResult = Double.Parse(strResult, CultureInfo.InvariantCulture);
                    _3MHzLtWorst.SetResults(dResult);

                    Results = new List<double>();
                    Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT_RP1? TTL");
                    _3MHzRP1.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                    Results = new List<double>();
                    Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT_RP2? TTL");
                    _3MHzRP2.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                    Results = new List<double>();
                    Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT_RP12? TTL");
                    RP12.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                    Results = new List<double>();
                    Results = Common.Visa.VisaMain.QueryDoubleArray("SPECFLAT_RP21? TTL");
                    RP21.SetResults(Double.NaN, Results[0], Results[1], Results[2]);

                    // The judgement reply's success flag is ignored. "-" resets it, "PASS" passes,
                    // and anything else fails, the same rule as the SEM and In-Band judgements.
                    Common.Visa.VisaMain.Query("SPECFLATPPPASS?", out strResult);
                    if (strResult == "-")
                    {
                        Judgement.ResetAll();
                    }
                    else
                    {
                        bPass = (strResult == "PASS") ? true : false;
                        Judgement.SetResults(passed: bPass);
                    }
                }
            }


            return rt;
        }


        /// <summary>
        /// Cat.m測定設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool ApplySettings(PanelCatM p)
        {
            bool rt = true;
            String strSetting = "";
            String strPortInput = "";
            String strPortOutput = "";

            // Port routing depends on the model. MU887000A and MU887001A use SegPort00 with one
            // input and one output among four ports, and MU887002A uses SegPort with twelve ports,
            // an input Off option and several outputs. Any other model sends no PORT command and
            // starts with FRAMETYPE.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // A "Port n" label becomes the token "PORTn", and an unknown label becomes PORT1.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":
                        strPortInput = "PORT1";
                        break;
                    case "Port 2":
                        strPortInput = "PORT2";
                        break;
                    case "Port 3":
                        strPortInput = "PORT3";
                        break;
                    case "Port 4":
                        strPortInput = "PORT4";
                        break;
                    default:
                        strPortInput = "PORT1";
                        break;
                }
                // Output labels use the same mapping, but an unknown label defaults to PORT2, not
                // PORT1. With no match on either side, the command sent is "PORT PORT1,PORT2".
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        strPortOutput = "PORT1";
                        break;
                    case "Port 2":
                        strPortOutput = "PORT2";
                        break;
                    case "Port 3":
                        strPortOutput = "PORT3";
                        break;
                    case "Port 4":
                        strPortOutput = "PORT4";
                        break;
                    default:
                        strPortOutput = "PORT2";
                        break;
                }

                // One PORT write sets both port state flags. If it fails, ApplySettings returns at
                // once and no later setting is sent.
                rt = Common.Visa.VisaMain.Write("PORT " + strPortInput + "," + strPortOutput);
                p.SegPort00.InputPortState = rt;
                p.SegPort00.OutputPortState = rt;
                if (rt == false)
                    return rt;
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {

                // The input has twelve ports plus "Off", which sends the OFF token. Any unmatched
                // label falls back to PORT1.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":
                        strPortInput = "PORT1";
                        break;
                    case "Port 2":
                        strPortInput = "PORT2";
                        break;
                    case "Port 3":
                        strPortInput = "PORT3";
                        break;
                    case "Port 4":
                        strPortInput = "PORT4";
                        break;
                    case "Port 5":
                        strPortInput = "PORT5";
                        break;
                    case "Port 6":
                        strPortInput = "PORT6";
                        break;
                    case "Port 7":
                        strPortInput = "PORT7";
                        break;
                    case "Port 8":
                        strPortInput = "PORT8";
                        break;
                    case "Port 9":
                        strPortInput = "PORT9";
                        break;
                    case "Port 10":
                        strPortInput = "PORT10";
                        break;
                    case "Port 11":
                        strPortInput = "PORT11";
                        break;
                    case "Port 12":
                        strPortInput = "PORT12";
                        break;
                    case "Off":
                        strPortInput = "OFF";
                        break;
                    default:
                        strPortInput = "PORT1";
                        break;                
                }

                
                // IsLoadClicked_apply is consumed here. It is cleared, and updateCounter is
                // incremented, so later calls without a new apply take the stored-selection branch
                // and not the instrument readback.
                if (p.SegPort.IsLoadClicked_apply)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;
                    // This builds a comma-prefixed list in port order 1 to 12. For example, port2,
                    // port5 and port12 checked gives ",PORT2,PORT5,PORT12".
                    strPortOutput = "";
                    if (p.SegPort.port1)
                    {
                        strPortOutput = strPortOutput + ",PORT1";
                    }
                    if (p.SegPort.port2)
                    {
                        strPortOutput = strPortOutput + ",PORT2";
                    }
                    if (p.SegPort.port3)
                    {
                        strPortOutput = strPortOutput + ",PORT3";
                    }
                    if (p.SegPort.port4)
                    {
                        strPortOutput = strPortOutput + ",PORT4";
                    }
                    if (p.SegPort.port5)
                    {
                        strPortOutput = strPortOutput + ",PORT5";
                    }
                    if (p.SegPort.port6)
                    {
                        strPortOutput = strPortOutput + ",PORT6";
                    }
                    if (p.SegPort.port7)
                    {
                        strPortOutput = strPortOutput + ",PORT7";
                    }
                    if (p.SegPort.port8)
                    {
                        strPortOutput = strPortOutput + ",PORT8";
                    }
                    if (p.SegPort.port9)
                    {
                        strPortOutput = strPortOutput + ",PORT9";
                    }
                    if (p.SegPort.port10)
                    {
                        strPortOutput = strPortOutput + ",PORT10";
                    }
                    if (p.SegPort.port11)
                    {
                        strPortOutput = strPortOutput + ",PORT11";
                    }
                    if (p.SegPort.port12)
                    {
                        strPortOutput = strPortOutput + ",PORT12";
                    }

                    // With no output port checked, an empty string is stored and the outputs are
                    // sent as OFF.
                    if (strPortOutput == "")
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref strPortOutput);
                        rt = Common.Visa.VisaMain.Write("PORT " + strPortInput + ",OFF");
                    }
                    else
                    {
                        // The selection is stored before the leading comma is stripped. The
                        // updateCounter branch relies on that comma when it applies Substring(1),
                        // so swapping these lines would make that branch cut off the "P" of the
                        // first port. For example, with Port 3 as input, ",PORT2,PORT5" is sent as
                        // "PORT PORT3,PORT2,PORT5".
                        p.SegPort.OutputPortForm.Set_OutputPort(ref strPortOutput);
                        strPortOutput = strPortOutput.Substring(1);
                        rt = Common.Visa.VisaMain.Write("PORT " + strPortInput + "," + strPortOutput);
                    }
                }
                else
                {
                    // updateCounter is incremented only in the apply branch above. While it is 0,
                    // the output routing comes from the instrument's current setting and not from
                    // the panel.
                    if (p.SegPort.updateCounter == 0)
                    {
                        int inputPort;
                        int outputPort;
                        string outputPortStr;
                        // The GetPort success flag is ignored. A non-empty outputPortStr is sent
                        // unchanged. Otherwise the single number is used: 13 sends OFF, and any
                        // other n sends "PORTn", so Port 1 as input with 7 gives "PORT
                        // PORT1,PORT7".
                        Common.Visa.VisaMain.GetPort(out inputPort, out outputPort, out outputPortStr);
                        if (outputPortStr == "")
                        {
                            if (outputPort == 13)
                            {
                                rt = Common.Visa.VisaMain.Write("PORT " + strPortInput + ",OFF");
                            }
                            else
                            {
                                rt = Common.Visa.VisaMain.Write("PORT " + strPortInput + ",PORT" + outputPort);
                            }
                        }
                        else
                        {
                            rt = Common.Visa.VisaMain.Write("PORT " + strPortInput + "," + outputPortStr);
                        }
                    }
                    else
                    {
                        string port;
                        p.SegPort.OutputPortForm.Get_OutputPort(out port);
                        // Get_OutputPort is expected to return the comma-prefixed form stored
                        // above. An empty string means no output port, so outputs are set to OFF.
                        port = string.IsNullOrEmpty(port) ? "OFF" : port.Substring(1);
                        rt = Common.Visa.VisaMain.Write("PORT " + strPortInput + "," + port);
                    }
                }
                // Both flags take the result of whichever PORT write ran, and a failure stops
                // ApplySettings here.
                p.SegPort.InputPortState = rt;
                p.SegPort.OutputPortState = rt;
                if (rt == false)
                    return rt;
            }
            // The frame structure label is sent unchanged, with no mapping. GetFrameType likewise
            // returns the reply raw.
            rt = Common.Visa.VisaMain.Write("FRAMETYPE " + ExSpecificAnalysisControl.SelectedName(p.SegBand.FrameStructure));
            p.SegBand.FrameStructureState = rt;
            if (rt == false)
                return rt;

            // Every selection, including an unknown one, becomes HALF.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegBand.DuplexMode))
            {
                case "Half Duplex":
                    strSetting = "HALF";
                    break;
                default:
                    strSetting = "HALF";
                    break;
            }
            rt = Common.Visa.VisaMain.Write("DUPLEXMODE " + strSetting);
            p.SegBand.DuplexModeState = rt;
            if (rt == false)
                return rt;

            // Each label becomes a token by upper-casing "MHz", and an unknown label becomes 5MHZ.
            // SetChannelBandwidth repeats this table, and GetChannelBandwidth reverses it.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegBand.ChannelBandwidth))
            {
                case "1.4MHz":
                    strSetting = "1.4MHZ";
                    break;
                case "3MHz":
                    strSetting = "3MHZ";
                    break;
                case "5MHz":
                    strSetting = "5MHZ";
                    break;
                case "10MHz":
                    strSetting = "10MHZ";
                    break;
                case "15MHz":
                    strSetting = "15MHZ";
                    break;
                case "20MHz":
                    strSetting = "20MHZ";
                    break;
                default:
                    strSetting = "5MHZ";
                    break;
            }

            rt = Common.Visa.VisaMain.Write("BANDWIDTH " + strSetting);
            p.SegBand.ChannelBandwidthState = rt;
            if (rt == false)
                return rt;
            // Every remaining setting follows the same pattern: write one command, store its
            // success in the matching *State property, and return on failure. After a failure, the
            // state flags of later fields keep their previous values.
            rt = Common.Visa.VisaMain.Write("BAND " + p.SegBand.OperationBand.ToString());
            p.SegBand.OperationBandState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("ULCHAN " + p.SegUplinkFreqLevel.UlChannel.ToString());
            p.SegUplinkFreqLevel.UlChannelState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("DLCHAN " + p.SegDownlinkFreqLevel.DlChannel.ToString());
            p.SegDownlinkFreqLevel.DlChannelState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("LVL " + p.SegDownlinkFreqLevel.DlOutput);
            p.SegDownlinkFreqLevel.DlOutputState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("MOD " + p.SegDownlinkFreqLevel.DlModulation);
            p.SegDownlinkFreqLevel.DlModulationState = rt;
            if (rt == false)
                return rt;
            // The uplink frequency is multiplied by 1,000,000 before formatting, so 1920.5 is sent
            // as 1920500000. GetUlFrequency returns the raw reply without reversing this scale.
            rt = Common.Visa.VisaMain.Write("ULFREQ " + (p.SegUplinkFreqLevel.UlFrequency * 1000000).ToString());
            p.SegUplinkFreqLevel.UlFrequencyState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("DLFREQ " + (p.SegDownlinkFreqLevel.DlFrequency * 1000000).ToString());
            p.SegDownlinkFreqLevel.DlFrequencyState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("ILVL " + p.SegUplinkFreqLevel.UlLevel.ToString());
            p.SegUplinkFreqLevel.UlLevelState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("OLVL " + p.SegDownlinkFreqLevel.DlLevel.ToString());
            p.SegDownlinkFreqLevel.DlLevelState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("CHCODING " + ExSpecificAnalysisControl.SelectedName(p.SegSignal.ChannelCoding));
            p.SegSignal.ChannelCodingState = rt;
            if (rt == false)
                return rt;

            rt = Common.Visa.VisaMain.Write("CHCONFIG " + ExSpecificAnalysisControl.SelectedName(p.SegSignal.RmcConfig));
            p.SegSignal.RmcConfigState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("GROUPHOP " + p.SegSignal.GroupHopping);
            p.SegSignal.GroupHoppingState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("NRBCQI " + p.SegSignal.nRBCQI.ToString());
            p.SegSignal.nRBCQIState = rt;
            if (rt == false)
                return rt;

            rt = Common.Visa.VisaMain.Write("SIB2_NS " + ExSpecificAnalysisControl.SelectedName(p.SegSignal.UlAdditionalSpectrumEmission));
            p.SegSignal.UlAdditionalSpectrumEmissionState = rt;
            if (rt == false)
                return rt;
            
            rt = Common.Visa.VisaMain.Write("ULRMC_NARROW " + p.SegUlRmc.NarrowbandIndex.ToString());
            p.SegUlRmc.NarrowbandIndexState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("ULRMC_RB " + p.SegUlRmc.NoOfRB.ToString());
            p.SegUlRmc.NoOfRBState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("ULRB_START " + p.SegUlRmc.StartingRB.ToString());
            p.SegUlRmc.StartingRBState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("ULRMC_MOD " + ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.UlRmcModulation));
            p.SegUlRmc.ModulationState = rt;
            if (rt == false)
                return rt;
            // The cell id goes through ExObject.ToInt, unlike the other numeric fields, which use
            // ToString.
            rt = Common.Visa.VisaMain.Write("CELLID " + ExObject.ToInt(p.SegBaseStationIdentity.CellId));
            p.SegBaseStationIdentity.CellIdState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("DELTASS " + p.SegBaseStationIdentity.DeltaSs.ToString());
            p.SegBaseStationIdentity.DeltaSsState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("RBSEARCH " + p.SegTxMeasurement.RbSearch);
            p.SegTxMeasurement.RbSearchState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("CSHIFT " + ExSpecificAnalysisControl.SelectedName(p.SegTxMeasurement.CyclicShift));
            p.SegTxMeasurement.CyclicShiftState = rt;
            if (rt == false)
                return rt;            
            // "at Carrier Frequency" becomes CFR and "at Narrow Band Center" becomes NBC. An
            // unknown label sends CFR.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegTxMeasurement.CarrierLeakFreq))
            {
                case "at Carrier Frequency":
                    strSetting = "CFR";
                    break;
                case "at Narrow Band Center":
                    strSetting = "NBC";
                    break;
                default:
                    strSetting = "CFR";
                    break;
            }
            rt = Common.Visa.VisaMain.Write("IBEM_CLFR " + strSetting);
            p.SegTxMeasurement.CarrierLeakFreqState = rt; 
            if (rt == false)
                return rt;
            // "Rise Config" becomes RISE_CONFIG and "Frame" becomes FRAME. An unknown label sends
            // RISE_CONFIG.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegTrigger.TriggerSource))
            {
                case "Rise Config":
                    strSetting = "RISE_CONFIG";
                    break;
                case "Frame":
                    strSetting = "FRAME";
                    break;
                default:
                    strSetting = "RISE_CONFIG";
                    break;
            }
            rt = Common.Visa.VisaMain.Write("TRGSRC " + strSetting);
            p.SegTrigger.TriggerSourceState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("TRGLVL " + p.SegTrigger.TriggerLevel.ToString());
            p.SegTrigger.TriggerLevelState = rt;
            if (rt == false)
                return rt;
            // The trigger delay is formatted with ToFmString, while the level and timeout use
            // plain ToString.
            rt = Common.Visa.VisaMain.Write("TRGDLY " + p.SegTrigger.TriggerDelay.ToFmString());
            p.SegTrigger.TriggerDelayState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("TRGTOUT " + p.SegTrigger.TriggerTimeout.ToString());
            p.SegTrigger.TriggerTimeoutState = rt;
            if (rt == false)
                return rt;
            // One command carries both the enable value and the average count, as "PWR_SET
            // <enable>,<avg>", so both state flags share its result. The MOD, ACLR, OBW and SEM
            // lines follow the same form.
            rt = Common.Visa.VisaMain.Write("PWR_SET " + p.SegMeasurement.PowerMeas + "," + p.SegMeasurement.PowerMeasAvg.ToString());
            p.SegMeasurement.PowerMeasState = rt;
            p.SegMeasurement.PowerMeasAvgState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("MOD_SET " + p.SegMeasurement.ModAnalysis + "," + p.SegMeasurement.ModAnalysisAvg.ToString());
            p.SegMeasurement.ModAnalysisState = rt;
            p.SegMeasurement.ModAnalysisAvgState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("ACLR_SET " + p.SegMeasurement.AclrMeas + "," + p.SegMeasurement.AclrMeasAvg.ToString());
            p.SegMeasurement.AclrMeasState = rt;
            p.SegMeasurement.AclrMeasAvgState = rt;
            if (rt == false)
                return rt;
            rt = Common.Visa.VisaMain.Write("OBW_SET " + p.SegMeasurement.ObwMeas + "," + p.SegMeasurement.ObwMeasAvg.ToString());
            p.SegMeasurement.ObwMeasState = rt;
            p.SegMeasurement.ObwMeasAvgState = rt;
            if (rt == false)
                return rt;
            // The last write has no early return, and its result is returned directly. A true
            // result therefore means every command sent by ApplySettings succeeded.
            rt = Common.Visa.VisaMain.Write("SEM_SET " + p.SegMeasurement.SemMeas + "," + p.SegMeasurement.SemMeasAvg.ToString());
            p.SegMeasurement.SemMeasState = rt;
            p.SegMeasurement.SemMeasAvgState = rt;

            return rt;
        }

        public static string GetCatMPort(out int input, out int output, out string output_str)
        {
            // rt is never assigned, so the method always returns an empty string. The port values
            // reach the caller only through the out parameters, and GetPort's success flag is not
            // passed on.
            string rt = "";

            GetPort(out input, out output, out output_str);

            return rt;
        }

        /// <summary>
        /// フレームタイプ取得
        /// </summary>
        /// <returns></returns>
        public static string GetFrameType()
        {
            string rt = "";
            // The reply is returned raw, with no mapping. Query's success flag is not checked, so
            // the string is whatever Query leaves in its out parameter.
            Common.Visa.VisaMain.Query("FRAMETYPE?", out rt);
            return rt;
        }

        /// <summary>
        /// デュプレックスモード取得
        /// </summary>
        /// <returns></returns>
        public static string GetDublexMode()
        {
            string rt = "", strResult = "";
            Common.Visa.VisaMain.Query("DUPLEXMODE?", out rt);

            // Every reply, known or not, maps to "Half Duplex".
            switch (rt)
            {
                case "HALF":
                    strResult = "Half Duplex";
                    break;
                default:
                    strResult = "Half Duplex";
                    break;
            }
            return strResult;

        }

        /// <summary>
        /// チャネルバンド幅設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetChannelBandwidth(PanelCatM p)
        {
            bool rt = true;
            String strSetting = "";
            switch (ExSpecificAnalysisControl.SelectedName(p.SegBand.ChannelBandwidth))
            {
                case "1.4MHz":
                    strSetting = "1.4MHZ";
                    break;
                case "3MHz":
                    strSetting = "3MHZ";
                    break;
                case "5MHz":
                    strSetting = "5MHZ";
                    break;
                case "10MHz":
                    strSetting = "10MHZ";
                    break;
                case "15MHz":
                    strSetting = "15MHZ";
                    break;
                case "20MHz":
                    strSetting = "20MHZ";
                    break;
                default:
                    strSetting = "5MHZ";
                    break;
            }

            // This writes the same token as ApplySettings but updates only ChannelBandwidthState.
            // The GetDataOf* methods use the label to size their WAVEFMEAS? requests.
            rt = Common.Visa.VisaMain.Write("BANDWIDTH " + strSetting);
            p.SegBand.ChannelBandwidthState = rt;
            return rt;
        }

        /// <summary>
        /// チャネルバンド幅取得
        /// </summary>
        /// <returns></returns>
        public static string GetChannelBandwidth()
        {
            string rt = "", readval = "";
            Common.Visa.VisaMain.Query("BANDWIDTH?", out rt);

            // This is the inverse of the label-to-token table. An unknown or empty reply becomes
            // "5MHz", the same default the graph methods use.
            switch (rt)
            {
                case "1.4MHZ":
                    readval = "1.4MHz";
                    break;
                case "3MHZ":
                    readval = "3MHz";
                    break;
                case "5MHZ":
                    readval = "5MHz";
                    break;
                case "10MHZ":
                    readval = "10MHz";
                    break;
                case "15MHZ":
                    readval = "15MHz";
                    break;
                case "20MHZ":
                    readval = "20MHz";
                    break;
                default:
                    readval = "5MHz";
                    break;
            }
            return readval;
        }

        /// <summary>
        /// オペレーション帯域番号設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetOpeBand(PanelCatM p)
        {
            bool rt = true;

            // This is the single-field version of the BAND step in ApplySettings, and it updates
            // only OperationBandState.
            rt = Common.Visa.VisaMain.Write("BAND " + p.SegBand.OperationBand.ToString());
            p.SegBand.OperationBandState = rt;
            return rt;
        }

        /// <summary>
        /// オペレーション帯域番号取得
        /// </summary>
        /// <returns></returns>
        public static string GetOpeBand()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("BAND?", out rt);

            return rt;
        }

        /// <summary>
        /// アップリンクチャネル番号設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetUlChannel(PanelCatM p)
        {
            bool rt = true;
            // This is the single-field version of the ULCHAN step. Only UlChannelState is updated.
            rt = Common.Visa.VisaMain.Write("ULCHAN " + p.SegUplinkFreqLevel.UlChannel.ToString());
            p.SegUplinkFreqLevel.UlChannelState = rt;
            return rt;
        }

        /// <summary>
        /// アップリンクチャネル番号取得
        /// </summary>
        /// <returns></returns>
        public static string GetUlChannel()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("ULCHAN?", out rt);

            return rt;
        }

        /// <summary>
        /// アップリンク周波数設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetUlFrequency(PanelCatM p)
        {
            bool rt = true;
            // This uses the same ×1,000,000 scaling as ApplySettings, so 1920 is sent as
            // 1920000000.
            rt = Common.Visa.VisaMain.Write("ULFREQ " + (p.SegUplinkFreqLevel.UlFrequency * 1000000).ToString());
            p.SegUplinkFreqLevel.UlFrequencyState = rt;

            return rt;
        }

        /// <summary>
        /// アップリンク周波数取得
        /// </summary>
        /// <returns></returns>
        public static string GetUlFrequency()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("ULFREQ?", out rt);

            return rt;
        }

        /// <summary>
        /// アップリンク信号レベル取得
        /// </summary>
        /// <returns></returns>
        public static string GetUlLevel()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("ILVL?", out rt);

            return rt;
        }

        /// <summary>
        /// ダウンリンクチャネル番号設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetDlChannel(PanelCatM p)
        {
            bool rt = true;
            // This is the single-field version of the DLCHAN step. Only DlChannelState is updated.
            rt = Common.Visa.VisaMain.Write("DLCHAN " + p.SegDownlinkFreqLevel.DlChannel.ToString());
            p.SegDownlinkFreqLevel.DlChannelState = rt;

            return rt;
        }

        /// <summary>
        /// ダウンリンクチャネル番号取得
        /// </summary>
        /// <returns></returns>
        public static string GetDlChannel()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("DLCHAN?", out rt);

            return rt;
        }

        /// <summary>
        /// ダウンリンク周波数設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetDlFrequency(PanelCatM p)
        {
            bool rt = true;
            // The downlink frequency is scaled ×1,000,000, like the uplink. GetDlFrequency returns
            // the reply without scaling it back.
            rt = Common.Visa.VisaMain.Write("DLFREQ " + (p.SegDownlinkFreqLevel.DlFrequency * 1000000).ToString());
            p.SegDownlinkFreqLevel.DlFrequencyState = rt;

            return rt;
        }

        /// <summary>
        /// ダウンリンク周波数取得
        /// </summary>
        /// <returns></returns>
        public static string GetDlFrequency()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("DLFREQ?", out rt);

            return rt;
        }

        /// <summary>
        /// ダウンリンク信号レベル設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetDlLevel(PanelCatM p)
        {
            bool rt = true;
            // The OLVL value is sent with ToString. In ApplySettings it is written after the
            // frequency and input level steps.
            rt = Common.Visa.VisaMain.Write("OLVL " + p.SegDownlinkFreqLevel.DlLevel.ToString());
            p.SegDownlinkFreqLevel.DlLevelState = rt;

            return rt;
        }

        /// <summary>
        /// ダウンリンク信号レベル取得
        /// </summary>
        /// <returns></returns>
        public static string GetDlLevel()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("OLVL?", out rt);

            return rt;
        }

        /// <summary>
        /// ダウンリンクNB-IoT用信号レベル設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetDlLevelNB(PanelCatM p)
        {
            bool rt = true;
            // OLVL_NB is sent only by this setter; ApplySettings does not write it. It updates
            // DlLevelNBState.
            rt = Common.Visa.VisaMain.Write("OLVL_NB " + p.SegDownlinkFreqLevel.DlLevelNB.ToString());
            p.SegDownlinkFreqLevel.DlLevelNBState = rt;

            return rt;
        }

        /// <summary>
        /// ダウンリンクNB-IoT用信号レベル取得
        /// </summary>
        /// <returns></returns>
        public static string GetDlLevelNB()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("OLVL_NB?", out rt);

            return rt;
        }

        /// <summary>
        /// ダウンリンクOutput設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetDlOutput(PanelCatM p)
        {
            bool rt = true;
            // DlOutput is concatenated as it stands, and GetDlOutput reads the reply back as On
            // only when it is exactly "ON".
            rt = Common.Visa.VisaMain.Write("LVL " + p.SegDownlinkFreqLevel.DlOutput);
            p.SegDownlinkFreqLevel.DlOutputState = rt;
            return rt;
        }

        /// <summary>
        /// ダウンリンクOutput取得
        /// </summary>
        /// <returns></returns>
        public static OnOffSelector GetDlOutput()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("LVL?", out rt);
            // Only the exact reply "ON" gives On. "OFF", an empty string or any other text gives
            // Off.
            if (rt == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;

        }

        /// <summary>
        /// ダウンリンクModulation設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetDlModulation(PanelCatM p)
        {
            bool rt = true;
            rt = Common.Visa.VisaMain.Write("MOD " + p.SegDownlinkFreqLevel.DlModulation);
            p.SegDownlinkFreqLevel.DlModulationState = rt;

            return rt;
        }

        /// <summary>
        /// ダウンリンクModulation取得
        /// </summary>
        /// <returns></returns>
        public static OnOffSelector GetDlModulation()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("MOD?", out rt);

            // The modulation reply uses the same exact-"ON" test as the output reply.
            if (rt == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;

        }

        /// <summary>
        /// チャネルコーディング取得
        /// </summary>
        /// <returns></returns>
        public static string GetChannelCoding()
        {
            string rt = "";
            Common.Visa.VisaMain.Query("CHCODING?", out rt);
            return rt;
        }

        /// <summary>
        /// RMC構成取得
        /// </summary>
        /// <returns></returns>
        public static string GetRmcConfig()
        {
            string rt = "";
            Common.Visa.VisaMain.Query("CHCONFIG?", out rt);
            return rt;
        }

        /// <summary>
        /// グループホッピング取得
        /// </summary>
        /// <returns></returns>
        public static OnOffSelector GetGroupHopping()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("GROUPHOP?", out rt);
            // Group hopping uses the same exact-"ON" rule, so a lower-case "on" would read as Off.
            if (rt == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;
        }

        /// <summary>
        /// nRB-CQI取得
        /// </summary>
        /// <returns></returns>
        public static string GetnRBCQI()
        {
            string rt = "";
            Common.Visa.VisaMain.Query("NRBCQI?", out rt);
            return rt;
        }

        /// <summary>
        /// 追加スペクトラムエミッション取得
        /// </summary>
        /// <returns></returns>
        public static string GetadditionalSpectrumEmission()
        {
            string rt = "";
            Common.Visa.VisaMain.Query("SIB2_NS?", out rt);
            return rt;
        }

        /// <summary>
        /// ナローバンドインデックス取得
        /// </summary>
        /// <returns></returns>
        public static string GetNarrowbandIndex()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("ULRMC_NARROW?", out rt);

            return rt;
        }

        /// <summary>
        /// RBの数取得
        /// </summary>
        /// <returns></returns>
        public static string GetNoOfRB()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("ULRMC_RB?", out rt);

            return rt;
        }

        /// <summary>
        /// RBの数設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetNoOfRB(PanelCatM p)
        {
            bool rt = true;
            rt = Common.Visa.VisaMain.Write("ULRMC_RB " + p.SegUlRmc.NoOfRB.ToString());
            p.SegUlRmc.NoOfRBState = rt;

            return rt;
        }

        /// <summary>
        /// リソースブロックスタート取得
        /// </summary>
        /// <returns></returns>
        public static string GetStartingRB()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("ULRB_START?", out rt);

            return rt;
        }

        /// <summary>
        /// リソースブロックスタート設定
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool SetStartingRB(PanelCatM p)
        {
            bool rt = true;
            rt = Common.Visa.VisaMain.Write("ULRB_START " + p.SegUlRmc.StartingRB.ToString());
            p.SegUlRmc.StartingRBState = rt;

            return rt;
        }

        /// <summary>
        /// UL RMC変調方式取得
        /// </summary>
        /// <returns></returns>
        public static string GetModulation()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("ULRMC_MOD?", out rt);

            return rt;
        }

        /// <summary>
        /// 周波数ホッピング取得
        /// </summary>
        /// <returns></returns>
        public static OnOffSelector GetFreqHopping()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("FREQHOP?", out rt);

            // The frequency hopping reply is read with the same exact-"ON" rule as the other
            // on/off settings.
            if (rt == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;

        }

        /// <summary>
        /// セルid取得
        /// </summary>
        /// <returns></returns>
        public static string GetNCellId()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("CELLID?", out rt);

            return rt;
        }

        /// <summary>
        /// DeltaSs取得
        /// </summary>
        /// <returns></returns>
        public static string GetDeltaSs()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("DELTASS?", out rt);

            return rt;
        }

        /// <summary>
        /// リソース割り当て検出取得
        /// </summary>
        /// <returns></returns>
        public static OnOffSelector GetRbSearch()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("RBSEARCH?", out rt);

            // The RB search reply is read with the same exact-"ON" rule.
            if (rt == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;

        }

        /// <summary>
        /// サイクリックシフト取得
        /// </summary>
        /// <returns></returns>
        public static string GetCyclicShift()
        {
            string rt = "", readval="";

            Common.Visa.VisaMain.Query("CSHIFT?", out rt);

            // ON becomes "On", OFF becomes "Off" and AUTO stays "AUTO". Any other reply becomes
            // "On".
            switch (rt)
            {
                case "ON":
                    readval = "On";
                    break;
                case "OFF":
                    readval = "Off";
                    break;
                case "AUTO":
                    readval = "AUTO";
                    break;
                default:
                    readval = "On";
                    break;
            }

            return readval;
        }

        /// <summary>
        /// Ibem Carrier Leak取得
        /// </summary>
        /// <returns></returns>
        public static string GetCarrierLeakFreq()
        {
            string rt = "", readval = "";

            Common.Visa.VisaMain.Query("IBEM_CLFR?", out rt);

            // CFR and NBC become the panel labels. Any other reply returns the token "CFR", not a
            // label.
            switch (rt)
            {
                case "CFR":
                    readval = "at Carrier Frequency";
                    break;
                case "NBC":
                    readval = "at Narrow Band Center";
                    break;
                default:
                    readval = "CFR";
                    break;
            }

            return readval;
        }

        /// <summary>
        /// トリガーソース取得
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerSource()
        {
            string rt = "", readval = "";

            Common.Visa.VisaMain.Query("TRGSRC?", out rt);

            // This is the inverse of the trigger source mapping in ApplySettings. An unknown reply
            // becomes "Rise Config".
            switch (rt)
            {
                case "RISE_CONFIG":
                    readval = "Rise Config";
                    break;
                case "FRAME":
                    readval = "Frame";
                    break;
                default:
                    readval = "Rise Config";
                    break;
            }

            return readval;
        }

        /// <summary>
        /// トリガーレベル取得
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerLevel()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("TRGLVL?", out rt);

            return rt;
        }

        /// <summary>
        /// トリガー遅延取得
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerDelay()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("TRGDLY?", out rt);

            return rt;
        }

        /// <summary>
        /// トリガータイムアウト
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerTimeout()
        {
            string rt = "";

            Common.Visa.VisaMain.Query("TRGTOUT?", out rt);

            return rt;
        }

        /// <summary>
        /// MeasureSetting取得
        /// </summary>
        /// <param name="MeasEnable"></param>
        /// <param name="AvgCount"></param>
        public static void GetMeasPwrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            // ReadMeasuretSettings parses the reply into a MeasureSettings value. Only its OnOff
            // and Count members are copied out; the MOD, ACLR, OBW and SEM readers below work the
            // same way.
            Common.Visa.MeasureSettings rt = Common.Visa.VisaMain.ReadMeasuretSettings("PWR_SET?");

            MeasEnable = rt.OnOff;
            AvgCount = rt.Count;
        }

        /// <summary>
        /// Modulation Analysis 測定設定取得
        /// </summary>
        /// <param name="MeasEnable"></param>
        /// <param name="AvgCount"></param>
        public static void GetMeasModInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            Common.Visa.MeasureSettings rt = Common.Visa.VisaMain.ReadMeasuretSettings("MOD_SET?");

            MeasEnable = rt.OnOff;
            AvgCount = rt.Count;
        }

        /// <summary>
        /// ACLR測定設定取得
        /// </summary>
        /// <param name="MeasEnable"></param>
        /// <param name="AvgCount"></param>
        public static void GetMeasAclrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            Common.Visa.MeasureSettings rt = Common.Visa.VisaMain.ReadMeasuretSettings("ACLR_SET?");

            MeasEnable = rt.OnOff;
            AvgCount = rt.Count;
        }

        /// <summary>
        /// Occupied Bandwidth測定設定取得
        /// </summary>
        /// <param name="MeasEnable"></param>
        /// <param name="AvgCount"></param>
        public static void GetMeasObwInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            Common.Visa.MeasureSettings rt = Common.Visa.VisaMain.ReadMeasuretSettings("OBW_SET?");

            MeasEnable = rt.OnOff;
            AvgCount = rt.Count;
        }

        /// <summary>
        /// Spectrum Emission Mask測定設定取得
        /// </summary>
        /// <param name="MeasEnable"></param>
        /// <param name="AvgCount"></param>
        public static void GetMeasSemInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            Common.Visa.MeasureSettings rt = Common.Visa.VisaMain.ReadMeasuretSettings("SEM_SET?");

            MeasEnable = rt.OnOff;
            AvgCount = rt.Count;
        }


        /// <summary>
        /// ESRレジスタ取得
        /// </summary>
        public static void GetStatusESR()
        {
            string rt = "";

            // Under IEEE 488.2, reading *ESR? returns the Standard Event Status Register and
            // clears it. The reply is discarded here, so the only visible effect is that clear.
            Common.Visa.VisaMain.Query("*ESR?", out rt);
        }

        /// <summary>
        /// 言語設定(日本語/英語)
        /// </summary>
        /// <param name="lang"></param>
        public static void SetLang(string lang)
        {
            // The language token is appended unchecked, and the Write result is discarded.
            Common.Visa.VisaMain.Write("SYST:LANG " + lang);
        }

        /// <summary>
        /// モデルナンバー取得
        /// </summary>
        /// <returns></returns>
        public static string GetModelNumber()
        {
            // This delegates to VisaMain. ApplySettings chooses its port-routing branch by
            // comparing the panel's MODEL_NUMBER with MU887000A, MU887001A and MU887002A.
            return Common.Visa.VisaMain.GetModelNumber();
        }
    }
}
