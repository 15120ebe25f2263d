using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the power profiles collected for Capture Power
    /// for an 802.11ac test.
    /// </summary>
    [TypeConverter(typeof (CapturePowerProfileDataTypeConverter))]
    public class CapturePowerProfileData
    {
        #region Private constants

        /// <summary>
        /// Upper bound checked against both the declared point count and the supplied array length;
        /// 8192 is the largest profile either may describe.
        /// </summary>
        private static readonly int MaximumNumberOfPoints = 8192;

        #endregion

        #region Constructor

        /// <summary>
        /// Create a CapturePowerProfileData
        /// </summary>
        /// <param name="numberOfPoints">Number of points in the profile data</param>
        /// <param name="powerData">Data points in profile</param>
        internal CapturePowerProfileData(int numberOfPoints, float[] powerData)
        {
            // sanity check number of points can't be greater than MaximumNumberOfPoints
            if (numberOfPoints > MaximumNumberOfPoints)
            {
                // Only an upper bound is checked; a negative count passes, and the count is not
                // compared with the array length.
                throw new ArgumentException(String.Format("The number of points cannot be greater than {0}.", MaximumNumberOfPoints), "numberOfPoints");
            }

            // sanity check the number of values in powerData can't be greater than MaximumNumberOfPoints
            if (powerData.Length > MaximumNumberOfPoints)
            {
                // Dereferences powerData, so a null array throws NullReferenceException here
                // rather than ArgumentException.
                throw new ArgumentException(String.Format("The number of points in the power profile data cannot be greater than {0}.", MaximumNumberOfPoints), "powerData");
            }

            // The array is stored by reference, so later changes by the caller show through
            // PowerData.
            NumberOfPoints = numberOfPoints;
            PowerData = powerData;
        }

        #endregion

        #region Public fields

        /// <summary>
        /// Static accessor for the maximum number of points in the profile data
        /// </summary>
        public static int MaxNumberOfPoints { get { return MaximumNumberOfPoints; } }

        /// <summary>
        /// Number of points in the profile data
        /// </summary>
        public int NumberOfPoints { get; private set; }

        /// <summary>
        /// Power profile data
        /// </summary>
        public float[] PowerData { get; private set; }

        #endregion
    }
}
