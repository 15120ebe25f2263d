/*
 * Holds one menu entry's state as bindable properties and raises a change notification for each of
 * them. It also notifies for the derived Icon and InputGestureText whenever the value they come
 * from is assigned. Every other settable property goes through the private Set helper, which
 * writes and notifies only when the new value differs, so assigning the same value again raises
 * nothing. Children is a single collection made with the item, so submenus are built by adding to
 * it.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Rendalor.SELNOVAN.CombiView.Collections;
using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// An item of the viewer's main menu, found by its Id; the host binds to its properties.
    /// </summary>
    public class AppletMenuItem : BindableObject, IAppletMenuItem
    {
        /// <summary>
        /// Never replaced, so the Children getter always returns this same instance and a binding
        /// to it stays valid for the item's life.
        /// </summary>
        private readonly AppletMenuItemCollection children = new AppletMenuItemCollection();
        private string text;
        private Uri iconSource;
        private KeyGesture inputGesture;
        private ICommand command;
        private object commandParameter;
        private string toolTip;
        private bool tooltipShowOnDisabled;
        private bool isCheckable;
        private bool isChecked;
        /// <summary>
        /// Starts true, so a new item is enabled until told otherwise; the other flags start false.
        /// </summary>
        private bool isEnabled = true;

        public AppletMenuItem(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }

        public AppletMenuItemCollection Children
        {
            get { return children; }
        }

        public string Text
        {
            get { return text; }
            set { Set(ref text, value, "Text"); }
        }

        public Uri IconSource
        {
            get { return iconSource; }
            set
            {
                Set(ref iconSource, value, "IconSource");
                // Icon has no field of its own, so its change is raised here by hand, and it is
                // raised even when Set found the Uri unchanged.
                OnPropertyChanged("Icon");
            }
        }

        /// <summary>
        /// Gets a new image of the icon (an element can have one parent only), or null when there is no icon.
        /// </summary>
        public Image Icon
        {
            get { return iconSource == null ? null : new Image { Source = new BitmapImage(iconSource) }; }
        }

        public KeyGesture InputGesture
        {
            get { return inputGesture; }
            set
            {
                Set(ref inputGesture, value, "InputGesture");
                // InputGestureText is computed from inputGesture, so bindings to it are told to
                // re-read here on every assignment.
                OnPropertyChanged("InputGestureText");
            }
        }

        public string InputGestureText
        {
            get { return inputGesture == null ? null : inputGesture.DisplayString; }
        }

        public ICommand Command
        {
            get { return command; }
            set { Set(ref command, value, "Command"); }
        }

        public object CommandParameter
        {
            get { return commandParameter; }
            set { Set(ref commandParameter, value, "CommandParameter"); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { Set(ref toolTip, value, "ToolTip"); }
        }

        public bool TooltipShowOnDisabled
        {
            get { return tooltipShowOnDisabled; }
            set { Set(ref tooltipShowOnDisabled, value, "TooltipShowOnDisabled"); }
        }

        public bool IsSeparator
        {
            // There is no setter: an item is a separator only when it was created as an
            // AppletMenuSeparator.
            get { return this is AppletMenuSeparator; }
        }

        public bool IsCheckable
        {
            get { return isCheckable; }
            set { Set(ref isCheckable, value, "IsCheckable"); }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { Set(ref isChecked, value, "IsChecked"); }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { Set(ref isEnabled, value, "IsEnabled"); }
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            // The static Equals handles a null on either side, so assigning null to a property
            // that is already null raises nothing.
            if (!Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }
    }
}
