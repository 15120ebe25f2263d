using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// A parameter command whose values are written as ":NAME v1,v2" and read back with ":NAME?".
	/// Values are formatted and parsed with the TypeDescriptor converter of TValue, in the
	/// invariant culture, unless a derived class supplies its own text.
	/// </summary>
	public abstract class RemoteValueParamCommand<TValue> : RemoteParamCommand<TValue>
	{
		protected override string CreateCommandString( params TValue[] parameters )
		{
			return CreateCommandString( ":{0} {1}", parameters );
		}

		/// <summary>
		/// {0} in the format is the command name and {1} the values joined with commas.
		/// </summary>
		protected string CreateCommandString( string commandFormat, TValue[] parameters )
		{
			return string.Format( CultureInfo.InvariantCulture, commandFormat, CommandName, string.Join( ",", parameters.Select( ConvertToCommandText ) ) );
		}

		protected override TValue GetAndParseResponse()
		{
			return GetAndParseResponse( string.Format( CultureInfo.InvariantCulture, ":{0}?", CommandName ) );
		}

		protected TValue GetAndParseResponse( string queryCommand )
		{
			return ConvertFromResponse( RemoteCommandBranch.Query( queryCommand ) );
		}

		protected virtual string ConvertToCommandText( TValue value )
		{
			return converter.ConvertToInvariantString( value );
		}

		protected virtual TValue ConvertFromResponse( string response )
		{
			return ( TValue )converter.ConvertFromInvariantString( response );
		}

		protected RemoteValueParamCommand( IRemoteCommandBranch remoteCommandBranch, string commandName )
			: base( remoteCommandBranch, commandName )
		{
		}

		private TypeConverter converter = TypeDescriptor.GetConverter( typeof( TValue ) );
	}
}
