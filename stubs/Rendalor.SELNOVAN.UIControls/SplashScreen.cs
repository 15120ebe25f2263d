// Stand-in for the outside Rendalor.SELNOVAN.UIControls library: only the members CombiView calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.UIControls
{
    /// <summary>
    /// A borderless window with the application title and the latest <see cref="MessageListener"/> message.
    /// </summary>
    public class SplashScreen : Window
    {
        public SplashScreen(string title)
        {
            this.Title = title;
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ShowInTaskbar = false;
            this.Topmost = true;

            TextBlock message = new TextBlock { Margin = new Thickness(20, 0, 20, 20), MinWidth = 300 };
            message.SetBinding(TextBlock.TextProperty, new Binding("Message") { Source = MessageListener.Instance });

            StackPanel panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = title, FontSize = 20, Margin = new Thickness(20, 20, 20, 10) });
            panel.Children.Add(message);
            this.Content = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = panel };
        }
    }
}
