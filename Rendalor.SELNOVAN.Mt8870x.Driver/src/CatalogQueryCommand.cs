using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :CAT? query under the MMEM root.
	/// </summary>
	internal class CatalogQueryCommand : RemoteQueryCommand<FileCatalog>
	{
		internal CatalogQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "CAT" )
		{
		}
	}
}
