/*
 * Code-behind for a window that shows a captured power profile chart. When the data context is
 * set, it connects the view model to the window: the close action, property notifications,
 * scrollbar scrolling, and the chart's zoom and restore requests. A zoom selection becomes a
 * two-element list of X bounds, which is handed to the view model's zoom command. Property
 * notifications either resize the scroll thumb or pass the marker-keeping flag on to the chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public partial class CapturePowerProfileView
    {
        public CapturePowerProfileView()
        {
            InitializeComponent();

            DataContextChanged += DataContextChangedHandler;
        }

        /// <summary>
        /// Any data context that is not a CapturePowerProfileViewModel throws, including a change
        /// to null. The handlers below are attached on each change.
        /// </summary>
        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = DataContext as CapturePowerProfileViewModel;
            if (viewModel == null)
            {
                throw new InvalidCastException("The data context for the capture power profile is not the correct type.");
            }

            // A CloseAction the view model already holds is kept; only a missing one is filled
            // with this window's Close.
            if (viewModel.CloseAction == null)
            {
                viewModel.CloseAction = () => Close();
            }

            viewModel.PropertyChanged += HandleViewModelPropertyChanged;

            profileScrollBar.Scroll += viewModel.HandleProfileScrolling;
            lineChart.ZoomRequested += OnZoomRequested;
            lineChart.RestoreRequested += OnRestoreRequested;
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var viewModel = sender as CapturePowerProfileViewModel;

            // The thumb length is the visible sample count, with both ends counted. For example,
            // ViewStartSample 100 and ViewEndSample 199 give 100 samples.
            if (e.PropertyName == "ScrollMinimum" || e.PropertyName == "ScrollMaximum")
            {
                var viewSampleCount = viewModel.ViewEndSample - viewModel.ViewStartSample + 1;

                profileScrollBar.SetThumbLength(viewSampleCount);
            }
            else if (e.PropertyName == "ProfileDisplayModeOnlyChange")
            {
                //If the view model asks to keep marker points on the chart when it updates, pass that on to the chart
                lineChart.KeepMarkerPointsOnChartUpdate = viewModel.ProfileDisplayModeOnlyChange;
            }
        }

        /// <summary>
        /// When the window closes and it has an owner, the owner window is activated so it comes
        /// back to the front.
        /// </summary>
        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            if (Owner != null)
            {
                Owner.Activate();
            }
        }

	    private void OnZoomRequested(object sender, RoutedEventArgs e)
	    {
            var zoomEvent = e as ZoomRequestedEventArgs;
            // A selection with zero width (same left and right X) is consumed without zooming.
            if (zoomEvent.BottomLeft.X == zoomEvent.TopRight.X)
            {
                e.Handled = true;
                return;
            }

            var viewModel = DataContext as CapturePowerProfileViewModel;
            if (viewModel.ZoomCommand.CanExecute(null))
            {
                // The zoom command receives its bounds as a list in the order left X, then right
                // X.
                var parameters = new List<object> {zoomEvent.BottomLeft.X, zoomEvent.TopRight.X};
                viewModel.ZoomCommand.Execute(parameters);
            }

            // The event is marked handled even when the command cannot execute, so it does not
            // route any further.
            e.Handled = true;
        }

        private void OnRestoreRequested(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as CapturePowerProfileViewModel;
            if (viewModel.RestoreCommand.CanExecute(null))
            {
                viewModel.RestoreCommand.Execute(null);
            }

            e.Handled = true;
        }
	}
}
