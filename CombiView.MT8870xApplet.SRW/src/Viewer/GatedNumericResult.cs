using System;
using System.Linq;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Describes a gated numeric result associated with gated measurements in the driver API.
    /// This is used with measurements like multi-band ACLR and spectral measurements.
    /// </summary>
    [Serializable()]
    public class GatedNumericResult : BaseNumericResult
    {        
        /// <summary>Initializes a new instance of the <see cref="GatedNumericResult"/> inner class.</summary>
        /// <param name="name">Name of the result.</param>        
        /// <param name="gateNumber">The gate number</param>
        /// <param name="propertyToRead">Property to read the results from.</param>
        /// <param name="formatString">The string format to use when formatting the result.</param>
        public GatedNumericResult( string name, int gateNumber, Func<double> propertyToRead, string formatString )
            : this( name, gateNumber, propertyToRead, 1.0, null, null, null, null, formatString )
        {
        }

        /// <summary>Initializes a new instance of the <see cref="GatedNumericResult"/> inner class.</summary>
        /// <param name="name">Name of the result.</param>        
        /// <param name="gateNumber">The gate number</param>
        /// <param name="upperLimitPassPropertyToRead">Property to read the pass condition from.</param>
        /// <param name="lowerLimitPassPropertyToRead">Property to read the pass condition from.</param>
        /// <param name="bValid">Boolean indicated that the result is valid</param>
        public GatedNumericResult( string name, int gateNumber, Func<bool> upperLimitPassPropertyToRead, Func<bool> lowerLimitPassPropertyToRead = null, bool bValid = true )
            : base( name, upperLimitPassPropertyToRead, lowerLimitPassPropertyToRead, bValid )            
        {
            // This form carries only pass flags and validity, with no numeric value.
            this.gateNumber = gateNumber;
        }

        /// <summary>Initializes a new instance of the <see cref="GatedNumericResult"/> inner class.</summary>
        /// <param name="name">Name of the result.</param>        
        /// <param name="gateNumber">The gate number</param>
        /// <param name="resultPropertyToRead">Property to read the result from.</param>
        /// <param name="scaleFactor">The amount to scale the result for display. The property read result is divided by this factor.</param>
        /// <param name="upperLimitPropertyToRead">Property to read the upper limit from.</param>
        /// <param name="lowerLimitPropertyToRead">Property to read the lower limit from.</param>
        /// <param name="upperLimitPassPropertyToRead">Property to read the pass condition from.</param>
        /// <param name="lowerLimitPassPropertyToRead">Property to read the pass condition from.</param>
        /// <param name="formatString">The string format to use when formatting the result.</param>
        public GatedNumericResult( string name, int gateNumber,  Func<double> resultPropertyToRead = null, double scaleFactor = 1, Func<double> upperLimitPropertyToRead = null, Func<double> lowerLimitPropertyToRead = null,
                                    Func<bool> upperLimitPassPropertyToRead = null, Func<bool> lowerLimitPassPropertyToRead = null, string formatString = "{0:F3}" )
            : this( name, gateNumber, resultPropertyToRead, null, null, null, scaleFactor, upperLimitPropertyToRead, lowerLimitPropertyToRead, upperLimitPassPropertyToRead, lowerLimitPassPropertyToRead, formatString )
        {
        }

        /// <summary>Initializes a new instance of the <see cref="GatedNumericResult"/> inner class.</summary>
        /// <param name="name">Name of the result.</param>        
        /// <param name="gateNumber">The gate number</param>
        /// <param name="resultPropertyToRead">Property to read the result from.</param>
        /// <param name="avgResultPropertyToRead">Property to read the average result from.</param>
        /// <param name="minResultPropertyToRead">Property to read the maximum result from.</param>
        /// <param name="maxResultPropertyToRead">Property to read the minimum result from.</param>
        /// <param name="scaleFactor">The amount to scale the result for display. The property read result is divided by this factor.</param>
        /// <param name="upperLimitPropertyToRead">Property to read the upper limit from.</param>
        /// <param name="lowerLimitPropertyToRead">Property to read the lower limit from.</param>
        /// <param name="upperLimitPassPropertyToRead">Property to read the pass condition from.</param>
        /// <param name="lowerLimitPassPropertyToRead">Property to read the pass condition from.</param>
        /// <param name="formatString">The string format to use when formatting the result.</param>
        public GatedNumericResult( string name, int gateNumber, Func<double> resultPropertyToRead, Func<double> avgResultPropertyToRead, Func<double> minResultPropertyToRead, Func<double> maxResultPropertyToRead, double scaleFactor, Func<double> upperLimitPropertyToRead, Func<double> lowerLimitPropertyToRead,
                                    Func<bool> upperLimitPassPropertyToRead, Func<bool> lowerLimitPassPropertyToRead, string formatString )
            : base( name, resultPropertyToRead, avgResultPropertyToRead, minResultPropertyToRead, maxResultPropertyToRead, scaleFactor, upperLimitPropertyToRead, lowerLimitPropertyToRead, upperLimitPassPropertyToRead, lowerLimitPassPropertyToRead, formatString )
        {
            // The gate number lets a row be matched to its gate in a gated result.
            this.gateNumber = gateNumber;
        }

        /// <summary>Gets the gate number.</summary>
        /// <value>The number of the associated gate.</value>
        public int GateNumber
        {
            // Read-only, fixed at construction.
            get { return ( this.gateNumber ); }
        }

        /// <summary>The number of the associated gate</summary>
        private int gateNumber;
    }
}
