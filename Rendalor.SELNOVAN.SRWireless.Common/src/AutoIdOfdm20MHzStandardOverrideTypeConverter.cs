using System;
using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from SUMMary value query
    /// of 20 MHz OFDM signals of the Auto identification across the 4 different standards 11a/g, 11n, 11ac, and 11ax
    /// </summary>
    public class AutoIdOfdm20MHzStandardOverrideTypeConverter : CSVResponseParser<AutoIdOfdm20MHzStandardOverride, string>
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public AutoIdOfdm20MHzStandardOverrideTypeConverter() : base(0) { }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <remarks>
        /// Documentation is copied from IsValid{ITypeDescriptorContext,object}.
        /// </remarks>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context. You can use this object to get additional information about the environment from which this converter is being invoked. This can be null, so always check.</param>
        /// <param name="value">The object to test for validity.</param>
        ///	<returns>
        /// true if value is valid; otherwise, false
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">value is null.</exception>

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Only a minimum of three values is checked. Later fields are not validated here.
            bool valid = true;
            string array_val = value as string;
            if (array_val == null)
            {
                valid = false;
            }
            else
            {
                string[] parts = array_val.Split(',');
                if (parts.Length < 3)
                {
                    valid = false;
                }
            }

            return valid;
        }
        #endregion
    }
}
