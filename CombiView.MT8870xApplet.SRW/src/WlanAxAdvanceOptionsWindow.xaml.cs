/*
 * A draggable window that edits the maximum MPDU size held by the packet generator window that
 * opened it. The window is its own binding source. It passes every read and write of MPDUMaxSize
 * through to that owner, and raises PropertyChanged only when the value actually changes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for WlanAxAdvanceOptionsWindow.xaml
    /// </summary>
    public partial class WlanAxAdvanceOptionsWindow : Window, INotifyPropertyChanged
    {
        public WlanAxAdvanceOptionsWindow(PacketGeneratorWindow pktGen)
        {
            InitializeComponent();
            this.pktGen = pktGen;
            // Bindings in the XAML then resolve against this window's properties.
            this.DataContext = this;

        }
        public event PropertyChangedEventHandler PropertyChanged;

        private PacketGeneratorWindow pktGen;
        public int MPDUMaxSize {
            get {
                return pktGen.MPDUMaxSize;
            }
            set {
                // Equal values are skipped, so no redundant change notification is raised.
                if (value != pktGen.MPDUMaxSize)
                {
                    pktGen.MPDUMaxSize = value;
                    OnPropertyChanged("MPDUMaxSize");
                }
            }
        }

        private void HandleCloseButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // Dragging anywhere on the window moves it.
            DragMove();
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The event is null when nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
