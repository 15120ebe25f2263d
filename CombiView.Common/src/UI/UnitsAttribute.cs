namespace Rendalor.SELNOVAN.CombiView.UI
{
    using System;

    /// <summary>
    /// Units attribute for defining how numeric result data should be displayed.
    /// </summary>
    [Obsolete("This attribute is obsolete; use either the NumericEntryAttribute or the NumericResultAttribute.")]
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class UnitsAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the UnitsAttribute class.
        /// </summary>
        /// <param name="unitsName">
        /// The name of the units of display.
        /// </param>
        public UnitsAttribute(string unitsName)
            : this(unitsName, double.MinValue, double.MaxValue, 1.0, "{0}")
        {
        }

        /// <summary>
        /// Initializes a new instance of the UnitsAttribute class.
        /// </summary>
        /// <param name="unitsName">
        /// The name of the units of display.
        /// </param>
        public UnitsAttribute(string unitsName, string formatString)
            : this(unitsName, double.MinValue, double.MaxValue, 1.0, formatString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UnitsAttribute class.
        /// </summary>
        /// <param name="unitsName">
        /// The name of the units of display.
        /// </param>
        /// <param name="minValue">
        /// The minimum valid numeric result value for display.
        /// </param>        
        /// <param name="maxValue">
        /// The maximum valid numeric result value for display.
        /// </param>
        /// <param name="formatString">
        /// The string to be used to format and return a string value for the numeric result.
        /// </param>
        public UnitsAttribute(string unitsName, 
            double minValue, double maxValue, string formatString)                                    
            : this(unitsName, minValue, maxValue, 1.0, formatString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UnitsAttribute class.
        /// </summary>
        /// <param name="unitsName">
        /// The name of the units of display.
        /// </param>
        /// <param name="minValue">
        /// The minimum valid numeric result value for display.
        /// </param>        
        /// <param name="maxValue">
        /// The maximum valid numeric result value for display.
        /// </param>
        /// <param name="increment">
        /// The increment amount to use when stepping the numeric entry control.
        /// </param>
        /// <param name="formatString">
        /// The string to be used to format and return a string value for the numeric result.
        /// </param>
        public UnitsAttribute(string unitsName,  
            double minValue, double maxValue, double increment, string formatString)
        {
            // No check that minValue is at most maxValue, or that increment is positive; values
            // are stored as given.
            this.UnitsName = unitsName;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            this.Increment = increment;
            this.FormatString = formatString;
        }

        /// <summary>
        /// Gets the name of the units of display.
        /// </summary>
        public string UnitsName { get; private set; }

        /// <summary>
        /// Gets the minimum valid numeric result value for display.
        /// </summary>
        public double MinValue { get; private set; }

        /// <summary>
        /// Gets the maximum valid numeric result value for display.
        /// </summary>
        public double MaxValue { get; private set; }

        /// <summary>
        /// Gets the string to be used to format and return a string value for the numeric result.
        /// </summary>
        public string FormatString { get; private set; }

        /// <summary>
        /// Gets the increment amount when stepping the numeric entry control.
        /// </summary>
        public double Increment { get; private set; }
    }
}
