namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Manager
{
    using Rendalor.SELNOVAN.CombiView.Applet;

    /// <summary>
    /// The launchable Vector Signal Generator node; BaseNode opens its viewer through PanelSelector.
    /// </summary>
    internal class VsgNode : BaseNode
    {
        public VsgNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
        }
    }
}
