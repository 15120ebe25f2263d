// Stand-in for the Actipro RaftingHost: holds a floating document window inside a rafting window.
namespace ActiproSoftware.Windows.Controls.Docking.Primitives
{
    using System.Windows.Controls;

    public class RaftingHost : ContentControl
    {
        public RaftingHost(DockSite dockSite)
        {
            this.DockSite = dockSite;
        }

        public DockSite DockSite { get; private set; }
    }
}
