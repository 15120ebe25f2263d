using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Raised when the event status register reports an execution error (bit 16) after a command.
	/// </summary>
	[Serializable]
	public class ExecutionErrorException : Exception
	{
		public ExecutionErrorException( string command )
			: base( string.Format( "Execution error: {0}", command ) )
		{
		}
	}
}
