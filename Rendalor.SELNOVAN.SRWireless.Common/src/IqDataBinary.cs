namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel;

    /// <summary>
    /// <note type="caution">Not intended for direct use.</note>
    /// </summary>
    [TypeConverter(typeof(IqDataBinaryTypeConverter))]
	public class IqDataBinary
	{
        /// <summary>
        /// Don't use this constructor directly; it is intended for internal use only.
        /// </summary>
        internal IqDataBinary(
		                      int numberOfPoints,
		                      float[] iData,
		                      float[] qData)
		{
            // The point count is stored as given and is not checked against the array lengths.
            this.NumberOfPoints = numberOfPoints;
            // The arrays are stored as the references passed in, so later changes by the caller
            // show through IData and QData.
            this.IData = iData;
            this.QData = qData;
		}

        public int NumberOfPoints { get; private set; }

        public float[] IData { get; private set; }

        public float[] QData { get; private set; }
    }
}
