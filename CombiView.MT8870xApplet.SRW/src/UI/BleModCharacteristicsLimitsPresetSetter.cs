namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Buttons of the BLE modulation characteristics limits window that preset the limits to the
    /// standard's values or to the stable modulation index values.
    /// </summary>
    public class BleModCharacteristicsLimitsPresetSetter : UserControl
    {
        public BleModCharacteristicsLimitsPresetSetter()
        {
            var standardButton = new Button { Content = "Preset to Standard Values", Margin = new Thickness(4) };
            standardButton.Click += (sender, e) => PresetToStandardValues(sender, e);
            var stableButton = new Button { Content = "Preset to Stable Modulation Index Values", Margin = new Thickness(4) };
            stableButton.Click += (sender, e) => PresetToStableValues(sender, e);
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            panel.Children.Add(standardButton);
            panel.Children.Add(stableButton);
            Content = panel;
        }

        public event RoutedEventHandler PresetToStandardValues = (sender, e) => { };

        public event RoutedEventHandler PresetToStableValues = (sender, e) => { };
    }
}
