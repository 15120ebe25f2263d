using System;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Attached property that keeps a DataGrid's selected list-mode entry scrolled into view
    /// whenever the bound item changes.
    /// </summary>
    public class SelectingListModeDataGridItemAttachedProperty
    {
        /// <summary>
        /// The selecting item property
        /// </summary>
        public static readonly DependencyProperty SelectingItemProperty =
             DependencyProperty.RegisterAttached(
                    "SelectingItem",
                    typeof(ListModeTableEntry),
                    typeof(SelectingListModeDataGridItemAttachedProperty),
                    new PropertyMetadata(null, new PropertyChangedCallback(OnSelectingItemChanged)));

        /// <summary>
        /// Gets the selecting item.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public static ListModeTableEntry GetSelectingItem(DependencyObject target)
        {
            return (ListModeTableEntry)target.GetValue(SelectingItemProperty);
        }

        /// <summary>
        /// Sets the selecting item.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="value">The value.</param>
        public static void SetSelectingItem(DependencyObject target, ListModeTableEntry value)
        {
            target.SetValue(SelectingItemProperty, value);
        }

        /// <summary>
        /// Called when [selecting item changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectingItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a DataGrid reacts; on other targets and while nothing is selected the value is
            // stored and nothing else happens.
            var grid = sender as DataGrid;
            if (grid == null || grid.SelectedItem == null)
                return;

            // Scrolling is queued on the dispatcher so it runs after the selection and item
            // containers have been updated; UpdateLayout first makes sure the row can be brought
            // into view.
            grid.Dispatcher.BeginInvoke((Action)(() =>
            {
                grid.UpdateLayout();
                grid.ScrollIntoView(grid.SelectedItem, null);
            }));
        }
    }
}
