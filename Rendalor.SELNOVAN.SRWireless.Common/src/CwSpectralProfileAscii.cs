using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a Cw spectral profile response.</summary>
    [TypeConverter(typeof(CwSpectralProfileAsciiTypeConverter))]
    public class CwSpectralProfileAscii
    {
        #region Constructors

        /// <summary>
        /// Layout: segment, packet, count N, then N profile values. For example, N = 4 needs 7
        /// values.
        /// </summary>
        internal CwSpectralProfileAscii(double[] values)
        {
            int i = 0;

            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];

            NumberOfPoints = (int)values[i++];
            // A negative count throws OverflowException when the array is allocated.
            Profile = new double[NumberOfPoints];

            for (int index = 0; index < NumberOfPoints; index++)
            {
                Profile[index] = values[i++];
            }
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the segment index.</summary>
        /// <value>The segment index.</value>
        /// <remarks>Creation Date: 22/03/2018</remarks>
        public int SegmentIndex { get; private set; }

        /// <summary>Gets the packet index.</summary>
        /// <value>The packet index.</value>
        /// <remarks>Creation Date: 22/03/2018</remarks>
        public int PacketIndex { get; private set; }

        /// <summary>Gets the number of points.</summary>
        /// <value>The CW profile point count.</value>
        /// <remarks>Creation Date: 22/03/2018</remarks>
        public int NumberOfPoints { get; private set; }

        /// <summary>Gets the CW profile points.</summary>
        /// <value>The CW profile points.</value>
        /// <remarks>Creation Date: 22/03/2018</remarks>
        public double[] Profile { get; private set; }

        #endregion
    }
}
