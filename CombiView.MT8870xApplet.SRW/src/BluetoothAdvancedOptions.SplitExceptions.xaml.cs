using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Small Object to keep track of the Mcs Data for packet generation.
    /// </summary>
    public class McsData
    {
        /// <summary>
        /// Stores both values as given, with no range check on either.
        /// </summary>
        public McsData(int mcsNumber, int numberOfSpatialStreams)
        {
            this.McsNumber = mcsNumber;
            this.NumberOfSpatialStreams = numberOfSpatialStreams;
        }

        public int McsNumber { get; set; }
        public int NumberOfSpatialStreams { get; set; }
    }
}
