namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Buttons of the OFDM limits windows that set the limits to the defaults of the 2012 edition
    /// of the standard or to those of the editions before it.
    /// </summary>
    public class WlanOfdmSpectralFlatnessLimitsDefaultsSetter : UserControl
    {
        public WlanOfdmSpectralFlatnessLimitsDefaultsSetter()
        {
            var defaults2012Button = new Button { Content = "Default to 2012 Values", Margin = new Thickness(4) };
            defaults2012Button.Click += (sender, e) => DefaultTo2012Values(sender, e);
            var defaultsPre2012Button = new Button { Content = "Default to Pre-2012 Values", Margin = new Thickness(4) };
            defaultsPre2012Button.Click += (sender, e) => DefaultToPre2012Values(sender, e);
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            panel.Children.Add(defaults2012Button);
            panel.Children.Add(defaultsPre2012Button);
            Content = panel;
        }

        public event RoutedEventHandler DefaultTo2012Values = (sender, e) => { };

        public event RoutedEventHandler DefaultToPre2012Values = (sender, e) => { };
    }
}
