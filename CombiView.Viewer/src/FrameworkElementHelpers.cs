namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Various helper methods for Framework elements.
    /// </summary>
    internal static class FrameworkElementHelpers
    {
        /// <summary>
        /// Adds a range of items to the given UI element collection.
        /// </summary>
        /// <param name="elementCollection">The element collection.</param>
        /// <param name="newElements">The new elements.</param>
        internal static void AddRange(this UIElementCollection elementCollection, IEnumerable<FrameworkElement> newElements)
        {
            // Elements are added in enumeration order. Adding an element that already has a
            // logical parent throws, and that can leave the collection partly filled.
            foreach (FrameworkElement element in newElements)
            {
                elementCollection.Add(element);
            }
        }
    }
}
