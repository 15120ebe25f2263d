using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a CWPowerResult type.</summary>
    [TypeConverter(typeof(CWPowerTypeConverter))]
    public class CWPowerResult
    {
        #region Constructors

        internal CWPowerResult(double[] values)
        {
            int i = 0;
            // Six values are read in order: segment, packet, average, peak, upper pass flag, lower
            // pass flag. Fewer values throw IndexOutOfRangeException.
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            AveragePower = values[i++];
            PeakPower = values[i++];                 
            // Convert.ToBoolean on a double gives true for any nonzero value, so 1.0 and -1.0 both
            // count as passed and only 0 fails.
            AveragePowerUpperLimitPassed = Convert.ToBoolean(values[i++]);
            AveragePowerLowerLimitPassed = Convert.ToBoolean(values[i++]);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the SegmentIndex.
        /// </summary>
        /// <value>
        /// The SegmentIndex.
        /// </value>
        /// <remarks>Creation Date: 04/04/2013</remarks>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the PacketIndex.
        /// </summary>
        /// <value>
        /// The PacketIndex.
        /// </value>
        /// <remarks>Creation date: 04/04/2013</remarks>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the Average Power.
        /// </summary>
        /// <value>
        /// The Average Power.
        /// </value>
        /// <remarks>Creation Date: 04/04/2013</remarks>
        public double AveragePower { get; private set; }

        /// <summary>
        /// Gets the Peak Power.
        /// </summary>
        /// <value>
        /// The Peak Power.
        /// </value>
        /// <remarks>Creation Date: 04/04/2013</remarks>
        public double PeakPower { get; private set; }

        /// <summary>
        /// Gets a value indicating whether Average Power Upper Limit Passed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if Average Power Upper Limit Passed; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>Creation Date: 04/04/2013</remarks>
        public bool AveragePowerUpperLimitPassed { get; private set; }

        /// <summary>
        /// Gets a value indicating whether Average Power Lower Limit Passed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if Average Power Lower Limit Passed; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>Creation Date: 04/04/2013</remarks>
        public bool AveragePowerLowerLimitPassed { get; private set; }

        #endregion
    }
}
