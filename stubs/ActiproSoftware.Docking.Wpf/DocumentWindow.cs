// Stand-in for the Actipro DocumentWindow: a titled content window that a DockSite shows as a tab, a tile or a
// floating window.
namespace ActiproSoftware.Windows.Controls.Docking
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class DocumentWindow : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(DocumentWindow), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty TabBackgroundProperty =
            DependencyProperty.Register("TabBackground", typeof(Brush), typeof(DocumentWindow), new PropertyMetadata(null));

        public static readonly DependencyProperty TabBorderBrushProperty =
            DependencyProperty.Register("TabBorderBrush", typeof(Brush), typeof(DocumentWindow), new PropertyMetadata(null));

        public static readonly DependencyProperty TabTintColorProperty =
            DependencyProperty.Register("TabTintColor", typeof(Color), typeof(DocumentWindow), new PropertyMetadata(Colors.Transparent));

        /// <summary>
        /// Raised once the window has left its dock site.
        /// </summary>
        public event EventHandler Closed = (s, e) => { };

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        public Brush TabBackground
        {
            get { return (Brush)this.GetValue(TabBackgroundProperty); }
            set { this.SetValue(TabBackgroundProperty, value); }
        }

        public Brush TabBorderBrush
        {
            get { return (Brush)this.GetValue(TabBorderBrushProperty); }
            set { this.SetValue(TabBorderBrushProperty, value); }
        }

        public Color TabTintColor
        {
            get { return (Color)this.GetValue(TabTintColorProperty); }
            set { this.SetValue(TabTintColorProperty, value); }
        }

        /// <summary>
        /// Whether the header offers a close button.
        /// </summary>
        public bool CanClose { get; set; }

        /// <summary>
        /// Whether a double-click on its tile header shows it alone (as the selected tab).
        /// </summary>
        public bool CanMaximize { get; set; }

        /// <summary>
        /// Whether the header offers to float it in a rafting window.
        /// </summary>
        public bool CanRaft { get; set; }

        /// <summary>
        /// The dock site showing the window; null once it is closed.
        /// </summary>
        public DockSite DockSite { get; internal set; }

        /// <summary>
        /// Removes the window from its dock site; does nothing when it is not open.
        /// </summary>
        public void Close()
        {
            if (this.DockSite != null)
            {
                this.DockSite.Remove(this);
                this.Closed(this, EventArgs.Empty);
            }
        }
    }
}
