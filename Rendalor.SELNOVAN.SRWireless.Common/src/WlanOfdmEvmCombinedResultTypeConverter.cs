using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a response string into a WlanOfdmEvmCombinedResult type.</summary>
    /// <remarks>Creation Date: 10/11/2014</remarks>
    internal class WlanOfdmEvmCombinedResultTypeConverter : CSVDoubleResponseParser<WlanOfdmEvmCombinedResult>
    {
        #region Constants

        /// <summary>
        /// Exactly ten fields, checked both by the base parser and by IsValid below.
        /// </summary>
        private const int ExpectedParts = 10;

        #endregion
        #region Properties

        /// <summary>
        /// Exposes the same ten-field count to other code in the assembly.
        /// </summary>
        internal int ExpectedNumberOfParts
        {
            get { return ExpectedParts; }
        }

        #endregion

        #region Constructor

        public WlanOfdmEvmCombinedResultTypeConverter() :
            base(ExpectedParts)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>Determines whether the converter can convert the specified value.</summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the converter can convert the value, otherwise <c>false</c>.</returns>
        /// <remarks>Creation Date: 10/11/2014</remarks>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            bool isValid = false;

            string convertTypeCast = value as string;
            if (convertTypeCast != null)
            {
                string[] parts = convertTypeCast.Split(new char[] { ',' });
                // Any count other than ten fails, including a trailing empty field.
                if (parts.Length == ExpectedParts)
                {
                    isValid = true; 
                }
            }
                        
            return isValid;
        }

        #endregion
    }
}
