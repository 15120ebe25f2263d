/*
 * Builds one grid row for a single property of a parameter object. CreateParameterItem supplies
 * the label, the entry control, a group-settings flag and an optional property that controls
 * hiding. The label goes in column 0 and the entry in column 1, and a shared size group can align
 * the label column across items. The item's Visibility is bound to the hiding property when there
 * is one. Parent open and close requests are forwarded to any AutoControlsExpander among the
 * grid's direct children. Dispose clears bindings, removes the children and disposes those that
 * are IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    public partial class AutoParameterItem : IDisposable
    {
        /// <summary>
        /// Guards Dispose so that a second call does nothing.
        /// </summary>
        private bool disposed;

        public AutoParameterItem()
        {
            InitializeComponent();
        }

        public AutoParameterItem(string name) : this()
        {
            // Sets the element's Name to the property name.
            Name = name;
        }

        public AutoParameterItem(PropertyInfo propertyInfo, object paramObject, string sharedSizeGroup)
            : this(propertyInfo.Name)
        {
            // Decides the label, the entry control, whether this is group settings, and which
            // property, if any, drives hiding.
            var parameterCreationClass = new CreateParameterItem(propertyInfo, paramObject, sharedSizeGroup);
            if (!parameterCreationClass.IsGroupSettings) // only create labels if not group settings, otherwise grid is all messed up for some reason ???
            {
                CreateAndAddLabel(parameterCreationClass.ItemLabel);
            }
            CreateAndAddControl(parameterCreationClass.ItemEntry);

            // Column 0 joins the shared size group only when a label was added, so labels of items
            // with the same group name line up within a shared-size scope.
            if (!string.IsNullOrEmpty(sharedSizeGroup) && !parameterCreationClass.IsGroupSettings)
            {
                parameterGrid.ColumnDefinitions[0].SharedSizeGroup = sharedSizeGroup;
            }

            // Without a hiding property, the item keeps its default visibility.
            SetIsHiddenPropertyBinding(parameterCreationClass.IsHiddenProperty, paramObject);            
        }

        public bool HasExpander
        {
            get
            {
                // Scans only direct grid children, so an expander nested inside another child is
                // not found.
                foreach (UIElement child in parameterGrid.Children)
                {
                    if (child is AutoControlsExpander)
                    {
                        return true;
                    }
                }

                return false;
            }

        }

        public bool IsExpanded
        {
            get
            {
                // True as soon as any direct expander child is open; false when there is no
                // expander at all.
                foreach (UIElement child in parameterGrid.Children)
                {
                    if (child is AutoControlsExpander && ((AutoControlsExpander) child).expander.IsExpanded)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        public void ParentCollapsedHandler(object sender, EventArgs e)
        {
            UpdateExpanderStates(false);
        }

        public void ParentRequestedOpenHandler(object sender, EventArgs e)
        {
            UpdateExpanderStates(true);
        }

        public void ParentRequestedCloseHandler(object sender, EventArgs e)
        {
            UpdateExpanderStates(false);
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
                // Children are copied to a list first, because removing them from
                // parameterGrid.Children while enumerating it would break the enumeration.
                var controlsToRemove = new List<UIElement>();
                foreach (UIElement control in parameterGrid.Children)
                {
                    BindingOperations.ClearAllBindings(control);
                    controlsToRemove.Add(control);
                }

                foreach (UIElement control in controlsToRemove)
                {
                    parameterGrid.Children.Remove(control);
                    var disposable = control as IDisposable;

                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                disposed = true;
            }
        }
        private static Binding CreateIsHiddenBinding(string isHiddenPropertyName, object paramObject)
        {
            // A one-way binding from the named property on paramObject, so changes there update
            // this item's Visibility through VisibleIfFalseConverter.
            return new Binding(isHiddenPropertyName)
                {
                    Source = paramObject,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    Mode = BindingMode.OneWay,
                    Converter = VisibleIfFalseConverter.Instance,
                };
        }
        private void CreateAndAddLabel(FrameworkElement label)
        {
            // Right alignment puts the label against the entry control in column 1.
            label.HorizontalAlignment = HorizontalAlignment.Right;
            Grid.SetColumn(label, 0);
            Grid.SetRow(label, 0);
            parameterGrid.Children.Add(label);
        }

        private void CreateAndAddControl(FrameworkElement entryControl)
        {
            Grid.SetColumn(entryControl, 1);
            Grid.SetRow(entryControl, 0);
            parameterGrid.Children.Add(entryControl);
        }

        private void SetIsHiddenPropertyBinding(PropertyInfo isHiddenProperty, object paramObject)
        {
            if (isHiddenProperty != null)
            {
                var isHiddenBinding = CreateIsHiddenBinding(isHiddenProperty.Name, paramObject);
                SetBinding(VisibilityProperty, isHiddenBinding);
            }
        }
        /// <summary>
        /// Shared by all three parent handlers; the collapse and close handlers both pass false.
        /// </summary>
        private void UpdateExpanderStates(bool newState)
        {
            foreach (UIElement child in parameterGrid.Children)
            {
                if (child is AutoControlsExpander)
                {
                    ((AutoControlsExpander) child).expander.IsExpanded = newState;
                }
            }
        }
    }
}
