/*
 * Code-behind for a XAML resource dictionary; constructing it loads the markup through
 * InitializeComponent, making its resources available.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interaction logic for CustomCursors.xaml
    /// </summary>
    public partial class CustomCursors : ResourceDictionary
    {
        public CustomCursors()
        {
            InitializeComponent();
        }
    }
}
