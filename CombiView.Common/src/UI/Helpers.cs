namespace Rendalor.SELNOVAN.CombiView.UI
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Rendalor.SELNOVAN.CombiView.Extensions;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Media;    
    
    #endregion

    /// <summary>
    /// Shared WPF helpers for plot scaling, style lookup and element-tree searches; the extension
    /// methods apply to any DependencyObject.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// One dictionary is shared by every caller; its Source is set on the first GetStyle call,
        /// so the styles file is loaded only once.
        /// </summary>
        private static ResourceDictionary styles = new ResourceDictionary();

        /// <summary>
        /// Returns a transform group that will be used to properly scale and shift sweep 
        /// graph plots.
        /// </summary>
        /// <param name="graphSize">
        /// An object that defines the graph size.
        /// </param>
        /// <param name="newSize">
        /// An object that defines the width and height of the rectangle of the sweep 
        /// graph.
        /// </param>
        /// <returns>
        /// A transformation group that will be used to properly scale and shift sweep 
        /// graph plots.
        /// </returns>
        public static TransformGroup GetTransformGroup(GraphSize graphSize, Size newSize)
        {
            TransformGroup transformGroup = new TransformGroup();

            // The translate runs first, so the graph's top-left corner moves to the origin before
            // scaling; with the order reversed the offset would be scaled too.
            transformGroup.Children.Add(
                new TranslateTransform(-graphSize.Left, -graphSize.Top));

            // Square graphs keep one scale on both axes and take the smaller ratio, so the plot
            // fits and is not stretched. For example, graph 10 by 10 in a 200 by 100 area gives
            // min(20, 10) = 10.
            if (graphSize.IsSquare)
            {
                double scale = Math.Min(newSize.Width / graphSize.Width,
                                             newSize.Height / graphSize.Height);
                // The negative Y scale flips the axis, because graph Y grows upward while screen Y
                // grows downward.
                transformGroup.Children.Add(
                    new ScaleTransform(scale, -scale));
            }
            else
            {
                // Non-square graphs fill the area on each axis separately, so the aspect ratio may
                // change. A zero graph width or height gives an infinite scale.
                transformGroup.Children.Add(
                    new ScaleTransform(newSize.Width / graphSize.Width,
                                       -newSize.Height / graphSize.Height));

            }

            // Freezing makes the group read-only and lets it be shared across threads; callers
            // can't change it afterwards.
            transformGroup.Freeze();
            return transformGroup;
        }

        /// <summary>
        /// Returns null when the key is missing or the entry is not a Style, so callers have to
        /// handle null.
        /// </summary>
        public static Style GetStyle(string key)
        {
            Style ret = null;

            if (Helpers.styles.Source == null)
            {
                Helpers.styles.Source = new Uri("/CombiView.Viewer;component/Dictionary1.xaml", UriKind.RelativeOrAbsolute);
            }

            if (Helpers.styles.Contains(key))
            {
                ret = Helpers.styles[key] as Style;
            }

            return ret;
        }

        /// <summary>
        /// Depth-first search of the whole subtree that returns the first element with a matching
        /// Name, or null. The source itself is never checked.
        /// </summary>
        public static FrameworkElement FindFrameworkElement(this DependencyObject source, string name)
        {
            return source.FindChildren<FrameworkElement>().Where(sp => sp.Name == name).FirstOrDefault();
        }

        /// <summary>
        /// Lazy depth-first walk that yields each matching child before its descendants. A null
        /// source yields nothing.
        /// </summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject source) where T : DependencyObject
        {
            if (source != null)
            {
                foreach (DependencyObject child in source.GetChildObjects())
                {
                    if (child != null && child is T)
                    {
                        yield return child as T;
                    }

                    // Recursion continues through children that are not T, so matches nested under
                    // other kinds of element are still found.
                    foreach (T item in child.FindChildren<T>())
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Framework and content elements use the logical tree, which also reaches content that is
        /// not yet rendered; other objects fall back to the visual tree.
        /// </summary>
        public static IEnumerable<DependencyObject> GetChildObjects(this DependencyObject parent)
        {
            if (parent != null)
            {
                if (parent is ContentElement || parent is FrameworkElement)
                {
                    foreach (object item in LogicalTreeHelper.GetChildren(parent))
                    {
                        // Logical children can be plain objects such as strings, so only
                        // DependencyObjects are yielded.
                        DependencyObject depObj = item as DependencyObject;

                        if (depObj != null)
                        {
                            yield return (DependencyObject)item;
                        }
                    }
                }

                else
                {
                    int count = VisualTreeHelper.GetChildrenCount(parent);

                    for (int i = 0; i < count; i++)
                    {
                        yield return VisualTreeHelper.GetChild(parent, i);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the DisplayedMeasurementResultValueAttribute of a property, or null when it has none.
        /// </summary>
        public static DisplayedMeasurementResultValueAttribute GetDisplayedMeasurementResultValueAttribute(PropertyInfo propertyInfo)
        {
            return (DisplayedMeasurementResultValueAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(DisplayedMeasurementResultValueAttribute));
        }

        /// <summary>
        /// Returns a value read from an attribute of an enum member, or the default value when the
        /// member has no such attribute.
        /// </summary>
        public static TValue GetAttributeValue<TAttribute, TValue>(Enum value, Func<TAttribute, TValue> valueSelector) where TAttribute : Attribute
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            TAttribute attribute = field == null ? null : (TAttribute)Attribute.GetCustomAttribute(field, typeof(TAttribute));
            return attribute == null ? default(TValue) : valueSelector(attribute);
        }

        /// <summary>
        /// Throws ArgumentNullException, naming the parameter, when the value is null.
        /// </summary>
        public static void ThrowIfNull(object value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Returns the public property of the type with the given name, or null when there is none.
        /// </summary>
        public static PropertyInfo FindProperty(Type type, string propertyName)
        {
            return type.GetProperties().FirstOrDefault(p => p.Name == propertyName);
        }

        /// <summary>
        /// Returns the name shown for a setting: the text of its ReNaming attribute, or else its
        /// name with the words separated, e.g. "InputLevel" gives "Input Level".
        /// </summary>
        public static string GetDisplayNameForProperty(this PropertyInfo propertyInfo)
        {
            ReNamingAttribute reNaming = (ReNamingAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(ReNamingAttribute));
            return reNaming != null && !string.IsNullOrEmpty(reNaming.DisplayedText) ? reNaming.DisplayedText : propertyInfo.Name.SeparateCamelCase();
        }

        /// <summary>
        /// Returns the NumericEntryAttribute of a property, or null when it has none.
        /// </summary>
        public static NumericEntryAttribute GetNumericEntryAttribute(PropertyInfo propertyInfo)
        {
            return (NumericEntryAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(NumericEntryAttribute));
        }

        /// <summary>
        /// Returns the NumericResultAttribute (units and format) of a property, or null when it has none.
        /// </summary>
        public static NumericResultAttribute GetNumericResultAttribute(this PropertyInfo propertyInfo)
        {
            return (NumericResultAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(NumericResultAttribute));
        }

        /// <summary>
        /// Returns the RangeAttribute of a property, or null when it has none.
        /// </summary>
        public static RangeAttribute GetRangeAttribute(PropertyInfo propertyInfo)
        {
            return (RangeAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(RangeAttribute));
        }

        /// <summary>
        /// Returns the given enum values, each with the display text of its ReNaming attribute.
        /// </summary>
        public static IEnumerable<EnumWithAttributeProperties<TEnum>> CreateEnumWithDisplayTextListFrom<TEnum>(IEnumerable<TEnum> values) where TEnum : struct
        {
            return values.Select(value => new EnumWithAttributeProperties<TEnum>(value)).ToList();
        }
    }
}
