/*
 * Code-behind for the path loss table window; it only loads the XAML-defined layout.
 */
using System.Windows;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
   /// <summary>
   /// Interaction logic for PathLossTableWindow.xaml
   /// </summary>
   public partial class PathLossTableWindow : Window
   {
      public PathLossTableWindow()
      {
         InitializeComponent();
      }
   }
}
