using System;
using System.ComponentModel;


namespace Rendalor.SELNOVAN.SRWireless.Common
{

    /// <summary>
    /// Provides a type conversion for valid responses from the BLE In-Band Emissions packet results.
    /// </summary>
    internal class BleInBandEmissionsPacketResultTypeConverter : CSVDoubleResponseParser<BleInBandEmissionsPacketResult>
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BleInBandEmissionsPacketResultTypeConverter() : base(0) { }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <remarks>
        /// Documentation is copied from IsValid{ITypeDescriptorContext,object}.
        /// </remarks>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. You can use this object to get additional information about the environment from which this converter is being invoked. This can be null, so always check.</param>
        /// <param name="value">The object to test for validity.</param>
        /// <returns>
        /// true if value is valid; otherwise, false
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">value is null.</exception>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // The base is built with zero expected parts because the length is checked here
            // instead.
            string string_val = value as string;
            if (string_val == null)
            {
                return false;
            }

            string[] parts = string_val.Split(',');

            // no fine or coarse values
            if(parts.Length < 26)
            {
                return false;
            }
            // only coarse values: 26 values
            else if(parts.Length == 26)
            {
                return true;
            }
            // both coarse and fine values: 38 values
            else if (parts.Length == 38)
            {
                return true;
            }
            // Unexpected number of results
            else
            {
                return false;
            }
        }
        #endregion
    }
}
