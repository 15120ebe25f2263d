using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Raised when the event status register reports a command error (bit 32) after a command.
	/// </summary>
	[Serializable]
	public class CommandErrorException : Exception
	{
		public CommandErrorException( string command )
			: base( string.Format( "Command error: {0}", command ) )
		{
		}
	}
}
