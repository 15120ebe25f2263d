/*
 * Converts a comma-separated MU-MCS response into a TObject. ConvertFrom splits the string into
 * the parts field, ParseAll turns each part into a TValue, and Utils.CreateInstance passes the
 * resulting array to a TObject constructor. IsValid only compares the part count with the count
 * given at construction, and ConvertFrom does not call it, so any count check has to happen before
 * conversion.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Base type converter for an MU-MCS response which returns a CSV string containing
    /// exactly N parts.
    /// </summary>
    public abstract class CSVMuMcsResponseParser<TObject, TValue> : TypeConverter where TObject : class
    {
        /// <summary>
        /// Set by ResponseToParse and read by ParseAll, so ResponseToParse must run first; calling
        /// ParseAll on a fresh instance dereferences null.
        /// </summary>
        private string[] parts;
        private readonly int numberOfParts;
        private readonly TValue defaultValue;
        private readonly TypeConverter converter = TypeDescriptor.GetConverter(typeof(TValue));

        protected CSVMuMcsResponseParser(int numberOfParts, TValue defaultValue)
        {
            this.numberOfParts = numberOfParts;
            this.defaultValue = defaultValue;

            // Fails at construction rather than at first conversion when TObject has no instance
            // constructor taking a TValue array.
            ThrowIfWrongTObject();
        }

		private void ThrowIfWrongTObject()
		{
			if ( GetConstructorOfTObject() == null )
			{
				throw new InvalidOperationException(
					string.Format(
					"This CSVMuMcsResponseParser requires the type {0} to have a public constructor with a {1} array as its parameter.",
					typeof(TObject), typeof(TValue)
					)
				);
			}
		}

        public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
        {
            ResponseToParse( value );
            return Utils.CreateInstance<TObject>( this.ParseAll() );
        }

        public override bool IsValid( ITypeDescriptorContext context, object value )
        {
            string valuesString = value as string;
            if ( valuesString == null )
            {
                return false;
            }

            string[] splitValues = valuesString.Split( ',' );

            // Counts the raw split results, so an empty string has one part and a trailing comma
            // adds an empty part.
            return ( splitValues.Length == numberOfParts );
        }

        public void ResponseToParse( object value )
        {
            string responseString = value as string;
            
            // value must be a string; any other type leaves responseString null, and Split then
            // throws NullReferenceException.
            this.parts = responseString.Split( ',' );
        }

        /// <summary>
        /// Parse each individual string part of the CSV response using the converter
        /// of the value type.
        /// </summary>
        public TValue[] ParseAll()
        {
            TValue[] values = new TValue[parts.Length];

            for ( int i = 0; i < parts.Length; i++ )
            {
                // The match is exact and case-sensitive: "OFF" becomes defaultValue while "off"
                // goes to TryParse, so "1,OFF,3" gives 1, defaultValue, 3.
                if ( parts[i] == "OFF" )
                {
                    values[i] = defaultValue;
                }
                else
                {
                    values[i] = TryParse( parts[i] );
                }
            }

            return values;
        }

        /// <summary>
        /// Uses the invariant culture, so a period is the decimal separator. Only
        /// NotSupportedException is rewrapped with the offending text; other exceptions pass
        /// through.
        /// </summary>
        public virtual TValue TryParse( string stringValue )
        {
            try
            {
                return (TValue)converter.ConvertFromString( null, System.Globalization.CultureInfo.InvariantCulture, stringValue );
            }
            catch ( NotSupportedException ex )
            {
                throw new InvalidOperationException(
                    string.Format( "The response string contains invalid parts: {0}", stringValue ),
                    ex );
            }
        }

		/// <summary>
		/// Gets the constructor of the specified object type that accepts a single argument of the response type.
		/// </summary>
		/// <returns>ConstructorInfo of the constructor, or null if not found.</returns>
		private static ConstructorInfo GetConstructorOfTObject()
		{
			// Searches public and non-public instance constructors whose single parameter is
			// exactly TValue[], and returns null when none matches.
			return typeof( TObject ).GetConstructor( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof( TValue[] ) }, null );
		}
    }
}
