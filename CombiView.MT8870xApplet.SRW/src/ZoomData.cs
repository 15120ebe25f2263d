/*
 * Holds a start and end sample index as one value; both are set only by the constructor and read
 * through getters, while default(ZoomData) holds zero for both.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public struct ZoomData
    {
        #region Constructors
        /// <summary>
        /// Stores both indices as given, without checking their order or range.
        /// </summary>
        public ZoomData(int startSample, int endSample)
        {
            this.startSample = startSample;
            this.endSample = endSample;
        }
        #endregion

        #region Public Properties
        public int StartSample
        {
            get { return startSample; }
        }

        public int EndSample
        {
            get { return endSample; }
        }
        #endregion

        #region Fields

        private int startSample;
        private int endSample;
        #endregion
    }
}
