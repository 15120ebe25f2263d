using System;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :LAST query command under the :ERR branch of the command tree.
	/// </summary>
	internal class LastTimeQueryCommand : RemoteQueryCommand<DateTime>
	{
		/// <summary>
		/// The reply is parsed by a dedicated converter into a DateTime.
		/// </summary>
		internal LastTimeQueryCommand( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "LAST", new CalibrationLastTimeTypeConverter() )
		{
		}
	}
}
