using System;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// Wraps the external-loss (EXTL) table commands. Every query and write goes through the SCPI
    /// dialect, and in debug-connect mode each call returns a fixed value without touching the
    /// instrument.
    /// </summary>
    public class PathLossControl
    {
        #region Constants

        /// <summary>
        /// Tables are numbered 1 to 16 on the instrument and indexed 0 to 15 by callers.
        /// </summary>
        private const int NumPathLossTables = 16;                      // The maximum number of tables to be stored in the instrument

        /// <summary>
        /// Value representing Not a Number (NaN) in EXTL subsystem.
        /// </summary>
        private const double NaNLoss = 999.99;
        #endregion

        #region Type definitions
        /// <summary>
        /// Defines the maximum number of ports supported by the instrument.
        /// </summary>
        public enum eMaxPortNumber
        {
            /// <summary>
            /// Enum values are ordinals, not port counts; compare against the named members.
            /// </summary>
            PortNumber4 = 0,
            PortNumber12 = 1,
        }
        #endregion

        #region Data Member
        eMaxPortNumber maxNumberOfPorts;
        bool tableFormatIsLegacy;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor.
        /// </summary>
        internal PathLossControl()
        {
            // The legacy check queries the instrument version in the constructor, so a connection
            // must exist before this object is created.
            this.tableFormatIsLegacy = this.DetermineIfLegacyTables();
            var model = BaseAppletViewer.GetModel();
            // Only this exact model string gets 12 ports; every other model, including an unknown
            // one, is treated as 4-port.
            this.maxNumberOfPorts = model == "MU887002A" ? eMaxPortNumber.PortNumber12 : eMaxPortNumber.PortNumber4;
        }
        #endregion

        #region API
        /// <summary>
        /// Gets the current SCPI dialect being used to communicate with the instrument.
        /// </summary>
        public bool TableFormatIsLegacy
        {
            get { return this.tableFormatIsLegacy; }
        }

        /// <summary>
        /// Gets the number of tables supported.
        /// Always returns 16.
        /// </summary>
        public int NumberOfTables
        {
            get { return PathLossControl.NumPathLossTables; }
        }

        /// <summary>
        /// Gets the maximum port number supported by this instrument.
        /// </summary>
        public eMaxPortNumber MaxNumberOfPorts
        {
            get { return this.maxNumberOfPorts; }
        }

        /// <summary>
        /// Gets or sets the current Table Number (1 thru 16).
        /// 
        /// When reading this property, returns the current Table Number
        /// 
        /// 
        /// </summary>
        public int SelectedTable
        {
            get
            {
                if (VisaMain.IsDebugConnect)
                    return 1;
                else
                {
                    string result = this.PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_SETTING));
                    int ival = 1;
                    // A reply that fails to parse, or a value below 1, falls back to table 1, so
                    // the getter never returns 0 or a negative number.
                    if (!int.TryParse(result, out ival))
                        ival = 1;
                    else
                        if (ival < 1)
                            ival = 1;
                    return ival;
                }
            }

            set
            {
                // The value is sent without a range check; a rejected write surfaces as an
                // exception rather than a false return.
                bool rv = this.PathlossWrite(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_SETTING, value.ToString()));
                if (rv == false)
                    throw (new Exception("SelectedTable set error. value=" + value.ToString()));
            }
        }

        /// <summary>
        /// Enables or disables the application of path loss correction.
        /// 
        /// Get it returns true if path loss correction is enabled.
        /// 
        /// Using this function willS change the value of SelectedTable because
        /// table selection is relevant to this function only when Enabling the application
        /// of path loss correction.
        /// 
        /// </summary>
        public bool CorrectionIsApplied
        {
            get
            {
                if (VisaMain.IsDebugConnect)
                    return false;
                else
                {
                    string result = this.PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_ROUT_EXTL_TABL_SWITCH));
                    // Any reply other than exactly "OFF" counts as on, including "0", an empty
                    // string or an error text.
                    if (!result.Equals("OFF"))
                        return true;
                    else
                        return false;
                }
            }

            set
            {
                string result = "OFF";
                if (value.Equals(true))
                    result = "ON";
                bool rv = this.PathlossWrite(CommandStrings.ToWrite(CommandStrings.CMD_ROUT_EXTL_TABL_SWITCH, result));
                if (rv == false)
                    throw (new Exception("CorrectionIsApplied set error. value=" + value.ToString()));
            }
        }

        /// <summary>
        /// Gets the number of entries currently in the specified table.
        /// 
        /// The tableIndex parameter is the instrument's table number,
        /// between 1 and 16 inclusive.
        /// 
        /// Use the NumberOfTables property to determine how many tables
        /// are supported.
        /// 
        /// </summary>
        /// <param name="tableIndex"></param>
        /// <returns></returns>
        public int GetNumberOfEntries(int tableIndex)
        {
            if (VisaMain.IsDebugConnect)
                return 0;

            string result = this.PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_COUNT, tableIndex.ToString()));
            int ival = 1;
            // A reply that fails to parse, or a negative count, gives 0, so callers can loop
            // safely over the result.
            if (!int.TryParse(result, out ival))
                ival = 0;
            else
                if (ival < 0)
                    ival = 0;
            return ival;
        }

        /// <summary>
        /// Reads one loss field of a reply; the instrument's 999.99 marks a port with no loss set
        /// and gives NaN.
        /// </summary>
        private static double ParseLoss(string field)
        {
            double loss = double.Parse(field, CultureInfo.InvariantCulture);
            return loss != NaNLoss ? loss : double.NaN;
        }

        /// <summary>
        /// Gets the Path Loss Table entry identified by entryNumber.
        /// 
        /// The entryNumber must be greater than or equal to zero
        /// and less than NumberOfEntries.
        /// 
        /// Returns a default table item if EntryNumber is out of range.
        /// 
        /// Should not be used if TableFormatIsLegacy is true.
        /// </summary>
        /// <param name="entryNumber"></param>
        /// <returns></returns>
        public PathLossTableItem GetEntry(int entryNumber)
        {
            if (VisaMain.IsDebugConnect)
                return new PathLossTableItem();
            else
            {
                // The instrument numbers entries from 1, hence the +1 on the zero-based
                // entryNumber.
                string result = VisaMain.Query(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_VALUE_ALL, (entryNumber + 1).ToString()));

                // Expect result to be in the form f,p1o,p1i,p2o,p2i,...
                string[] strtab = result.Split(',');

                // 9 fields means frequency plus 4 ports, each as an out/in pair; 25 fields means
                // 12 ports. The wire order is out,in, so fields are swapped to the constructor's
                // in,out order: strtab[2] is port 1 in and strtab[1] is port 1 out.
                if (strtab.Length == 9)
                {
                    return new PathLossTableItem(PathLossTableItem.FrequencyHzToMHz(double.Parse(strtab[0], CultureInfo.InvariantCulture))
                        , ParseLoss(strtab[2])
                        , ParseLoss(strtab[1])
                        , ParseLoss(strtab[4])
                        , ParseLoss(strtab[3])
                        , ParseLoss(strtab[6])
                        , ParseLoss(strtab[5])
                        , ParseLoss(strtab[8])
                        , ParseLoss(strtab[7])
                        );
                }
                else if (strtab.Length == 25)
                {
                    return new PathLossTableItem(PathLossTableItem.FrequencyHzToMHz(double.Parse(strtab[0], CultureInfo.InvariantCulture))
                        , ParseLoss(strtab[2])
                        , ParseLoss(strtab[1])
                        , ParseLoss(strtab[4])
                        , ParseLoss(strtab[3])
                        , ParseLoss(strtab[6])
                        , ParseLoss(strtab[5])
                        , ParseLoss(strtab[8])
                        , ParseLoss(strtab[7])
                        , ParseLoss(strtab[10])
                        , ParseLoss(strtab[9])
                        , ParseLoss(strtab[12])
                        , ParseLoss(strtab[11])
                        , ParseLoss(strtab[14])
                        , ParseLoss(strtab[13])
                        , ParseLoss(strtab[16])
                        , ParseLoss(strtab[15])
                        , ParseLoss(strtab[18])
                        , ParseLoss(strtab[17])
                        , ParseLoss(strtab[20])
                        , ParseLoss(strtab[19])
                        , ParseLoss(strtab[22])
                        , ParseLoss(strtab[21])
                        , ParseLoss(strtab[24])
                        , ParseLoss(strtab[23])
                        );
                }
                else
                    return new PathLossTableItem();
            }
        }

        /// <summary>
        /// Gets the Legacy Path Loss Table entry identified by entryNumber.
        /// 
        /// The entryNumber must be greater than or equal to zero
        /// and less than NumberOfEntries.
        /// 
        /// Returns a default table item if EntryNumber is out of range.
        /// </summary>
        /// <param name="entryNumber"></param>
        /// <returns></returns>
        public PathLossTableItem GetLegacyEntry(int entryNumber)
        {
            if (VisaMain.IsDebugConnect)
                return new PathLossTableItem();
            else
            {
                string result = VisaMain.Query(CommandStrings.ToQuery(CommandStrings.CMD_CALC_EXTL_TABL_VALUE, (entryNumber + 1).ToString()));

                // Expect result to be in the form f,p1o,p1i,p2o,p2i
                string[] strtab = result.Split(',');
                // Legacy replies carry port pairs: 5 fields for 2 pairs, 13 fields for 6 pairs,
                // with the same out/in swap as GetEntry.
                if (strtab.Length == 5)
                {
                    return new PathLossTableItem(PathLossTableItem.FrequencyHzToMHz(double.Parse(strtab[0], CultureInfo.InvariantCulture))
                        , ParseLoss(strtab[2])
                        , ParseLoss(strtab[1])
                        , ParseLoss(strtab[4])
                        , ParseLoss(strtab[3])
                        );
                }
                else if (strtab.Length == 13)
                {
                    return new PathLossTableItem(PathLossTableItem.FrequencyHzToMHz(double.Parse(strtab[0], CultureInfo.InvariantCulture))
                        , ParseLoss(strtab[2])
                        , ParseLoss(strtab[1])
                        , ParseLoss(strtab[4])
                        , ParseLoss(strtab[3])
                        , ParseLoss(strtab[6])
                        , ParseLoss(strtab[5])
                        , ParseLoss(strtab[8])
                        , ParseLoss(strtab[7])
                        , ParseLoss(strtab[10])
                        , ParseLoss(strtab[9])
                        , ParseLoss(strtab[12])
                        , ParseLoss(strtab[11])

                        );
                }
                else
                    return new PathLossTableItem();
            }
        }

        /// <summary>
        /// Clears the currently selected path loss table
        /// </summary>
        public void ClearAllTable()
        {
            if (!VisaMain.IsDebugConnect)
            {
                // Deletes only the table chosen by SelectedTable, regardless of what the method
                // name suggests.
                bool rv = this.PathlossWrite(CommandStrings.CMD_CALC_EXTL_TABL_DELETE);
                if (rv == false)
                    throw (new Exception("ClearAllTable error."));
            }
        }

        /// <summary>
        /// Adds a path loss table to it.
        /// 
        /// The SelectedTable property determines which table 
        /// is being updated.
        /// </summary>
        /// <param name="frequency">Frequency value in MHz.</param>
        /// <param name="port1InLoss">Port 1 IN path loss value in dB.</param>
        /// <param name="port1OutLoss">Port 1 OUT path loss value in dB.</param>
        /// <param name="port2InLoss">Port 2 IN path loss value in dB.</param>
        /// <param name="port2OutLoss">Port 2 OUT path loss value in dB.</param>
        /// <param name="port3InLoss">Port 3 IN path loss value in dB. This is ignored if the instrument does not support 3 or 4 ports.</param>
        /// <param name="port3OutLoss">Port 3 OUT path loss value in dB. This is ignored if the instrument does not support 3 or 4 ports.</param>
        /// <param name="port4InLoss">Port 4 IN path loss value in dB. This is ignored if  instrument does not support 3 or 4 ports.</param>
        /// <param name="port4OutLoss">Port 4 OUT path loss value in dB.  This is ignored if the instrument does not support 3 or 4 ports.</param>
        /// <returns>"true" if successful and "false" otherwise.</returns>
        public bool TransferTable(double frequency, double port1InLoss, double port1OutLoss, double port2InLoss, double port2OutLoss, double port3InLoss, double port3OutLoss, double port4InLoss, double port4OutLoss)
        {
            bool rv;

            if (VisaMain.IsDebugConnect)
                return true;
            else
            {
                BaseAppletViewer.GetModel();
                BaseAppletViewer.GetModel();
                // The frequency is converted from MHz to Hz, and losses go out in out,in order per
                // port, mirroring the parse in GetEntry.
                rv = VisaMain.Write(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_VALUE_ALL, PathLossTableItem.FrequencyMHzToHz(frequency), port1OutLoss, port1InLoss, port2OutLoss, port2InLoss, port3OutLoss, port3InLoss, port4OutLoss, port4InLoss));

                return rv;
            }
        }

        /// <summary>
        /// Adds a path loss table to it.
        /// 
        /// The SelectedTable property determines which table 
        /// is being updated.
        /// </summary>
        /// <param name="frequency">Frequency value in MHz.</param>
        /// <returns>"true" if successful and "false" otherwise.</returns>
        public bool TransferTable(double frequency, double port1InLoss, double port1OutLoss, double port2InLoss, double port2OutLoss,double port3InLoss, double port3OutLoss,double port4InLoss, double port4OutLoss,
                                                    double port5InLoss, double port5OutLoss,double port6InLoss, double port6OutLoss,double port7InLoss, double port7OutLoss,double port8InLoss, double port8OutLoss,
                                                    double port9InLoss, double port9OutLoss,double port10InLoss, double port10OutLoss,double port11InLoss, double port11OutLoss,double port12InLoss, double port12OutLoss)
        {
            bool rv;

            if (VisaMain.IsDebugConnect)
                return true;
            else
            {
                BaseAppletViewer.GetModel();
                BaseAppletViewer.GetModel();
                rv = VisaMain.Write(CommandStrings.ToWrite(
                    CommandStrings.CMD_CALC_EXTL_TABL_VALUE_ALL,
                    PathLossTableItem.FrequencyMHzToHz(frequency),
                    port1OutLoss, port1InLoss, port2OutLoss, port2InLoss, port3OutLoss, port3InLoss, port4OutLoss, port4InLoss,
                                    port5OutLoss, port5InLoss, port6OutLoss, port6InLoss, port7OutLoss, port7InLoss, port8OutLoss, port8InLoss,
                                    port9OutLoss, port9InLoss, port10OutLoss, port10InLoss, port11OutLoss, port11InLoss, port12OutLoss, port12InLoss));

                return rv;
            }
        }

        /// <summary>
        /// Adds a path loss table to it.
        /// 
        /// The SelectedTable property determines which table 
        /// is being updated.
        /// 
        /// This overload can only be used if TableFormatIsLegacy returns true.
        /// 
        /// </summary>
        /// <param name="frequency">Frequency value in MHz.</param>
        /// <param name="port1Port2InLoss">Port 1/Port 2 IN path loss value in dB.</param>
        /// <param name="port1Port2OutLoss">Port 1/Port 2 OUT path loss value in dB.</param>
        /// <param name="port3Port4InLoss">Port 3/Port 4 IN path loss value in dB If instrument does not support 3 or 4 ports, this is ignored.</param>
        /// <param name="port3Port4OutLoss">Port 3/Port 4 OUT path loss value in dB. If instrument does not support 3 or 4 ports, this is ignored.</param>
        /// <returns></returns>
        public bool TransferTable(double frequency, double port1Port2InLoss, double port1Port2OutLoss, double port3Port4InLoss, double port3Port4OutLoss)
        {
            bool rv;
            if (VisaMain.IsDebugConnect)
                return true;

            // Unlike the other members, the TransferTable overloads call VisaMain directly without
            // forcing the SCPI dialect, so they use whatever language is currently active.
            rv = VisaMain.Write(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_VALUE, PathLossTableItem.FrequencyMHzToHz(frequency)
                , port1Port2OutLoss, port1Port2InLoss, port3Port4OutLoss, port3Port4InLoss));

            return rv;
        }

        /// <summary>
        /// Adds a path loss table to it.
        /// 
        /// The SelectedTable property determines which table 
        /// is being updated.
        /// 
        /// This overload can only be used if TableFormatIsLegacy returns true.
        /// 
        /// </summary>
        /// <param name="frequency">Frequency value in MHz.</param>
        /// <param name="port1Port2InLoss">Port 1/Port 2 IN path loss value in dB.</param>
        /// <param name="port1Port2OutLoss">Port 1/Port 2 OUT path loss value in dB.</param>
        /// <param name="port3Port4InLoss">Port 3/Port 4 IN path loss value in dB If instrument does not support 3 or 4 ports, this is ignored.</param>
        /// <param name="port3Port4OutLoss">Port 3/Port 4 OUT path loss value in dB. If instrument does not support 3 or 4 ports, this is ignored.</param>
        /// <returns></returns>
        public bool TransferTable(double frequency, double port1Port2InLoss, double port1Port2OutLoss, double port3Port4InLoss, double port3Port4OutLoss
                                                   ,double port5Port6InLoss, double port5Port6OutLoss,double port7Port8InLoss, double port7Port8OutLoss,double port9Port10InLoss, double port9Port10OutLoss,double port11Port12InLoss, double port11Port12OutLoss)
        {
            bool rv;
            if (VisaMain.IsDebugConnect)
                return true;

            rv = VisaMain.Write(CommandStrings.ToWrite(CommandStrings.CMD_CALC_EXTL_TABL_VALUE, PathLossTableItem.FrequencyMHzToHz(frequency)
                , port1Port2OutLoss, port1Port2InLoss, port3Port4OutLoss, port3Port4InLoss, port5Port6OutLoss, port5Port6InLoss,port7Port8OutLoss, port7Port8InLoss
                                   ,port9Port10OutLoss,port9Port10InLoss, port11Port12OutLoss, port11Port12InLoss));

            return rv;
        }
        #endregion

        #region Internal helpers
        /// <summary>
        /// Determine if the instrument supports the legacy PathLoss tables.
        /// </summary>
        /// <returns></returns>
        private bool DetermineIfLegacyTables()
        {
            if (VisaMain.IsDebugConnect)
                return false;

            // Expects a reply like "1.5.x"; a reply with no '.' or a non-numeric part throws from
            // int.Parse or the array index.
            string[] sparts = this.PathlossQuery(CommandStrings.ToQuery(CommandStrings.CMD_SYST_VERSION)).Split('.');

            // Major version 2 or above is never legacy; with major 1 or below, minor 6 or above is
            // not legacy. For example, 1.5 is legacy and 1.6 is not.
            if (int.Parse(sparts[0]) > 1)
                return false;
            if (int.Parse(sparts[1]) >= (6))
                return false;
            else
                return true;

        }

        /// <summary>
        /// PathlossQuery
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private string PathlossQuery(string cmd)
        {
            string results = "";
            // The dialect is switched only for the duration of this single query and restored when
            // the using block ends.
            using (new SCPI())
            {
                results = VisaMain.Query(cmd);
            }

            return results;
        }

        /// <summary>
        /// PathlossWrite
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private bool PathlossWrite(string cmd)
        {
            bool rv = false;
            using (new SCPI())
            {
                rv = VisaMain.Write(cmd);
            }

            return rv;
        }
        #endregion
    }
}
