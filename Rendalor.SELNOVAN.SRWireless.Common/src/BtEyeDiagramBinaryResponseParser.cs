namespace Rendalor.SELNOVAN.SRWireless.Common
{

    /// <summary>
    /// A class for parsing the eye diagram binary data.
    /// </summary>
    internal class BtEyeDiagramBinaryResponseParser : BinaryResponseParser<float>
    {
        /// <summary>
        /// The parsed bluetooth eye diagram
        /// </summary>
        private BtEyeDiagramBinary eyeDiagram;

        /// <summary>
        /// Initializes a new instance of the BtEyeDiagramBinaryResponseParser class
        /// </summary>
        /// <param name="response">The raw response containing the binary eye diagram data</param>
        internal BtEyeDiagramBinaryResponseParser(byte[] response) : base(response)
        {
            // The header has to be read first, because it both advances the read position to the
            // float payload and creates the eyeDiagram object that ParseArray fills.
            this.InitializeProfileWithIndexesAndSize();

            // ParseArray fills the diagram, which was sized by the header, with one 32-bit float
            // read for each element.
            this.ParseArray(this.eyeDiagram, () => this.GetNextFloat32());
        }
        
        /// <summary>
        /// Gets eye diagram
        /// </summary>
        public override object ParsedObject
        {
            get
            {
                return this.eyeDiagram;
            }
        }
        
        /// <summary>
        /// Initializes the eye diagram data structure.
        /// </summary>
        private void InitializeProfileWithIndexesAndSize()
        {
            // These six Int32 header fields must be read in this exact order. The point count
            // comes last, just ahead of the float payload, and the constructor takes it third.
            int segmentIndex = this.GetNextInt32();
            int packetIndex = this.GetNextInt32();

            int symbolLength = this.GetNextInt32();
            int gfskDataStartIndex = this.GetNextInt32();
            int gfskDataStopIndex = this.GetNextInt32();
            int numberOfPoints = this.GetNextInt32();

            this.eyeDiagram = new BtEyeDiagramBinary(segmentIndex, packetIndex, numberOfPoints, symbolLength, gfskDataStartIndex, gfskDataStopIndex);
        }
    }
}
