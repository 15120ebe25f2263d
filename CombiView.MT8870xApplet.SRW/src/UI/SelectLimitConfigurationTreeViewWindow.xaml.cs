namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    

    /// <summary>
    /// Interaction logic for LimitConfigurationTreeWindow.xaml
    /// </summary>
    public partial class LimitConfigurationTreeWindow : Window
    {
        #region Fields

        /// <summary>
        /// Holds the limit tree view model.
        /// </summary>
        private ILimitsTreeViewModel limitsTreeViewModel;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationTreeWindow" /> class.
        /// </summary>
        /// <param name="limitsTreeViewModel">the tree view model for this window.</param>
        /// <param name="userControl">the user control that gets injected into the title bar.</param>
        public LimitConfigurationTreeWindow(ILimitsTreeViewModel limitsTreeViewModel, UserControl userControl)
        {
            // InitializeComponent must run first so that controlHost and limitsTreeView exist
            // before they are used below.
            this.InitializeComponent();

            this.limitsTreeViewModel = limitsTreeViewModel;
            // This subscription is removed again in WindowClosingHandler so the view model does
            // not keep a closed window alive.
            this.limitsTreeViewModel.CloseRequested += this.CloseRequestedHandler;

            // add the data context
            this.DataContext = this.limitsTreeViewModel;
            

            // add the user control
            if(userControl != null)
            {
                // A WPF element can have only one parent, so the injected control stays owned by
                // this Border until the window closes and detaches it.
                controlHost.Child = userControl;
            }

            this.limitsTreeView.SelectedItemChanged += this.LimitsTreeViewSelectedItemChangedHandler;
            this.Closing += this.WindowClosingHandler;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationTreeWindow" /> class.
        /// </summary>
        /// <param name="limitsTreeViewModel">the tree view model for this window.</param>
        /// <param name="userControl">the user control that gets injected into the title bar.</param>
        /// <param name="height">the height of the window to create.</param>
        public LimitConfigurationTreeWindow(ILimitsTreeViewModel limitsTreeViewModel, UserControl userControl, int height) 
            : this(limitsTreeViewModel, userControl)
        {
            // This runs after the chained constructor, so the caller's height overrides any height
            // set in XAML.
            this.Height = height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationTreeWindow" /> class.
        /// </summary>
        /// <param name="limitsTreeViewModel">the tree view model for this window.</param>
        public LimitConfigurationTreeWindow(ILimitsTreeViewModel limitsTreeViewModel)
            : this(limitsTreeViewModel, null)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationTreeWindow" /> class.
        /// </summary>
        /// <param name="limitsTreeViewModel">the tree view model for this window.</param>
        /// <param name="height">the height of the window to create.</param>
        public LimitConfigurationTreeWindow(ILimitsTreeViewModel limitsTreeViewModel, int height)
            : this(limitsTreeViewModel, null, height)
        { 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Causes the window to be able to be dragged around.
        /// </summary>
        /// <param name="sender">the sender object.</param>
        /// <param name="e">the event arguments</param>
        private void MouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be pressed, which holds here because this
            // handles MouseLeftButtonDown.
            this.DragMove();
        }

        /// <summary>
        /// Handles the event when the selection changes in the tree view.
        /// </summary>
        /// <param name="sender">the sender object.</param> 
        /// <param name="e">the event arguments.</param>
        private void LimitsTreeViewSelectedItemChangedHandler(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Nodes that are not ILimitViewModel, such as grouping nodes, leave SelectedLimits
            // unchanged.
            ILimitViewModel lmt = e.NewValue as ILimitViewModel;

            if (lmt != null)
            {
                this.limitsTreeViewModel.SelectedLimits = lmt.Limits;
            }
        }

        /// <summary>
        /// Handles when the window close request is used.
        /// </summary>
        /// <param name="sender">the sender object.</param>
        /// <param name="e">the event arguments.</param>
        private void CloseRequestedHandler(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unhooks some event handlers.
        /// </summary>
        /// <param name="sender">the sender object.</param>
        /// <param name="e">the event arguments.</param>
        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            // free the control from its leash
            if(this.controlHost.Child != null)
            {
                // Detaching the control lets the caller put it into another parent after this
                // window has closed.
                this.controlHost.Child = null;
            }

            this.limitsTreeView.SelectedItemChanged -= this.LimitsTreeViewSelectedItemChangedHandler;
            this.limitsTreeViewModel.CloseRequested -= this.CloseRequestedHandler;

            // The window disposes the view model it was given, so the caller must not reuse that
            // view model for another window.
            this.limitsTreeViewModel.Dispose();

            // The window removes its own closing handler last, so this teardown runs at most once
            // per window.
            this.Closing -= this.WindowClosingHandler;
        }
        #endregion

    }
}
