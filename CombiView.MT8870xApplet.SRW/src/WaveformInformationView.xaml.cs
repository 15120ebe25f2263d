using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using SRSS = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW;
using VSG = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
	/// <summary>
	/// Interaction logic for WaveformInformationView.xaml
	/// </summary>
	public partial class WaveformInformationView : Window
	{
		/// <summary>
		/// Initializes a new instance of the WaveformInformationView class.
		/// </summary>
		public WaveformInformationView()
		{
			// The handler is attached after InitializeComponent, so a DataContext set in XAML
			// would not be checked; only later assignments are validated.
			this.InitializeComponent();
			this.DataContextChanged += this.DataContextChangedHandler;
		}

		/// <summary>
		/// Handles DataContextChanged event.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Event arguments.</param>
		private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!(this.DataContext is VSG.WaveformFileInformation))
			{
				// Any DataContext other than a WaveformFileInformation, including null, throws
				// here, so clearing the DataContext also throws.
				throw new InvalidCastException("The data context for the VSG Settings is not the correct type.");
			}
		}

		/// <summary>
		/// Handles MouseLeftButtonDown event
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">Event arguments</param>
		private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
		{
			// The window has no title bar, so dragging anywhere with the left button is the only
			// way to move it.
			this.DragMove();
		}

		/// <summary>
		/// Handles a close command, which is started from OK button or pressing ESC.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Event arguments.</param>
		private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
		{
			this.Close();
		}
	}
}
