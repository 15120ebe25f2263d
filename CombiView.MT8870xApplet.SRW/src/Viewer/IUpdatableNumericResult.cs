namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Interface for a Numeric Result control whose value can be updated.
    /// </summary>
    public interface IUpdatableNumericResult
    {
        /// <summary>
        /// Update the display with the current numeric value.
        /// </summary>
        void Update();
    }
}
