/*
 * Provides a docking document window with fixed tab styling, a 1024 by 768 size for its first
 * floating state and a fade-in each time it loads. The command-taking constructor first runs the
 * parameterless one, then attaches save and print command bindings that Dispose later removes.
 * Windows built with the parameterless constructor have no such bindings, and Dispose skips them.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Docking;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    public class BaseResultsDocumentWindow : DocumentWindow, IDisposable
    {
        private const double FloatingWindowInitialWidth = 1024.0;
	    private const double FloatingWindowInitialHeight = 768.0;

        private bool disposed;
        private CommandBinding saveCommandBinding;
        private CommandBinding printCommandBinding;

        /// <summary>
        /// Because of the chained call, styling and the Loaded handler are already in place before
        /// the bindings are added; any null argument throws before a binding is created.
        /// </summary>
        public BaseResultsDocumentWindow(ICommand  saveCommand, ExecutedRoutedEventHandler saveCommandHandler,
            ICommand printCommand, ExecutedRoutedEventHandler printCommandHandler)
            : this()
        {
            Helpers.ThrowIfNull(saveCommand, "saveCommand");
            Helpers.ThrowIfNull(saveCommandHandler, "saveCommandHandler");
            Helpers.ThrowIfNull(printCommand, "printCommand");
            Helpers.ThrowIfNull(printCommandHandler, "printCommandHandler");

            // The bindings are kept in fields so Dispose can remove these exact instances from
            // CommandBindings.
            this.saveCommandBinding = new CommandBinding(saveCommand);
            saveCommandBinding.Executed += saveCommandHandler;
            this.CommandBindings.Add(this.saveCommandBinding);

            this.printCommandBinding = new CommandBinding(printCommand);
            this.printCommandBinding.Executed += printCommandHandler;
            this.CommandBindings.Add(this.printCommandBinding);
        }
      
        public BaseResultsDocumentWindow()
        {
            //self behavior settings
            this.CanMaximize = true;
            this.CanRaft = true;
            this.CanClose = true;

            //style settings : tab style parameters
            this.Background = CommonBrushes.RendalorGreenToRendalorLightGreenVertical;
            this.BorderBrush = CommonBrushes.BorderGray;
            this.BorderThickness = new Thickness(1.0);
            this.TabBackground = CommonBrushes.RendalorLightGreenToRendalorGreenVertical;
            this.TabTintColor = CommonColors.RendalorGreen;
            this.TabBorderBrush = CommonBrushes.BorderGray;

            // Only the floating state gets an explicit size here, so rafting the window opens it
            // at 1024 by 768.
            DockSite.SetControlSizeForState(this, new Size(FloatingWindowInitialWidth, FloatingWindowInitialHeight),
                DockingWindowState.Float); //designating its size in initial floating state explicitly
            Loaded += WindowLoadedHandler;
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// The disposing argument is not consulted, so removal runs the same way either way, and
        /// the disposed flag makes later calls return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (saveCommandBinding != null)
            {
                this.CommandBindings.Remove(saveCommandBinding);
            }

            if (printCommandBinding != null)
            {
                this.CommandBindings.Remove(printCommandBinding);
            }

            this.disposed = true;
        }

        #endregion

        /// <summary>
        /// The handler stays attached, so the fade repeats whenever Loaded is raised again.
        /// </summary>
        private void WindowLoadedHandler(object sender, RoutedEventArgs e)
        {
            // Sets up the "fade in" for the window
            var fadeAnimation = new System.Windows.Media.Animation.DoubleAnimation(0.0, 1.0,
                new Duration(TimeSpan.FromSeconds(0.4)), System.Windows.Media.Animation.FillBehavior.HoldEnd);

            // Opacity is animated from 0 to 1 over 0.4 seconds, and HoldEnd keeps it at 1 after
            // the storyboard finishes.
            System.Windows.Media.Animation.Storyboard.SetTarget(fadeAnimation, this);
            System.Windows.Media.Animation.Storyboard.SetTargetProperty(fadeAnimation,
                new PropertyPath("(Opacity)"));

            var storyboard = new System.Windows.Media.Animation.Storyboard { Children = { fadeAnimation } };
            storyboard.Begin();
        }
    }
}
