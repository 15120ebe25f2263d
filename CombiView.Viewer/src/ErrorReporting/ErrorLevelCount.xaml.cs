using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    /// <summary>
    /// Interaction logic for ErrorLevelCount.xaml
    /// </summary>
    public partial class ErrorLevelCount : UserControl
    {
        /// <summary>
        /// Error count
        /// </summary>
        private static readonly DependencyProperty CountProperty
            = DependencyProperty.Register("Count", typeof(int), typeof(ErrorLevelCount), new PropertyMetadata(0));

        /// <summary>
        /// URI to the icon
        /// </summary>
        private static readonly DependencyProperty IconSourceProperty
            = DependencyProperty.Register("IconSource", typeof(Uri), typeof(ErrorLevelCount), new PropertyMetadata(OnImageSourceChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorLevelCount"/> class.
        /// </summary>
        public ErrorLevelCount()
        {
            this.InitializeComponent();
            // The Count text binding resolves against this control, so the border's data context
            // is set to it.
            this.layoutRoot.DataContext = this;
        }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get
            {
                return (int)GetValue(CountProperty);
            }

            set
            {
                SetValue(CountProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the icon source.
        /// </summary>
        /// <value>
        /// The icon source.
        /// </value>
        public Uri IconSource
        {
            get
            {
                return (Uri)GetValue(IconSourceProperty);
            }

            set
            {
                SetValue(IconSourceProperty, value);
            }
        }

        /// <summary>
        /// Called when [image source changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnImageSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ErrorLevelCount counter = (ErrorLevelCount)sender;
            // The icon is assigned in code rather than through a binding. Setting IconSource to
            // null makes the BitmapImage constructor throw.
            counter.errorIcon.Source = new BitmapImage((Uri)e.NewValue);
        }
    }
}
