using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reflection;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>Class to contain an 'NumericResult'. That is a row in the reuslts turn over that contains 
    /// current, mean, upper and lower limit, whether the measurement passed and the format of the number.</summary>
    public class NumericResult : BaseMeasurementResult, INumericResult
    {
        #region Private Fields

        private double current;
        private double average;
        private double minimum;
        private double maximum;
        private double lowerLimit;
        private double upperLimit;
        private bool? passed;
        private string formatString;
        /// <summary>
        /// Header texts of the INumericResult properties marked for display. These serve as the
        /// keys of the column formats.
        /// </summary>
        private List<string> valueNames;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="NumericResult"/> class.</summary>
        /// <param name="name">The name of the result.</param>
        public NumericResult(string name)
            : base(name)
        {
            // Get the names of the properties with display results attribute.
            GetValuePropertyNames();

            // Reset the values.
            current = double.NaN;
            // NaN marks "no reading yet" for every value, and a null Passed marks "not evaluated".
            average = double.NaN;
            minimum = double.NaN;
            maximum = double.NaN;
            lowerLimit = double.NaN;
            upperLimit = double.NaN;
            passed = null;

            // This must follow GetValuePropertyNames, because the setter builds one format per
            // value name and needs valueNames filled. The default of three decimals shows 1.23456
            // as "1.235".
            FormatString = "{0:F3}";
        }

        /// <summary>Initializes a new instance of the <see cref="NumericResult"/> class.</summary>
        /// <param name="name">The name of the result.</param>
        /// <param name="formatString">The string specifying how to format the number so it can be displayed.</param>
        public NumericResult(string name, string formatString)
            : this(name)
        {
            // The chained constructor has already set the default formats. This replaces them,
            // because SetColumnFormats clears the dictionary first.
            FormatString = formatString;
        }

        /// <summary>Initializes a new instance of the <see cref="NumericResult"/> class.</summary>
        public NumericResult()
            : this(string.Empty)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the current value. The current measurement reading of the result. This is
        /// used to feed the current line, the Mean calculation and any Max/Min calculation.</summary>
        public double Current
        {
            get
            {
                return current;
            }

            protected set
            {
                current = value;
                // The lambda supplies the property name for the notification, so renaming the
                // property keeps the notification in step.
                OnPropertyChanged(() => Current);
            }
        }

        /// <summary>Gets the mean of the measurement.</summary>
        public double Average
        {
            get
            {
                return average;
            }

            protected set
            {
                average = value;
                OnPropertyChanged(() => Average);
            }
        }

        /// <summary>Gets the minimum value measurement.</summary>
        public double Minimum
        {
            get
            {
                return minimum;
            }

            protected set
            {
                minimum = value;
                OnPropertyChanged(() => Minimum);
            }
        }

        /// <summary>Gets the maximum value measurement.</summary>
        public double Maximum
        {
            get
            {
                return maximum;
            }

            protected set
            {
                maximum = value;
                OnPropertyChanged(() => Maximum);
            }
        }

        /// <summary>Gets the lower limit for the result.</summary>
        public double LowerLimit
        {
            get
            {
                return lowerLimit;
            }

            protected set
            {
                lowerLimit = value;
                OnPropertyChanged(() => LowerLimit);
            }
        }

        /// <summary>Gets the upper limit for the result.</summary>
        public double UpperLimit
        {
            get
            {
                return upperLimit;
            }

            protected set
            {
                upperLimit = value;
                OnPropertyChanged(() => UpperLimit);
            }
        }

        /// <summary>Gets a value indicating whether the test has passed.</summary>
        public bool? Passed
        {
            get
            {
                return passed;
            }

            protected set
            {
                passed = value;
                OnPropertyChanged(() => Passed);
            }
        }

        /// <summary>Gets the string that is used to convert value to a string for displaying.</summary>
        public string FormatString 
        {
            get
            {
                return formatString;
            }

            protected set
            {
                formatString = value;
                // This setter raises no change notification. Instead it rebuilds the per-value
                // formats from the new string.
                SetColumnFormats(value);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>Resets the max and min values to the current value.</summary>
        public void ResetMinMaxToCurrent()
        {
            // Each assignment raises its own notification. When Current is NaN, both Minimum and
            // Maximum become NaN.
            Minimum = Current;
            Maximum = Current;
        }

        /// <summary>This method resets the current min and max to the value provided.</summary>
        /// <param name="value">The value for the result.</param>
        public void ResetMinMaxTo(double value)
        {
            // Current must be set before the reset, because Minimum and Maximum are copied from
            // it.
            Current = value;

            ResetMinMaxToCurrent();
        }
        #endregion

        #region Private Methods

        /// <summary>Gets the names of the value properties.</summary>
        private void GetValuePropertyNames()
        {
            valueNames = new List<string>();

            // Only properties declared on INumericResult itself are read.
            PropertyInfo[] properties = typeof(INumericResult).GetProperties(BindingFlags.Instance |
                                                                    BindingFlags.Public |
                                                                    BindingFlags.DeclaredOnly);

            foreach (PropertyInfo propertyInfo in properties)
            {
                DisplayedMeasurementResultValueAttribute attribute =
                    Helpers.GetDisplayedMeasurementResultValueAttribute(propertyInfo);

                if (attribute != null)
                {
                    // Two properties sharing a header text would make the later Add into the
                    // format dictionary throw ArgumentException for a duplicate key.
                    valueNames.Add(attribute.HeaderText);
                }
            }
        }

        /// <summary>This method sets up the formats for values displayed in the UI and/or the report.</summary>
        /// <param name="format">The format as a string.</param>
        private void SetColumnFormats(string format)
        {
            // Clearing first means a repeated format change replaces the entries rather than
            // colliding with them.
            ColumnFormats.Clear();

            foreach (string valueName in valueNames)
            {
                ColumnFormats.Add(valueName, format);
            }
        }
        #endregion
    }

}
