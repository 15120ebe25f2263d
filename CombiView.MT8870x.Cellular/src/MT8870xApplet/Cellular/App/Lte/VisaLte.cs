/*
 * Fetches LTE measurement traces from an instrument and turns them into WPF Point lists for
 * graphs. Each getter maps one or two bandwidth strings to a point count and builds a "WAVEFMEAS?"
 * command from a trace index, that count and an optional suffix. It then reads a double array
 * sized by that count times VisaMain.ONE_DATA_SIZEMAX and converts it, usually through
 * VisaMain.RemoveNonMeasureData. InitialApplication calls VisaMain.Connect and then the cellular
 * setup. The getters hold no state and work through the same static VisaMain; the only field is
 * the static TDD flag.
 */
using System;
using System.Collections.Generic; // for List
using System.Windows;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    internal partial class VisaLte
    {
        #region Private Member

        /// <summary>
        /// Static backing field for IsTdd, so one value is shared by all callers of VisaLte; as a
        /// Boolean field it reads false until something assigns it.
        /// </summary>
        private static Boolean _IsTdd;

        #endregion

        #region Public Property

        /// <summary>
        /// [Changed] V1.1
        /// </summary>
        public static Boolean IsTdd
        {
            // The property has only a getter, so callers can read the flag but cannot change it
            // through IsTdd.
            get { return _IsTdd; }
        }

        #endregion

        #region Initialize

        /// <summary>
        /// [Chaned] V1.1
        /// 
        /// Initial Setup
        /// </summary>
        /// <returns></returns>
        public static Boolean InitialApplication(String rsname, String app, String std)
        {
            // The initial true is always overwritten by Connect's result. If the connect fails,
            // the method returns false without calling InitApplication_Cellular; otherwise it
            // returns that call's result. rsname goes only to Connect, and app and std go
            // unchanged to the cellular setup.
            Boolean b = true;
            b = VisaMain.Connect(rsname);
            if (b)
            {
                b = VisaMain.InitApplication_Cellular(app, std);
            }
            return b;
        }

        /// <summary>
        /// Get input and output port.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        public static Boolean GetPort(out int input, out int output, out string output_str)
        {
            // Straight pass-through: the three out values and the Boolean result all come
            // unchanged from VisaMain.GetPort, with nothing stored here.
            return VisaMain.GetPort(out input, out output, out output_str);
        }
        #endregion

        #region GetData

        #region SEM Graph
        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for SEM graph of GraphSEM.
        /// </summary>
        /// <param name="ChBandWidth">Parameter for B205</param>
        /// <returns></returns>
        public static List<System.Windows.Point> GetDataOfSemGraph(String ChBandWidth)
        {
            List<Point> l_return = new List<Point>();

            return l_return;
        }

        /// <summary>
        /// V1.2
        /// Get data for SEM graph of GraphSEM.
        /// </summary>
        /// <param name="ChBandWidth">Parameter for B205</param>
        /// <returns></returns>
        public static List<System.Windows.Point> GetDataOfSemGraph_ContCC(String ChBandWidth, String ChBandWidth_SCC1, String CmdParam)
        {
            // Picks the point count from the PCC and SCC1 bandwidth pair, then asks trace 2 for
            // that many values with CmdParam appended. Unequal pairs are accepted in either order,
            // so ("10MHz", "5MHz") and ("5MHz", "10MHz") both give 8989.
            List<Point> l_return = new List<Point>();

            int len = 0;
            // Query number of data.
            if (ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "1.4MHz")
            {
                // Every branch names both strings exactly, so the conditions never overlap and
                // reordering the branches would not change which one matches.
                len = 2829;
            }
            else if (ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "3MHz")
            {
                len = 4589;
            }
            else if (ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "5MHz")
            {
                len = 6457;
            }
            else if (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "10MHz")
            {
                len = 11421;
            }
            else if (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "15MHz")
            {
                len = 16387;
            }
            else if (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "20MHz")
            {
                len = 21203;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "3MHz") ||
                     (ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 3749;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "5MHz") ||
                     (ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 4733;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "10MHz") ||
                     (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 7115;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "15MHz") ||
                      (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 9647;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 12031;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "5MHz") ||
                    (ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 5573;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "10MHz") ||
                    (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 7957;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "15MHz") ||
                     (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 10487;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 12871;
            }
            else if ((ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "10MHz") ||
                     (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "5MHz"))
            {
                len = 8989;
            }
            else if ((ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "15MHz") ||
                     (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "5MHz"))
            {
                len = 11373;
            }
            else if ((ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "5MHz"))
            {
                len = 13903;
            }
            else if ((ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "15MHz") ||
                     (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "10MHz"))
            {
                len = 13805;
            }
            else if ((ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "10MHz"))
            {
                len = 16337;
            }
            else if ((ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "15MHz"))
            {
                len = 18769;
            }
            else
            {
                // Any pair not listed, including unknown or null strings, reuses the 5MHz+5MHz
                // length of 6457, so an unsupported combination still sends a query instead of
                // failing here.
                len = 6457;
            }

            // Example: PCC "20MHz" with SCC1 "15MHz" gives len 18769, so the command is
            // "WAVEFMEAS? 2, 0, 18769" followed directly by CmdParam, and the read buffer is 18769
            // * ONE_DATA_SIZEMAX. CmdParam is joined with no separator, so any comma or space it
            // needs must already be in the caller's string.
            List<double> l_listQuery = VisaMain.QueryDoubleArray("WAVEFMEAS? 2, 0, " + len + CmdParam, len * VisaMain.ONE_DATA_SIZEMAX);

            // l_return is passed by ref, so the method returns whatever RemoveNonMeasureData
            // leaves in that variable, which need not be the list created at the top.
            VisaMain.RemoveNonMeasureData(l_listQuery, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for SEM graph of GraphGNB_PCC.
        /// </summary>
        /// <param name="ChBandWidth">Parameter for B205</param>
        /// <returns></returns>
        public static List<System.Windows.Point> GetDataOfSemGraph_PCC(String ChBandWidth, String CmdParam)
        {
            // Single-carrier version of the SEM query: one bandwidth alone sets the length, with
            // the same trace index 2 but shorter counts. For example, "10MHz" gives "WAVEFMEAS? 2,
            // 0, 6555" plus CmdParam.
            List<Point> l_return = new List<Point>();

            int len = 0;
            // Query number of data.
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    len = 1215;
                    break;
                case "3MHz":
                    len = 2475;
                    break;
                case "5MHz":
                    len = 4125;
                    break;
                case "10MHz":
                    len = 6555;
                    break;
                case "15MHz":
                    len = 9015;
                    break;
                case "20MHz":
                    len = 11475;
                    break;
                // An unknown bandwidth, or null (a switch on a null string goes to default), falls
                // back to the 5MHz length of 4125.
                default:
                    len = 4125;
                    break;
            }
            // Query data.
            List<double> l_listQuery = VisaMain.QueryDoubleArray("WAVEFMEAS? 2, 0, " + len + CmdParam, len * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQuery, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// Get data for SEM graph of GraphGNB_SCC1.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        public static List<System.Windows.Point> GetDataOfSemGraph_SCC1(String ChBandWidth, String CmdParam)
        {
            // Same length table and trace index as GetDataOfSemGraph_PCC, so for the same
            // ChBandWidth the two commands differ only in CmdParam. For example, "3MHz" gives
            // "WAVEFMEAS? 2, 0, 2475" followed by the suffix.
            List<Point> l_return = new List<Point>();

            int len = 0;
            // Query number of data.
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    len = 1215;
                    break;
                case "3MHz":
                    len = 2475;
                    break;
                case "5MHz":
                    len = 4125;
                    break;
                case "10MHz":
                    len = 6555;
                    break;
                case "15MHz":
                    len = 9015;
                    break;
                case "20MHz":
                    len = 11475;
                    break;
                // An unknown or null bandwidth gives 4125 points, the same fallback as the PCC
                // version.
                default:
                    len = 4125;
                    break;
            }
            // Query data.
            List<double> l_listQuery = VisaMain.QueryDoubleArray("WAVEFMEAS? 2, 0, " + len + CmdParam, len * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQuery, ref l_return);

            return l_return;
        }
        #endregion

        #region UL Tx Meas. Graph
        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for Constellation graph of GraphEvm.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfIQGraph(String ChBandWidth, int SymbolPosition)
        {
            // Constellation data comes from two separate queries, trace 3 for the X values and
            // trace 4 for the Y values, each asking for bw values at the same SymbolPosition. The
            // table runs from 72 for "1.4MHz" to 1200 for "20MHz", with 300 for anything else.
            List<Point> l_points = new List<Point>();
            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }

            // Query data
            List<double> l_listQueryI = VisaMain.QueryDoubleArray("WAVEFMEAS? 3, 0, " + bw + ", " + SymbolPosition, bw * VisaMain.ONE_DATA_SIZEMAX);
            // The two replies are combined only by index below, so the second query must return
            // its values in the same order and count as the first for the points to pair
            // correctly.
            List<double> l_listQueryQ = VisaMain.QueryDoubleArray("WAVEFMEAS? 4, 0, " + bw + ", " + SymbolPosition, bw * VisaMain.ONE_DATA_SIZEMAX);
            // Replaces the list created at the top with a fresh one; only this second instance is
            // returned.
            l_points = new List<Point>();
            // The loop bound is the X count. If the Y reply is shorter, l_listQueryQ[i] throws
            // ArgumentOutOfRangeException; if it is longer, the extra values are ignored. Unlike
            // the other getters, the raw values go into points without RemoveNonMeasureData.
            for (int i = 0; i < l_listQueryI.Count; i++)
            {
                // Example: "1.4MHz" at symbol 5 sends "WAVEFMEAS? 3, 0, 72, 5" and "WAVEFMEAS? 4,
                // 0, 72, 5", giving one point per returned X value.
                l_points.Add(new Point(l_listQueryI[i], l_listQueryQ[i]));
            }

            return l_points;
        }

        /// <summary>
        /// [Changed] V1.2
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <param name="CmdParam"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfIQGraph_SCC1(String ChBandWidth, int SymbolPosition, String CmdParam)
        {
            // Same table and trace pair as GetDataOfIQGraph, with CmdParam joined directly after
            // SymbolPosition. For example, "10MHz" at symbol 2 sends "WAVEFMEAS? 3, 0, 600, 2"
            // followed by the suffix.
            List<Point> l_points = new List<Point>();
            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }

            // Query data
            List<double> l_listQueryI = VisaMain.QueryDoubleArray("WAVEFMEAS? 3, 0, " + bw + ", " + SymbolPosition + CmdParam, bw * VisaMain.ONE_DATA_SIZEMAX);
            // The Y query carries the same suffix as the X query, so both replies come from the
            // same addressed data before being paired by index.
            List<double> l_listQueryQ = VisaMain.QueryDoubleArray("WAVEFMEAS? 4, 0, " + bw + ", " + SymbolPosition + CmdParam, bw * VisaMain.ONE_DATA_SIZEMAX);
            l_points = new List<Point>();
            // Same precondition as the PCC version: the Y list must hold at least as many values
            // as the X list, or the indexing throws.
            for (int i = 0; i < l_listQueryI.Count; i++)
            {
                // As in GetDataOfIQGraph, X is taken from the "WAVEFMEAS? 3" reply and Y from
                // "WAVEFMEAS? 4", so this graph's axes match the PCC constellation.
                l_points.Add(new Point(l_listQueryI[i], l_listQueryQ[i]));
            }

            return l_points;
        }

        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for EVM graph.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfGraphEvm(String ChBandWidth, int SymbolPosition)
        {
            // EVM uses trace index 5, with SymbolPosition sent as its own comma-separated argument
            // after the length. For example, "15MHz" at symbol 0 sends "WAVEFMEAS? 5, 0, 900, 0".
            List<Point> l_return = new List<Point>();
            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }

            // Query data
            List<double> l_listQueryEvm = VisaMain.QueryDoubleArray("WAVEFMEAS? 5, 0, " + bw + ", " + SymbolPosition, bw * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryEvm, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <param name="CmdParam"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfGraphEvm_SCC1(String ChBandWidth, int SymbolPosition, String CmdParam)
        {
            // SCC1 form of the EVM query: same table and trace 5, with CmdParam joined right after
            // SymbolPosition. For example, "5MHz" at symbol 3 sends "WAVEFMEAS? 5, 0, 300, 3" plus
            // the suffix.
            List<Point> l_return = new List<Point>();
            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }

            // Query data
            List<double> l_listQueryEvm = VisaMain.QueryDoubleArray("WAVEFMEAS? 5, 0, " + bw + ", " + SymbolPosition + CmdParam, bw * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryEvm, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for Phase Error graph.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfPhaseErrorGraph(String ChBandWidth, int SymbolPosition)
        {
            // Phase error uses trace index 7 with the same bandwidth table as EVM. For example,
            // "20MHz" at symbol 1 sends "WAVEFMEAS? 7, 0, 1200, 1", reading up to 1200 *
            // ONE_DATA_SIZEMAX.
            List<Point> l_return = new List<Point>();

            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }
            // Query data
            List<double> l_listQueryPhase = VisaMain.QueryDoubleArray("WAVEFMEAS? 7, 0, " + bw + ", " + SymbolPosition, bw * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryPhase, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <param name="CmdParam"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfPhaseErrorGraph_SCC1(String ChBandWidth, int SymbolPosition, String CmdParam)
        {
            // SCC1 form of the phase-error query: trace 7, same table, and CmdParam appended after
            // SymbolPosition with no separator.
            List<Point> l_return = new List<Point>();

            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }
            // Query data
            List<double> l_listQueryPhase = VisaMain.QueryDoubleArray("WAVEFMEAS? 7, 0, " + bw + ", " + SymbolPosition + CmdParam, bw * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryPhase, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for Magnitude Error graph.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfMagnitudeErroGraph(String ChBandWidth, int SymbolPosition)
        {
            // Magnitude error uses trace index 9 with the same table. An unrecognised bandwidth
            // still sends a request for 300 values, for example "WAVEFMEAS? 9, 0, 300, 4" at
            // symbol 4.
            List<Point> l_return = new List<Point>();

            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }
            // Query data
            List<double> l_listQueryMagnitude = VisaMain.QueryDoubleArray("WAVEFMEAS? 9, 0, " + bw + ", " + SymbolPosition, bw * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryMagnitude, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="SymbolPosition"></param>
        /// <param name="CmdParam"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfMagnitudeErroGraph_SCC1(String ChBandWidth, int SymbolPosition, String CmdParam)
        {
            // SCC1 form of the magnitude-error query: trace 9, same table, and CmdParam joined
            // after SymbolPosition.
            List<Point> l_return = new List<Point>();

            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 72;
                    break;
                case "3MHz":
                    bw = 180;
                    break;
                case "5MHz":
                    bw = 300;
                    break;
                case "10MHz":
                    bw = 600;
                    break;
                case "15MHz":
                    bw = 900;
                    break;
                case "20MHz":
                    bw = 1200;
                    break;
                default:
                    bw = 300;
                    break;
            }
            // Query data
            List<double> l_listQueryMagnitude = VisaMain.QueryDoubleArray("WAVEFMEAS? 9, 0, " + bw + ", " + SymbolPosition + CmdParam, bw * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryMagnitude, ref l_return);

            return l_return;
        }
        #endregion

        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for In-band Emissions graph of GraphEmission.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="GraphType"></param>
        /// <param name="Unit"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfBandEmissionsGraph(String ChBandWidth, String GraphType, String Unit)
        {
            // In-band emissions uses a shorter length table ("1.4MHz" gives 6 up to "20MHz" giving
            // 100, default 25). The trace index is chosen from GraphType and Unit instead of being
            // fixed, and no symbol position is sent.
            List<Point> l_return = new List<Point>();

            // Query Length.
            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 6;
                    break;
                case "3MHz":
                    bw = 15;
                    break;
                case "5MHz":
                    bw = 25;
                    break;
                case "10MHz":
                    bw = 50;
                    break;
                case "15MHz":
                    bw = 75;
                    break;
                case "20MHz":
                    bw = 100;
                    break;
                default:
                    bw = 25;
                    break;
            }


            // Query mode
            int number = 0;
            // Only these four exact combinations are recognised. Anything else, such as "avg" in
            // lower case or a null argument, leaves number at 0, and the command goes out as
            // "WAVEFMEAS? 0, 0, <len>".
            if (GraphType == "AVG" && Unit == "dB") { number = 11; }        // AVG dB
            else if (GraphType == "MAX" && Unit == "dB") { number = 12; }   // MAX dB
            else if (GraphType == "AVG" && Unit == "dBc") { number = 13; }  // AVG dBc
            else if (GraphType == "MAX" && Unit == "dBc") { number = 14; }  // MAX dBc

            // Query data
            List<double> l_listQueryobw = VisaMain.QueryDoubleArray("WAVEFMEAS? " + number + ", 0, " + bw, bw * VisaMain.ONE_DATA_SIZEMAX);
            // Example: GraphType "MAX", Unit "dBc" and "20MHz" send "WAVEFMEAS? 14, 0, 100" with a
            // buffer of 100 * ONE_DATA_SIZEMAX, and the reply is then converted to points.
            VisaMain.RemoveNonMeasureData(l_listQueryobw, ref l_return);
            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="GraphType"></param>
        /// <param name="Unit"></param>
        /// <param name="CmdParam"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfBandEmissionsGraph_SCC1(String ChBandWidth, String GraphType, String Unit, String CmdParam)
        {
            // SCC1 form of the emissions query: same table and mode choice, with CmdParam joined
            // right after the length. For example, "AVG", "dB" at "5MHz" sends "WAVEFMEAS? 11, 0,
            // 25" plus the suffix.
            List<Point> l_return = new List<Point>();

            // Query Length.
            int bw = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    bw = 6;
                    break;
                case "3MHz":
                    bw = 15;
                    break;
                case "5MHz":
                    bw = 25;
                    break;
                case "10MHz":
                    bw = 50;
                    break;
                case "15MHz":
                    bw = 75;
                    break;
                case "20MHz":
                    bw = 100;
                    break;
                default:
                    bw = 25;
                    break;
            }


            // Query mode
            int number = 0;
            // As in the PCC version, an unmatched GraphType and Unit pair leaves number at 0, so
            // the trace index sent is 0.
            if (GraphType == "AVG" && Unit == "dB") { number = 11; }        // AVG dB
            else if (GraphType == "MAX" && Unit == "dB") { number = 12; }   // MAX dB
            else if (GraphType == "AVG" && Unit == "dBc") { number = 13; }  // AVG dBc
            else if (GraphType == "MAX" && Unit == "dBc") { number = 14; }  // MAX dBc

            // Query data
            List<double> l_listQueryobw = VisaMain.QueryDoubleArray("WAVEFMEAS? " + number + ", 0, " + bw + CmdParam, bw * VisaMain.ONE_DATA_SIZEMAX);
            VisaMain.RemoveNonMeasureData(l_listQueryobw, ref l_return);
            return l_return;
        }
        #region OBW Power Graph
        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for OBW graph of GraphObw.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfObwGraphX(String ChBandWidth)
        {
            List<Point> l_return = new List<Point>();

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="CmdParam"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfObwGraph_ContCC(String ChBandWidth, String ChBandWidth_SCC1, String CmdParam)
        {
            // OBW for a bandwidth pair uses trace index 1, with the length chosen from both
            // bandwidths in either order. Several pairs share a length: 5+15 and 10+10 both give
            // 8267, and 5+20 and 10+15 both give 10325. The count alone therefore does not
            // identify the pair.
            List<Point> l_return = new List<Point>();

            int len = 0;
            // Query number of data.
            if (ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "1.4MHz")
            {
                len = 1169;
            }
            else if (ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "3MHz")
            {
                len = 2485;
            }
            else if (ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "5MHz")
            {
                len = 4137;
            }
            else if (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "10MHz")
            {
                len = 8267;
            }
            else if (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "15MHz")
            {
                len = 12397;
            }
            else if (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "20MHz")
            {
                len = 16527;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "3MHz") ||
                     (ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 1827;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "5MHz") ||
                     (ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 2653;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "10MHz") ||
                     (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 4711;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "15MHz") ||
                      (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 6783;
            }
            else if ((ChBandWidth == "1.4MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "1.4MHz"))
            {
                len = 8841;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "5MHz") ||
                    (ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 3311;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "10MHz") ||
                    (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 5369;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "15MHz") ||
                     (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 7441;
            }
            else if ((ChBandWidth == "3MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "3MHz"))
            {
                len = 9499;
            }
            else if ((ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "10MHz") ||
                     (ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "5MHz"))
            {
                len = 6195;
            }
            else if ((ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "15MHz") ||
                     (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "5MHz"))
            {
                len = 8267;
            }
            else if ((ChBandWidth == "5MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "5MHz"))
            {
                len = 10325;
            }
            else if ((ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "15MHz") ||
                     (ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "10MHz"))
            {
                len = 10325;
            }
            else if ((ChBandWidth == "10MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "10MHz"))
            {
                len = 12397;
            }
            else if ((ChBandWidth == "15MHz" && ChBandWidth_SCC1 == "20MHz") ||
                     (ChBandWidth == "20MHz" && ChBandWidth_SCC1 == "15MHz"))
            {
                len = 14455;
            }
            else
            {
                // Unlisted pairs fall back to 4137, the 5MHz+5MHz length.
                len = 4137;
            }

            // Query data
            List<double> l_listQuery = VisaMain.QueryDoubleArray("WAVEFMEAS? 1, 0, " + len + CmdParam, len * VisaMain.ONE_DATA_SIZEMAX);
            // Example: "1.4MHz" with "3MHz", in either order, gives len 1827, so the command is
            // "WAVEFMEAS? 1, 0, 1827" followed directly by CmdParam.
            VisaMain.RemoveNonMeasureData(l_listQuery, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for OBW graph of GraphGNB_PCC.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        /// <param name="CmdParam"></param>
        public static List<Point> GetDataOfObwGraph_PCC(String ChBandWidth, String CmdParam)
        {
            // Single-carrier OBW uses trace 1 with lengths from 595 for "1.4MHz" to 8267 for
            // "20MHz". For example, "15MHz" gives "WAVEFMEAS? 1, 0, 6195" plus CmdParam, and a
            // single "10MHz" carrier requests 4137, the same count as the 5MHz+5MHz pair.
            List<Point> l_return = new List<Point>();

            int len = 0;
            // Query number of data.
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    len = 595;
                    break;
                case "3MHz":
                    len = 1239;
                    break;
                case "5MHz":
                    len = 2065;
                    break;
                case "10MHz":
                    len = 4137;
                    break;
                case "15MHz":
                    len = 6195;
                    break;
                case "20MHz":
                    len = 8267;
                    break;
                // An unknown or null bandwidth falls back to 2065, the 5MHz length.
                default:
                    len = 2065;
                    break;
            }
            // Query data.
            List<double> l_listQuery = VisaMain.QueryDoubleArray("WAVEFMEAS? 1, 0, " + len + CmdParam, len * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQuery, ref l_return);

            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// Get data for OBW graph of GraphGNB_SCC1.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        /// <param name="CmdParam"></param>
        public static List<Point> GetDataOfObwGraph_SCC1(String ChBandWidth, String CmdParam)
        {
            // Same table and trace index as GetDataOfObwGraph_PCC, so only CmdParam separates the
            // two commands. For example, "3MHz" sends "WAVEFMEAS? 1, 0, 1239" plus the suffix.
            List<Point> l_return = new List<Point>();

            int len = 0;
            // Query number of data.
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    len = 595;
                    break;
                case "3MHz":
                    len = 1239;
                    break;
                case "5MHz":
                    len = 2065;
                    break;
                case "10MHz":
                    len = 4137;
                    break;
                case "15MHz":
                    len = 6195;
                    break;
                case "20MHz":
                    len = 8267;
                    break;
                default:
                    len = 2065;
                    break;
            }
            // Query data.
            List<double> l_listQuery = VisaMain.QueryDoubleArray("WAVEFMEAS? 1, 0, " + len + CmdParam, len * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQuery, ref l_return);

            return l_return;
        }
        #endregion
        #region Spectrum Flatness
        /// <summary>
        /// [Changed] V1.1
        /// 
        /// Get data for Spectrum Flatness graph.
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfGraphSpectrumFlatness(String ChBandWidth)
        {
            // Spectrum flatness uses trace index 16 with the same length table as the
            // constellation and EVM queries, and sends no symbol position. For example, "20MHz"
            // sends "WAVEFMEAS? 16, 0, 1200".
            List<Point> l_return = new List<Point>();

            // Query Length.
            int len = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    len = 72;
                    break;
                case "3MHz":
                    len = 180;
                    break;
                case "5MHz":
                    len = 300;
                    break;
                case "10MHz":
                    len = 600;
                    break;
                case "15MHz":
                    len = 900;
                    break;
                case "20MHz":
                    len = 1200;
                    break;
                // Any other bandwidth string, or null, requests 300 values.
                default:
                    len = 300;
                    break;
            }

            // Query data
            List<double> l_listQueryFrequency = VisaMain.QueryDoubleArray("WAVEFMEAS? 16, 0, " + len, len * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryFrequency, ref l_return);
            return l_return;
        }

        /// <summary>
        /// [Changed] V1.2
        /// </summary>
        /// <param name="ChBandWidth"></param>
        /// <param name="CmdParam"></param>
        /// <returns></returns>
        public static List<Point> GetDataOfGraphSpectrumFlatness_SCC1(String ChBandWidth, String CmdParam)
        {
            // SCC1 form of the flatness query: trace 16, same table, with CmdParam joined directly
            // after the length. For example, "1.4MHz" sends "WAVEFMEAS? 16, 0, 72" plus the
            // suffix.
            List<Point> l_return = new List<Point>();

            // Query Length.
            int len = 0;
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    len = 72;
                    break;
                case "3MHz":
                    len = 180;
                    break;
                case "5MHz":
                    len = 300;
                    break;
                case "10MHz":
                    len = 600;
                    break;
                case "15MHz":
                    len = 900;
                    break;
                case "20MHz":
                    len = 1200;
                    break;
                default:
                    len = 300;
                    break;
            }

            // Query data
            List<double> l_listQueryFrequency = VisaMain.QueryDoubleArray("WAVEFMEAS? 16, 0, " + len + CmdParam, len * VisaMain.ONE_DATA_SIZEMAX);

            // Cutoff IEEE488.2 command.
            VisaMain.RemoveNonMeasureData(l_listQueryFrequency, ref l_return);
            return l_return;
        }
        #endregion

        #endregion

    }
}
