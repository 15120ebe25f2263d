/*
 * Wraps an expander around a stack of controls added in code, either one at a time or as a
 * sequence. Parents drive it by subscribing its public handlers to their own events: a collapse or
 * close request folds it, and an open request unfolds it. Whenever it expands, it scrolls itself
 * into view. Dispose clears the bindings on every stacked control, disposes those that implement
 * IDisposable, and detaches the expand handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    public partial class AutoControlsExpander : IDisposable
    {
        /// <summary>
        /// Guards Dispose so that a second call does nothing.
        /// </summary>
        private bool disposed;

        public AutoControlsExpander()
        {
            InitializeComponent();
            expander.Expanded += ExpanderExpanded;
        }

        /// <summary>
        /// A sequence of Control reaches the FrameworkElement overload through IEnumerable
        /// covariance.
        /// </summary>
        public AutoControlsExpander(IEnumerable<Control> controls) : this()
        {
            AddControls(controls);
        }

        public string Header
        {
            get
            {
                // Returns null whenever the header holds anything other than a string.
                return expander.Header as string;                
            }
            set
            {
                expander.Header = value;                
            }
        }
        //serve for controls group in grid
        public void AddControls(FrameworkElement control)
        {
            stackPanel.Children.Add(control);
        }

        public void AddControls(IEnumerable<FrameworkElement> controls)
        {
            stackPanel.Children.AddRange(controls);            
        }

        public void ParentCollapsedHandler(object sender, EventArgs e)
        {
            expander.IsExpanded = false;
        }

        public void ParentRequestedOpenHandler(object sender, EventArgs e)
        {
            expander.IsExpanded = true;
        }

        public void ParentRequestedCloseHandler(object sender, EventArgs e)
        {
            expander.IsExpanded = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Children stay in the panel; only their bindings are cleared and the
                    // disposable ones released.
                    foreach (UIElement control in stackPanel.Children)
                    {
                        BindingOperations.ClearAllBindings(control);
                        var disposable = control as IDisposable;

                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                    expander.Expanded -= ExpanderExpanded;
                }

                disposed = true;
            }
        }

        private void ExpanderExpanded(object sender, RoutedEventArgs e)
        {
            // Acts only when the event's Source is still its OriginalSource, and marking it
            // handled stops the bubbling so that enclosing handlers do not scroll as well.
            if (e.Source.Equals(e.OriginalSource))
            {
                BringIntoView();
                e.Handled = true;
            }
        }
    }    
}
