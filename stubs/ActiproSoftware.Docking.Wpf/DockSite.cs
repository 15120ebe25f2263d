// Stand-in for the Actipro DockSite: hosts document windows as tabs (the default layout) or as horizontal or vertical
// tiles, and floats a window in a rafting window made by CreateRaftingWindow.
namespace ActiproSoftware.Windows.Controls.Docking
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using ActiproSoftware.Windows.Controls.Docking.Primitives;

    public class DockSite : ContentControl
    {
        private static readonly DependencyProperty ControlSizesProperty =
            DependencyProperty.RegisterAttached("ControlSizes", typeof(Dictionary<DockingWindowState, Size>), typeof(DockSite), new PropertyMetadata(null));

        private readonly ObservableCollection<DocumentWindow> documentWindows = new ObservableCollection<DocumentWindow>();
        private readonly Dictionary<DocumentWindow, IRaftingWindow> raftingWindows = new Dictionary<DocumentWindow, IRaftingWindow>();
        private Orientation? tileOrientation;
        private DocumentWindow activeWindow;

        public DockSite()
        {
            this.DocumentWindows = new ReadOnlyObservableCollection<DocumentWindow>(this.documentWindows);
            this.Relayout();
        }

        /// <summary>
        /// Every open document window, docked or floating.
        /// </summary>
        public ReadOnlyObservableCollection<DocumentWindow> DocumentWindows { get; private set; }

        public static void SetControlSizeForState(DependencyObject control, Size size, DockingWindowState state)
        {
            var sizes = (Dictionary<DockingWindowState, Size>)control.GetValue(ControlSizesProperty);
            if (sizes == null)
            {
                sizes = new Dictionary<DockingWindowState, Size>();
                control.SetValue(ControlSizesProperty, sizes);
            }

            sizes[state] = size;
        }

        public static Size GetControlSizeForState(DependencyObject control, DockingWindowState state)
        {
            var sizes = (Dictionary<DockingWindowState, Size>)control.GetValue(ControlSizesProperty);
            Size size;
            return sizes != null && sizes.TryGetValue(state, out size) ? size : Size.Empty;
        }

        /// <summary>
        /// Adds the window to the site if it is not there yet, and brings it to the front.
        /// </summary>
        public void Open(DocumentWindow window)
        {
            if (window.DockSite == null)
            {
                window.DockSite = this;
                this.documentWindows.Add(window);
            }

            IRaftingWindow raftingWindow;
            if (this.raftingWindows.TryGetValue(window, out raftingWindow))
            {
                raftingWindow.Activate();
                return;
            }

            this.activeWindow = window;
            this.Relayout();
        }

        /// <summary>
        /// Shows the docked windows side by side (Vertical tiles) or one above the other (Horizontal tiles).
        /// </summary>
        public void TileDocuments(Orientation orientation)
        {
            this.tileOrientation = orientation;
            this.Relayout();
        }

        /// <summary>
        /// Shows the docked windows as tabs again.
        /// </summary>
        public void ShowDocumentsAsTabs()
        {
            this.tileOrientation = null;
            this.Relayout();
        }

        /// <summary>
        /// Moves the window out of the site into a rafting window sized by its Float control size.
        /// </summary>
        public void Float(DocumentWindow window)
        {
            if (window.DockSite != this || this.raftingWindows.ContainsKey(window))
            {
                return;
            }

            DetachFromContainer(window);
            RaftingHost host = new RaftingHost(this) { Content = window };
            IRaftingWindow raftingWindow = this.CreateRaftingWindow(host);
            this.raftingWindows.Add(window, raftingWindow);
            raftingWindow.Closed += (s, e) =>
            {
                // Closing the floating window closes the document.
                if (this.raftingWindows.Remove(window))
                {
                    host.Content = null;
                    window.Close();
                }
            };
            this.Relayout();
            raftingWindow.Show();
        }

        /// <summary>
        /// Makes the floating window for a rafting host; the default one is a plain WPF window.
        /// </summary>
        protected virtual IRaftingWindow CreateRaftingWindow(RaftingHost raftingHost)
        {
            return new RaftingWindow(raftingHost);
        }

        internal void Remove(DocumentWindow window)
        {
            IRaftingWindow raftingWindow;
            if (this.raftingWindows.TryGetValue(window, out raftingWindow))
            {
                this.raftingWindows.Remove(window);
                raftingWindow.RaftingHost.Content = null;
                raftingWindow.Close();
            }

            DetachFromContainer(window);
            this.documentWindows.Remove(window);
            window.DockSite = null;
            if (this.activeWindow == window)
            {
                this.activeWindow = null;
            }

            this.Relayout();
        }

        private static void DetachFromContainer(DocumentWindow window)
        {
            var container = window.Parent as ContentControl;
            if (container != null)
            {
                container.Content = null;
            }

            var panel = window.Parent as Panel;
            if (panel != null)
            {
                panel.Children.Remove(window);
            }
        }

        private void Relayout()
        {
            List<DocumentWindow> docked = new List<DocumentWindow>();
            foreach (DocumentWindow window in this.documentWindows)
            {
                if (!this.raftingWindows.ContainsKey(window))
                {
                    DetachFromContainer(window);
                    docked.Add(window);
                }
            }

            if (this.tileOrientation == null)
            {
                TabControl tabs = new TabControl();
                foreach (DocumentWindow window in docked)
                {
                    TabItem tab = new TabItem { Header = this.CreateHeader(window), Content = window };
                    tab.SetBinding(Control.BackgroundProperty, new System.Windows.Data.Binding("TabBackground") { Source = window });
                    tab.SetBinding(Control.BorderBrushProperty, new System.Windows.Data.Binding("TabBorderBrush") { Source = window });
                    tabs.Items.Add(tab);
                    if (window == this.activeWindow)
                    {
                        tab.IsSelected = true;
                    }
                }

                tabs.Visibility = docked.Count == 0 ? Visibility.Hidden : Visibility.Visible;
                this.Content = tabs;
            }
            else
            {
                UniformGrid tiles = this.tileOrientation == Orientation.Horizontal
                    ? new UniformGrid { Columns = 1 }
                    : new UniformGrid { Rows = 1 };
                foreach (DocumentWindow window in docked)
                {
                    DockPanel tile = new DockPanel();
                    Border header = new Border { Child = this.CreateHeader(window), Padding = new Thickness(2) };
                    header.SetBinding(Border.BackgroundProperty, new System.Windows.Data.Binding("TabBackground") { Source = window });
                    header.MouseLeftButtonDown += (s, e) =>
                    {
                        if (e.ClickCount == 2 && window.CanMaximize)
                        {
                            this.activeWindow = window;
                            this.ShowDocumentsAsTabs();
                        }
                    };
                    DockPanel.SetDock(header, Dock.Top);
                    tile.Children.Add(header);
                    tile.Children.Add(window);
                    tiles.Children.Add(new Border { Child = tile, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Margin = new Thickness(1) });
                }

                this.Content = tiles;
            }
        }

        private FrameworkElement CreateHeader(DocumentWindow window)
        {
            DockPanel header = new DockPanel();
            if (window.CanClose)
            {
                Button close = new Button { Content = "\u00D7", Padding = new Thickness(3, 0, 3, 0), Margin = new Thickness(4, 0, 0, 0), ToolTip = "Close" };
                close.Click += (s, e) => window.Close();
                DockPanel.SetDock(close, Dock.Right);
                header.Children.Add(close);
            }

            TextBlock title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            title.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Title") { Source = window });
            header.Children.Add(title);

            if (window.CanRaft)
            {
                MenuItem floatItem = new MenuItem { Header = "Float" };
                floatItem.Click += (s, e) => this.Float(window);
                header.ContextMenu = new ContextMenu();
                header.ContextMenu.Items.Add(floatItem);
            }

            return header;
        }
    }
}
