namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// A separator line between menu items.
    /// </summary>
    public class AppletMenuSeparator : AppletMenuItem
    {
        public AppletMenuSeparator()
            : base(string.Empty)
        {
        }
    }
}
