/*
 * Registers four token and ApplicationType pairs through AddEnumMapping in the constructor, giving
 * the enum command under the given parent branch the vocabulary it uses for the application
 * setting.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :SYST command under the INST root.
	/// </summary>
	internal class ApplicationCommand : RemoteEnumParamCommand<ApplicationType>
	{
		internal ApplicationCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "SYST" )
		{
			AddEnumMapping( "DEMO", ApplicationType.Demo );
			AddEnumMapping( "VSG", ApplicationType.VectorSignalGenerator );
			AddEnumMapping( "SRW", ApplicationType.ShortRangeWireless );
			AddEnumMapping( "3GLTE_DL", ApplicationType.Cellular );
		}
	}
}
