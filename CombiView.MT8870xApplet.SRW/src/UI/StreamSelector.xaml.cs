using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public partial class StreamSelector : Window
    {
        #region Constructor

        public StreamSelector(int minimumStreams, int maximumStreams)
        {
            this.InitializeComponent();
            // The window is its own DataContext, so XAML bindings reach NumberOfStreamsCommand.
            this.DataContext = this;

            // The minimum is preselected, so OK without a click returns the minimum.
            NumberOfStreams = minimumStreams;

            // Created before the loop because each radio button reads NumberOfStreamsCommand while
            // being built.
            numberOfStreamsCommand = new DelegateCommand(NumberOfStreamsCommandHandler);

            // Inclusive range: 1 to 4 gives four buttons; a minimum above the maximum gives none
            // while NumberOfStreams stays at the minimum.
            for (int streams = minimumStreams; streams <= maximumStreams; streams++)
            {
                RadioButton selection = new RadioButton()
                {
                    Content = String.Format("{0} Streams", streams),
                    Command = this.NumberOfStreamsCommand,
                    CommandParameter = streams,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(4, 4, 4, 0),
                    IsChecked = streams == NumberOfStreams,
                    GroupName = @"StreamsGroup"
                };

                this.streamSelectionStackPanel.Children.Add(selection);
            }
        }

        #endregion

        #region Public properties

        public ICommand NumberOfStreamsCommand
        {
            get { return this.numberOfStreamsCommand; }
        }

        public int NumberOfStreams
        {
            get
            {
                return this.numberOfStreams;
            }

            private set
            {
                this.numberOfStreams = value;
            }
        }

        #endregion

        #region Private functions

        private void NumberOfStreamsCommandHandler(Object parameter)
        {
            // The command parameter is the boxed int from the button's CommandParameter.
            this.NumberOfStreams = (int)parameter;
        }

        /// <summary>
        /// Handles the Ok button click event.
        /// </summary>
        /// <param name="sender">The source of the event (button).</param>
        /// <param name="e">Event specific data.</param>
        private void OkButtonHandler(object sender, RoutedEventArgs e)
        {
            // OK keeps whichever count was last clicked.
            this.Close();
        }

        /// <summary>
        /// Handles the Cancel button click event.
        /// </summary>
        /// <param name="sender">The source of the event (button).</param>
        /// <param name="e">Event specific data.</param>
        private void CancelButtonHandler(object sender, RoutedEventArgs e)
        {
            // Zero tells the caller the dialog was cancelled; this is only distinct from a real
            // choice when the minimum is at least 1. Escape also lands here through IsCancel.
            this.NumberOfStreams = 0;
            this.Close();
        }

        /// <summary>
        /// Handles the mouse left button down.
        /// </summary>
        /// <param name="sender">
        /// The source object.
        /// </param>
        /// <param name="e">
        /// The mouse left button event arguments.
        /// </param>
        private void MouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion

        #region Private Members

        private int numberOfStreams = 0;
        private DelegateCommand numberOfStreamsCommand;

        #endregion
    }
}
