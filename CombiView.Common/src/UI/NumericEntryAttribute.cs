namespace Rendalor.SELNOVAN.CombiView.UI
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Numeric entry attribute to define configuration of the numeric entry control (NEC).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class NumericEntryAttribute : Attribute
    {
        /// <summary>
        /// Defaults used by the shorter constructors: step 1, two decimal places, negatives
        /// allowed.
        /// </summary>
        private const double IncrementDefault = 1;
        private const int NumberOfDecimalPlacesDefault = 2;
        private const bool PositiveOnlyDefault = false;

        /// <summary>
        /// Initializes a new instance of the NumericEntryAttribute class using the provided arguments.
        /// </summary>
        /// <param name="numberOfDecimalPlaces">
        /// The number of decimal places.
        /// </param>
        /// <param name="increment">
        /// The numeric increment amount.
        /// </param>
        /// <param name="positiveOnly">
        /// Sets whether or not the numeric entry control is to be restricted to only positive values.
        /// </param>
        public NumericEntryAttribute(int numberOfDecimalPlaces, double increment, bool positiveOnly)
        {
            // Only the decimal count is checked; the increment is stored as given, including zero
            // or negative values.
            if (numberOfDecimalPlaces < 0)
            {
                throw new ArgumentException("The number of decimal places must be greater than or equal to zero.", "numberOfDecimalPlaces");
            }

            this.NumberOfDecimalPlaces = numberOfDecimalPlaces;
            // Every constructor chains to this one, so the decimal-place check applies to all of
            // them.
            this.Increment = increment;
            this.PositiveOnly = positiveOnly;
        }

        /// <summary>
        /// Initializes a new instance of the NumericEntry using the default arguments.
        /// </summary>
        public NumericEntryAttribute()
            : this(NumberOfDecimalPlacesDefault, IncrementDefault, PositiveOnlyDefault)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NumericEntry using the provided arguments.
        /// </summary>
        /// <param name="numberOfDecimalPlaces">
        /// The number of decimal places.
        /// </param>
        /// <param name="increment">
        /// The numeric increment amount.
        /// </param>        
        public NumericEntryAttribute(int numberOfDecimalPlaces, double increment)
            : this(numberOfDecimalPlaces, increment, PositiveOnlyDefault)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NumericEntry using the provided arguments.
        /// </summary>
        /// <param name="numberOfDecimalPlaces">
        /// The number of decimal places.
        /// </param>
        /// <param name="positiveOnly">
        /// Sets whether or not the numeric entry control is to be restricted to only positive values.
        /// </param>        
        public NumericEntryAttribute(int numberOfDecimalPlaces, bool positiveOnly)
            : this(numberOfDecimalPlaces, IncrementDefault, positiveOnly)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NumericEntry using the provided arguments.
        /// </summary>
        /// <param name="increment">
        /// The numeric increment amount.
        /// </param>
        /// <param name="positiveOnly">
        /// Sets whether or not the numeric entry control is to be restricted to only positive values.
        /// </param>        
        public NumericEntryAttribute(double increment, bool positiveOnly)
            : this(NumberOfDecimalPlacesDefault, increment, positiveOnly)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NumericEntry using the provided numberOfDecimalPlaces argument.
        /// </summary>
        /// <param name="numberOfDecimalPlaces">
        /// The number of decimal places.
        /// </param>
        public NumericEntryAttribute(int numberOfDecimalPlaces)
            : this(numberOfDecimalPlaces, IncrementDefault, PositiveOnlyDefault)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NumericEntry using the provided increment argument.
        /// </summary>
        /// <param name="increment">
        /// The numeric increment amount.
        /// </param>
        public NumericEntryAttribute(double increment)
            : this(NumberOfDecimalPlacesDefault, increment, PositiveOnlyDefault)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NumericEntry using the provided positiveOnly argument.
        /// </summary>
        /// <param name="positiveOnly">
        /// Sets whether or not the numeric entry control is to be restricted to only positive values.
        /// </param>        
        public NumericEntryAttribute(bool positiveOnly)
            : this(NumberOfDecimalPlacesDefault, IncrementDefault, positiveOnly)
        {
        }

        /// <summary>
        /// Gets the number of decimal places.
        /// </summary>
        public int NumberOfDecimalPlaces { get; private set; }

        /// <summary>
        /// Gets the numeric increment amount.
        /// </summary>
        public double Increment { get; private set; }

        /// <summary>
        /// Gets whether or not the numeric entry control is to be restricted to only positive values.
        /// </summary>
        public bool PositiveOnly { get; private set; }
    }
}
