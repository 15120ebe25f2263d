namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// A menu of the viewer's main menu bar, holding its items.
    /// </summary>
    public class AppletMenu : AppletMenuItem
    {
        public AppletMenu(string id)
            : base(id)
        {
        }

        public void Add(AppletMenuItem item)
        {
            Children.Add(item);
        }
    }
}
