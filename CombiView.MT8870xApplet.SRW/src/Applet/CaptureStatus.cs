namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Status codes of a capture, as the instrument reports them.
    /// </summary>
    public static class CaptureStatus
    {
        /// <summary>
        /// The capture holds valid data.
        /// </summary>
        public const int validData = 0;
    }
}
