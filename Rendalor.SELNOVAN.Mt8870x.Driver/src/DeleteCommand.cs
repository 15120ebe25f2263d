namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :DEL command under the MMEM root. The file path is sent in quotes.
	/// </summary>
	internal class DeleteCommand : RemoteValueParamCommand<string>
	{
		internal DeleteCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "DEL" )
		{
		}

		protected override string CreateCommandString( params string[] parameters )
		{
			return CreateCommandString( ":{0} \"{1}\"", parameters );
		}
	}
}
