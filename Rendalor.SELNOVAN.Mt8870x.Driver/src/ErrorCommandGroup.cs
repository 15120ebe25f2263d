using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :ERR branch of remote command tree.
	/// </summary>
	public class ErrorCommandGroup : RemoteCommandBranch
	{
		/// <summary>
		/// Returns the number of errors which may be contained in the calibration error queue.
		/// </summary>
		public int Count
		{
			// Each read sends a new query; the value is not cached.
			get
			{
				return errorCountQueryCommand.Query();
			}
		}

		/// <summary>
		/// Last time the error queue was cleared.
		/// </summary>
		public DateTime LastTime
		{
			get
			{
				return errorLastTimeQuery.Query();
			}
		}

		/// <summary>
		/// Used under BAND, under FULL and directly under the root, so the same LAST and COUN names
		/// resolve to different paths.
		/// </summary>
		internal ErrorCommandGroup( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "ERR" )
		{
			errorCountQueryCommand = new CountQueryCommand( this );
			errorLastTimeQuery = new LastTimeQueryCommand( this );
		}

		private CountQueryCommand errorCountQueryCommand;
		private LastTimeQueryCommand errorLastTimeQuery;
	}
}
