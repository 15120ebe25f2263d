/*
 * Builds the UI controls for a settings object by reflecting over the public instance properties
 * declared on one chosen type in its class hierarchy. The constructor fills the list once.
 * Properties marked DoNotDisplay are skipped. Properties of type ICommand become buttons, and
 * other readable properties become AutoParameterItem editors, all with the same margin.
 * Enumerating the collection yields the controls in the order reflection returned the properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    internal class AutoParameterItemCollection : IEnumerable<Control>
    {
        private string sharedSizeGroup;
        private Collection<Control> items;
        private object settings;
        private Type showFromType;

        /// <summary>
        /// Uses the runtime type, so only properties declared on the most-derived class are shown,
        /// each with a margin of 2 on every side.
        /// </summary>
        internal AutoParameterItemCollection(object settings, string sharedSizeGroup)
            : this(settings, new Thickness(2d), settings.GetType(), sharedSizeGroup)
        {
        }

        /// <summary>
        /// showFromType must be the settings' own type or one of its base classes; otherwise
        /// construction throws.
        /// </summary>
        internal AutoParameterItemCollection(object settings, Type showFromType, string sharedSizeGroup)
            : this(settings, new Thickness(2d), showFromType, sharedSizeGroup)
        {
        }

        internal AutoParameterItemCollection(object settings, Thickness margin, Type showFromType, string sharedSizeGroup)
        {
            this.items = new Collection<Control>();
            this.settings = settings;
            this.Margin = margin;
            this.showFromType = showFromType;
            this.sharedSizeGroup = sharedSizeGroup;
            GoThroughParameterObjectAndCreateItems();
        }

        public Thickness Margin
        {
            get;
            private set;
        }

        public IEnumerator<Control> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static bool ContainsAttribute<TAttribute>(PropertyInfo propertyInfo)
        {
            return propertyInfo.GetCustomAttributes(typeof(TAttribute), false).Count() > 0;
        }

        private void GoThroughParameterObjectAndCreateItems()
        {
            PropertyInfo[] propertyInfos = this.GetProperties();

            foreach (var propertyInfo in propertyInfos)
            {
                if (!ContainsAttribute<DoNotDisplayAttribute>(propertyInfo))
                {
                    // The type must be exactly ICommand: a property declared as a concrete command
                    // class is not matched here and falls through to the editor branch.
                    if (propertyInfo.PropertyType == typeof(ICommand))
                    {
                        // Item is command, put it here as a button
                        AddCommandButtonToTable(this.settings, propertyInfo);
                    }
                    else if (propertyInfo.CanRead && propertyInfo.GetGetMethod() != null)
                    {
                        AddControlToTable(this.settings, propertyInfo);
                    }
                }
            }
        }

        private PropertyInfo[] GetProperties()
        {
            Type t = this.settings.GetType();
            // DeclaredOnly leaves out inherited members: for Derived : Base with showFromType
            // Base, only Base's own properties appear, not Derived's or those of Base's ancestors.
            return GetCorrectShownType(t).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }

        private Type GetCorrectShownType(Type objectType)
        {
            // The walk climbs BaseType and stops before object. For Derived : Base : object with
            // an unrelated showFromType, it checks Derived, then Base, and then throws.
            if (objectType == showFromType)
            {
                return objectType;
            }
            else if (objectType.BaseType != typeof(object))
            {
                return GetCorrectShownType(objectType.BaseType);
            }

            throw new InvalidOperationException(string.Format("Can't find wanted shown type: {0}", showFromType.Name));
        }

        private void AddCommandButtonToTable(object paramObject, PropertyInfo propertyInfo)
        {
            Button cmdButton = new Button();
            cmdButton.Content = Helpers.GetDisplayNameForProperty(propertyInfo);
            // The command is read once, here, so later replacing the property's value does not
            // update the button.
            cmdButton.Command = propertyInfo.GetValue(paramObject, null) as ICommand;
            // The button passes itself as the parameter, so the command's CanExecute and Execute
            // receive the button instance.
            cmdButton.CommandParameter = cmdButton;
            cmdButton.Margin = this.Margin;
            this.items.Add(cmdButton);
        }

        private void AddControlToTable(object paramObject, PropertyInfo propertyInfo)
        {
            var autoParameterItem = new AutoParameterItem(propertyInfo, paramObject, sharedSizeGroup);
            autoParameterItem.Margin = this.Margin;
            this.items.Add(autoParameterItem);
        }
    }
}
