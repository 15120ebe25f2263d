using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :LANG command under the SYST root: NAT for the native language, SCPI for SCPI.
	/// </summary>
	internal class LanguageCommand : RemoteEnumParamCommand<RemoteLanguageMode>
	{
		internal LanguageCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "LANG" )
		{
			AddEnumMapping( "NAT", RemoteLanguageMode.Native );
			AddEnumMapping( "SCPI", RemoteLanguageMode.SCPI );
		}
	}
}
