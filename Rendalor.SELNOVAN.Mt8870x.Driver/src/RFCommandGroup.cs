/*
 * RFOperatingMode reads and writes go straight to an RFOperatingModeCommand made in the
 * constructor, so no value is kept here; the field is declared last but is set before any property
 * can run.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :RF branch under the SYST root.
	/// </summary>
	public class RFCommandGroup : RemoteCommandBranch
	{
		public RFMode RFOperatingMode
		{
			get { return rfOperatingModeCommand.GetValue(); }
			set { rfOperatingModeCommand.SetValue( value ); }
		}

		internal RFCommandGroup( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "RF" )
		{
			rfOperatingModeCommand = new RFOperatingModeCommand( this );
		}

		private RFOperatingModeCommand rfOperatingModeCommand;
	}
}
