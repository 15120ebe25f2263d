// Stand-in for the Actipro default rafting window: a WPF window owned by the dock site's window, titled and sized
// after the floating document window.
namespace ActiproSoftware.Windows.Controls.Docking.Primitives
{
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    public class RaftingWindow : Window, IRaftingWindow
    {
        public RaftingWindow(RaftingHost raftingHost)
        {
            this.RaftingHost = raftingHost;
            this.Content = raftingHost;
            this.Owner = Window.GetWindow(raftingHost.DockSite);
            this.ShowInTaskbar = false;

            DocumentWindow document = raftingHost.Content as DocumentWindow;
            if (document != null)
            {
                this.SetBinding(Window.TitleProperty, new Binding("Title") { Source = document });
                this.Background = new SolidColorBrush(document.TabTintColor);
                Size size = DockSite.GetControlSizeForState(document, DockingWindowState.Float);
                if (!size.IsEmpty)
                {
                    this.Width = size.Width;
                    this.Height = size.Height;
                }
            }
        }

        public RaftingHost RaftingHost { get; private set; }
    }
}
