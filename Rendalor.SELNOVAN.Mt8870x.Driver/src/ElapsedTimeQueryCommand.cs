using System;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :ELAP:TIME query command under the :CALC:CAL branch of the command tree.
	/// </summary>
	internal class ElapsedTimeQueryCommand : RemoteQueryCommand<TimeSpan>
	{
		/// <summary>
		/// The default TimeSpan converter cannot read the instrument's elapsed-time reply, so a
		/// dedicated converter is supplied.
		/// </summary>
		internal ElapsedTimeQueryCommand( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "ELAP:TIME", new CalibrationElapsedTimeTypeConverter() )
		{
		}
	}
}
