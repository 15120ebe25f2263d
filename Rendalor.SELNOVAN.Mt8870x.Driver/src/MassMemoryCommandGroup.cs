using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the MMEM root of the remote command tree: the files of the instrument.
	/// </summary>
	public class MassMemoryCommandGroup : RemoteCommandRoot
	{
		/// <summary>
		/// Lists the files matching the pattern, which is sent as given, quotes included.
		/// </summary>
		public FileCatalog Catalog( string filePattern )
		{
			return catalogQueryCommand.Query( filePattern );
		}

		/// <summary>
		/// Deletes the file, given by its path relative to the user folder.
		/// </summary>
		public void Delete( string filePath )
		{
			deleteCommand.SetValue( filePath );
		}

		internal MassMemoryCommandGroup( visa32cs.visa32 session )
			: base( session, "MMEM" )
		{
			catalogQueryCommand = new CatalogQueryCommand( this );
			deleteCommand = new DeleteCommand( this );
		}

		private CatalogQueryCommand catalogQueryCommand;
		private DeleteCommand deleteCommand;
	}
}
