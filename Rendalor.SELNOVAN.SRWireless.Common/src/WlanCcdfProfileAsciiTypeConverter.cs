namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System;
    using System.ComponentModel;
    
    /// <summary>
    /// Validates the ASCII CCDF profile response: three header parts, then each gate with its
    /// index, its point count and its points.
    /// </summary>
    internal class WlanCcdfProfileAsciiTypeConverter : CSVDoubleResponseParser<WlanCcdfProfileAscii> {
        private const int BaseResponseParts = 3; // Base for initial parts of CSV response
        private const int NumGatesIndex = 2; // Index of number of gates
        private const int GateNumPointsIndex = 1; // Index in array of number of CCDF points in gate in array od data for that gate 
        private const int BaseResponsePartsPerGate = 2; // For each gate gateIndex and NumPointsInGraph
        
        public WlanCcdfProfileAsciiTypeConverter() : base (BaseResponseParts)
        {
        }

        // Overridden method to validate a ccdf profile ASCII
        public override bool IsValid(ITypeDescriptorContext context, Object value)
        {
            // IEEE-488.2-style ASCII data
            string strvalue = value as string;
            // A null or non-string value fails validation.
            if (strvalue == null) return false;

            // Split into separate strings
            string[] parts = strvalue.Split(',');

            // At least have to have received the base parts delimited by comma
            if (parts.Length <= BaseResponseParts - 1) return false;

            // Get the number of gates
            int numberOfGates = 0;
            // The gate count is the third part; a non-numeric value fails validation.
            if (!Int32.TryParse(parts[NumGatesIndex], out numberOfGates)) return false;

            // If we received zero gates then false
            if ( numberOfGates <=0 ) return false; 
               
            // For all the gates check if we have all the parts string
            int index = 3; // First gate index
            // Each pass checks one gate and moves index on to the next gate.
            for (int i = 0; i < numberOfGates; i++)
            {
                if (!CheckGate(parts, ref index))
                    return false;
            }

            // If we got here all data collected for all gates
            return true;
        }

        /// <summary>
        /// Each gate holds an index part, a point-count part and then the points.
        /// </summary>
        private bool CheckGate(string[] parts, ref int index)
        {
            if (parts.Length > index + GateNumPointsIndex)
            {
                Int32 numPoints = 0;
                if (Int32.TryParse(parts[index + GateNumPointsIndex], out numPoints))
                {
                    // Example: index 3 with 10 points gives 3 + 2 + 10 = 15, so at least 15 parts
                    // are needed.
                    index = index + BaseResponsePartsPerGate + numPoints;
                    return (parts.Length >= index);
                }
            }
            return false;
        }   
    }
}
