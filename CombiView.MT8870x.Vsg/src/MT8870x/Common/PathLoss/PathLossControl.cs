using System;
using System.Globalization;
using System.Linq;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// Low level control of pathloss
    /// </summary>
    public class PathLossControl
    {
        private const int NumPathLossTables = 16;
        /// <summary>
        /// The instrument reports an unset loss as 999.99. Such values are read back as NaN.
        /// </summary>
        private const double NaNLoss = 999.99D;/*!< pathloss に設定されている NaN > */

        private eMaxPortNumber maxNumberOfPorts;
        private bool tableFormatIsLegacy;


        #region Constructor

        /// <summary>
        /// Creates a pathloss object and determines the table format and the number of ports of the connected instrument.
        /// </summary>
        internal PathLossControl()
        {
            tableFormatIsLegacy = DetermineIfLegacyTables();
            var model= BaseAppletViewer.GetModel();
            // Model MU887002A has 12 ports. Every other model is treated as having 4.
            maxNumberOfPorts = model == "MU887002A" ? eMaxPortNumber.PortNumber12 : eMaxPortNumber.PortNumber4;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Flgs whether the full pathloss or legacy pathloss format is the pathlos format.
        /// </summary>
        public bool TableFormatIsLegacy
        {
            get { return tableFormatIsLegacy; }
        }
        /// <summary>
        /// Return the number of tables
        /// </summary>
        public int NumberOfTables
        {
            get { return NumPathLossTables; }
        }

        /// <summary>
        /// Returns the maximum number of pathloss ports, varies by instrument.
        /// </summary>
        public eMaxPortNumber MaxNumberOfPorts
        {
            get { return maxNumberOfPorts; }
        }

        /// <summary>
        /// Sets or gets currently selected pathloss table. 
        /// </summary>
        public int SelectedTable
        {
            get
            {
                if (VisaMain.IsDebugConnect)
                    return 1;
                // Table numbers start at 1. An unparsable or non-positive answer falls back to
                // table 1.
                string answer = PathlossQuery(CommandStrings.ToQuery("CALC:EXTL:TABL:SETT"));
                int ret = 1;
                if (!Int32.TryParse(answer, out ret))
                {
                    ret = 1;
                }
                else
                {
                    if (ret < 1)
                    {
                        ret = 1;
                    }
                }
                return ret;
            }
            set
            {
                bool answer = PathlossWrite(CommandStrings.ToWrite("CALC:EXTL:TABL:SETT", value.ToString()));
                if (!answer)
                    throw new Exception("SelectedTable set error. value=" + value.ToString());
            }
        }

        /// <summary>
        /// Sets or gets loss  table switch. 
        /// </summary>
        public bool CorrectionIsApplied
        {
            get
            {
                if (VisaMain.IsDebugConnect)
                    return false;
                string answer = PathlossQuery(CommandStrings.ToQuery("ROUT:EXTL:TABL:SWIT"));
                // Any answer other than exactly "OFF" counts as applied.
                return !answer.Equals("OFF");
            }
            set
            {
                string sw = ("OFF");
                if (value.Equals(true))
                    sw = ("ON");

                bool answer = PathlossWrite(CommandStrings.ToWrite("ROUT:EXTL:TABL:SWIT", sw));
                if (!answer)
                    throw new Exception("CorrectionIsApplied set error. value=" + value.ToString());
            }
        }
        /// <summary>
        /// Queries the number of entries in the pathloss table.
        /// </summary>
        /// <param name="tableIndex">The index of the pathloss table to query</param>
        /// <returns>Return number of entries in the table</returns>
        public int GetNumberOfEntries(int tableIndex)
        {
            if (VisaMain.IsDebugConnect)
                return 0;
            string answer = PathlossQuery(CommandStrings.ToQuery("CALC:EXTL:TABL:COUN", tableIndex.ToString()));
            // An unparsable or negative count is read as 0 entries.
            int ret = 1;
            if (!Int32.TryParse(answer, out ret))
            {
                ret = 0;
            }
            else
            {
                if (ret < 0)
                {
                    ret = 0;
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads one loss field of a reply; the instrument's 999.99 marks a port with no loss set
        /// and gives NaN.
        /// </summary>
        private static double ParseLoss(string field)
        {
            double loss = Double.Parse(field, CultureInfo.InvariantCulture);
            return loss != NaNLoss ? loss : Double.NaN;
        }

        /// <summary>
        /// Queries the specified entry number and reads the data from the instrument
        /// </summary>
        /// <param name="entryNumber">Pathloss table index to read data from. Index is zero base</param>
        /// <returns>The requested pathloss entry number </returns>
        public PathLossTableItem GetEntry(int entryNumber)
        {
            if (VisaMain.IsDebugConnect)
                return new PathLossTableItem();
            // entryNumber is zero-based here and the instrument expects one-based, so 0 queries
            // entry 1.
            string tableData = VisaMain.Query(CommandStrings.ToQuery("CALC:EXTL:TABL:VAL:ALL", (entryNumber + 1).ToString()));
            string[] dataElements = tableData.Split(new[] { ',' });
            // 9 fields means frequency plus 4 ports of output and input loss, and 25 fields means
            // 12 ports. The instrument sends output before input, so each pair is swapped into the
            // constructor's input-first order.
            if (9 == dataElements.Length)
            {
                // Frequency arrives in Hz and is stored in MHz. For example, 2400000000 becomes
                // 2400.
                PathLossTableItem pathLossTable = new PathLossTableItem(PathLossTableItem.FrequencyHzToMHz(Double.Parse(dataElements[0], CultureInfo.InvariantCulture)),
                    ParseLoss(dataElements[2]),
                    ParseLoss(dataElements[1]),
                    ParseLoss(dataElements[4]),
                    ParseLoss(dataElements[3]),
                    ParseLoss(dataElements[6]),
                    ParseLoss(dataElements[5]),
                    ParseLoss(dataElements[8]),
                    ParseLoss(dataElements[7]));
                return pathLossTable;
            }
            else if (25 == dataElements.Length)
            {
                PathLossTableItem pathLossTable = new PathLossTableItem(
                    PathLossTableItem.FrequencyHzToMHz(Double.Parse(dataElements[0], CultureInfo.InvariantCulture)),
                    ParseLoss(dataElements[2]),
                    ParseLoss(dataElements[1]),
                    ParseLoss(dataElements[4]),
                    ParseLoss(dataElements[3]),
                    ParseLoss(dataElements[6]),
                    ParseLoss(dataElements[5]),
                    ParseLoss(dataElements[8]),
                    ParseLoss(dataElements[7]),
                    ParseLoss(dataElements[10]),
                    ParseLoss(dataElements[9]),
                    ParseLoss(dataElements[12]),
                    ParseLoss(dataElements[11]),
                    ParseLoss(dataElements[14]),
                    ParseLoss(dataElements[13]),
                    ParseLoss(dataElements[NumPathLossTables]),
                    ParseLoss(dataElements[15]),
                    ParseLoss(dataElements[18]),
                    ParseLoss(dataElements[17]),
                    ParseLoss(dataElements[20]),
                    ParseLoss(dataElements[19]),
                    ParseLoss(dataElements[22]),
                    ParseLoss(dataElements[21]),
                    ParseLoss(dataElements[24]),
                    ParseLoss(dataElements[23]));
                return pathLossTable;
            }
            // An answer with any other field count yields an empty item and no error.
            return new PathLossTableItem();
        }


        /// <summary>
        /// Queries the specified entry number from the pathloss tables
        /// </summary>
        /// <param name="entryNumber">The pathlosses entry number from the tables</param>
        /// <returns>The pathlosses converted from instrument data to a PathLossRecord</returns>
        public PathLossTableItem GetLegacyEntry(int entryNumber)
        {
            if (VisaMain.IsDebugConnect)
                return new PathLossTableItem();
            string tableData = VisaMain.Query(CommandStrings.ToQuery("CALC:EXTL:TABL:VAL", (entryNumber + 1).ToString()));
            string[] dataElements = tableData.Split(new[] { ',' });
            // 5 fields means frequency plus 2 port pairs, and 13 fields means 6 pairs. Each
            // output/input pair is swapped in the same way as in GetEntry.
            if (5 == dataElements.Length)
            {
                PathLossTableItem pathLossTable = new PathLossTableItem(
                    PathLossTableItem.FrequencyHzToMHz(Double.Parse(dataElements[0], CultureInfo.InvariantCulture)),
                    ParseLoss(dataElements[2]),
                    ParseLoss(dataElements[1]),
                    ParseLoss(dataElements[4]),
                    ParseLoss(dataElements[3]));
                return pathLossTable;
            }
            else if (13 == dataElements.Length)
            {
                PathLossTableItem pathLossTable = new PathLossTableItem(
                    PathLossTableItem.FrequencyHzToMHz(Double.Parse(dataElements[0], CultureInfo.InvariantCulture)),
                        ParseLoss(dataElements[2]),
                        ParseLoss(dataElements[1]),
                        ParseLoss(dataElements[4]),
                        ParseLoss(dataElements[3]),
                        ParseLoss(dataElements[6]),
                        ParseLoss(dataElements[5]),
                        ParseLoss(dataElements[8]),
                        ParseLoss(dataElements[7]),
                        ParseLoss(dataElements[10]),
                        ParseLoss(dataElements[9]),
                        ParseLoss(dataElements[12]),
                        ParseLoss(dataElements[11]));
                return pathLossTable;
            }
            return new PathLossTableItem();
        }

        /// <summary>
        /// Resets all user tables to their default values.
        /// </summary>
        public void ClearAllTable()
        {
            if (VisaMain.IsDebugConnect)
                return;
            bool answer = PathlossWrite("CALC:EXTL:TABL:DEL");
            if (!answer)
                throw new Exception("ClearAllTable error.");
        }

        /// <summary>
        /// Writes one entry into the selected pathloss table of the instrument
        /// </summary>
        /// <param name="frequency">Table Frequency in MHz</param>
        /// <param name="port1InLoss">Pathloss for port 1, Input, in dB, legacy ignored</param>
        /// <param name="port1OutLoss">Pathloss for port 1, Output, in dB, legacy ignored</param>
        /// <param name="port2InLoss">Pathloss for port 2, Input, in dB, legacy = port 1+2 input in dB</param>
        /// <param name="port2OutLoss">Pathloss for port 2, Output, in dB, legacy = port 1+2 output in dB</param>
        /// <param name="port3InLoss">Pathloss for port 3, Input, in dB, legacy = port 3+4 input in dB</param>
        /// <param name="port3OutLoss">Pathloss for port 3, Output, in dB, legacy =  port 3+4 output in dB</param>
        /// <param name="port4InLoss">Pathloss for port 4, Input, in dB, legacy ignored</param>
        /// <param name="port4OutLoss">Pathloss for port 4, Output, in dB, legacy ignored</param>
        /// <returns>true=command successful, false=command failed</returns>
        public bool TransferTable(double frequency, double port1InLoss, double port1OutLoss, double port2InLoss,
            double port2OutLoss, double port3InLoss, double port3OutLoss, double port4InLoss, double port4OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;
            BaseAppletViewer.GetModel();
            BaseAppletViewer.GetModel();
            // Parameters arrive input-first but are sent output-first to match the instrument's
            // field order.
            return VisaMain.Write(CommandStrings.ToWrite("CALC:EXTL:TABL:VAL:ALL",
                     PathLossTableItem.FrequencyMHzToHz(frequency),
                     port1OutLoss, port1InLoss,
                     port2OutLoss, port2InLoss,
                     port3OutLoss, port3InLoss,
                     port4OutLoss, port4InLoss));
        }

        /// <summary>
        /// Writes one entry into the selected pathloss table of the instrument
        /// </summary>
        /// <param name="frequency">Table Frequency in MHz</param>
        /// <param name="port1InLoss">Pathloss for port 1, Input, in dB, legacy ignored</param>
        /// <param name="port1OutLoss">Pathloss for port 1, Output, in dB, legacy ignored</param>
        /// <param name="port2InLoss">Pathloss for port 2, Input, in dB, legacy = port 1+2 input in dB</param>
        /// <param name="port2OutLoss">Pathloss for port 2, Output, in dB, legacy = port 1+2 output in dB</param>
        /// <param name="port3InLoss">Pathloss for port 3, Input, in dB, legacy = port 3+4 input in dB</param>
        /// <param name="port3OutLoss">Pathloss for port 3, Output, in dB, legacy =  port 3+4 output in dB</param>
        /// <param name="port4InLoss">Pathloss for port 4, Input, in dB, legacy ignored</param>
        /// <param name="port4OutLoss">Pathloss for port 4, Output, in dB, legacy ignored</param>
        /// <returns>true=command successful, false=command failed</returns>
        public bool TransferTable(double frequency, double port1InLoss, double port1OutLoss, double port2InLoss,
            double port2OutLoss, double port3InLoss, double port3OutLoss, double port4InLoss, double port4OutLoss,
            double port5InLoss, double port5OutLoss, double port6InLoss, double port6OutLoss, double port7InLoss,
            double port7OutLoss, double port8InLoss, double port8OutLoss, double port9InLoss, double port9OutLoss,
            double port10InLoss, double port10OutLoss, double port11InLoss, double port11OutLoss, double port12InLoss,
            double port12OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;
            BaseAppletViewer.GetModel();
            BaseAppletViewer.GetModel();
            return VisaMain.Write(CommandStrings.ToWrite("CALC:EXTL:TABL:VAL:ALL",
                     PathLossTableItem.FrequencyMHzToHz(frequency),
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
        #endregion

        #region LegacyPathlossFunctions

        /// <summary>
        /// Set a item into a path loss table of legacy format
        /// </summary>
        /// <returns>true=command successful, false=command failed</returns>
        public bool TransferTable(double frequency, double port1Port2InLoss, double port1Port2OutLoss, double port3Port4InLoss, double port3Port4OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;
            return VisaMain.Write(CommandStrings.ToWrite("CALC:EXTL:TABL:VAL",
                    PathLossTableItem.FrequencyMHzToHz(frequency),
                    port1Port2OutLoss, port1Port2InLoss,
                    port3Port4OutLoss, port3Port4InLoss));
        }

        /// <summary>
        /// Set a item into a path loss table of legacy format
        /// </summary>
        /// <returns>true=command successful, false=command failed</returns>
        public bool TransferTable(double frequency, double port1Port2InLoss, double port1Port2OutLoss, double port3Port4InLoss,
            double port3Port4OutLoss, double port5Port6InLoss, double port5Port6OutLoss, double port7Port8InLoss, double port7Port8OutLoss,
            double port9Port10InLoss, double port9Port10OutLoss, double port11Port12InLoss, double port11Port12OutLoss)
        {
            if (VisaMain.IsDebugConnect)
                return true;
            return VisaMain.Write(CommandStrings.ToWrite("CALC:EXTL:TABL:VAL",
                    PathLossTableItem.FrequencyMHzToHz(frequency),
                    port1Port2OutLoss, port1Port2InLoss,
                    port3Port4OutLoss, port3Port4InLoss,
                    port5Port6OutLoss, port5Port6InLoss,
                    port7Port8OutLoss, port7Port8InLoss,
                    port9Port10OutLoss, port9Port10InLoss,
                    port11Port12OutLoss, port11Port12InLoss));
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Switch that determine which table format to use (full or legacy) depending on the Instrument version. 
        /// </summary>
        private bool DetermineIfLegacyTables()
        {
            if (VisaMain.IsDebugConnect)
                return false;
            // The version must read major.minor. Below 1.6 uses the legacy format, so 1.5 is
            // legacy and 1.6 or 2.0 is full. An answer with no dot throws.
            String[] versionNumbers = PathlossQuery(CommandStrings.ToQuery("SYST:VERS")).Split(new[] { '.' });
            if (Int32.Parse(versionNumbers[0]) > 1)
                return false;
            if (Int32.Parse(versionNumbers[1]) >= 6)
                return false;
            return true;
        }

        private string PathlossQuery(string cmd)
        {
            var ret = "";
            // The SCPI object is created around the call and disposed once it returns.
            using (var scpi = new SCPI())
            {
                ret = VisaMain.Query(cmd);
            }
            return ret;
        }

        private bool PathlossWrite(string cmd)
        {
            var ret = false;
            using (var scpi = new SCPI())
            {
                ret = VisaMain.Write(cmd);
            }
            return ret;
        }
        #endregion

        #region Private Var

        public enum eMaxPortNumber
        {
            PortNumber4 = 0,
            PortNumber12 = 1,
        };
        #endregion

    }

}
