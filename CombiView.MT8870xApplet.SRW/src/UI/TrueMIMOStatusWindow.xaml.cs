/*
 * Code-behind for a draggable status window whose content comes from a TrueMimoStatusViewModel
 * built from the applet, the driver and the analysis settings. OK only closes the window, and on
 * closing the owner window, if there is one, is brought back to the front.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public partial class TrueMimoStatusWindow : Window
    {        
        /// <summary>Constructor.</summary>
        /// <param name="applet">The reference to the applet.</param>
        /// <param name="mt8870xSrw">The reference to the 8870x driver (may be null).</param>
        /// <param name="analysisSettings">The collection of analysis settings.</param>
        public TrueMimoStatusWindow(SRWApplet applet, Mt8870xSrw mt8870xSrw, ObservableCollection<IAnalysisSettings> analysisSettings)
        {
            InitializeComponent();            
            // The view model is created here rather than passed in, so each window gets a fresh
            // one.
            DataContext = new TrueMimoStatusViewModel(applet, mt8870xSrw, analysisSettings);
        }
                
        private void OnOKButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            // With no owner set, the null-conditional call skips the activation.
            Owner?.Activate();
        }
    }
}
