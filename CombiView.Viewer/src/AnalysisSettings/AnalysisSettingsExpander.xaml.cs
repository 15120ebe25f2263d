/*
 * Shows one analysis-settings object as a collapsible panel whose body stacks, in order, an Apply
 * button, the parameter items built from the settings, a Display Results button and one
 * sub-expander per displayable test configuration. The constructor builds that body once. After
 * that, the settings' PropertyChanged and its Tests CollectionChanged keep the enable toggle, the
 * Display Results button and the test sub-expanders in step, with testConfigurationExpanders
 * mirroring the sub-expanders in the panel. Header parts such as the index label and the delete
 * and enable buttons are looked up in the expander's template only once it has loaded.
 * Context-menu commands open or close this panel, pass requests to children through three internal
 * events, or raise bubbling routed events for an ancestor to handle. Dispose undoes the
 * subscriptions and bindings and disposes the children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Microsoft.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    public partial class AnalysisSettingsExpander : UserControl, IDisposable
    {
        /// <summary>
        /// Raised from ExpanderExpanded with this control as source; because it bubbles, any
        /// ancestor that adds a handler hears it.
        /// </summary>
        public static readonly RoutedEvent AnalysisSettingsExpandedEvent =
            EventManager.RegisterRoutedEvent("AnalysisSettingsExpanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AnalysisSettingsExpander));

        /// <summary>
        /// This event and the next two are raised only by the matching context-menu command
        /// handlers. This control never handles them itself, so work across all panels is left to
        /// an ancestor that does.
        /// </summary>
        public static readonly RoutedEvent ExpandAllAnalysisSettingsEvent =
            EventManager.RegisterRoutedEvent("ExpandAllAnalysisSettings", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AnalysisSettingsExpander));

        public static readonly RoutedEvent CloseAllAnalysisSettingsEvent =
            EventManager.RegisterRoutedEvent("CloseAllAnalysisSettings", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AnalysisSettingsExpander));

        public static readonly RoutedEvent DeleteAllAnalysisSettingsEvent =
            EventManager.RegisterRoutedEvent("DeleteAllAnalysisSettings", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AnalysisSettingsExpander));

        /// <summary>
        /// Kept private and wrapped by IndexNumber; the header's index label binds to it by the
        /// name "IndexNumber" once the template has loaded.
        /// </summary>
        private static readonly DependencyProperty IndexNumberProperty =
            DependencyProperty.Register("IndexNumber", typeof(int), typeof(AnalysisSettingsExpander), new FrameworkPropertyMetadata());

        private const string SharedSizeGroup = "AnalysisSettingsControlLabels";
        private IAnalysisSettings settings;
        private AutoParameterItemCollection autoParameterItems;
        /// <summary>
        /// Sub-expanders for the displayed tests, in the order they stand in stackPanel. Each entry
        /// is also a child of stackPanel, and the add, remove and dispose paths update both
        /// together.
        /// </summary>
        private IList<AutoControlsExpander> testConfigurationExpanders;
        private Button applyButton;
        private Button displayResultsButton;
        /// <summary>
        /// The header controls (delete and enable buttons, their wrappers and the index label) are
        /// null until ExpanderLoadedHandler finds them in the template. Each stays null when the
        /// template has no part of that name.
        /// </summary>
        private Button deleteButton;
        private ContentControl deleteButtonWrapper;
        private ToggleButton enableButton;
        private ContentControl enableButtonWrapper;
        private TextBlock indexTextBlock;
        /// <summary>
        /// Copied from the settings at construction only; later changes to settings.HasIndexNumber
        /// are not followed.
        /// </summary>
        private bool hasIndexNumber;
        /// <summary>
        /// canDisable and canDelete show or collapse the header's enable and delete buttons;
        /// canDelete also decides whether delete-all is offered.
        /// </summary>
        private bool canDelete;
        private bool canDisable;
        private bool disposed;

        /// <summary>
        /// Only creates the list and hooks the expander's Expanded and Collapsed events. The
        /// settings and the parameter item collection stay unset until the other constructor fills
        /// them.
        /// </summary>
        public AnalysisSettingsExpander()
        {
            InitializeComponent();
            testConfigurationExpanders = new List<AutoControlsExpander>();
            expander.Expanded += ExpanderExpanded;
            expander.Collapsed += ExpanderCollapsed;
        }

        public AnalysisSettingsExpander(IAnalysisSettings settings, bool canDisable, bool canDelete)
            : this()
        {
            // Must come first: the IndexNumber setter below writes to settings, and every Create
            // method reads it.
            this.settings = settings;
            hasIndexNumber = settings.HasIndexNumber;
            // Goes through the setter, so the value is also written back to settings.IndexNumber,
            // which is the same value it was read from.
            IndexNumber = settings.IndexNumber;
            this.canDisable = canDisable;
            this.canDelete = canDelete;

            applyButton = CreateApplyButton();
            stackPanel.Children.Add(applyButton);
            if (!this.settings.HasApplyButton)
            {
                applyButton.Visibility = Visibility.Collapsed; 
            }

            FrameworkElementHelpers.AddRange(
                stackPanel.Children,
                CreateAutoParameterItems());

            // Added even when hidden. AddNewTestConfiguration uses its position as the anchor for
            // the first test sub-expander, and SettingsPropertyChangedHandler can show it later.
            displayResultsButton = CreateDisplayResultsButton();
            stackPanel.Children.Add(displayResultsButton);
            if (!this.settings.HasDisplayResultsButton)
            {
                displayResultsButton.Visibility = Visibility.Collapsed;
            }

            // Test sub-expanders go last, after the Display Results button.
            // CreateTestConfigurationExpanders also subscribes to Tests changes, so later
            // additions and removals land in the same region.
            FrameworkElementHelpers.AddRange(
                stackPanel.Children,
                CreateTestConfigurationExpanders());

            SetBusyIndicatorBinding();

            Header = settings.Name;
            // The lazy "+?" makes each non-alphanumeric character its own match, so every one
            // becomes an underscore: "Noise Floor (dB)" becomes "Noise_Floor__dB_". A null
            // settings.Name leaves Header null, and Regex.Replace then throws
            // ArgumentNullException.
            this.Name = Regex.Replace(Header, @"[^0-9a-zA-Z]+?", @"_");
            this.Margin = new Thickness(3.0);

            ConfigureContextMenu();

            // Runs after Header is set. Each menu item keeps its existing text and gets the panel
            // name appended. A non-string header reads as null through "as", and concatenation
            // treats that as empty, leaving just the name.
            expandCommandMenuItem.Header =
                expandCommandMenuItem.Header as string
                + Header;
            closeCommandMenuItem.Header = 
                closeCommandMenuItem.Header as string
                + Header;

            // The header's template parts exist only after load, so their lookup waits for
            // ExpanderLoadedHandler. The cast that follows requires the settings to implement
            // INotifyPropertyChanged.
            expander.Loaded += ExpanderLoadedHandler;

            ((INotifyPropertyChanged)this.settings).PropertyChanged +=
                SettingsPropertyChangedHandler;
        }

        /// <summary>
        /// These three delegates type the internal events below; parameter items and test
        /// sub-expanders subscribe their Parent...Handler methods to them.
        /// </summary>
        internal delegate void CollapsedHandler(object sender, EventArgs e);

        internal delegate void ExpandChildrenRequestHandler(object sender, EventArgs e);

        internal delegate void CloseChildrenRequestHandler(object sender, EventArgs e);

        public event RoutedEventHandler AnalysisSettingsExpanded
        {
            add { AddHandler(AnalysisSettingsExpandedEvent, value); }
            remove { RemoveHandler(AnalysisSettingsExpandedEvent, value); }
        }

        public event RoutedEventHandler ExpandAllAnalysisSettings
        {
            add { AddHandler(ExpandAllAnalysisSettingsEvent, value); }
            remove { RemoveHandler(ExpandAllAnalysisSettingsEvent, value); }
        }

        public event RoutedEventHandler CloseAllAnalysisSettings
        {
            add { AddHandler(CloseAllAnalysisSettingsEvent, value); }
            remove { RemoveHandler(CloseAllAnalysisSettingsEvent, value); }
        }

        public event RoutedEventHandler DeleteAllAnalysisSettings
        {
            add { AddHandler(DeleteAllAnalysisSettingsEvent, value); }
            remove { RemoveHandler(DeleteAllAnalysisSettingsEvent, value); }
        }

        /// <summary>
        /// Each event starts with an empty handler, so the On... methods can raise it without a
        /// null check even when no child has subscribed.
        /// </summary>
        internal event CollapsedHandler AnalysisSettingsCollapsed = (s, e) => { };
        internal event ExpandChildrenRequestHandler ExpandChildrenRequested = (s, e) => { };
        internal event CloseChildrenRequestHandler CloseChildrenRequested = (s, e) => { };

        /// <summary>
        /// The header lives on the inner expander; a non-string header reads as null.
        /// </summary>
        public string Header
        {
            get { return expander.Header as string; }
            set { expander.Header = value; }
        }

        public bool HasIndexNumber
        {
            get { return hasIndexNumber; }
        }

        /// <summary>
        /// The setter writes both the dependency property, which the header label shows, and
        /// settings.IndexNumber. A value put in with SetValue directly would not reach the
        /// settings.
        /// </summary>
        public int IndexNumber
        {
            get { return (int)GetValue(IndexNumberProperty); }
            set
            {
                SetValue(IndexNumberProperty, value);
                settings.IndexNumber = value;
            }
        }

        internal IAnalysisSettings Settings
        {
            get { return settings; }
        }
        
        /// <summary>
        /// Standard dispose pattern. Dispose(bool) runs its cleanup once, guarded by disposed,
        /// whatever flag it receives.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Clearing the command bindings drops the links from commands to this control's
                // handlers.
                this.CommandBindings.Clear();
                if (indexTextBlock != null)
                {
                    BindingOperations.ClearAllBindings(indexTextBlock);
                }

                BindingOperations.ClearAllBindings(busyIndicator);

                // Reverses CreateAutoParameterItems: each parameter item is unhooked from the
                // three internal events, has its bindings cleared and is disposed. Other controls
                // in the collection are left alone.
                foreach (Control control in autoParameterItems)
                {
                    if (control is AutoParameterItem)
                    {
                        AutoParameterItem autoParameterItem = control as AutoParameterItem;
                        AnalysisSettingsCollapsed -= autoParameterItem.ParentCollapsedHandler;
                        ExpandChildrenRequested -= autoParameterItem.ParentRequestedOpenHandler;
                        CloseChildrenRequested -= autoParameterItem.ParentRequestedCloseHandler;
                        BindingOperations.ClearAllBindings(autoParameterItem);
                        autoParameterItem.Dispose();
                    }
                }

                // Removes both subscriptions made at construction, so the settings no longer reach
                // this control through its handlers.
                if (settings != null)
                {
                    ((INotifyPropertyChanged)settings).PropertyChanged -= SettingsPropertyChangedHandler;
                    ((System.Collections.Specialized.INotifyCollectionChanged)settings.Tests).CollectionChanged -= AnalysisMeasurementCollectionChanged;
                }

                // Collects first and removes from the list only afterwards, so the list is not
                // changed while the loop walks it. Each sub-expander leaves stackPanel in the
                // first pass and is disposed in the second.
                IList<AutoControlsExpander> testConfigurationExpandersToRemove = new List<AutoControlsExpander>();
                for (int i = 0; i < testConfigurationExpanders.Count; i++)
				{
                    AutoControlsExpander autoControlsExpander = testConfigurationExpanders[i];
                    testConfigurationExpandersToRemove.Add(autoControlsExpander);
                    stackPanel.Children.Remove(autoControlsExpander);
                }

                foreach (AutoControlsExpander autoControlsExpander in testConfigurationExpandersToRemove)
                {
                    testConfigurationExpanders.Remove(autoControlsExpander);
                    autoControlsExpander.Dispose();
                }

                disposed = true;
            }
        }

        /// <summary>
        /// With inherit set to false, only attributes declared on the type itself count; one on a
        /// base class does not.
        /// </summary>
        private static bool ContainsAttribute<TAttribute>(Type typeInfo)
        {
            return typeInfo.GetCustomAttributes(typeof(TAttribute), false).Count() > 0;
        }

        /// <summary>
        /// Acts on just two property names and ignores every other change. enableButton comes from
        /// the template lookup in ExpanderLoadedHandler.
        /// </summary>
        private void SettingsPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsEnabled")
            {
                enableButton.IsChecked = settings.IsEnabled;
            }
            else if (e.PropertyName == "HasDisplayResultsButton")
            {
                displayResultsButton.Visibility =
                    settings.HasDisplayResultsButton
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Looks up named parts at two template levels. The expander's template must hold a
        /// ToggleButton named PART_HeaderSite, and that toggle's template holds the remaining
        /// parts. Any of those remaining parts missing from the template is skipped.
        /// </summary>
        private void ExpanderLoadedHandler(object source, RoutedEventArgs e)
        {
            // Forces the template to be applied so FindName can see its parts.
            expander.ApplyTemplate();

            ControlTemplate expanderTemplate = expander.Template;
            var headerSite = (ToggleButton)expanderTemplate.FindName("PART_HeaderSite", expander);
            ControlTemplate headerSiteTemplate = headerSite.Template;
            indexTextBlock = (TextBlock)headerSiteTemplate.FindName(@"PART_IndexTextBlock", headerSite);
            if (indexTextBlock != null)
            {
                indexTextBlock.Visibility = hasIndexNumber ? Visibility.Visible : Visibility.Collapsed;
                // Shows the index in brackets, so IndexNumber 3 appears as "[3]". The label is
                // collapsed when the settings have no index number.
                var binding = new Binding("IndexNumber");
                binding.Source = this;
                binding.Mode = BindingMode.OneWay;
                binding.StringFormat = "[{0}]";
                indexTextBlock.SetBinding(TextBlock.TextProperty, binding);
            }
            
            deleteButton = (Button)headerSiteTemplate.FindName(@"PART_DeleteButton", headerSite);
            if (deleteButton != null)
            {
                deleteButton.Visibility = canDelete ? Visibility.Visible : Visibility.Collapsed;
                deleteButton.Command = CombiViewUICommands.DeleteAnalysisSettings;
                // The delete command receives this control as its parameter, so its handler knows
                // which panel is meant.
                deleteButton.CommandParameter = this;
            }

            deleteButtonWrapper = (ContentControl)headerSiteTemplate.FindName(@"PART_DeleteButtonWrapper", headerSite);
            if (deleteButtonWrapper != null)
            {
                deleteButtonWrapper.MouseDown += WrapperMouseDownHandler;
            }
            
            enableButton = (ToggleButton)headerSiteTemplate.FindName(@"PART_EnableButton", headerSite);
            if (enableButton != null)
            {
                enableButton.Visibility = canDisable ? Visibility.Visible : Visibility.Collapsed;
                // Starts from the settings' current state; SettingsPropertyChangedHandler keeps it
                // in step afterwards.
                enableButton.IsChecked = settings.IsEnabled;
                enableButton.Command = CombiViewUICommands.EnableAnalysisSettings;
            }

            enableButtonWrapper = (ContentControl)headerSiteTemplate.FindName(@"PART_EnableButtonWrapper", headerSite);
            if (enableButtonWrapper != null)
            {
                enableButtonWrapper.MouseDown += WrapperMouseDownHandler;
            }
        }

        /// <summary>
        /// Shared by the delete and enable wrappers. Marking the press handled means ancestors such
        /// as the header toggle see it as already dealt with.
        /// </summary>
        private void WrapperMouseDownHandler(object sender, MouseEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Opens results through the OpenResults command, passing the settings as the parameter.
        /// </summary>
        private Button CreateDisplayResultsButton()
        {
            return new Button
            {
                Content = "Display Results",
                Command = CombiViewUICommands.OpenResults,
                CommandParameter = settings,
                Margin = new Thickness(4.0),
            };
        }

        /// <summary>
        /// Ties the busy indicator to settings.IsBusy by path, so the indicator follows that
        /// property while the binding lives; Dispose clears it.
        /// </summary>
        private void SetBusyIndicatorBinding()
        {
            var binding = new Binding("IsBusy");
            binding.Source = settings;
            busyIndicator.SetBinding(BusyIndicator.IsBusyProperty, binding);
        }

        /// <summary>
        /// Keeps the collection in autoParameterItems for the CanExecute handlers and for Dispose.
        /// Only AutoParameterItem members are hooked to the three internal events, so a collapse,
        /// expand-children or close-children request reaches each of them.
        /// </summary>
        private AutoParameterItemCollection CreateAutoParameterItems()
        {
            autoParameterItems = new AutoParameterItemCollection(settings, SharedSizeGroup);

            foreach (Control control in autoParameterItems)
            {
                if (control is AutoParameterItem)
                {
                    AnalysisSettingsCollapsed +=
                        ((AutoParameterItem)control).ParentCollapsedHandler;
                    ExpandChildrenRequested +=
                        ((AutoParameterItem)control).ParentRequestedOpenHandler;
                    CloseChildrenRequested +=
                        ((AutoParameterItem)control).ParentRequestedCloseHandler;
                }
            }

            return autoParameterItems;
        }

        /// <summary>
        /// Subscribes to Tests changes first, then makes one sub-expander per test whose type lacks
        /// DoNotDisplayAttribute. Each one is hooked to the internal events and recorded in both
        /// lists. Its inner stackPanel is then handed to the test through ICombiViewPanel, which
        /// every displayed test must implement for the cast to succeed.
        /// </summary>
        private IEnumerable<AutoControlsExpander> CreateTestConfigurationExpanders()
        {
            ((System.Collections.Specialized.INotifyCollectionChanged)settings.Tests).CollectionChanged += AnalysisMeasurementCollectionChanged;
            IList<AutoControlsExpander> testConfigExpanders = new List<AutoControlsExpander>();
            foreach (ITestConfiguration testConfiguration in settings.Tests)
            {
                if (!ContainsAttribute<DoNotDisplayAttribute>(testConfiguration.GetType()))
                {
                    var testConfigExpander = new TestConfigurationExpander(testConfiguration);
                    AnalysisSettingsCollapsed +=
                        testConfigExpander.ParentCollapsedHandler;
                    ExpandChildrenRequested +=
                        testConfigExpander.ParentRequestedOpenHandler;
                    CloseChildrenRequested +=
                        testConfigExpander.ParentRequestedCloseHandler;
                    // The field keeps the sub-expanders for later sync and disposal; the local
                    // list is what the constructor adds to stackPanel.
                    testConfigurationExpanders.Add(testConfigExpander);
                    testConfigExpanders.Add(testConfigExpander);
                    ((ICombiViewPanel)testConfiguration).HostingPanelReference(testConfigExpander.stackPanel);
                }
            }

            return testConfigExpanders;
        }

        /// <summary>
        /// Routes each collection change to removal, addition or both. The index arithmetic in the
        /// two helpers reads positions in testConfigurationExpanders.
        /// </summary>
        private void AnalysisMeasurementCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                AddNewTestConfiguration(e);
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                RemoveTestConfiguration(e);
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                // A Reset (Clear) names no old items: every test sub-panel is removed, then
                // sub-panels are made for the tests the collection holds now.
                RemoveTestConfiguration(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, testConfigurationExpanders.ToList(), 0));
                // After a Reset, the collection's current contents are added back from index 0;
                // for a cleared collection that adds nothing.
                AddNewTestConfiguration(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, settings.Tests.ToList(), 0));
            }
            else
            {
                // Replace and Move carry the old and the new items with their indexes: the old
                // sub-panels are removed, then the new ones added.
                RemoveTestConfiguration(e);
                AddNewTestConfiguration(e);
            }
        }

        /// <summary>
        /// Takes OldItems.Count entries of testConfigurationExpanders starting at OldStartingIndex:
        /// for OldStartingIndex 2 and two old items, entries 2 and 3 go. They are collected first,
        /// because removing inside the loop would shift later entries and OldStartingIndex + i
        /// would then skip the intended ones.
        /// </summary>
        private void RemoveTestConfiguration(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            IList<AutoControlsExpander> autoControlsExpandersToRemove = new List<AutoControlsExpander>();
            for (int i = 0; i < e.OldItems.Count; i++)
            {
                AutoControlsExpander autoControlsExpander = testConfigurationExpanders[e.OldStartingIndex + i];
                autoControlsExpandersToRemove.Add(autoControlsExpander);
                stackPanel.Children.Remove(autoControlsExpander);
            }

            foreach (AutoControlsExpander autoControlsExpander in autoControlsExpandersToRemove)
            {
                testConfigurationExpanders.Remove(autoControlsExpander);
                autoControlsExpander.Dispose();
            }   
        }

        /// <summary>
        /// Finds the stackPanel position after which new sub-expanders go, then inserts each
        /// displayable new test there, one after another.
        /// </summary>
        private void AddNewTestConfiguration(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            int newItemsIndex = 0;
            if (testConfigurationExpanders.Count > 0)
            {
                // Anchors on the sub-expander just before the insertion point. With sub-expanders
                // A and B at panel positions 5 and 6 and NewStartingIndex 2, the anchor is B, so
                // the first new one goes to position 7. An unknown index of -1 gives -2, which is
                // clamped to the first entry.
                int index = e.NewStartingIndex - 1;
                index = Math.Max(0, index);
                AutoControlsExpander ace = this.testConfigurationExpanders[index];
                newItemsIndex = stackPanel.Children.IndexOf(ace);
            }
            else
            {
                // With no sub-expanders yet, the Display Results button is the anchor, so the
                // first sub-expander lands right after it.
                newItemsIndex = stackPanel.Children.IndexOf(displayResultsButton);
            }

            // A negative position means the anchor is not in stackPanel, and then nothing is
            // added.
            if (newItemsIndex >= 0)
            {
                // An unknown NewStartingIndex of -1 appends to the end of the list.
                int listIndex = e.NewStartingIndex < 0 ? testConfigurationExpanders.Count : e.NewStartingIndex;
                foreach (ITestConfiguration testConfiguration in e.NewItems)
                {
                    if (ContainsAttribute<DoNotDisplayAttribute>(testConfiguration.GetType()))
                    {
                        continue;
                    }

                    var testConfigExpander = new TestConfigurationExpander(testConfiguration);
                    AnalysisSettingsCollapsed +=
                        testConfigExpander.ParentCollapsedHandler;
                    ExpandChildrenRequested +=
                        testConfigExpander.ParentRequestedOpenHandler;
                    CloseChildrenRequested +=
                        testConfigExpander.ParentRequestedCloseHandler;
                    // The list gets the new expander at the test's position in the collection.
                    testConfigurationExpanders.Insert(Math.Min(listIndex++, testConfigurationExpanders.Count), testConfigExpander);
                    // Pre-increment puts each new sub-expander directly after the previous one, so
                    // a batch of new tests keeps its order.
                    stackPanel.Children.Insert(++newItemsIndex, testConfigExpander);
                    ((ICombiViewPanel)testConfiguration).HostingPanelReference(testConfigExpander.stackPanel);
                }
            }
        }

        /// <summary>
        /// The command receives both the settings and the button itself.
        /// </summary>
        private Button CreateApplyButton()
        {
            var button = new Button();
            button.Content = "Apply";
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.FontSize = 12;
            // This later assignment is the one in effect, so the button stretches across the
            // panel.
            button.HorizontalAlignment = HorizontalAlignment.Stretch;
            button.Margin = new Thickness(3.0);
            button.Command = new ApplyButtonCommand(settings, button);

            return button;
        }

        /// <summary>
        /// Makes every context-menu entry visible; whether an entry can be used is left to the
        /// CanExecute handlers. It is called at construction and on each expand and collapse.
        /// </summary>
        private void ConfigureContextMenu()
        {
            expandCommandMenuItem.Visibility = Visibility.Visible;
            closeCommandMenuItem.Visibility = Visibility.Visible;
            contextMenuSeparator1.Visibility = Visibility.Visible;

            expandMeasurementSettingsCommandMenuItem.Visibility = Visibility.Visible;
            closeMeasurementSettingsCommandMenuItem.Visibility = Visibility.Visible;
            contextMenuSeparator2.Visibility = Visibility.Visible;

            expandAllAnalysisSettingsCommandMenuItem.Visibility = Visibility.Visible;
            closeAllAnalysisSettingsCommandMenuItem.Visibility = Visibility.Visible;
            contextMenuSeparator3.Visibility = Visibility.Visible;
            deleteAllAnalysisSettingsCommandMenuItem.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Expanded bubbles, so this handler acts only on an event whose Source still equals its
        /// OriginalSource, as with this control's own expander. Events re-sourced on their way out
        /// of nested controls are passed by. Marking the event handled stops Expanded from bubbling
        /// further, and the control's own routed event announces the expansion instead.
        /// </summary>
        private void ExpanderExpanded(Object sender, RoutedEventArgs e)
        {
            if (e.Source.Equals(e.OriginalSource))
            {
                ConfigureContextMenu();

                this.RaiseEvent(new RoutedEventArgs(AnalysisSettingsExpandedEvent, this));

                // Scrolls an enclosing scroll viewer so the opened panel is visible.
                this.BringIntoView();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Uses the same Source check; a collapse is passed on to the children through
        /// AnalysisSettingsCollapsed.
        /// </summary>
        private void ExpanderCollapsed(Object sender, RoutedEventArgs e)
        {
            if (e.Source.Equals(e.OriginalSource))
            {
                ConfigureContextMenu();

                this.OnAnalysisSettingsCollapsed();
                e.Handled = true;
            }
        }

        private void OnAnalysisSettingsCollapsed()
        {
            AnalysisSettingsCollapsed(this, EventArgs.Empty);
        }

        private void OnExpandChildrenRequested()
        {
            ExpandChildrenRequested(this, EventArgs.Empty);
        }

        private void OnCloseChildrenRequested()
        {
            CloseChildrenRequested(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Expand and Close are each enabled only in the state they change: Expand while closed,
        /// Close while open.
        /// </summary>
        private void ExpandCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            expander.IsExpanded = true;
        }

        private void ExpandCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !expander.IsExpanded;
        }

        private void CloseCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            expander.IsExpanded = false;
        }

        private void CloseCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = expander.IsExpanded;
        }

        /// <summary>
        /// Asks every subscribed child to open, then scrolls this panel into view.
        /// </summary>
        private void ExpandMeasurementSettingsCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            OnExpandChildrenRequested();
            this.BringIntoView();
        }

        /// <summary>
        /// Enabled only while this panel is open and at least one child could still open: a closed
        /// parameter item that has an expander, or a closed test sub-expander. When everything is
        /// already open it reports false.
        /// </summary>
        private void ExpandMeasurementSettingsCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!expander.IsExpanded)
            {
                e.CanExecute = false;
                return;
            }

            foreach (Control control in autoParameterItems)
            {
                if (control is AutoParameterItem)
                {
                    AutoParameterItem autoParameterItem = control as AutoParameterItem;
                    if (autoParameterItem.HasExpander && !autoParameterItem.IsExpanded)
                    {
                        e.CanExecute = true;
                        return;
                    }
                }
            }

            foreach (AutoControlsExpander autoControlsExpander in testConfigurationExpanders)
            {
                if (!autoControlsExpander.expander.IsExpanded)
                {
                    e.CanExecute = true;
                    return;
                }
            }

            e.CanExecute = false;
        }

        private void CloseMeasurementSettingsCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            OnCloseChildrenRequested();
        }

        /// <summary>
        /// Mirror of the expand check: true only while this panel is open and some parameter-item
        /// expander or test sub-expander is open.
        /// </summary>
        private void CloseMeasurementSettingsCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!expander.IsExpanded)
            {
                e.CanExecute = false;
                return;
            }

            foreach (Control control in autoParameterItems)
            {
                if (control is AutoParameterItem)
                {
                    AutoParameterItem autoParameterItem = control as AutoParameterItem;
                    if (autoParameterItem.HasExpander && autoParameterItem.IsExpanded)
                    {
                        e.CanExecute = true;
                        return;
                    }
                }
            }

            foreach (AutoControlsExpander testConfigurationExpander in testConfigurationExpanders)
            {
                if (testConfigurationExpander.expander.IsExpanded)
                {
                    e.CanExecute = true;
                    return;
                }
            }

            e.CanExecute = false;
        }

        /// <summary>
        /// Only raises the routed event for an ancestor to act on; the Source check skips commands
        /// re-sourced on their way here. The close-all and delete-all handlers below follow the
        /// same pattern.
        /// </summary>
        private void ExpandAllAnalysisSettingsCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Source.Equals(e.OriginalSource))
            {
                this.RaiseEvent(new RoutedEventArgs(AnalysisSettingsExpander.ExpandAllAnalysisSettingsEvent, this));
            }
        }

        /// <summary>
        /// Always available, like close-all; only delete-all depends on canDelete.
        /// </summary>
        private void ExpandAllAnalysisSettingsCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CloseAllAnalysisSettingsCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Source.Equals(e.OriginalSource))
            {
                this.RaiseEvent(new RoutedEventArgs(AnalysisSettingsExpander.CloseAllAnalysisSettingsEvent, this));
            }
        }

        private void CloseAllAnalysisSettingsCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void DeleteAllAnalysisSettingsCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Source.Equals(e.OriginalSource))
            {
                this.RaiseEvent(new RoutedEventArgs(AnalysisSettingsExpander.DeleteAllAnalysisSettingsEvent, this));
            }
        }

        private void DeleteAllAnalysisSettingsCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            // Delete-all is offered only where this panel itself may be deleted.
            e.CanExecute = canDelete;
        }
    }
}
