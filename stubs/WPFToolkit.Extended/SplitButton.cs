// Stand-in for the WPF Toolkit Extended SplitButton: a button that runs its Command, with an arrow part that opens
// DropDownContent in a popup (template in Themes/Generic.xaml).
namespace Microsoft.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class SplitButton : Button
    {
        public static readonly DependencyProperty DropDownContentProperty =
            DependencyProperty.Register("DropDownContent", typeof(object), typeof(SplitButton), new PropertyMetadata(null));

        static SplitButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(typeof(SplitButton)));
        }

        public object DropDownContent
        {
            get { return this.GetValue(DropDownContentProperty); }
            set { this.SetValue(DropDownContentProperty, value); }
        }
    }
}
