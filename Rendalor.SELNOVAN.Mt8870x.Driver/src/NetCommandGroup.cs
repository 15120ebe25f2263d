namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :NET branch under the SYST:COMM branch.
	/// </summary>
	public class NetCommandGroup : RemoteCommandBranch
	{
		public int PortSetting
		{
			get { return portSettingQueryCommand.Query(); }
		}

		internal NetCommandGroup( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "NET" )
		{
			portSettingQueryCommand = new PortSettingQueryCommand( this );
		}

		private PortSettingQueryCommand portSettingQueryCommand;
	}
}
