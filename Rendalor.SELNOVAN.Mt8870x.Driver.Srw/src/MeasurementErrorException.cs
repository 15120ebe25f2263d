using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Driver exception thrown when a capture receives feedback from the
    /// instrument indicating that at least one error has occurred.
    /// </summary>
    public class MeasurementErrorException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MeasurementErrorException()
            : base(string.Format("At least one error occurred during capture", new object[] {}))
        { }
    }
}
