using Rendalor.SELNOVAN.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Every root built on the same VISA session shares one lock object from sessionLocks. That way
	/// queries and writes from different roots cannot interleave on the wire.
	/// </summary>
	public abstract class RemoteCommandRoot : IRemoteCommandBranch
	{
		/// <summary>
		/// Query with the ESR command evaluated and error check.
		/// </summary>
		/// <param name="command">
		/// The command without the ESR?
		/// Ex. instead of "CONF:BER:DATA PATT,0,1;ESR?" just put "CONF:BER:DATA PATT,0,1"
		/// , and then set the checkEsr bool to true.
		/// </param>
		/// <returns> The response.</returns>
		public string Query( string command )
		{
			// The lock is taken inside TryQueryCommand, not here. Without maxLength the buffer
			// size stays whatever the session currently has.
			string response = DoQuery( command, esrCheckEnabled );
			return response;
		}

		/// <summary>
		/// Query with the ESR command evaluated and error check.
		/// This method will ensure the Query is not invoked, until the current query has completed.
		/// </summary>
		/// <param name="command">
		/// The command without the ESR?
		/// Ex. instead of "CONF:BER:DATA PATT,0,1;ESR?" just put "CONF:BER:DATA PATT,0,1"
		/// , and then set the checkEsr bool to true.
		/// </param>
		/// <returns> The response.</returns>
		public string Query( string command, int maxLength )
		{
			lock( this.sessionLock )
			{
				
				// The buffer size is a session-wide setting, so it is swapped under the lock and
				// put back afterwards, also when DoQuery throws.
				return WithBufferSize( maxLength, () => DoQuery( command, esrCheckEnabled ) );
			}
		}

		/// <summary>
		/// Query without checking the event status register and error condition.
		/// </summary>
		/// <param name="command"> The command to send.</param>
		/// <returns> The response.</returns>
		public string QueryNoEsr( string command )
		{
			string response = DoQuery( command, false );
			return response;
		}

		/// <summary>
		/// Query ESR for completion code
		/// </summary>
		private void ChecksESR( string completeCmd )
		{
			// The ESR value is parsed and then dropped. Reading *ESR? clears the register, so this
			// call only resets it and never throws on error bits.
			lock( this.sessionLock )
			{
				int esr = 0;
				int.TryParse( session.QueryWithEOL( "*ESR?" ), out esr );
			}
		}


        public string QueryESR( string completeCmd )
        {
            string retVal;

            lock( this.sessionLock )
            {
                retVal = string.Empty;
                try
                {
                    retVal = session.QueryWithEOL( completeCmd ).Trim();
                }
                catch( visa32cs.Visa32Exception exception )
                {
                    ChecksESR( completeCmd );

                    throw new System.InvalidOperationException( string.Format( "Query: {0}", completeCmd ), exception );
                }

                // Runs on success and on failure alike, so the register is cleared before the next
                // command.
                ChecksESR( completeCmd );

                return retVal;
            }
        }

        /// <summary>
		/// Query without checking the event status register and error condition.
		/// This method will ensure the Query is not invoked, until the current query has completed.
		/// </summary>
		/// <param name="command"> The command to send.</param>
		/// <returns> The response.</returns>
		public string QueryNoEsr( string command, int maxLength )
		{
			lock( this.sessionLock )
			{
				return WithBufferSize( maxLength, () => DoQuery( command, false ) );
			}
		}

		/// <summary>
		/// Query binary with ESR evaluated and error check
		/// </summary>
		/// <param name="command">
		/// The command without the ESR?
		/// Ex. instead of "CONF:BER:DATA PATT,0,1;ESR?" just put "CONF:BER:DATA PATT,0,1"
		/// , and then set the checkEsr bool to true.
		/// </param>
		/// <returns> The response. </returns>
		public byte[] QueryBinary( string command )
		{
			byte[] response = DoQueryBinary( command, esrCheckEnabled );
			return response;
		}

		/// <summary>
		/// Query binary with ESR evaluated and error check
		/// </summary>
		/// <param name="command">
		/// The command without the ESR?
		/// Ex. instead of "CONF:BER:DATA PATT,0,1;ESR?" just put "CONF:BER:DATA PATT,0,1"
		/// , and then set the checkEsr bool to true.
		/// </param>
		/// <returns> The response. </returns>
		public byte[] QueryBinary( string command, int maxBytes )
		{
			lock( this.sessionLock )
			{
				return WithBufferSize( maxBytes, () => DoQueryBinary( command, esrCheckEnabled ) );
			}
		}

		/// <summary>
		/// Query binary without checking the event status register and error condition.
		/// </summary>
		/// <param name="command"> The command to send. </param>
		/// <returns> The response. </returns>
		public byte[] QueryBinaryNoEsr( string command )
		{
			byte[] response = DoQueryBinary( command, false );
			return response;
		}

		/// <summary>
		/// Query binary without checking the event status register and error condition.
		/// This method will ensure the Query is not invoked, until the current query has completed.
		/// </summary>
		/// <param name="command"> The command to send. </param>
		/// <returns> The response. </returns>
		public byte[] QueryBinaryNoEsr( string command, int maxBytes )
		{
			lock( this.sessionLock )
			{
				return WithBufferSize( maxBytes, () => DoQueryBinary( command, false ) );
			}
		}

		/// <summary>
		/// Writes the complete command and ensures no error checking and uses opc.
		/// </summary>
		/// <param name="command"> The command to write. </param>
		public void Write( string command )
		{
			string completeCmd = GetCompleteCommand( command );

			// Only a command that starts with this exact text is rewritten to the WLAX node,
			// keeping everything from the first space onward. The rewrite is only effective when
			// rootName is empty, because otherwise the root prefix stops the match at position 0.
			int position = completeCmd.IndexOf( "CONF:SRW:OFDM:TB:EVM:ULIM:MODE" );
			if( position == 0 )
			{
				string end = completeCmd.Substring( completeCmd.IndexOf( " " ) );
				completeCmd = "CONF:SRW:WLAX:TB:EVM:ULIM:MODE" + end;
			}

			// Write waits for completion only when OPC checking is enabled; otherwise it is sent
			// as an asynchronous write.
			TryWriteCommand( completeCmd, !opcCheckEnabled );

			Trace.WriteLine( string.Format( "WRITE '{0}'", completeCmd ) );
		}

		/// <summary>
		/// Writes the complete command and ensures no error checking and uses opc.
		/// This method will ensure the Write is not invoked, until the current write has completed.
		/// </summary>
		/// <param name="command"> The command to write. </param>
		public void WriteAsync( string command )
		{
			WriteAsync( command, true );
		}

        /// <summary>
        /// Writes the complete command and ensures no error checking and uses opc.
        /// This method will ensure the Write is not invoked, until the current write has completed.
        /// </summary>
        /// <param name="completeCmd"> The command to write. </param>
        public void WriteAsyncESR( string completeCmd)
        {
            lock( this.sessionLock )
            {
                try
                {
                    session.WriteWithEOL( completeCmd );

                    // Polls *OPC? every 10 ms for at most 5000 ms, which is about 500 polls. Each
                    // poll's own VISA time-out comes on top of this.
                    int timeout = 5000;
                    while( !OperationComplete() && timeout > 0 )
                    {
                        Thread.Sleep( 10 );
                        timeout -= 10;
                    }

                    if( timeout <= 0 )
                    {
                        throw new visa32cs.Visa32Exception( "A timeout occured waiting for the operation to complete", ( uint )visa32cs.Visa32StatusCode.ErrorTimeout );
                    }

                    ChecksESR( completeCmd);
                }
                catch( visa32cs.Visa32Exception exception )
                {
                    throw new System.InvalidOperationException( string.Format( "Write: {0}", completeCmd ), exception );
                }
            }
        }

        /// <summary>
		/// Writes the complete command and ensures no error checking and uses opc.
		/// </summary>
		/// <param name="command"> The command to write. </param>
		/// <param name="checkForCommandOrExecutionErrors">If true, check the ESR register for command errors.</param>
		public void WriteAsync( string command, bool checkForCommandOrExecutionErrors )
		{
			string completeCmd = GetCompleteCommand( command );

			// Never waits for *OPC?. It still checks ESR after the write unless
			// checkForCommandOrExecutionErrors is false.
			TryWriteCommand( completeCmd, true, checkForCommandOrExecutionErrors );

			Trace.WriteLine( string.Format( "WRITE ASYNC '{0}', Error checking='{1}'", completeCmd, checkForCommandOrExecutionErrors ) );
		}

		/// <summary>
		/// Writes the complete command and ensures no error checking and uses opc.
		/// This method will ensure the Write is not invoked, until the current write has completed.
		/// </summary>
		/// <param name="command"> The command to write. </param>
		public void WriteBinary( byte[] command )
		{
			TryBinaryWriteCommand( command, !opcCheckEnabled );
		}

		/// <summary>
		/// Reads from the device.
		/// </summary>
		/// <returns> The string result. </returns>
		public string Read()
		{
			string result = DoRead();
			return result;
		}

		/// <summary>
		/// Reads from the device.
		/// </summary>
		/// <returns> The string result. </returns>
		public string Read( int maxLength )
		{
			lock( this.sessionLock )
			{
				return WithBufferSize( maxLength, () => DoRead() );
			}
		}

		/// <summary>
		/// Enables / disables command root checking of the ESR sent
		/// device commands. By default this option is enabled.
		/// </summary>
		public bool EsrCheckEnabled
		{
			get
			{
				return esrCheckEnabled;
			}
			set
			{
				esrCheckEnabled = value;
			}
		}

		/// <summary>
		/// Enables / disables command root checking of the OPC sent
		/// device commands. By default this option is enabled.
		/// </summary>
		public bool OpcCheckEnabled
		{
			get
			{
				return opcCheckEnabled;
			}
			set
			{
				opcCheckEnabled = value;
			}
		}

		/// <summary>
		/// Callback function to remove session locks.
		/// </summary>
		/// <param name="session"> The session, as an invalid handle. </param>
		internal static void RemoveSessionLock( visa32cs.visa32 session )
		{
			// Called when a session is closed, so that a later session object gets a fresh lock.
			// The dictionary has no synchronisation of its own.
			if( session != null && sessionLocks.ContainsKey( session ) )
			{
				sessionLocks.Remove( session );
			}
		}

		/// <summary>
		/// Private common method, which issues a query, while optionally checking the ESR for errors.
		/// </summary>
		/// <param name="command"> The command to send. </param>
		/// <param name="checkEsr"> If true, the ESR will be checked for socket communication and device errors. </param>
		/// <returns> The response. </returns>
		private string DoQuery( string command, bool checkEsr )
		{
			string completeCmd = GetCompleteCommand( command );

			string result;
			// This is the query form of the rename done in Write. It matches only when the whole
			// command starts with this text.
			int position = completeCmd.IndexOf( "CONF:SRW:OFDM:TB:EVM:ULIM:MODE?" );
			if( position == 0 )
			{
				completeCmd = "CONF:SRW:WLAX:TB:EVM:ULIM:MODE?";
			}

			result = TryQueryCommand( completeCmd, checkEsr );

			Trace.WriteLine( string.Format( "QUERY '{0}' => {1}", completeCmd, result ) );

			// The instrument's short answers "LOW" and "UPP" are expanded so that callers see
			// "LOWER" and "UPPER". Any other reply passes through unchanged.
			position = completeCmd.IndexOf( "CONF:SRW:WLBE:TB:RUAL:SIDE?" );
			if( position == 0 )
			{
				if( result == "LOW" )
				{
					result = "LOWER";
				}
				else if( result == "UPP" )
				{
					result = "UPPER";
				}
			}

			return result;
		}

		/// <summary>
		/// Private common method, which issues a binary query.
		/// </summary>
		/// <param name="command"> The command to send. </param>
		/// <param name="checkEsr"> If true, the ESR will be checked for socket communication and device errors. </param>
		/// <returns> The response. </returns>
		private byte[] DoQueryBinary( string command, bool checkEsr )
		{
			string completeCmd = GetCompleteCommand( command );

			byte[] result = TryBinaryQueryCommand( completeCmd, checkEsr );
			Trace.WriteLine( string.Format( "QUERY '{0}' => {1}", completeCmd, result ) );
			return result;
		}

		/// <summary>
		/// Private common method, which issues a read.
		/// </summary>
		/// <returns> The string response. </returns>
		private string DoRead()
		{
			string result = TryRead();

			Trace.WriteLine( string.Format( "READ => {0}", result ) );
			return result;
		}

		/// <summary>
		/// Runs one exchange with the session-wide buffer size set to the given size, and puts the
		/// original size back afterwards, also when the exchange throws.
		/// </summary>
		private T WithBufferSize<T>( int size, Func<T> exchange )
		{
			uint original = this.session.DefaultBufferSize;
			this.session.DefaultBufferSize = ( uint )size;
			try
			{
				return exchange();
			}
			finally
			{
				this.session.DefaultBufferSize = original;
			}
		}

		/// <summary>
		/// Private common method, which issues a query.
		/// </summary>
		/// <returns> a string result. </returns>
		private string GetCompleteCommand( string command )
		{
			// An empty or null root adds nothing, so the command is sent exactly as given.
			if( string.IsNullOrEmpty( rootName ) )
			{
				return command;
			}

			string completeCmd = string.Format( "{0}{1}", rootName, command );

			return completeCmd;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected RemoteCommandRoot( visa32cs.visa32 session, string rootName )
		{
			this.session = session;
			this.rootName = rootName;
			esrCheckEnabled = true;
			opcCheckEnabled = true;

			// The first root built for a session creates the lock, and later roots reuse it. This
			// lookup is not synchronised, so roots should be created on a single thread.
			if( !sessionLocks.TryGetValue( this.session, out sessionLock ) )
			{
				this.sessionLock = new object();
				sessionLocks.Add( this.session, this.sessionLock );
			}
		}

		/// <summary>
		/// Alt constructor
		/// </summary>
		protected RemoteCommandRoot( visa32cs.visa32 session )
			: this( session, string.Empty )
		{
		}

		private string TryQueryCommand( string completeCmd, bool checkEsr )
		{
			lock( this.sessionLock )
			{
				string retVal = string.Empty;
				try
				{
					retVal = session.QueryWithEOL( completeCmd ).Trim();
				}
				catch( visa32cs.Visa32Exception exception )
				{
					// On a failed query the ESR is still read when checkEsr is set. A command or
					// execution error then surfaces as that exception instead of the VISA one.
					if( checkEsr )
					{
						ChecksErrors( completeCmd );
					}

					throw new System.InvalidOperationException(
						string.Format( "Query: {0}", completeCmd ),
						exception );
				}

				if( checkEsr )
				{
					ChecksErrors( completeCmd );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Try issuing a binary query.
		/// </summary>
		private byte[] TryBinaryQueryCommand( string completeCmd, bool checkEsr )
		{
			lock( this.sessionLock )
			{
				byte[] retVal;
				// Binary blocks can contain the termination byte, so the reader must not stop on
				// it while the block is being read. It is switched back on in both the success and
				// the error path.
				session.TerminationCharacterEnabled = false;

				try
				{
					session.WriteWithEOL( completeCmd );
					retVal = ReadBinaryResponse();
				}
				catch( Exception exception )
				{
					session.TerminationCharacterEnabled = true;

					if( checkEsr )
					{
						ChecksErrors( completeCmd );
					}

					throw new System.InvalidOperationException(
						string.Format( "Query: {0}", completeCmd ),
						exception );
				}

				session.TerminationCharacterEnabled = true;

				if( checkEsr )
				{
					ChecksErrors( completeCmd );
				}

				return retVal;
			}
		}

		private byte[] ReadBinaryResponse()
		{
			lock( this.sessionLock )
			{
				// Expects an IEEE 488.2 definite length block: '#', one digit giving the length of
				// the length field, then that many digits giving the byte count. For example
				// "#3512" is followed by 512 data bytes.
				if( session.ReadString( 1 ) != "#" )
				{
					throw new Exception( "Failed to decode binary header. # character not found." );
				}

				string numCharsString = session.ReadString( 1 );
				int numOfChars = 0;
				if( !int.TryParse( numCharsString, out numOfChars ) )
				{
					throw new Exception( string.Format( "Failed to decode binary header. Could not convert {0} to number of characters.", numCharsString ) );
				}
				string numBytesString = session.ReadString( numOfChars );
				int numBytes = 0;
				if( !int.TryParse( numBytesString, out numBytes ) )
				{
					throw new Exception( string.Format( "Failed to decode binary header. Could not convert {0} to number of bytes.", numBytesString ) );
				}

				// After the data comes a line ending, either "\n" or "\r\n". It is consumed here
				// so it does not show up in the next read.
				byte[] response = session.ReadByteArray( numBytes );
				string terminationChar = session.ReadString( 1 );
				if( terminationChar == "\r" )
				{
					terminationChar = session.ReadString( 1 );
				}

				return response;
			}
		}

		private void TryWriteCommand( string completeCmd, bool async )
		{
			TryWriteCommand( completeCmd, async, true );
		}

		/// <summary>
		/// Private common method, which issues a write.
		/// </summary>
		private void TryWriteCommand( string completeCmd, bool async, bool checkForCommandOrExecutionErrors )
		{
			lock( this.sessionLock )
			{
				try
				{
					session.WriteWithEOL( completeCmd );

					if( !async )
					{
						// Allows 5000 ms in 10 ms steps. A countdown that reaches 0 is reported as
						// a VISA time-out, which the catch below wraps in an
						// InvalidOperationException.
						int timeout = 5000;
						while( !OperationComplete() && timeout > 0 )
						{
							Thread.Sleep( 10 );
							timeout -= 10;
						}

						if( timeout <= 0 )
						{
							throw new visa32cs.Visa32Exception( "A timeout occured waiting for the operation to complete", ( uint )visa32cs.Visa32StatusCode.ErrorTimeout );
						}
					}

					if( checkForCommandOrExecutionErrors )
					{
						ChecksErrors( completeCmd );
					}
				}
				catch( visa32cs.Visa32Exception exception )
				{
					throw new System.InvalidOperationException( string.Format( "Write: {0}", completeCmd ), exception );
				}
			}
		}

		/// <summary>
		/// Private common method, which issues a binary write.
		/// </summary>
		private void TryBinaryWriteCommand( byte[] command, bool async )
		{
			lock( this.sessionLock )
			{
				// Binary writes get a 60 s session time-out, and the finally block puts the
				// caller's value back even when an exception is thrown.
				uint originalTimeout = session.Timeout;
				try
				{
					session.Timeout = 60000;
					session.Write( command );

					if( !async )
					{
						// Allows about 60000 ms in 10 ms steps. This counter is a uint: 60000 is a
						// multiple of 10, so it stops exactly at 0 and does not wrap around.
						uint timeout = 60000;
						while( !OperationComplete() && timeout > 0 )
						{
							Thread.Sleep( 10 );
							timeout -= 10;
						}

						if( timeout <= 0 )
						{
							throw new visa32cs.Visa32Exception( "A timeout occured waiting for the operation to complete", ( uint )visa32cs.Visa32StatusCode.ErrorTimeout );
						}

						// Error bits are only checked after a synchronous binary write. An async
						// binary write skips both the OPC wait and the ESR check.
						ChecksErrors( "Binary Write:" );
					}
				}
				catch( visa32cs.Visa32Exception exception )
				{
					throw new System.InvalidOperationException( string.Format( "Binary Write:" ), exception );
				}
				finally
				{
					session.Timeout = originalTimeout;
				}
			}
		}

		/// <summary>
		/// Tries reading from the device.
		/// </summary>
		/// <returns> The string result. </returns>
		private string TryRead()
		{
			lock( this.sessionLock )
			{
				string value = string.Empty;
				try
				{
					// Reads up to the current DefaultBufferSize, which Read(int) may have set
					// temporarily.
					int bufferSize = ( int )this.session.DefaultBufferSize;
					value = session.ReadString( bufferSize ).Trim();
				}
				catch( visa32cs.Visa32Exception exception )
				{
					throw new InvalidOperationException( "Read", exception );
				}

				return value;
			}
		}

		/// <summary>
		/// Queries OPC.
		/// </summary>
		private bool OperationComplete()
		{
			lock( this.sessionLock )
			{
				int esr = 0;
				int.TryParse( session.QueryWithEOL( "*OPC?" ), out esr );

				// A reply that cannot be parsed counts as 0, meaning not complete, so polling
				// simply continues until the time-out.
				return esr == 1;
			}
		}

		/// <summary>
		/// Checks the event status register for errors.
		/// </summary>
		private void ChecksErrors( string completeCmd )
		{
			lock( this.sessionLock )
			{
				int esr = 0;
				int.TryParse( session.QueryWithEOL( "*ESR?" ), out esr );
				// Standard event status bits: 32 is command error and 16 is execution error. A
				// command error is reported first when both bits are set. An ESR reply that cannot
				// be parsed is treated as 0 and raises nothing.
				if( ( esr & CmdErrorMask ) != 0 )
				{
					throw new CommandErrorException( completeCmd );
				}

				if( ( esr & ExeErrorMask ) != 0 )
				{
					throw new ExecutionErrorException( completeCmd );
				}
			}
		}

		private const int DefaultWaitTime = 5000; //5 seconds
		private const int DefaultPollingTime = 10;

		private const int CmdErrorMask = 32;
		private const int ExeErrorMask = 16;

		// ReSharper disable once RedundantNameQualifier
		private static Dictionary<visa32cs.visa32, object> sessionLocks = new Dictionary<visa32cs.visa32, object>();
		private string rootName;
		private object sessionLock;
		private visa32cs.visa32 session;
		private bool esrCheckEnabled;
		private bool opcCheckEnabled;
	}
}
