using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Extensions
{
    public static class VisualTreeHelperExtensions
    {
        /// <summary>
        /// Finds the first ancestor of a UI element of the given type.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the ancestor sought.
        /// </typeparam>
        /// <param name="dependencyObject">
        /// The dependency object for which the parent search will be done.
        /// </param>
        /// <returns>
        /// An object of type T if the dependency object has an ancestor of type T;
        /// otherwise null.
        /// </returns>
        public static T FindAncestor<T>(DependencyObject dependencyObject) 
            where T : class
        {
            // The search starts at the parent, so the given object is never returned even when it
            // is a T. Reaching the root of the tree gives null.
            DependencyObject target = dependencyObject;
            do
            {
                target = VisualTreeHelper.GetParent(target);
            }
            while (target != null && !(target is T));

            return target as T;
        }
    }
}
