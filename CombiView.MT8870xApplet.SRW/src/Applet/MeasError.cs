namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Measurement status codes of a captured segment, as the instrument reports them.
    /// </summary>
    public static class MeasError
    {
        /// <summary>
        /// No signal was found in the segment, so it has no measurement results (the capture trace
        /// shows its packets without measurements).
        /// </summary>
        public const int SignalNotFound = 25;
    }
}
