namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Mt8870x.Functions.Srw;

    /// <summary>
    /// Wlan80_80TMimoAnalysis class.
    /// </summary>
    public abstract class Wlan80_80TMimoAnalysis : Wlan80_80Analysis
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80_80TMimoAnalysis"/> class.
        /// </summary>
        /// <param name="name">Name for the analysis.</param>
        /// <param name="wlan80_80Segment">Segment reference.</param>
        public Wlan80_80TMimoAnalysis(string name, Wlan80_80BaseSegment wlan80_80Segment)
            : base(name, wlan80_80Segment)
        {
        }
    }
}
