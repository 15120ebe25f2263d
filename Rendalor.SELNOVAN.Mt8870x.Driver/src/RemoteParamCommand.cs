/*
 * Base for commands that carry values: subclasses turn values into a command fragment and parse
 * responses, while the SetValue variants add an optional index and write the fragment to the
 * owning branch, which adds the path. GetValue only delegates to the subclass's parsing.
 */
using System.Diagnostics;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	public abstract class RemoteParamCommand<TValue> : IRemoteValueParamCommand<TValue>
	{
		protected string CommandName
		{
			get
			{
				return commandName;
			}
		}

		protected IRemoteCommandBranch RemoteCommandBranch
		{
			get
			{
				return remoteCommandBranch;
			}
		}

		/// <summary>
		/// Subclasses build the whole fragment from the values; the single-value SetValue passes
		/// its value as a one-element array.
		/// </summary>
		protected abstract string CreateCommandString( params TValue[] parameters );

		protected abstract TValue GetAndParseResponse();

		/// <summary>
		/// Gets the response.
		/// </summary>
		public TValue GetValue()
		{
			return GetAndParseResponse();
		}

		/// <summary>
		/// Sends the specified value.
		/// </summary>
		public void SetValue( TValue value )
		{
			string cmd = CreateCommandString( value );

			remoteCommandBranch.Write( cmd );
		}

		/// <summary>
		/// Sends the specified values.
		/// </summary>
		public void SetValue( params TValue[] values )
		{
			string cmd = CreateCommandString( values );

			remoteCommandBranch.Write( cmd );
		}

		/// <summary>
		/// Sends the specified index and values.
		/// </summary>
		public void SetValue( int index, params TValue[] values )
		{
			// The index is placed before the fragment with no separator, so index 2 and a fragment
			// ':FREQ 10' give '2:FREQ 10'.
			string cmd = index.ToString() + CreateCommandString( values );

            Trace.WriteLine( string.Format( "SetValue(int index, params TValue[] values) cmd:{0}, index.ToString():{1}, this.CreateCommandString(values):{2}", cmd, index.ToString(), CreateCommandString( values ) ) );

			remoteCommandBranch.Write( cmd );
		}

        /// <summary>
        /// Sends the specified index
        /// </summary>
        public void SetValue( int index, bool paramIndex, params TValue[] values )
        {
            string cmd = "";

            // With paramIndex the index becomes the first argument instead: it is inserted after
            // the first space, so 'NAME 5' with index 3 becomes 'NAME 3, 5'; otherwise it is
            // prefixed as in the overload above.
            if( paramIndex )
            {
                cmd = CreateCommandString( values );
                int pos = cmd.IndexOf( " " );
                cmd = cmd.Insert( pos + 1, index.ToString() + ", " );
            }
            else
            {
                cmd = index.ToString() + CreateCommandString( values );
            }

            remoteCommandBranch.Write( cmd );
        }
        
        /// <summary>
		/// Sends the specified value assynchronously.
		/// </summary>
		public void SetValueAsync( TValue value )
		{
			string cmd = CreateCommandString( new TValue[]{ value } );

			// Goes through WriteAsync, which at the root skips polling for operation completion
			// but still checks the event status register for errors.
			remoteCommandBranch.WriteAsync( cmd );
		}

		/// <summary>
		/// Sends the specified values assynchronously.
		/// </summary>
		public void SetValueAsync( params TValue[] values )
		{
			string cmd = CreateCommandString( values );

			remoteCommandBranch.WriteAsync( cmd );
		}

		protected RemoteParamCommand( IRemoteCommandBranch remoteCommandBranch, string commandName )
		{
			this.remoteCommandBranch = remoteCommandBranch;
			this.commandName = commandName;
		}

		private IRemoteCommandBranch remoteCommandBranch;
		private string commandName;
	}
}
