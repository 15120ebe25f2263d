namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interface for a service that displays an busy/wait cursor to the user.
    /// </summary>
    public interface IWaitCursorService
    {
        /// <summary>
        /// Show the busy/wait cursor to the user.
        /// </summary>
        void Show();
    }
}
