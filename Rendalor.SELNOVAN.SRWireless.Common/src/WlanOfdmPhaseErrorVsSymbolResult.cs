using System.Collections.Generic;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a WlanOfdmPhaseErrorVsSymbolResult type.</summary>
    [TypeConverter(typeof(WlanOfdmPhaseErrorVsSymbolResultTypeConverter))]
    public class WlanOfdmPhaseErrorVsSymbolResult
    {
        #region Constructors

        internal WlanOfdmPhaseErrorVsSymbolResult(double[] values)
        {
            // Layout: segment, packet, extension code, count N, then N phase error values. For
            // example, N = 2 needs 6 values.
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            ExtensionCode = (int)values[i++];
            // The cast truncates toward zero. A count of zero or less yields an empty list.
            NumberOfPoints = (int)values[i++];
            PhaseError = new List<double>();
            for (int index = 0; index < NumberOfPoints; index++)
            {
                PhaseError.Add(values[i++]);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the segment index.</summary>
        /// <value>The segment index.</value>
        /// <remarks>Creation Date: 11/03/2013</remarks>
        public int SegmentIndex { get; private set; }

        /// <summary>Gets the packet index.</summary>
        /// <value>The packet index.</value>
        /// <remarks>Creation Date: 11/03/2013</remarks>
        public int PacketIndex { get; private set; }

        /// <summary>Gets the extension code.</summary>
        /// <value>The extension code.</value>
        /// <remarks>Creation Date: 11/03/2013</remarks>
        public int ExtensionCode { get; private set; }
        
        /// <summary>Gets the number of points.</summary>
        /// <value>The number of points.</value>
        /// <remarks>Creation Date: 11/03/2013</remarks>
        public int NumberOfPoints { get; private set; }

        /// <summary>Gets the PhaseError values.</summary>
        /// <value>The PhaseError values.</value>
        public List<double> PhaseError { get; private set; }

        #endregion
    }
}
