// Stand-in for the WPF Toolkit Extended BusyIndicator: shows a "Please wait..." overlay over its content while IsBusy
// is true (template in Themes/Generic.xaml).
namespace Microsoft.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false));

        static BusyIndicator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyIndicator), new FrameworkPropertyMetadata(typeof(BusyIndicator)));
        }

        public bool IsBusy
        {
            get { return (bool)this.GetValue(IsBusyProperty); }
            set { this.SetValue(IsBusyProperty, value); }
        }
    }
}
