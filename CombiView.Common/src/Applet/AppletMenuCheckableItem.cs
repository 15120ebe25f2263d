namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// A menu item that shows a check mark (IsChecked).
    /// </summary>
    public class AppletMenuCheckableItem : AppletMenuItem
    {
        public AppletMenuCheckableItem(string id)
            : base(id)
        {
            IsCheckable = true;
        }
    }
}
