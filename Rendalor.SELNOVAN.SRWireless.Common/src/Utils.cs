using System;
using System.Reflection;
using System.Globalization;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	public static class Utils
	{
		/// <summary>
		/// Creates an instance of the specified type initialized with the object given as the parameter.
		/// </summary>
		/// <exception cref="InvalidOperationException">The specified type is not found or this type does
		/// not have a constructor that accepts the type of the 'parameter' argument.</exception>
		public static TObject CreateInstance<TObject>( object parameter ) where TObject : class
		{
			// Non-public is included so that internal constructors taking the parsed values can be
			// found.
			BindingFlags bindingFlags = (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			TObject newInstance = null;

			try
			{
				// The constructor is chosen by the runtime type of parameter, so a TValue array
				// matches only a constructor taking that array type.
				newInstance = Activator.CreateInstance( typeof( TObject ), bindingFlags, null, new object[] { parameter }, CultureInfo.InvariantCulture ) as TObject;
			}
			catch ( MissingMethodException ex )
			{
				// Only a missing constructor is rethrown; an exception thrown inside the
				// constructor itself passes through unchanged.
				throw new InvalidOperationException( string.Format( "Tried to create type: {0}." + Environment.NewLine + "{1}", typeof( TObject ).Name, ex.Message ) );
			}
			return newInstance;
		}

		/// <summary>
		/// Creates an instance of the specified type initialized with the objects given as the parameters.
		/// </summary>
		/// <exception cref="InvalidOperationException">The specified type is not found or this type does
		/// not have a constructor that accepts the types of the 'parameter' and 'parameter2' arguments.</exception>
		public static TObject CreateInstance<TObject>(object parameter, object parameter2) where TObject : class
		{
			BindingFlags bindingFlags = (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			TObject newInstance = null;

			try
			{
				// Same lookup as above, matching two arguments in the order given.
				newInstance = Activator.CreateInstance( typeof(TObject), bindingFlags, null, new object[] { parameter, parameter2 }, CultureInfo.InvariantCulture ) as TObject;
			}
			catch ( MissingMethodException ex )
			{
				throw new InvalidOperationException( string.Format( "Tried to create type: {0}." + Environment.NewLine + "{1}", typeof( TObject ).Name, ex.Message ) );
			}
			return newInstance;
		}
	}
}
