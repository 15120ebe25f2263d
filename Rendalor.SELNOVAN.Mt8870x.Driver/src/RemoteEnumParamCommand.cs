using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// A parameter command whose enum values travel as the instrument's tokens. Each derived class
	/// maps its tokens with AddEnumMapping; a value mapped twice is sent with its first token, and
	/// replies are matched without regard to case.
	/// </summary>
	public abstract class RemoteEnumParamCommand<TEnum> : RemoteValueParamCommand<TEnum>
	{
		protected void AddEnumMapping( string token, TEnum value )
		{
			valuesByToken[ token ] = value;
			if( !tokensByValue.ContainsKey( value ) )
			{
				tokensByValue.Add( value, token );
			}
		}

		protected override string ConvertToCommandText( TEnum value )
		{
			string token;
			if( !tokensByValue.TryGetValue( value, out token ) )
			{
				throw new ArgumentException( string.Format( "The value {0} has no token for the command {1}.", value, CommandName ), "value" );
			}

			return token;
		}

		protected override TEnum ConvertFromResponse( string response )
		{
			TEnum value;
			if( !valuesByToken.TryGetValue( response.Trim().Trim( '"' ), out value ) )
			{
				throw new InvalidOperationException( string.Format( "The response: '{0}', returned for the command: {1}, is invalid.", response, CommandName ) );
			}

			return value;
		}

		protected RemoteEnumParamCommand( IRemoteCommandBranch remoteCommandBranch, string commandName )
			: base( remoteCommandBranch, commandName )
		{
		}

		private Dictionary<string, TEnum> valuesByToken = new Dictionary<string, TEnum>( StringComparer.OrdinalIgnoreCase );
		private Dictionary<TEnum, string> tokensByValue = new Dictionary<TEnum, string>();
	}
}
