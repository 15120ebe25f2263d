namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    /// <summary>
    /// An element of the capture trace whose width follows a time-to-pixels scale factor.
    /// </summary>
    public interface IScaleable
    {
        /// <summary>
        /// Pixels per second; setting it resizes the element.
        /// </summary>
        double ScaleFactor { get; set; }
    }
}
