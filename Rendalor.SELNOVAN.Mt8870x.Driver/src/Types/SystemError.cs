using System.ComponentModel;


namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Represents a system error.
    /// </summary>
    [TypeConverter(typeof(SystemErrorTypeConverter))]
    public sealed class SystemError
    {
        /// <summary>
        /// Both fields are set only in the constructor, and no setter exists, so an error never
        /// changes after it is built.
        /// </summary>
        int code;
        /// <summary>
        /// The message is not checked, so a null or empty message is stored as given.
        /// </summary>
        string  message;

        /// <summary>
        /// Constructs a new SystemError.
        /// </summary>
        public SystemError()
            :
            this(0, "No Error")
        { }

        /// <summary>
        /// Constructs a new <see cref="SystemError"/>.
        /// </summary>
        /// <param name="code">Specify the code of the instrument system error.</param>
        /// <param name="message">Specify the message of the instrument system error.</param>
        public SystemError(int code, string message)
        {
            // Any integer is accepted as a code. Code 0 is what the parameterless constructor uses
            // for its "No Error" value.
            this.code = code;
            this.message = message;
        }

        /// <summary>
        /// Specify the code of the instrument system error.
        /// <para>
        /// Register error codes are ommitted from the <see cref="SystemErrorList"/>, but are returned when using the <see cref="Mt8870Driver.QueryErrorCode()"/> method.
        /// </para>
        /// </summary>
        public int Code
        {
            get { return this.code; }
        }

        /// <summary>
        /// Specify the message of the instrument system error.
        /// <para>
        /// Register error messages are ommitted from the <see cref="SystemErrorList"/>, but are returned when using the <see cref="Mt8870Driver.QueryErrorMessage()"/> method.
        /// </para>
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }
    }
}
