namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Manager
{
    /// <summary>
    /// guid for registeration
    /// </summary>
    class NodeGuidTable
    {
        /// <summary>
        /// Fixed registration GUID; it has to stay the same for this applet to be found after
        /// registering.
        /// </summary>
        public const string FmAudio = "254F9010-E980-4F4F-878C-174FE5EEC12E";
    }
}
