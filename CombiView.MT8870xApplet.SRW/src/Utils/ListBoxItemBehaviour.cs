using System;
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils
{
    /// <summary>
    /// Attached behaviour: setting IsBroughtIntoViewWhenSelected to true on a ListBoxItem scrolls
    /// that item into view each time it becomes selected.
    /// </summary>
    public static class ListBoxItemBehaviour
    {
        #region public bool IsBroughtIntoViewWhenSelected

        /// <summary>
        /// Gets the IsBroughtIntoViewWhenSelected value that indicates whether the listbox item should be
        /// automatically brought into the view when the item is selected.
        /// </summary>
        /// <param name="listBoxItem">TreeViewItem or ListBoxItem where the attached property is being changed.</param>
        /// <returns>A boolean indicating whether item should be automatically brought into the view when selected.</returns>
        public static bool GetIsBroughtIntoViewWhenSelected(ListBoxItem listBoxItem)
        {
            // The cast cannot fail on an unset item because the property is registered as bool
            // with a default of false.
            return (bool)listBoxItem.GetValue(IsBroughtIntoViewWhenSelectedProperty);
        }

        /// <summary>
        /// Sets the IsBroughtIntoViewWhenSelected value that indicates whether the TreeViewItem should be
        /// automatically brought into the view when the item is selected.
        /// </summary>
        /// <param name="listBoxItem">TreeViewItem/ListBoxItem where the IsBroughtIntoViewWhenSelected property is being changed.</param>
        /// <param name="value">IsBroughtIntoViewWhenSelected value indicating whether the item should be automatically brought into the view when selected.</param>
        public static void SetIsBroughtIntoViewWhenSelected(ListBoxItem listBoxItem, bool value)
        {
            listBoxItem.SetValue(IsBroughtIntoViewWhenSelectedProperty, value);
        }

        /// <summary>
        /// Identifies the IsBroughtIntoViewWhenSelected attached property.
        /// </summary>
        /// <remarks>
        /// When true, the item is automatically brought into view whenever the
        /// Selected event of the item is fired.
        /// </remarks>
        public static readonly DependencyProperty IsBroughtIntoViewWhenSelectedProperty =
            DependencyProperty.RegisterAttached(
                "IsBroughtIntoViewWhenSelected",
                typeof(bool),
                typeof(ListBoxItemBehaviour),
                new UIPropertyMetadata(false, OnIsBroughtIntoViewWhenSelectedChanged));

        /// <summary>
        /// Called when IsBroughtIntoViewWhenSelected is changed on "d."
        /// </summary>
        /// <param name="depObj">TreeViewItem or ListBoxItem where the property is changing.</param>
        /// <param name="e">Event data that describes the property that changed and its old and new values.</param>
        private static void OnIsBroughtIntoViewWhenSelectedChanged(
            DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // Despite the TreeViewItem wording in the comments, only ListBoxItem objects are
            // handled; anything else is ignored.
            ListBoxItem item = depObj as ListBoxItem;
            if (item == null)
                return;

            if (!(e.NewValue is bool))
                return;

            // The callback runs only when the value actually changes, so true subscribes once and
            // false removes that same handler, never stacking duplicates.
            if ((bool)e.NewValue)
                item.Selected += OnTreeViewItemSelected;
            else
                item.Selected -= OnTreeViewItemSelected;
        }

        /// <summary>
        /// Called when an item has been selected.
        /// </summary>
        /// <remarks>
        /// When the item is selected, call BringIntoView.
        /// </remarks>
        /// <param name="sender">The source of the event (the TreeViewItem/ListboxItem).</param>
        /// <param name="e">Event specific data. The OriginalSource is the item.</param>
        private static void OnTreeViewItemSelected(object sender, RoutedEventArgs e)
        {
            // Only react to the Selected event raised by the TreeViewItem
            // whose IsSelected property was modified.  Ignore all ancestors
            // who are merely reporting that a descendant's Selected fired.
            if (!Object.ReferenceEquals(sender, e.OriginalSource))
                return;

            // BringIntoView asks the enclosing ScrollViewer to scroll until this item is visible.
            ListBoxItem item = e.OriginalSource as ListBoxItem;
            if (item != null)
                item.BringIntoView();
        }
        #endregion
    }
}
