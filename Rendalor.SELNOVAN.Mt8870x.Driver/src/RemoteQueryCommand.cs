/*
 * Issues queries for one command name and turns the reply into TValue through a TypeConverter:
 * text replies go through the branch's Query, are checked with IsValid and converted from
 * invariant text, and binary replies go through QueryBinary and are converted from the byte array.
 * The converter defaults to the one registered for TValue unless a constructor supplies one, as
 * the elapsed-time and last-time commands do. Conversion runs under one lock shared by every
 * instance of the same closed generic type.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	public abstract class RemoteQueryCommand<TValue> : IRemoteQueryCommand<TValue>
	{
		/// <summary>
		/// Query command
		/// </summary>
		public TValue Query( params object[] parameters )
		{
			// Parameters are joined with ', ' after the question mark, so Query(1, 2) for 'NAME'
			// sends ':NAME? 1, 2'.
			string response = remoteCommandBranch.Query( string.Format( ":{0}? {1}", commandName, string.Join( ", ", parameters ) ) );

			TValue retVal = TryConvertResponse( response );
			return retVal;
		}

        public string QueryStr( params object[] parameters )
        {
            string response = remoteCommandBranch.Query( string.Format( ":{0}? {1}", commandName, string.Join( ", ", parameters ) ) );
            // Converting makes an invalid or malformed reply throw, and the raw text is returned
            // rather than the converted value.
            TValue retVal = TryConvertResponse( response );

            return response;
        }

        public TValue Query()
		{
			string response = remoteCommandBranch.Query( string.Format( ":{0}?", commandName ) );

			TValue retVal = TryConvertResponse( response );
			return retVal;
		}

		public TValue QueryBinary( params object[] parameters )
		{
			byte[] response = remoteCommandBranch.QueryBinary( string.Format( ":{0}? {1}", commandName, string.Join( ", ", parameters ) ) );

			TValue retVal = TryConvertBinaryResponse( response );
			return retVal;
		}

		public TValue QueryBinaryMaxBytes( int maxBytes, params object[] parameters )
		{
			// maxBytes is passed up to the root, which sets the session buffer size to it for this
			// one exchange and restores the previous size afterwards.
			byte[] response = remoteCommandBranch.QueryBinary( string.Format( ":{0}? {1}", commandName, string.Join( ", ", parameters ) ), maxBytes );

			TValue retVal = TryConvertBinaryResponse( response );
			return retVal;
		}

		public TValue QueryBinary()
		{
			byte[] response = remoteCommandBranch.QueryBinary( string.Format( ":{0}?", commandName ) );

			TValue retVal = TryConvertBinaryResponse( response );
			return retVal;
		}

		protected RemoteQueryCommand( IRemoteCommandBranch remoteCommandBranch, string commandName )
		{
			this.remoteCommandBranch = remoteCommandBranch;
			this.commandName = commandName;
		}

		protected RemoteQueryCommand( IRemoteCommandBranch remoteCommandBranch, string commandName, TypeConverter converter )
			: this( remoteCommandBranch, commandName )
		{
			this.converter = converter;
		}

		/// <summary>
		/// Validation failures surface as InvalidOperationException from ThrowIfResponseNotValid,
		/// and a NotSupportedException from the converter is wrapped in the same type with the
		/// reply and command name, so callers see one exception type for both cases.
		/// </summary>
		private TValue TryConvertResponse( string response )
		{
			// ReSharper disable once InconsistentlySynchronizedField
			lock( typeConversionLock )
			{
				try
				{
					ThrowIfResponseNotValid( response );

					return ( TValue )this.converter.ConvertFromInvariantString( response );
				}
				catch( NotSupportedException exception )
				{
					throw new InvalidOperationException( string.Format( "The response: '{0}', returned for the command: {1}, was in the wrong format.", response, commandName ), exception );
				}
			}
		}

		private TValue TryConvertBinaryResponse( byte[] response )
		{
			// ReSharper disable once InconsistentlySynchronizedField
			lock( typeConversionLock )
			{
				try
				{
					ThrowIfBinaryResponseNotValid( response );

					return ( TValue )this.converter.ConvertFrom( response );
				}
				catch( NotSupportedException exception )
				{
					throw new InvalidOperationException( string.Format( "The binary response returned for the command: {0}, was in the wrong format.", commandName ), exception );
				}
			}
		}

		/// <summary>
		/// Throws an InvalidOperationException, if the response is invalid.
		/// 
		/// Do not call base class from overrides. 
		/// </summary>
		protected virtual void ThrowIfResponseNotValid( string response )
		{
			if( !converter.IsValid( response ) )
			{
				throw new InvalidOperationException( string.Format( "The response: '{0}', returned for the command: {1}, is invalid.", response, commandName ) );
			}
		}

		/// <summary>
		/// Throws an InvalidOperationException, if the response is invalid.
		/// 
		/// Do not call base class from overrides. 
		/// </summary>
		protected virtual void ThrowIfBinaryResponseNotValid( byte[] response )
		{
			// Here IsValid receives the byte array itself, so binary queries only succeed with a
			// converter that accepts byte[] as a source.
			if( !converter.IsValid( response ) )
			{
				throw new InvalidOperationException( string.Format( "The binary response returned for the command: {0}, is invalid.", commandName ) );
			}
		}

		private IRemoteCommandBranch remoteCommandBranch;
		private string commandName;

		private TypeConverter converter = TypeDescriptor.GetConverter( typeof( TValue ) );
		private static object typeConversionLock = new object();
	}
}
