namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// The information about a node below an applet, with the applet's own information.
    /// </summary>
    public class AppletNodeInformation : BaseAppletNodeInformation
    {
        public AppletNodeInformation(string name, string description, AppletInformation parentAppletInfo)
            : base(name, description)
        {
            ParentAppletInfo = parentAppletInfo;
        }

        public AppletInformation ParentAppletInfo { get; private set; }
    }
}
