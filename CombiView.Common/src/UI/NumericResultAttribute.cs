namespace Rendalor.SELNOVAN.CombiView.UI
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Numeric result attribute to define configuration of the numeric result control (NRC).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class NumericResultAttribute : Attribute
    {
        /// <summary>
        /// "F2" is the standard fixed-point format with two decimals, so 3.14159 shows as "3.14".
        /// </summary>
        private const string FormatStringDefault = "F2";

        /// <summary>
        /// Initializes a new instance of the NumericResultAttribute class using the provided arguments.
        /// </summary>
        /// <param name="unitsName">
        /// The name of the units to display.
        /// </param>
        /// <param name="formatString">
        /// The format string to be used to display the numeric result value.
        /// </param>        
        public NumericResultAttribute(string unitsName, string formatString)
        {
            // Neither value is checked, so null units or format strings are stored as given.
            this.UnitsName = unitsName;
            this.FormatString = formatString;
        }
        
        /// <summary>
        /// Initializes a new instance of the NumericResultAttribute using the default arguments.
        /// </summary>
        public NumericResultAttribute()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NumericResultAttribute using the provided name argument.
        /// </summary>
        /// <param name="unitsName">
        /// The name of the units to display.
        /// </param>        
        public NumericResultAttribute(string unitsName)
            : this(unitsName, FormatStringDefault)
        {
        }

        /// <summary>
        /// Gets the name of the units to display.
        /// </summary>
        public string UnitsName { get; private set; }

        /// <summary>
        /// Gets the format string to be used to display the numeric result value.
        /// </summary>
        public string FormatString { get; private set; }
    }
}
