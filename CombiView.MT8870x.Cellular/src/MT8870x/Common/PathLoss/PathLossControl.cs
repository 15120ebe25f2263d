/*
 * Reads and writes the instrument's external path loss tables over SCPI through VisaMain. The
 * constructor queries the firmware version to choose between legacy tables, whose entries hold
 * losses per port pair, and full tables with a loss per port. It also reads the model to set
 * either 4 or 12 ports. TableFormatIsLegacy exposes the table choice: GetLegacyEntry and the
 * pair-based TransferTable overloads use the VAL command, while GetEntry and the per-port
 * overloads use VAL:ALL. While VisaMain.IsDebugConnect is set, each call returns a fixed default
 * without querying. CommandStrings builds the command text, and 999.99 on the wire stands for a
 * loss that is not set, which is NaN here.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    ///  <summary>
    ///         Interface classe to the MT8870A and MT8872A Path Loss control SCPI
    ///  </summary>
    public class PathLossControl
    {
        #region Constant values
        /// <summary>
        /// Returned by NumberOfTables; GetEntry also uses it as the literal index 16 in its 12-port
        /// reply.
        /// </summary>
        private const int NumPathLossTables = 16;
        /// <summary>
        /// Instrument value for a loss that is not set. ParseLoss maps it to NaN when reading, and
        /// CommandStrings.ToWrite maps NaN back to it when writing, so an unset port survives a
        /// read and write round trip.
        /// </summary>
        internal const double NaNLoss = 999.99;
        #endregion

        #region Private member vars.

        /// <summary>
        /// Set once in the constructor: 12 ports for model MU887002A only, and 4 for any other
        /// model string.
        /// </summary>
        private eMaxPortNumber maxNumberOfPorts;
        /// <summary>
        /// Fixed at construction; nothing here reads the version again.
        /// </summary>
        private bool tableFormatIsLegacy;

        #endregion

        #region Constructors

        /// <summary>
        /// Talks to the instrument during construction. DetermineIfLegacyTables sends a version
        /// query, skipped under a debug connection, before the model is read, so the connection
        /// must be up before an instance is made.
        /// </summary>
        internal PathLossControl()
        {
            this.tableFormatIsLegacy = DetermineIfLegacyTables();
            string model = BaseAppletViewer.GetModel();
            // The match is exact and case-sensitive; any other model string, including null, gives
            // 4 ports.
            this.maxNumberOfPorts = model == "MU887002A" ? eMaxPortNumber.PortNumber12 : eMaxPortNumber.PortNumber4;
        }

        #endregion

        #region Public Properties
   
        public bool TableFormatIsLegacy { get { return this.tableFormatIsLegacy; } }

        public int NumberOfTables { get { return PathLossControl.NumPathLossTables; } }

        public eMaxPortNumber MaxNumberOfPorts { get { return this.maxNumberOfPorts; } }

        /// <summary>
        /// Table number on the instrument, counted from 1. The getter falls back to 1 when the
        /// reply is not an integer or is below 1, so a reply of "0" or "" gives 1. Under a debug
        /// connection it returns 1 without a query.
        /// </summary>
        public int SelectedTable
        {
            get
            {
                if( VisaMain.IsDebugConnect )
                    return 1;

                string str = PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_SETTING));
                int val = 1;

                if (!int.TryParse(str, out val))
                    val = 1;
                else if (val < 1 )
                    val = 1;
                 
                return val;
            }
            set
            {
                // For 3 this sends "CALC:EXTL:TABL:SETT 3". The value is not range-checked here,
                // and a false result from the write becomes an exception.
                bool success = PathlossWrite(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_SETTING, value.ToString()));
                if (!success)
                {
                    throw new Exception("SelectedTable set error. value=" + value.ToString());
                }
            }
        }

        public bool CorrectionIsApplied
        {
            get
            {
                if (VisaMain.IsDebugConnect)
                    return false;

                string str = PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_ROUT_EXTL_TABL_SWITCH));

                // Only the exact reply OFF reads as false; any other text, an empty reply
                // included, counts as applied.
                if (!str.Equals(CommandStrings.OFF))
                    return true;
                else
                    return false;
            }
            set
            {
                string val = CommandStrings.OFF;
                // true writes ON and false writes OFF; a failed write throws rather than returning
                // false.
                if (value.Equals(true))
                    val = CommandStrings.ON;

                bool success = PathlossWrite(CommandStrings.ToWrite(CommandStrings.CMD_ROUT_EXTL_TABL_SWITCH, val));
                if (!success)
                {
                    throw new Exception("CorrectionIsApplied set error. value=" + value.ToString());
                }  
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Entry count of the given table, passed as the query argument, e.g. "CALC:EXTL:TABL:COUN?
        /// 2". A reply that is not an integer or is negative gives 0, and a debug connection gives
        /// 0 without a query. TryParse always overwrites the initial 1.
        /// </summary>
        public int GetNumberOfEntries(int tableIndex)
        {
            if (VisaMain.IsDebugConnect)
                return 0;

            string str = PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_COUNT, tableIndex.ToString()));
            int val = 1;

            if (!int.TryParse(str, out val))
                val = 0;
            else if (val < 0)
                val = 0;

            return val;

        }
        

        /// <summary>
        /// Reads one loss field of a reply; the instrument's 999.99 marks a port with no loss set
        /// and gives NaN.
        /// </summary>
        private static double ParseLoss(string field)
        {
            double loss = double.Parse(field, CultureInfo.InvariantCulture);
            // The exact comparison holds because the reply text and the constant parse to the same
            // double; a reply such as 999.990 also matches. double.Parse with the invariant
            // culture throws on a field that is not a number, so a malformed reply surfaces as an
            // exception from GetEntry or GetLegacyEntry.
            return loss != NaNLoss ? loss : double.NaN;
        }

        /// <summary>
        /// Reads one entry of the selected full-format table. entryNumber is zero-based and is sent
        /// plus one, so 0 asks for entry 1. The reply is the frequency in Hz followed by two loss
        /// fields per port, and the field count picks the layout: 9 for 4 ports, 25 for 12. Any
        /// other count gives an empty PathLossTableItem rather than an error. This method goes to
        /// VisaMain.Query directly, not through PathlossQuery.
        /// </summary>
        public PathLossTableItem GetEntry(int entryNumber)
        {
            if (VisaMain.IsDebugConnect)
                return new PathLossTableItem();


            string str = VisaMain.Query(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_VALUE_ALL, (entryNumber + 1).ToString()));
            string[] vals = str.Split(new char[] { ',' });

            if (vals.Length == 9)      // 4 ports
            {
                // Within each port's pair the reply puts the out loss first, the same order
                // TransferTable writes. The pair is therefore passed swapped: vals[2] then vals[1]
                // for port 1, and vals[4] then vals[3] for port 2. The frequency is converted from
                // Hz to MHz.
                return new PathLossTableItem(
                                                PathLossTableItem.FrequencyHzToMHz(double.Parse(vals[0], CultureInfo.InvariantCulture)),
                                                ParseLoss(vals[2]),
                                                ParseLoss(vals[1]),
                                                ParseLoss(vals[4]),
                                                ParseLoss(vals[3]),
                                                ParseLoss(vals[6]),
                                                ParseLoss(vals[5]),
                                                ParseLoss(vals[8]),
                                                ParseLoss(vals[7])
                                            );
            }
            else if( vals.Length == (12*2 + 1) )   // 12 ports (MU887002A)
            { 
                // Same swapped pairing over 12 ports. NumPathLossTables is 16, so that argument
                // reads vals[16], which pairs with vals[15] for port 8.
                return new PathLossTableItem(
                                                PathLossTableItem.FrequencyHzToMHz(double.Parse(vals[0], CultureInfo.InvariantCulture)),
                                                ParseLoss(vals[2]),
                                                ParseLoss(vals[1]),
                                                ParseLoss(vals[4]),
                                                ParseLoss(vals[3]),
                                                ParseLoss(vals[6]),
                                                ParseLoss(vals[5]),
                                                ParseLoss(vals[8]),
                                                ParseLoss(vals[7]),
                                                ParseLoss(vals[10]),
                                                ParseLoss(vals[9]),
                                                ParseLoss(vals[12]),
                                                ParseLoss(vals[11]),
                                                ParseLoss(vals[14]),
                                                ParseLoss(vals[13]),
                                                ParseLoss(vals[PathLossControl.NumPathLossTables]),
                                                ParseLoss(vals[15]),
                                                ParseLoss(vals[18]),
                                                ParseLoss(vals[17]),
                                                ParseLoss(vals[20]),
                                                ParseLoss(vals[19]),
                                                ParseLoss(vals[22]),
                                                ParseLoss(vals[21]),
                                                ParseLoss(vals[24]),
                                                ParseLoss(vals[23])
                                            );

            }


            return new PathLossTableItem();
            
        }

        /// <summary>
        /// Legacy counterpart of GetEntry, using the VAL command, whose entries hold one in/out
        /// loss pair per port pair (ports 1-2, 3-4 and so on). A field count of 5 means the
        /// frequency plus two pairs, and 13 means the frequency plus six pairs. Each pair is
        /// swapped out-first as in GetEntry, and any other count gives an empty item.
        /// </summary>
        public PathLossTableItem GetLegacyEntry(int entryNumber)
        {
            if (VisaMain.IsDebugConnect)
                return new PathLossTableItem();

            string str = VisaMain.Query(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_VALUE, (entryNumber + 1).ToString()));
            string[] vals = str.Split(new char[] { ',' });

            if (vals.Length == 5)     //  4 ports + 1
            {
                return new PathLossTableItem(
                                                PathLossTableItem.FrequencyHzToMHz(double.Parse(vals[0], CultureInfo.InvariantCulture)),
                                                ParseLoss(vals[2]),
                                                ParseLoss(vals[1]),
                                                ParseLoss(vals[4]),
                                                ParseLoss(vals[3])
                                            );
            }
            else if (vals.Length == 13)    //  12 ports (MU887002A) + 1
            {
                return new PathLossTableItem(
                                                PathLossTableItem.FrequencyHzToMHz(double.Parse(vals[0], CultureInfo.InvariantCulture)),
                                                ParseLoss(vals[2]),
                                                ParseLoss(vals[1]),
                                                ParseLoss(vals[4]),
                                                ParseLoss(vals[3]),
                                                ParseLoss(vals[6]),
                                                ParseLoss(vals[5]),
                                                ParseLoss(vals[8]),
                                                ParseLoss(vals[7]),
                                                ParseLoss(vals[10]),
                                                ParseLoss(vals[9]),
                                                ParseLoss(vals[12]),
                                                ParseLoss(vals[11])
                                            );
            }


            return new PathLossTableItem();

        }

        /// <summary>
        /// Sends the delete command with no argument and no query mark. A failed write throws, and
        /// a debug connection does nothing.
        /// </summary>
        public void ClearAllTable()
        {
            if (VisaMain.IsDebugConnect)
                return;

            bool success = PathlossWrite(CommandStrings.CMD_CALC_EXTL_TABL_DELETE);
            if (!success)
            {
                throw new Exception("ClearAllTable error."); 
            }
            
        }



        /// <summary>
        /// Writes one full-format entry for 4 ports. The frequency is given in MHz and sent in Hz,
        /// and each port goes out as out loss then in loss. For port1InLoss 1.5 and port1OutLoss
        /// 2.0, the text after the frequency starts ",2,1.5". A NaN loss is sent as 999.99. The
        /// write's success is returned, not thrown, and a debug connection returns true.
        /// </summary>
        public bool TransferTable(double frequency, double port1InLoss, double port1OutLoss, double port2InLoss, double port2OutLoss, double port3InLoss, double port3OutLoss, double port4InLoss, double port4OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;

            BaseAppletViewer.GetModel();
            BaseAppletViewer.GetModel();

            return VisaMain.Write(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_VALUE_ALL, PathLossTableItem.FrequencyMHzToHz(frequency),
                                                port1OutLoss, port1InLoss,
                                                port2OutLoss, port2InLoss,
                                                port3OutLoss, port3InLoss,
                                                port4OutLoss, port4InLoss
                                                ));
        }

        /// <summary>
        /// 12-port form of the full-format write: 25 values go out, the frequency and then out and
        /// in loss for each port.
        /// </summary>
        public bool TransferTable(double frequency, double port1InLoss, double port1OutLoss, double port2InLoss, double port2OutLoss, double port3InLoss, double port3OutLoss, double port4InLoss, double port4OutLoss,
                                                    double port5InLoss, double port5OutLoss, double port6InLoss, double port6OutLoss, double port7InLoss, double port7OutLoss, double port8InLoss, double port8OutLoss,
                                                    double port9InLoss, double port9OutLoss, double port10InLoss, double port10OutLoss, double port11InLoss, double port11OutLoss, double port12InLoss, double port12OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;

            BaseAppletViewer.GetModel();
            BaseAppletViewer.GetModel();

            return VisaMain.Write(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_VALUE_ALL, PathLossTableItem.FrequencyMHzToHz(frequency),
                                                port1OutLoss, port1InLoss,
                                                port2OutLoss, port2InLoss,
                                                port3OutLoss, port3InLoss,
                                                port4OutLoss, port4InLoss,
                                                port5OutLoss, port5InLoss,
                                                port6OutLoss, port6InLoss,
                                                port7OutLoss, port7InLoss,
                                                port8OutLoss, port8InLoss,
                                                port9OutLoss, port9InLoss,
                                                port10OutLoss, port10InLoss,
                                                port11OutLoss, port11InLoss,
                                                port12OutLoss, port12InLoss));

        }


        /// <summary>
        /// Legacy write with losses per port pair, using VAL instead of VAL:ALL; each pair is sent
        /// out loss first, as in the full-format overloads.
        /// </summary>
        public bool TransferTable(double frequency, double port1Port2InLoss, double port1Port2OutLoss, double port3Port4InLoss, double port3Port4OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;

            return VisaMain.Write(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_VALUE, PathLossTableItem.FrequencyMHzToHz(frequency),
                                                    port1Port2OutLoss, port1Port2InLoss,
                                                    port3Port4OutLoss, port3Port4InLoss
                                                    ));
        }


        /// <summary>
        /// Legacy write for six port pairs, 13 values in all.
        /// </summary>
        public bool TransferTable(double frequency, double port1Port2InLoss, double port1Port2OutLoss, double port3Port4InLoss, double port3Port4OutLoss,
                                                    double port5Port6InLoss, double port5Port6OutLoss, double port7Port8InLoss, double port7Port8OutLoss,
                                                    double port9Port10InLoss, double port9Port10OutLoss, double port11Port12InLoss, double port11Port12OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;

            return VisaMain.Write(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_VALUE, PathLossTableItem.FrequencyMHzToHz(frequency),
                                                        port1Port2OutLoss, port1Port2InLoss,
                                                        port3Port4OutLoss, port3Port4InLoss,
                                                        port5Port6OutLoss, port5Port6InLoss,
                                                        port7Port8OutLoss, port7Port8InLoss,
                                                        port9Port10OutLoss, port9Port10InLoss,
                                                        port11Port12OutLoss, port11Port12InLoss
                                                        ));
        }


        #endregion

        #region Private methods

        
        /// <summary>
        /// This kludge to detemrine if older, 4 port tables 
        /// are used on the instruments that support 12.
        /// This was added because the MMU did not support the
        /// set of full 12 port methods on the MU8870/72A
        /// </summary>
        /// <returns></returns>
        private bool DetermineIfLegacyTables()
        {
            if (VisaMain.IsDebugConnect)
                return false;

            // Splits the version on points and expects at least a major and a minor part. A major
            // above 1, or a minor of 6 or more, means full tables: "2.0" and "1.6.3" give false,
            // and "1.5.2" gives true. A part that is not an integer makes int.Parse throw, and
            // that exception leaves the constructor.
            string str = PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_SYST_VERSION));
            string[] vers = str.Split(new char[]{'.'});
            
            if( int.Parse( vers[0] ) > 1 )
                return false;

            if( int.Parse( vers[1] ) >= 6 )
                return false;
           
            return true;
        }


        /// <summary>
        /// Runs the query while a new SCPI instance is in scope. The instance is disposed when the
        /// query returns or throws, and an exception from VisaMain.Query is not caught here.
        /// </summary>
        private string PathlossQuery(string cmd)
        {
            String result = "";
            using (SCPI scpi = new SCPI())
            {
                result = VisaMain.Query(cmd);
            }

            return result;
        }

        /// <summary>
        /// Write counterpart of PathlossQuery; returns VisaMain.Write's result after the SCPI
        /// instance is disposed.
        /// </summary>
        private bool PathlossWrite(string cmd)
        {
            bool result = false;
            using (SCPI scpi = new SCPI())
            {
                result = VisaMain.Write(cmd);
            }

            return result;
        }


        #endregion
              
        #region Private types

        /// <summary>
        /// PortNumber4 is 0 and PortNumber12 is 1, so the underlying values are not port counts.
        /// </summary>
        public enum eMaxPortNumber
        {
            PortNumber4 = 0,
            PortNumber12
        };

        #endregion
    }


    #region CommandStrings helper class for SCPI

    /// <summary>
    ///         Supporting classes used for the construction of SCPI strings.
    /// </summary>
    
    internal static class CommandStrings
    {
        #region Command strings

        /// <summary>
        /// Command roots; the extension methods below append the query mark or the arguments.
        /// </summary>
        public const string CMD_CALC_EXTL_TABL_SETTING = "CALC:EXTL:TABL:SETT";
        public const string CMD_ROUT_EXTL_TABL_SWITCH = "ROUT:EXTL:TABL:SWIT";
        public const string CMD_CALC_EXTL_TABL_COUNT = "CALC:EXTL:TABL:COUN";
        public const string CMD_CALC_EXTL_TABL_VALUE_ALL = "CALC:EXTL:TABL:VAL:ALL";
        public const string CMD_CALC_EXTL_TABL_DELETE = "CALC:EXTL:TABL:DEL";
        public const string CMD_CALC_EXTL_TABL_VALUE = "CALC:EXTL:TABL:VAL";

        // Support for Legacy instrument determination.
        public const string CMD_SYST_VERSION = "SYST:VERS";

        public const string OFF = "OFF";
        public const string ON = "ON";
        #endregion

        #region Extensions

        /// <summary>
        ///         Convert the passed in string to a query string.
        /// </summary>
        /// <param name="s"></param>
        /// <returns>string</returns>
        public static string ToQuery(this string s)
        {
            return s + "?";
        }

        /// <summary>
        /// Query with one argument: "CALC:EXTL:TABL:COUN" and "2" give "CALC:EXTL:TABL:COUN? 2".
        /// </summary>
        public static string ToQuery(this string s, string arg)
        {
            return s + "? " + arg;
        }

        /// <summary>
        /// Joins the arguments with commas after a single space, so a root and "3" give "root 3".
        /// With no arguments the text ends in a bare space.
        /// </summary>
        public static string ToWrite(this string s, params string[] args)
        {
            StringBuilder sb = new StringBuilder(1024);
            sb.Append(s);
            sb.Append(" ");
            sb.Append(string.Join(",", args));
            return sb.ToString(); 
        }

        /// <summary>
        /// Doubles are joined with the invariant culture's formatting, so the decimal separator is
        /// a point whatever the current culture is. A NaN (a loss not set) is written as the
        /// instrument's 999.99.
        /// </summary>
        public static string ToWrite(this string s, params double[] args)
        {
            StringBuilder sb = new StringBuilder(1024);
            sb.Append(s);
            sb.Append(" ");
            // Arguments 2400000000, 1.5 and NaN give "... 2400000000,1.5,999.99".
            sb.Append(string.Join(",", args.Select(arg => (double.IsNaN(arg) ? PathLossControl.NaNLoss : arg).ToString(CultureInfo.InvariantCulture))));
            return sb.ToString();
        }

        #endregion
    }

    #endregion
}
