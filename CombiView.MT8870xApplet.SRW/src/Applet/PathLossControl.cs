using System;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
	/// <summary>
	/// Class controlling the Path Loss tables of the instrument
	/// </summary>
	public class PathLossControl
	{
		#region Private data
		//SRW driver
		private Mt8870xSrw mt8870xSrw;
		//Object to access configuration of the tables
		private PathLossConfiguration pathLossConfiguration;
        //Determines if older path loss table should be used
		private bool tableFormatIsLegacy;
		#endregion

		#region Initialization
		/// <summary>
		/// Constructor for the path loss control section.  Will not take effect of the received
		/// path loss tables until ApplySettings is called in the pathLossConfiguration object.
		/// </summary>
		/// <param name="mt8870xSrw">The SRW driver</param>
		internal PathLossControl(Mt8870xSrw mt8870xSrw)
		{
			//Store and use information
			this.mt8870xSrw = mt8870xSrw;
            // The legacy flag must be known before the configuration is built, because the
            // configuration is created with it and reads the tables in that format.
            this.tableFormatIsLegacy = this.DetermineIfLegacyTables();
            this.pathLossConfiguration = new PathLossConfiguration(mt8870xSrw, TableFormatIsLegacy);
			// Reads the instrument's current tables and settings into the local copy, so the
			// getters reflect the instrument right after construction.
			this.pathLossConfiguration.ReadSettings();
		}
		#endregion

		#region Public properties, methods and events
		/// <summary>
		/// Event to notify parent of path loss change in the instrument
		/// </summary>
		public event EventHandler PathLossUpdated = delegate { };
		/// <summary>
		/// Returns if legacy tables are being used or not
		/// </summary>
		public bool TableFormatIsLegacy
        {
            get
            {
                return this.tableFormatIsLegacy;
            }
        }

        /// <summary>
		/// Returns the number of tables for selection
		/// </summary>
		public int NumberOfTables
		{
			get
			{
				return this.pathLossConfiguration.NumPathLossTables;
			}
		}
		/// <summary>
		/// Max number of ports available for selection (single connector or dual connector instrument)
		/// </summary>
		public eMaxPortNumber MaxNumberOfPorts
		{
			get
			{
				// Only this model reports 12 ports. Every other model, including an unrecognised
				// one, is treated as having 4.
				if (this.mt8870xSrw.GetModel2() == "MU887002A")
				{
					return eMaxPortNumber.PortNumber12;
				}
				return eMaxPortNumber.PortNumber4;
			}
		}
		/// <summary>
		/// Determines if Dual Connectors are being used or not in the established connection
		/// </summary>
		public bool GetHardwareOptions
		{
			get
			{
				foreach (HardwareOptionInfo info in this.mt8870xSrw.System.SystemInfo.HardwareOptions)
				{
					// Any one of these option numbers being installed counts as dual-connector
					// hardware.
					if (info.Number == "001" || info.Number == "101" || info.Number == "201" || 
						info.Number == "007" || info.Number == "107" || info.Number == "207" || info.Number == "307")
					{
						return true;
					}
				}
				return false;				
			}
		}
		/// <summary>
		/// Returns the version of the MT8870 that is being connected to
		/// </summary>
		public string GetSystemVersion
		{
			get
			{
				return this.mt8870xSrw.GetSysVersion();
			}
		}
		/// <summary>
		/// Number between 0 and 1 less than the total number of tables.  Set by the parent.  The value
		/// is applied immediately to the instrument
		/// </summary>
		public int SelectedTable
		{
			get
			{
				return this.pathLossConfiguration.SelectedTableIndex;
			}
			set
			{
				// The index is not checked here. It must be between 0 and NumberOfTables - 1, or
				// the later table lookups will fail.
				this.pathLossConfiguration.SelectedTableIndex = value;
				// The new selection is sent to the instrument right away, before listeners are
				// told about the change.
				this.pathLossConfiguration.ApplySettings(false, false);
				this.OnPathLossUpdated();
			}
		}
		/// <summary>
		/// Determines if current path loss correction is being applied.
		/// When true and received value is set to true, updates notification is sent, and corrections are applied.
		/// When false and received value is set to false, updates notification is sent, and corrections is turned off.
		/// Value is immediately sent to the instrument
		/// </summary>
		public bool CorrectionIsApplied
		{
			get
			{
				return this.pathLossConfiguration.PathLossEnabled;
			}
			set
			{
				this.pathLossConfiguration.PathLossEnabled = value;
				// Setting the same value again still sends it to the instrument and still raises
				// PathLossUpdated.
				this.pathLossConfiguration.ApplySettings(false, false);
				this.OnPathLossUpdated();
			}
		}
		/// <summary>
		/// Retrieves the number of entries in the list.  Should Native connector be in use, it will always return 1.
		/// Should Dual Connectors be in use, it will return up to 20 - the number of entries in the table.  This is the total
		/// number of frequency points.  The multiple connectors will be returned in the entries themselves
		/// </summary>
		public int GetNumberOfEntries(int tableIndex)
		{
			return this.pathLossConfiguration.PathLossTables[tableIndex].Count;
		}
		/// <summary>
		/// Gets an entry from the list of the selected table.
		/// </summary>
		/// <param name="entryNumber">number of entry to retrieve</param>
		/// <returns>converntinal path loss item entry</returns>
		public PathLossTableItem GetEntry(int entryNumber)
		{
			// The entry is read from the selected table. The entry number is not checked, so it
			// must be below GetNumberOfEntries for that table.
			return this.pathLossConfiguration.PathLossTables[this.pathLossConfiguration.SelectedTableIndex][entryNumber];
		}
		/// <summary>
		/// Adds an entry to the end of the list.  Must follow format rules as specified by path loss base functionality.
		/// limits, etc.
		/// </summary>
		/// <param name="newEntry">entry to be added</param>
		public void AddEntry(PathLossTableItem newEntry)
		{
			// The entry is only added locally. The instrument is unchanged until TransferTable is
			// called.
			this.pathLossConfiguration.PathLossTables[this.pathLossConfiguration.SelectedTableIndex].Add(newEntry);
		}
		/// <summary>
		/// Clears the local table.  MAKE CERTAIN that before calling TransferTable, that you have
		/// added entries, as TransferTable will check if there are entries, and if not, will clear
		/// the instrument list.  To add to the instrument list, call AddEntry before calling this one,
		/// otherwise the table to be sent will be empty.
		/// </summary>
		public void ClearTable()
		{
			// The table is only cleared locally. Calling TransferTable next with no entries added
			// also clears the table on the instrument.
			this.pathLossConfiguration.PathLossTables[this.pathLossConfiguration.SelectedTableIndex].Clear();
		}
		/// <summary>
		/// Transfers local tables to the instrument.  Checks if the list is filled before transfering.
		/// If the list is empty, then the instrument list will be cleared.
		/// </summary>
		public void TransferTable()
		{
			// Only the selected table is uploaded to the instrument. Any other tables that were
			// edited stay local only.
			this.pathLossConfiguration.PathLossTables[this.pathLossConfiguration.SelectedTableIndex].ApplySettings(true);
			this.OnPathLossUpdated();
		}
		/// <summary>
		/// Retrieves the InLoss at a specified value.  If the selected table is empty, then it returns 0.  Otherwise
		/// it will check the frequency and retrieve the corresponding values
		/// </summary>
		/// <param name="frequency"></param>
		/// <returns></returns>
		public double GetInLoss(double frequency, string port)
		{
			return this.GetLoss(frequency, port, LossDirection.inwards);
		}
		/// <summary>
		/// Retrieves the OutLoss at a specified value.  If the selected table is empty, then it returns 0.  Otherwise
		/// it will check the frequency and retrieve the corresponding values
		/// </summary>
		/// <param name="frequency"></param>
		/// <returns></returns>
		public double GetOutLoss(double frequency, string port, bool IsMax = true)
		{
			return this.GetLoss(frequency, port, LossDirection.outwards, IsMax);
		}
		/// <summary>
		/// Retrieves the nearest information about losses on SISO ports and values that are found on Dual Connectors
		/// Will return an empty item, should the table have no contents.
		/// </summary>
		/// <param name="frequency">Frequency to query</param>
		/// <returns>PathLossTableItem</returns>
		public PathLossTableItem GetLossesForFrequency(double frequency)
		{
			//Get the current table
			PathLossTable pathLossTable = this.pathLossConfiguration.PathLossTables[this.pathLossConfiguration.SelectedTableIndex];
			//verify teh contents
			if (pathLossTable.Count == 0)
			{
				// An empty table gives a default item instead of asking the table for a correction
				// point.
				return new PathLossTableItem();
			}

			// This returns the point the table picks for the frequency. The frequency may lie
			// between or outside the table's entries.
			return pathLossTable.GetCorrectionPoint(frequency);
		}
		#endregion

		#region Private internal helpers
		/// <summary>
		/// Helper method to retrieve the correct values between in and out based on the instrument
		/// we are currently connected to.  Will return 0 if the selected table is empty
		/// </summary>
		/// <param name="frequency">Freuquency point being evaluated</param>
		/// <param name="port">Port being evaluated</param>
		/// <param name="direction">if in or out loss desired</param>
		/// <returns>loss at that point or 0 if the selected table is empty</returns>
		private double GetLoss(double frequency, string port, LossDirection direction, bool IsMax = true)
		{
			//Get the current table
			PathLossTable pathLossTable = this.pathLossConfiguration.PathLossTables[this.pathLossConfiguration.SelectedTableIndex];
			//verify teh contents
			if (pathLossTable.Count == 0)
			{
				// With no entries the loss is 0 for every port and direction, and no correction
				// point is looked up.
				return 0;
			}

			//Get the appropriate points
			PathLossTableItem nearestItem = pathLossTable.GetCorrectionPoint(frequency);

			double loss;
			//Check if this is a single connector case
			if (port.Length <= 6)
			{
				loss = 0.0;
				switch (port)
				{
					// Legacy tables hold one value shared by ports 1 and 2 and one shared by ports
					// 3 and 4, so those ports read the pair value when the item is legacy. Ports 5
					// to 12 have no legacy pair value and always read their own value.
					case "PORT1": loss = direction == LossDirection.outwards ? nearestItem.IsLegacy ? nearestItem.Port1Port2OutLoss : nearestItem.Port1OutLoss : nearestItem.IsLegacy ? nearestItem.Port1Port2InLoss : nearestItem.Port1InLoss; break;
					case "PORT2": loss = direction == LossDirection.outwards ? nearestItem.IsLegacy ? nearestItem.Port1Port2OutLoss : nearestItem.Port2OutLoss : nearestItem.IsLegacy ? nearestItem.Port1Port2InLoss : nearestItem.Port2InLoss; break;
					case "PORT3": loss = direction == LossDirection.outwards ? nearestItem.IsLegacy ? nearestItem.Port3Port4OutLoss : nearestItem.Port3OutLoss : nearestItem.IsLegacy ? nearestItem.Port3Port4InLoss : nearestItem.Port3InLoss; break;
					case "PORT4": loss = direction == LossDirection.outwards ? nearestItem.IsLegacy ? nearestItem.Port3Port4OutLoss : nearestItem.Port4OutLoss : nearestItem.IsLegacy ? nearestItem.Port3Port4InLoss : nearestItem.Port4InLoss; break;
					case "PORT5": loss = direction == LossDirection.outwards ? nearestItem.Port5OutLoss : nearestItem.Port5InLoss; break;
					case "PORT6": loss = direction == LossDirection.outwards ? nearestItem.Port6OutLoss : nearestItem.Port6InLoss; break;
					case "PORT7": loss = direction == LossDirection.outwards ? nearestItem.Port7OutLoss : nearestItem.Port7InLoss; break;
					case "PORT8": loss = direction == LossDirection.outwards ? nearestItem.Port8OutLoss : nearestItem.Port8InLoss; break;
					case "PORT9": loss = direction == LossDirection.outwards ? nearestItem.Port9OutLoss : nearestItem.Port9InLoss; break;
					case "PORT10": loss = direction == LossDirection.outwards ? nearestItem.Port10OutLoss : nearestItem.Port10InLoss; break;
					case "PORT11": loss = direction == LossDirection.outwards ? nearestItem.Port11OutLoss : nearestItem.Port11InLoss; break;
					case "PORT12": loss = direction == LossDirection.outwards ? nearestItem.Port12OutLoss : nearestItem.Port12InLoss; break;
				}
				// A NaN value is reported as 0 loss, so callers never receive NaN.
				if (Double.IsNaN(loss)) loss = 0.0;
				return loss;
			}

			//Dual connector case
			double max = 0.0;
			double min = 100.0;
			// The names are split on commas only and compared exactly, so a name with a space,
			// such as "PORT1, PORT2", does not match for its second port and is skipped.
			string[] portItems = port.Split(',');
			foreach (string connector in portItems)
			{
				switch (connector)
				{
					case "PORT1": max = direction == LossDirection.outwards ? nearestItem.Port1OutLoss > max ? nearestItem.Port1OutLoss : max : nearestItem.Port1InLoss > max ? nearestItem.Port1InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port1OutLoss < min ? nearestItem.Port1OutLoss : min : nearestItem.Port1InLoss < min ? nearestItem.Port1InLoss : min; break;
					case "PORT2": max = direction == LossDirection.outwards ? nearestItem.Port2OutLoss > max ? nearestItem.Port2OutLoss : max : nearestItem.Port2InLoss > max ? nearestItem.Port2InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port2OutLoss < min ? nearestItem.Port2OutLoss : min : nearestItem.Port2InLoss < min ? nearestItem.Port2InLoss : min; break;
					case "PORT3": max = direction == LossDirection.outwards ? nearestItem.Port3OutLoss > max ? nearestItem.Port3OutLoss : max : nearestItem.Port3InLoss > max ? nearestItem.Port3InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port3OutLoss < min ? nearestItem.Port3OutLoss : min : nearestItem.Port3InLoss < min ? nearestItem.Port3InLoss : min; break;
					case "PORT4": max = direction == LossDirection.outwards ? nearestItem.Port4OutLoss > max ? nearestItem.Port4OutLoss : max : nearestItem.Port4InLoss > max ? nearestItem.Port4InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port4OutLoss < min ? nearestItem.Port4OutLoss : min : nearestItem.Port4InLoss < min ? nearestItem.Port4InLoss : min; break;
					case "PORT5": max = direction == LossDirection.outwards ? nearestItem.Port5OutLoss > max ? nearestItem.Port5OutLoss : max : nearestItem.Port5InLoss > max ? nearestItem.Port5InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port5OutLoss < min ? nearestItem.Port5OutLoss : min : nearestItem.Port5InLoss < min ? nearestItem.Port5InLoss : min; break;
					case "PORT6": max = direction == LossDirection.outwards ? nearestItem.Port6OutLoss > max ? nearestItem.Port6OutLoss : max : nearestItem.Port6InLoss > max ? nearestItem.Port6InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port6OutLoss < min ? nearestItem.Port6OutLoss : min : nearestItem.Port6InLoss < min ? nearestItem.Port6InLoss : min; break;
					case "PORT7": max = direction == LossDirection.outwards ? nearestItem.Port7OutLoss > max ? nearestItem.Port7OutLoss : max : nearestItem.Port7InLoss > max ? nearestItem.Port7InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port7OutLoss < min ? nearestItem.Port7OutLoss : min : nearestItem.Port7InLoss < min ? nearestItem.Port7InLoss : min; break;
					case "PORT8": max = direction == LossDirection.outwards ? nearestItem.Port8OutLoss > max ? nearestItem.Port8OutLoss : max : nearestItem.Port8InLoss > max ? nearestItem.Port8InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port8OutLoss < min ? nearestItem.Port8OutLoss : min : nearestItem.Port8InLoss < min ? nearestItem.Port8InLoss : min; break;
					case "PORT9": max = direction == LossDirection.outwards ? nearestItem.Port9OutLoss > max ? nearestItem.Port9OutLoss : max : nearestItem.Port9InLoss > max ? nearestItem.Port9InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port9OutLoss < min ? nearestItem.Port9OutLoss : min : nearestItem.Port9InLoss < min ? nearestItem.Port9InLoss : min; break;
					case "PORT10": max = direction == LossDirection.outwards ? nearestItem.Port10OutLoss > max ? nearestItem.Port10OutLoss : max : nearestItem.Port10InLoss > max ? nearestItem.Port10InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port10OutLoss < min ? nearestItem.Port10OutLoss : min : nearestItem.Port10InLoss < min ? nearestItem.Port10InLoss : min; break;
					case "PORT11": max = direction == LossDirection.outwards ? nearestItem.Port11OutLoss > max ? nearestItem.Port11OutLoss : max : nearestItem.Port11InLoss > max ? nearestItem.Port11InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port11OutLoss < min ? nearestItem.Port11OutLoss : min : nearestItem.Port11InLoss < min ? nearestItem.Port11InLoss : min; break;
					case "PORT12": max = direction == LossDirection.outwards ? nearestItem.Port12OutLoss > max ? nearestItem.Port12OutLoss : max : nearestItem.Port12InLoss > max ? nearestItem.Port12InLoss : max; 
						min = direction == LossDirection.outwards ? nearestItem.Port12OutLoss < min ? nearestItem.Port12OutLoss : min : nearestItem.Port12InLoss < min ? nearestItem.Port12InLoss : min; break;
				}
			}
			// A NaN loss fails every comparison above and never replaces max or min. This check
			// only covers values that were already NaN.
			if (Double.IsNaN(max)) max = 0.0;
			if (Double.IsNaN(min)) min = 0.0;
			// IsMax only affects group queries. For a single port the one value is returned either
			// way.
			return IsMax ? max : min;
            
		}
        /// <summary>
        /// Method that determines if the current software version
        /// requires the legacy table format.
        /// </summary>
        /// <returns></returns>
        private bool DetermineIfLegacyTables()
        {
            //Extract the actual values
            string[] splits = this.mt8870xSrw.System.Version.Split('.');
            //Check the major version
            if (int.Parse(splits[0]) > 1)
            {
                return false;
            }
            //Check if version minor not greater than 5
            if (int.Parse(splits[1]) >= 6)
            {
                return false;
            }
            return true;
        }
		#endregion

		#region Private event helper methods
		/// <summary>
		/// Informs others of an update to this table.  Note, object owning this one
		/// should retrieve the values that it cares about, but the request to update
		/// can come from below. (Say, from DigSync). 
		/// </summary>
		private void OnPathLossUpdated()
		{
			// The event starts with an empty handler, so it can be raised without a null check
			// even when nobody is listening.
			this.PathLossUpdated(this, EventArgs.Empty);
		}
		#endregion

		/// <summary>
		/// Simple enumeration to describe the Max number of ports
		/// </summary>
		public enum eMaxPortNumber
		{
			PortNumber4,
			PortNumber12
		}

		/// <summary>
		/// Internal enum for choosing which direction to use when return the internal loss
		/// </summary>
		private enum LossDirection
		{
			inwards,
			outwards
		}
	}
}
