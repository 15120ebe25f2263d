// Stand-in for the WPF Toolkit Extended assembly: the default styles of its controls live in Themes/Generic.xaml.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
