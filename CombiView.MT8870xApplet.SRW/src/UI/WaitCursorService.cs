namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Shows the wait cursor until the application is idle again.
    /// </summary>
    public class WaitCursorService : IWaitCursorService
    {
        public void Show()
        {
            WaitCursorServiceStatic.SetBusyState();
        }
    }
}
