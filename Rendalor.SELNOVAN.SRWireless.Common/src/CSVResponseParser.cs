using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Parses a comma separated string and creates a instance of the type specified by <typeparamref name="TObject"/>.
    /// </summary>
    /// <typeparam name="TObject">The type of object to be created by the parser.</typeparam>
    /// <typeparam name="TValue">The type of object that each element in the comma separated string will be converted to.</typeparam>
    public abstract class CSVResponseParser<TObject, TValue> : TypeConverter where TObject : class
    {
        /// <summary>
        /// Gets the converter for the element type once, and every part is parsed with it.
        /// </summary>
        private TypeConverter converter = TypeDescriptor.GetConverter(typeof(TValue));
        private string[] parts;
        private int numberOfParts;

        /// <summary>
        /// Initializes a new instance of the <see cref="CSVResponseParser{TObject, TValue}"/> class.
        /// </summary>
        /// <param name="numberOfParts">The number of parts expected in the comma separated string.</param>
        protected CSVResponseParser(int numberOfParts)
        {
            // The count is used only by the base IsValid; derived converters that compute a
            // variable length override that check.
            this.numberOfParts = numberOfParts;
            // Fails at construction rather than at the first conversion when TObject has no
            // constructor taking a TValue array.
            ThrowIfWrongTObject();
        }

        private void ThrowIfWrongTObject()
        {
            if (GetConstructorOfTObject() == null)
                throw new InvalidOperationException(string.Format(
                    "This CSVResponseParser requires the type {0} to have a public constructor with a {1} array as its parameter.",
                    typeof(TObject), typeof(TValue)));
        }

        /// <summary>
        /// Converts the value into an object of type <typeparamref name="TObject"/> using an instance of this parser.
        /// </summary>
        /// <param name="context">The context of the type.</param>
        /// <param name="culture">The culture in which to perform the conversion operation.</param>
        /// <param name="value">The <see cref="Object"/> to be converted.</param>
        /// <returns>If converted, returns an instance of type <typeparamref name="TObject"/>. Otherwise returns <c>null</c>.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Stores the split parts on the instance, so one parser instance should not run two
            // conversions at once.
            ResponseToParse(value);
            return Utils.CreateInstance<TObject>(ParseAll());
        }

        /// <summary>
        /// Indicates whether this converter can convert from a specific source data type.
        /// </summary>
        /// <param name="context">The context of the type.</param>
        /// <param name="value">The value to check if convertible.</param>
        /// <returns>Returns <c>true</c> if converts from source data type. Otherwise returns<c>false</c>.</returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Only strings are accepted; any other input type is reported as invalid rather than
            // throwing.
            string response = value as string;
            if (response == null)
                return false;

            string[] responseParts = response.Split(',');

            // Requires an exact count. One missing or extra comma makes the reply invalid.
            return responseParts.Length == numberOfParts;            
        }

        /// <summary>
        /// Used to tell the parser the response string to parse. 
        /// </summary>
        /// <param name="value">The response string. For example, "1,2,3,4" from an ASCII Capture Info response.</param>
        public void ResponseToParse(object value)
        {
            string response = value as string;
            // A non-string value becomes null here and Split then throws; callers are expected to
            // check IsValid first.
            parts = response.Split(',');
        }

        /// <summary>
        /// Parses all the values that were set using <see cref="ResponseToParse"/>.
        /// </summary>
        /// <returns>Returns an array of the parsed values.</returns>
        public TValue[] ParseAll()
        {
            // The result has one element per comma-separated part, including empty parts.
            TValue[] values = new TValue[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                values[i] = TryParse(parts[i]);
            return values;
        }

        /// <summary>
        /// Converts a string value to value of type <typeparamref name="TValue"/>.
        /// </summary>
        public virtual TValue TryParse(string stringValue)
        {
            try
            {
                // Uses the invariant culture so that a "." decimal separator parses the same on
                // every machine culture.
                return (TValue)converter.ConvertFromString(null, CultureInfo.InvariantCulture, stringValue);
            }
            catch (NotSupportedException exception)
            {
                // Rewraps the exception so the message names the part that failed.
                throw new InvalidOperationException(
                    string.Format("The response string contains invalid parts: {0}", stringValue), exception);
            }
        }

        private static ConstructorInfo GetConstructorOfTObject()
        {
            // Also matches non-public constructors, which is what lets the internal result
            // constructors qualify.
            return typeof(TObject).GetConstructor(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, 
                null, 
                new Type[] { typeof(TValue[]) }, 
                null);
        }
    }
}
