using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Collections;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.UI
{
   /// <summary>
   /// Provides a base implementation of the IViewer interface.
   /// </summary>
   public abstract class BaseViewer : BindableObject, IViewer
   {
      /// <summary>
      /// Information about the node hierarchy leading to the applet (and viewer) in the application.
      /// </summary>
      private BaseAppletNodeInformation appletNodeBaseInfo;

      /// <summary>
      /// The main menu configuration.
      /// </summary>
      private AppletMenuItemCollection mainMenuTree;

      /// <summary>
      /// The checkable menu item used to apply or remove the path loss correction.
      /// </summary>
      private AppletMenuCheckableItem applyPathLossCorrectionMenuItem;

      /// <summary>
      /// The status bar configuration.
      /// </summary>
      private AppletStatusBarItemCollection statusBar;

      /// <summary>
      /// The configuration that controls the way Path Loss corrections are to be applied.
      /// </summary>
      private IPathLossConfiguration pathLossConfiguration;

      /// <summary>
      /// The Path Loss indicator.
      /// </summary>
      private PathLossStatusIndicator pathLossStatusIndicator;

      /// <summary>
      /// Indicates whether the instance has been disposed.
      /// </summary>
      private bool disposed;

      /// <summary>
      /// The initial width in pixels for the analysis settings column.
      /// </summary>
      private readonly double initialAnalysisSettingsWidth = double.NaN;

      /// <summary>
      /// Handlers of the RequestClose event.
      /// </summary>
      private EventHandler requestClose = (s, e) => { };

      /// <summary>
      /// Handlers of the RequestHelpAbout event.
      /// </summary>
      private EventHandler<RequestHelpAboutEventArgs> requestHelpAbout = (s, e) => { };

      /// <summary>
      /// Handlers of the RequestResultWindowsLayout event.
      /// </summary>
      private EventHandler<ResultWindowsLayoutEventArgs> requestResultWindowsLayout = (s, e) => { };

      /// <summary>
      /// Handlers of the RestoreResultWindowsLayout event.
      /// </summary>
      private EventHandler<ResultWindowsLayoutEventArgs> restoreResultWindowsLayout = (s, e) => { };

      /// <summary>
      /// Handlers of the RequestArrangeWindows event.
      /// </summary>
      private EventHandler<ResultWindowsArrangeLayoutEventArgs> requestArrangeWindows = (s, e) => { };

      /// <summary>
      /// Handlers of the RequestWindowCount event.
      /// </summary>
      private EventHandler<ResultWindowsCountEventArgs> requestWindowCount = (s, e) => { };

      /// <summary>
      /// Handlers of the RequestShowChild event.
      /// </summary>
      private EventHandler<ChildWindowShowEventArgs> requestShowChild = (s, e) => { };

      /// <summary>
      /// Handlers of the RequestShowChildDialog event.
      /// </summary>
      private EventHandler<ChildWindowShowDialogEventArgs> requestShowChildDialog = (s, e) => { };

      /// <summary>
      /// Initializes a new instance of the BaseViewer class.
      /// A default width is used for the analysis settings column.
      /// </summary>
      /// <param name="appletNodeBaseInfo">
      /// Provides information about the node hierarchy leading to the applet (and viewer) in the application.
      /// </param>
      protected BaseViewer(BaseAppletNodeInformation appletNodeBaseInfo)
      {
         // The constructor builds the default menu at once, so every viewer starts with File,
         // Window and Help before any derived constructor body runs.
         this.appletNodeBaseInfo = appletNodeBaseInfo;

         // The collection must exist before CreateDefaultMainMenu adds to it.
         // AddPathLossConfiguration later inserts after the "File" menu, so File must be added
         // first.
         mainMenuTree = new AppletMenuItemCollection();
         this.CreateDefaultMainMenu();

         // The status bar starts empty, and nothing in this class adds to it.
         statusBar = new AppletStatusBarItemCollection();
      }

      /// <summary>
      /// Initializes a new instance of the BaseViewer class with a specified initial analysis settings width.
      /// </summary>
      /// <param name="appletNodeBaseInfo">
      /// Provides information about the node hierarchy leading to the applet (and viewer) in the application.
      /// </param>
      /// <param name="initialAnalysisSettingsWidth">
      /// The initial width of the analysis settings column.
      /// </param>
      protected BaseViewer(BaseAppletNodeInformation appletNodeBaseInfo, double initialAnalysisSettingsWidth)
         : this(appletNodeBaseInfo)
      {
         // The use of a fixed width analysis settings column is how the architecture is currently designed to work.
         if ((initialAnalysisSettingsWidth < CommonConstants.MinimumAnalysisSettingsWidth) || (initialAnalysisSettingsWidth > CommonConstants.MaximumAnalysisSettingsWidth))
         {
            // The range check runs after the chained constructor, so the menu is already built
            // when this throws. A NaN width fails both comparisons and passes, leaving the same
            // NaN the one-argument constructor keeps.
            string exDetails = string.Format("The initial width of the Analysis Settings column must be between {0} and {1} pixels.", CommonConstants.MinimumAnalysisSettingsWidth, CommonConstants.MaximumAnalysisSettingsWidth);
            throw new ArgumentOutOfRangeException("initialAnalysisSettingsWidth", exDetails);
         }
         
         // This is readonly and set only here. When no width is given, it stays NaN.
         this.initialAnalysisSettingsWidth = initialAnalysisSettingsWidth;
      }

      /// <summary>
      /// Event indicating that the view should be closed. Triggered by the menu bar command within the applet.
      /// </summary>
      public event EventHandler RequestClose
      {
         add
         {
            // This is a lock-free add. It reads the current delegate, builds a new combined one,
            // and stores it only if the field still holds what was read. Otherwise it retries with
            // the value another thread stored.
            EventHandler originalHandler = requestClose;
            EventHandler comparandHandler;
            do
            {
               // Delegates are immutable, so a concurrent reader keeps the old list intact while
               // this builds a new one.
               comparandHandler = originalHandler;
               EventHandler newHandler = (EventHandler)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestClose, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }

         // The remove uses the same compare-and-swap loop. Removing a handler that is not
         // subscribed returns the same delegate, so the loop exits after one pass.
         remove
         {
            EventHandler originalHandler = requestClose;
            EventHandler comparandHandler;
            do
            {
               // The no-op lambda the field starts with is private and cannot be passed in from
               // outside, so the field never becomes null. The raise methods rely on that and skip
               // null checks.
               comparandHandler = originalHandler;
               EventHandler newHandler = (EventHandler)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestClose, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Event indicating that the Viewer has requested help about. Triggered by the menu bar command within the applet.
      /// </summary>
      public event EventHandler<RequestHelpAboutEventArgs> RequestHelpAbout
      {
         // This uses the same compare-and-swap add and remove as RequestClose; the other events
         // below follow the same pattern.
         add
         {
            EventHandler<RequestHelpAboutEventArgs> originalHandler = requestHelpAbout;
            EventHandler<RequestHelpAboutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<RequestHelpAboutEventArgs> newHandler = (EventHandler<RequestHelpAboutEventArgs>)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestHelpAbout, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }

         remove
         {
            EventHandler<RequestHelpAboutEventArgs> originalHandler = requestHelpAbout;
            EventHandler<RequestHelpAboutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<RequestHelpAboutEventArgs> newHandler = (EventHandler<RequestHelpAboutEventArgs>)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestHelpAbout, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Event indicating that just before the Layout of the ResultWindows is about to be performed.
      /// </summary>
      public event EventHandler<ResultWindowsLayoutEventArgs> RequestResultWindowsLayout
      {
         add
         {
            EventHandler<ResultWindowsLayoutEventArgs> originalHandler = requestResultWindowsLayout;
            EventHandler<ResultWindowsLayoutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsLayoutEventArgs> newHandler = (EventHandler<ResultWindowsLayoutEventArgs>)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestResultWindowsLayout, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }

         remove
         {
            EventHandler<ResultWindowsLayoutEventArgs> originalHandler = requestResultWindowsLayout;
            EventHandler<ResultWindowsLayoutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsLayoutEventArgs> newHandler = (EventHandler<ResultWindowsLayoutEventArgs>)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestResultWindowsLayout, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Event indicating that just after the Layout of the ResultWindows is restored.
      /// </summary>
      public event EventHandler<ResultWindowsLayoutEventArgs> RestoreResultWindowsLayout
      {
         add
         {
            EventHandler<ResultWindowsLayoutEventArgs> originalHandler = restoreResultWindowsLayout;
            EventHandler<ResultWindowsLayoutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsLayoutEventArgs> newHandler = (EventHandler<ResultWindowsLayoutEventArgs>)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref restoreResultWindowsLayout, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }

         remove
         {
            EventHandler<ResultWindowsLayoutEventArgs> originalHandler = restoreResultWindowsLayout;
            EventHandler<ResultWindowsLayoutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsLayoutEventArgs> newHandler = (EventHandler<ResultWindowsLayoutEventArgs>)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref restoreResultWindowsLayout, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Event indicating that the arrangement of multiple result windows within the main window needs to be changed. Triggered via menubar.
      /// </summary>
      public event EventHandler<ResultWindowsArrangeLayoutEventArgs> RequestArrangeWindows
      {
         add
         {
            EventHandler<ResultWindowsArrangeLayoutEventArgs> originalHandler = requestArrangeWindows;
            EventHandler<ResultWindowsArrangeLayoutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsArrangeLayoutEventArgs> newHandler = (EventHandler<ResultWindowsArrangeLayoutEventArgs>)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestArrangeWindows, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }

         remove
         {
            EventHandler<ResultWindowsArrangeLayoutEventArgs> originalHandler = requestArrangeWindows;
            EventHandler<ResultWindowsArrangeLayoutEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsArrangeLayoutEventArgs> newHandler = (EventHandler<ResultWindowsArrangeLayoutEventArgs>)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestArrangeWindows, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Event indicating requested the current number of result windows within the main window.
      /// </summary>
      public event EventHandler<ResultWindowsCountEventArgs> RequestWindowCount
      {
         add
         {
            EventHandler<ResultWindowsCountEventArgs> originalHandler = requestWindowCount;
            EventHandler<ResultWindowsCountEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsCountEventArgs> newHandler = (EventHandler<ResultWindowsCountEventArgs>)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestWindowCount, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
         remove
         {
            EventHandler<ResultWindowsCountEventArgs> originalHandler = requestWindowCount;
            EventHandler<ResultWindowsCountEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ResultWindowsCountEventArgs> newHandler = (EventHandler<ResultWindowsCountEventArgs>)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestWindowCount, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Event requesting the owner to display a child window
      /// </summary>
      public event EventHandler<ChildWindowShowEventArgs> RequestShowChild
      {
         add
         {
            EventHandler<ChildWindowShowEventArgs> originalHandler = requestShowChild;
            EventHandler<ChildWindowShowEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ChildWindowShowEventArgs> newHandler = (EventHandler<ChildWindowShowEventArgs>)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestShowChild, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
         remove
         {
            EventHandler<ChildWindowShowEventArgs> originalHandler = requestShowChild;
            EventHandler<ChildWindowShowEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ChildWindowShowEventArgs> newHandler = (EventHandler<ChildWindowShowEventArgs>)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestShowChild, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Request the owner to display a child window modally...
      /// </summary>
      public event EventHandler<ChildWindowShowDialogEventArgs> RequestShowChildDialog
      {
         add
         {
            EventHandler<ChildWindowShowDialogEventArgs> originalHandler = requestShowChildDialog;
            EventHandler<ChildWindowShowDialogEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ChildWindowShowDialogEventArgs> newHandler = (EventHandler<ChildWindowShowDialogEventArgs>)Delegate.Combine(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestShowChildDialog, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }     

         remove
         {
            EventHandler<ChildWindowShowDialogEventArgs> originalHandler = requestShowChildDialog;
            EventHandler<ChildWindowShowDialogEventArgs> comparandHandler;
            do
            {
               comparandHandler = originalHandler;
               EventHandler<ChildWindowShowDialogEventArgs> newHandler = (EventHandler<ChildWindowShowDialogEventArgs>)Delegate.Remove(comparandHandler, value);
               originalHandler = System.Threading.Interlocked.CompareExchange(ref requestShowChildDialog, newHandler, comparandHandler);
            }
            while (originalHandler != comparandHandler);
         }
      }

      /// <summary>
      /// Obtains a collection of settings for view as specified in the IViewer interface.
      /// </summary>
      public virtual ObservableCollection<IAnalysisSettings> AnalysisSettingsCollection
      {
         // Null means this viewer has no analysis settings, so callers must test for it before
         // use.
         get { return null; }
      }

      /// <summary>
      /// Obtains a flag indicating whether settings can be removed from AnalysisSettingsCollection.
      /// AnalysisSettingsCollection may not contain the setting that is in use.
      /// </summary>
      public virtual bool CanDeleteAnalysisSettings
      {
         get { return false; }
      }

      /// <summary>
      /// Obtains the flag indicating whether the delete command can be executed.
      /// The property must be overridden to allow setting of the value.
      /// </summary>
      public virtual bool IsDeleteAnalysisSettingsEnabled
      {
         get { return true; }
         // A derived class that needs a writable flag must override both accessors. Overriding
         // only the getter leaves this throwing setter in place.
         set { throw new NotSupportedException("The property must be overridden to allow setting of the value."); }
      }

      /// <summary>
      /// Obtains a flag indicating whether settings can be removed from AnalysisSettingsCollection.
      /// AnalysisSettingsCollection may not contain the setting that is in use.
      /// </summary>
      public virtual bool CanDisableAnalysisSettings
      {
         get { return false; }
      }

      /// <summary>
      /// Obtains the flag indicating whether the disable command can be executed.
      /// The property must be overridden to allow setting of the value.
      /// </summary>
      public virtual bool IsDisableAnalysisSettingsEnabled
      {
         get { return true; }
         // This has the same rule as IsDeleteAnalysisSettingsEnabled: override both accessors to
         // make it writable.
         set { throw new NotSupportedException("The property must be overridden to allow setting of the value."); }
      }

      /// <summary>
      /// Obtains the flag indicating whether the settings provided by each viewer are identifiable.
      /// Can be overridden where AnalysisSettingsCollection will exist.
      /// </summary>
      public virtual bool SettingsAreNumbered
      {
         get { return false; }
      }

      /// <summary>
      /// Obtains the control that manages the timing and the mode of the acquisition as specified in the IViewer interface.
      /// </summary>
      public virtual ICaptureControl CaptureControl
      {
         get { return null; }
      }

      /// <summary>
      /// Obtains the indicator of where the data for display to the applet GUI originated from as specified in the IViewer interface.
      /// </summary>
      public virtual ITriggerIndicator TriggerIndicator
      {
         get { return null; }
      }

      /// <summary>
      /// Obtains the configuration that controls the way Path Loss corrections are to be applied.
      /// </summary>
      public IPathLossConfiguration PathLossConfiguration
      {
         // This is null until AddPathLossConfiguration has been called.
         get { return pathLossConfiguration; }
      }

      /// <summary>
      /// Obtains the Path Loss indicator.
      /// </summary>
      public IPathLossStatusIndicator PathLossStatusIndicator
      {
         // This is null until AddPathLossConfiguration has been called. The indicator is exposed
         // here and is not placed in StatusBar by this class.
         get { return pathLossStatusIndicator; }
      }

      /// <summary>
      /// Obtains the Capture Trace block as specified in the IViewer interface.
      /// </summary>
      public virtual ITraceInfo CaptureTrace
      {
         get { return null; }
      }

      /// <summary>
      /// Obtain the main menu configuration as specified in the IViewer interface.
      /// </summary>
      public AppletMenuItemCollection MenuTree
      {
         get { return mainMenuTree; }
      }

      /// <summary>
      /// Obtain the status bar configuration as specified in the IViewer interface.
      /// </summary>
      public AppletStatusBarItemCollection StatusBar
      {
         get { return statusBar; }
      }

      /// <summary>
      /// Obtains the ErrorReporter to allow messages to be sent from the Viewer.
      /// </summary>
      public virtual Interfaces.ErrorReporting.IErrorReporter ErrorReporter
      {
         get { return null; }
      }

      /// <summary>
      /// Obtain base information relating to the node hierarchy leading to the applet (and viewer) in the application.
      /// </summary>
      public BaseAppletNodeInformation AppletNodeBaseInfo
      {
         get { return appletNodeBaseInfo; }
      }

      /// <summary>
      /// Obtains the initial width in pixels for the analysis settings column.
      /// </summary>
      public double InitialAnalysisSettingsWidth
      {
         get { return initialAnalysisSettingsWidth; }
      }

      /// <summary>
      /// Allows the associated AnalysisSettings in AnalysisSettingsCollection to be removed.
      /// AnalysisSettings may not be removed if it is in use, and a corrective action may need to be performed before removal is possible.
      /// CanDeleteAnalysisSettings and IsDeleteAnalysisSettingsEnabled should be checked before calling DeleteAnalysisSettings.
      /// Perform corrective action by overriding OnPreDeleteAnalysisSettings, and returning true if deletion is allowed, otherwise return false.
      /// After AnalysisSettingsCollection is modified OnPostDeleteAnalysisSettings is called, and this is where CanDeleteAnalysisSettings and IsDeleteAnalysisSettingsEnabled should be re-evaluated,
      /// and called NotifyPropertyChanged (as per PropertyChanged event).
      /// </summary>
      public virtual void DeleteAnalysisSettings(IAnalysisSettings selectedSettings)
      {
      }

      /// <summary>
      /// Deletes AnalysisSettings for all Viewers - via IViewer interface.
      /// Defaults to no action for those viewers where DeleteAnalysisSettings is not overridden.
      /// </summary>
      public virtual void DeleteAllAnalysisSettings()
      {
      }

      /// <summary>
      /// Method empty in base class, to be overridden if applicable - via IViewer interface.
      /// </summary>
      /// <param name="packetSelected">Packet selected.</param>
      public virtual void CaptureTracePacketSelected(IPacketInfo packetSelected)
      {
      }

      /// <summary>
      /// Method empty in base class, to be overridden if applicable - via IViewer interface.
      /// </summary>
      /// <param name="segmentSelected">Segment selected.</param>
      public virtual void CaptureTraceSegmentSelected(ISegmentInfo segmentSelected)
      {
      }

      /// <summary>
      /// Provides the basic method necessary to support disposable implementations.
      /// </summary>
      public void Dispose()
      {
         // Dispose(true) runs first, and only then is finalization suppressed. A finalizer in a
         // derived class then does not repeat the cleanup after an explicit Dispose.
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

      #region Protected Methods
      /// <summary>
      /// Provides the framework by which all objects of Analysis are able to implement true Dispose functionality.
      /// </summary>
      /// <param name="disposing">
      /// True if the user is requesting a complete dispose; false if only the unmanaged resources are to be freed on disposal.
      /// </param>
      protected virtual void Dispose(bool disposing)
      {
         // Repeated calls are no-ops. The disposing flag is not read, so the unsubscribe runs on
         // either path.
         if (!disposed)
         {
            if (pathLossConfiguration != null)
            {
               // Detaching the handler stops the configuration from holding this viewer alive and
               // from updating its menu item after disposal.
               pathLossConfiguration.PropertyChanged -= this.OnPathLossConfigurationPropertyChanged;
            }

            disposed = true;
         }
      }

      /// <summary>
      /// Invokes the RequestResultWindowsLayout event passing with the specified event arguments.
      /// </summary>
      /// <param name="eventArgs">
      /// The ResultWindows layout arguments passed to the event hander.
      /// </param>
      protected void OnRequestResultWindowsLayout(ResultWindowsLayoutEventArgs eventArgs)
      {
         // The handler field is never null, so it is invoked without a check. Handlers run
         // synchronously on the calling thread.
         requestResultWindowsLayout.Invoke(this, eventArgs);
      }

      /// <summary>
      /// Invokes the RestoreResultWindowsLayout event passing with the specified event arguments.
      /// </summary>
      /// <param name="eventArgs">
      /// The ResultWindows layout arguments passed to the event hander.
      /// </param>
      protected void OnRestoreResultWindowsLayout(ResultWindowsLayoutEventArgs eventArgs)
      {
         restoreResultWindowsLayout.Invoke(this, eventArgs);
      }

      /// <summary>
      /// Method to invoke when a request has been made to arrange the result windows inside the main window.
      /// </summary>
      /// <param name="eventArgs">Result windows layout request event arguments.</param>
      protected void OnRequestArrangeWindows(ResultWindowsArrangeLayoutEventArgs eventArgs)
      {
         requestArrangeWindows.Invoke(this, eventArgs);
      }

      /// <summary>
      /// Method to invoke when a request is made of the total number of displayed result windows within the main window.
      /// </summary>
      /// <param name="eventArgs">Result windows count event arguments.</param>
      protected void OnRequestWindowCount(ResultWindowsCountEventArgs eventArgs)
      {
         // Handlers report the count by writing it into eventArgs. With only the no-op handler
         // attached, Count keeps whatever value the arguments start with.
         requestWindowCount.Invoke(this, eventArgs);
      }

      /// <summary>
      /// Method to invoke when a child window should be displayed.
      /// </summary>
      /// <param name="eventArgs">
      /// The details of the window to be displayed.
      /// </param>
      protected void OnRequestShowChild(ChildWindowShowEventArgs eventArgs)
      {
         requestShowChild.Invoke(this, eventArgs);
      }

      /// <summary>
      /// Method to invoke when a child window should be displayed.
      /// </summary>
      /// <param name="eventArgs">
      /// The details of the window to be displayed.
      /// </param>
      protected void OnRequestShowChildDialog(ChildWindowShowDialogEventArgs eventArgs)
      {
         // The modal wait, if any, is up to the handler. This call returns only after every
         // handler has returned.
         requestShowChildDialog.Invoke(this, eventArgs);
      }

      /// <summary>
      /// Adds and configures the Path Loss configuration.
      /// </summary>
      /// <param name="pathLossConfiguration">
      /// An instance of the configuration mechanism to control how path loss corrections are to be applied.
      /// </param>
      protected void AddPathLossConfiguration(IPathLossConfiguration pathLossConfiguration)
      {
         // The configuration must not be null because it is dereferenced on the next line.
         this.pathLossConfiguration = pathLossConfiguration;
         // The handler uses the menu item and status indicator created further down.
         // CorrectionApplied must not change before this method returns.
         this.pathLossConfiguration.PropertyChanged += this.OnPathLossConfigurationPropertyChanged;

         AppletMenu pathLossMenu = new AppletMenu("PathLoss")
         {
            Text = "_Path Loss"
         };

         DelegateCommand configurePathLossCommand = new DelegateCommand(this.ConfigurePathLoss);

         pathLossMenu.Add(
            new AppletMenuItem("ConfigurePathLoss")
            {
               Text = "_Configure Correction...",
               Command = configurePathLossCommand
            }
         );

         DelegateCommand applyPathLossCorrectionCommand = new DelegateCommand(this.ApplyPathLossCorrection);

         // The check mark is seeded from the current state, so it matches the configuration before
         // any change event arrives.
         this.applyPathLossCorrectionMenuItem = new AppletMenuCheckableItem("ApplyPathLossCorrection")
         {
            Text = "_Apply Correction",
            Command = applyPathLossCorrectionCommand,
            IsChecked = this.pathLossConfiguration.CorrectionApplied
         };

         pathLossMenu.Add(this.applyPathLossCorrectionMenuItem);

         // This puts Path Loss directly after File, ahead of Window and Help. It depends on the
         // File menu added in the constructor.
         this.mainMenuTree.InsertAfter("File", pathLossMenu);

         this.pathLossStatusIndicator = new PathLossStatusIndicator();
         // The indicator is seeded from the current state. Later changes reach it only through
         // OnPathLossConfigurationPropertyChanged.
         this.pathLossStatusIndicator.IsApplied = this.pathLossConfiguration.CorrectionApplied;
      }
      #endregion

      #region Private Methods

      /// <summary>
      /// Creates the default main menu.
      /// </summary>
      private void CreateDefaultMainMenu()
      {
         AppletMenu fileMenu = new AppletMenu("File")
         {
            Text = "_File"
         };

         // There exists a client requirement that the Exit menu item only close the applet and not CombiView.
         DelegateCommand exitCommand = new DelegateCommand(this.ExitApplet);
         // The third argument is only the display text shown beside the menu item. Alt+F4 here
         // routes to ExitApplet, so it raises RequestClose instead of closing the main window
         // directly.
         System.Windows.Input.KeyGesture exitInputGesture = new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F4, System.Windows.Input.ModifierKeys.Alt, "Alt-F4");

         fileMenu.Add(
            new AppletMenuItem("Exit")
            {
               Text = "E_xit",
               Command = exitCommand,
               InputGesture = exitInputGesture
            }
         );

         this.mainMenuTree.Add(fileMenu);

         AppletMenu windowMenu = new AppletMenu("Window")
         {
            Text = "_Window"
         };

         // Each arrangement command asks the host for the window count in its can-execute check.
         // Its parameters are ignored.
         DelegateCommand tileHorizontalCommand = new DelegateCommand(
            execute =>
            {
               // The request goes out as RequestArrangeWindows, and the host performs the
               // arrangement.
               this.ArrangeResultWindows(WindowArrangementRequest.TileHorizontal);
            },
            canExecute =>
            {
               // For example, a count of 1 gives false and the item is disabled. A count of 2 or
               // more gives true.
               return this.ArrangeResultWindowsCommandCanExecute();
            });

         windowMenu.Add(
            new AppletMenuItem("TileHorizontal")
            {
               Text = "Tile _Horizontal",
               Command = tileHorizontalCommand
            }
         );

         DelegateCommand tileVerticalCommand = new DelegateCommand(
            execute =>
            {
               this.ArrangeResultWindows(WindowArrangementRequest.TileVertical);
            },
            canExecuteRoutedEventArgs =>
            {
               return this.ArrangeResultWindowsCommandCanExecute();
            });

         windowMenu.Add(
            new AppletMenuItem("TileVertical")
            {
               Text = "Tile _Vertical",
               Command = tileVerticalCommand
            }
         );

         DelegateCommand resetWindowLayoutCommand = new DelegateCommand(
            execute =>
            {
               this.ArrangeResultWindows(WindowArrangementRequest.Reset);
            },
            canExecuteRoutedEventArgs =>
            {
               return this.ArrangeResultWindowsCommandCanExecute();
            });
         
         windowMenu.Add(
            new AppletMenuItem("ResetWindowLayout")
            {
               Text = "_Reset Window Layout",
               Command = resetWindowLayoutCommand
            }
         );

         this.mainMenuTree.Add(windowMenu);

         AppletMenu helpMenu = new AppletMenu("Help")
         {
            Text = "_Help"
         };

         DelegateCommand helpAboutCommand = new DelegateCommand(this.DisplayHelpAbout);

         helpMenu.Add(
            new AppletMenuItem("About")
            {
               Text = "_About",
               Command = helpAboutCommand
            }
         );

         this.mainMenuTree.Add(helpMenu);
      }

      /// <summary>
      /// Raises the RequestClose event to close the applet when the client exits the applet via the 'File=>Exit' sequence of menu commands.
      /// </summary>
      /// <param name="parameter">
      /// Command parameter to be supplied on behalf of the client as a requirement of the ICommand interface used by the Path Loss applet.
      /// </param>
      private void ExitApplet(object parameter)
      {
         // The field is never null, so it is invoked without a check.
         requestClose(this, new EventArgs());
      }

      /// <summary>
      /// Arranges result windows within the main window (applet host) into a specified arrangement.
      /// </summary>
      /// <param name="request">
      /// Specifies how result windows should be arranged within the main window (applet host).
      /// </param>
      private void ArrangeResultWindows(WindowArrangementRequest request)
      {
         this.OnRequestArrangeWindows(new ResultWindowsArrangeLayoutEventArgs(request));
      }

      /// <summary>
      /// Queries the current number of result windows within the main window (applet host) and determines whether more than 
      /// one window is present (thus determining whether arranging result windows is possible).
      /// </summary>
      /// <returns>Indication of whether the result window arrangement command can execute.</returns>
      private bool ArrangeResultWindowsCommandCanExecute()
      {
         ResultWindowsCountEventArgs eventArgs = new ResultWindowsCountEventArgs();
         // The query is synchronous, so Count holds the host's answer as soon as this returns.
         this.OnRequestWindowCount(eventArgs);

         // Return true if there are multiple result windows in existence within the main window (applet host).
         return eventArgs.Count > 1;
      }

      /// <summary>
      /// Raises the RequestShowChildDialog event to display the Path Loss configuration dialog.
      /// </summary>
      /// <param name="parameter">
      /// Command parameter to be supplied on behalf of the client as a requirement of the ICommand interface used by the Path Loss applet.
      /// </param>
      private void ConfigurePathLoss(object parameter)
      {
         // Since the configuration dialog is a modal window, this will cause an entry point for processing.
         // It is possible that the user presses the Apply Correction Data button in the dialog, which will cause our
         // code to update the menu checkbox.  This all happens within this one call.
         this.PathLossConfiguration.OnRequestDialog(this);
      }

      /// <summary>
      /// Applies the Path Loss corrections (or removes them) dependent upon their current state.
      /// </summary>
      /// <param name="parameter">
      /// Command parameter to be supplied on behalf of the client as a requirement of the ICommand interface used by the Path Loss applet.
      /// </param>
      private void ApplyPathLossCorrection(object parameter)
      {
         // Although this could have been called NotifyCorrectionChanged, it is more consistent to use the property setter.
         this.pathLossConfiguration.CorrectionApplied = !this.pathLossConfiguration.CorrectionApplied;
         // The setter may already have raised CorrectionApplied PropertyChanged, which sets
         // IsChecked through the handler. This assignment keeps the check mark right either way.
         this.applyPathLossCorrectionMenuItem.IsChecked = this.pathLossConfiguration.CorrectionApplied;
      }

      /// <summary>
      /// Raises the RequestHelpAbout event to display the viewer's About information.
      /// </summary>
      /// <param name="parameter">
      /// Command parameter to be supplied on behalf of the client as a requirement of the ICommand interface used by the Path Loss applet.
      /// </param>
      private void DisplayHelpAbout(object parameter)
      {
         // The node information lets the handler show About details for this particular applet.
         RequestHelpAboutEventArgs eventArgs = new RequestHelpAboutEventArgs(this.appletNodeBaseInfo);
         requestHelpAbout(this, eventArgs);
      }

      /// <summary>
      /// Responds to the PropertyChanged event raised by the PathLossConfiguration object.
      /// </summary>
      /// <param name="sender">
      /// Event sender information.
      /// </param>
      /// <param name="e">
      /// Event argument information specifying which property has been changed (added or removed).
      /// </param>
      private void OnPathLossConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // The name must match the configuration's property name exactly. Changes to any other
         // property are ignored.
         if (e.PropertyName == "CorrectionApplied")
         {
            // This keeps the menu check mark and the status indicator in step when the correction
            // is toggled elsewhere, for example from the configuration dialog.
            this.applyPathLossCorrectionMenuItem.IsChecked = this.pathLossConfiguration.CorrectionApplied;
            this.pathLossStatusIndicator.IsApplied = this.pathLossConfiguration.CorrectionApplied;            
         }
      }
      #endregion
   }
}
