using System;
using System.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents current spectrum emissions flatness limits.
    /// </summary>
    public class SpectrumFlatnessLimit
    {
        private double[] limits;

        /// <summary>
        /// Initilises a new instance of the <see cref="SpectrumFlatnessLimit"/> class.
        /// </summary>
        /// <param name="numberOfLimits">Number of limits set.</param>
        /// <param name="limits">Pairs of outer and inner limits for each point E.g. outer1, inner1, ..., outerN, innerN</param>
        public SpectrumFlatnessLimit(int numberOfLimits, double[] limits)
        {
            // The check runs before the copy, so a count that does not match the array throws
            // instead of leaving a partly filled or overrun array.
            ThrowIfNumberOfLimitsIsWrong(numberOfLimits, limits);
            // Storage is always twice the count, laid out as outer1, inner1, ..., outerN, innerN.
            // For example, 2 limits give 4 stored values.
            this.limits = new double[numberOfLimits * 2];
            for(int i = 0; i < limits.Length; i++)
                this.limits[i] = limits[i];
        }

        /// <summary>
        /// Returns the set limits as a string, e.g. outer1, inner1, ..., outerN, innerN
        /// </summary>
        public override string ToString()
        {
            // Joins with "," and no space, in the same order the values were supplied.
            return string.Join(",", limits);
        }

        /// <summary>
        /// Returns the upper limit at the given index.
        /// </summary>
        /// <param name="index">Index of item.</param>
        public double UpperLimit(int index)
        {
            // Even slots hold the outer value of each pair. For example, index 1 reads slot 2.
            return limits[index * 2];
        }

        /// <summary>
        /// Returns the lower limit at the given index.
        /// </summary>
        /// <param name="index">Index of item.</param>
        public double LowerLimit(int index)
        {
            // Odd slots hold the inner value of each pair. For example, index 1 reads slot 3.
            return limits[(index * 2) + 1];
        }

        /// <summary>
        /// The array must hold exactly twice the count, so its length is even. For example, a
        /// count of 2 needs 4 values and a count of 3 needs 6 values.
        /// </summary>
        private static void ThrowIfNumberOfLimitsIsWrong(int numberOfLimits, double[] limits)
        {
            if (limits.Length != numberOfLimits * 2)
                throw new InvalidOperationException(string.Format(
                    "Tried to configure {0} limit values. The number of limits set was {1} and must be even and the same as specified."
                    , numberOfLimits * 2, limits.Length));
        }
    }
}
