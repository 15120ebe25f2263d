using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the CALC:EXTL:TABL root of the remote command tree: the path loss tables. The
	/// instrument takes each port's output loss before its input loss, and 999.99 for a loss that
	/// is not set.
	/// </summary>
	public class PathLossCommandGroup : RemoteCommandRoot
	{
		public int SelectedTable
		{
			get { return selectedTableCommand.GetValue(); }
			set { selectedTableCommand.SetValue( value ); }
		}

		/// <summary>
		/// Adds the entry to the selected table: a legacy entry as its port 1/2 and 3/4 pairs,
		/// otherwise ports 1 to 4, or ports 1 to 12 when MaxNumberOfPorts is Twelve.
		/// </summary>
		public void AddEntry( PathLossTableEntry entry )
		{
			IEnumerable<double> losses;
			string command;
			if( entry.IsLegacy )
			{
				command = ":VAL";
				losses = new[] { entry.Port1Port2OutLoss, entry.Port1Port2InLoss, entry.Port3Port4OutLoss, entry.Port3Port4InLoss };
			}
			else
			{
				command = ":VAL:ALL";
				losses = new[]
				{
					entry.Port1OutLoss, entry.Port1InLoss, entry.Port2OutLoss, entry.Port2InLoss,
					entry.Port3OutLoss, entry.Port3InLoss, entry.Port4OutLoss, entry.Port4InLoss,
					entry.Port5OutLoss, entry.Port5InLoss, entry.Port6OutLoss, entry.Port6InLoss,
					entry.Port7OutLoss, entry.Port7InLoss, entry.Port8OutLoss, entry.Port8InLoss,
					entry.Port9OutLoss, entry.Port9InLoss, entry.Port10OutLoss, entry.Port10InLoss,
					entry.Port11OutLoss, entry.Port11InLoss, entry.Port12OutLoss, entry.Port12InLoss
				}.Take( Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Twelve ? 24 : 8 );
			}

			Write( string.Format( CultureInfo.InvariantCulture, "{0} {1},{2}", command, entry.Frequency,
				string.Join( ",", losses.Select( loss => ( double.IsNaN( loss ) ? NaNLoss : loss ).ToString( CultureInfo.InvariantCulture ) ) ) ) );
		}

		/// <summary>
		/// Reads entry number index (the first entry is 1) of the selected table.
		/// </summary>
		public PathLossTableEntry GetEntry( int index, bool isLegacy )
		{
			return ( isLegacy ? legacyEntryQueryCommand : entryQueryCommand ).Query( index );
		}

		/// <summary>
		/// Reads the number of entries of table tableNumber (:COUN? n).
		/// </summary>
		public int GetNumberOfEntries( int tableNumber )
		{
			return int.Parse( Query( string.Format( CultureInfo.InvariantCulture, ":COUN? {0}", tableNumber ) ).Trim(), CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// Deletes the entries of the selected table (:DEL).
		/// </summary>
		public void ClearTable()
		{
			Write( ":DEL" );
		}

		internal PathLossCommandGroup( visa32cs.visa32 session )
			: base( session, "CALC:EXTL:TABL" )
		{
			selectedTableCommand = new SelectedTableCommand( this );
			entryQueryCommand = new EntryQueryCommand( this, "VAL:ALL" );
			legacyEntryQueryCommand = new EntryQueryCommand( this, "VAL" );
		}

		private const double NaNLoss = 999.99;

		private SelectedTableCommand selectedTableCommand;
		private EntryQueryCommand entryQueryCommand;
		private EntryQueryCommand legacyEntryQueryCommand;
	}
}
