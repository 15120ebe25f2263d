/*
 * Builds the WPF controls for a settings object from its public instance properties declared
 * directly on a chosen type in its inheritance chain. The constructor does all the work once: it
 * finds that type, reads its properties, skips those marked DoNotDisplay, and turns ICommand
 * properties into buttons and other readable properties into AutoParameterItem controls. Every
 * control gets the same Margin, and enumerating the collection yields them in property order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.ErrorManagement;
using Rendalor.SELNOVAN.CombiView.Integration;
using Rendalor.SELNOVAN.CombiView.Module;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Utilities;
using Rendalor.SELNOVAN.CombiView.Utilities.Logging;
using Rendalor.SELNOVAN.CombiView.Utilities.Reflection;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings {
    internal class AutoParamaterItemCollection : IEnumerable<Control>
    {
        string sharedSizeGroup;

        public Thickness Margin { get; private set; }

        /// <summary>
        /// Shows the properties declared on the settings object's own runtime type, with a margin
        /// of 2 on every side.
        /// </summary>
        internal AutoParamaterItemCollection(object settings, string sharedSizeGroup)
            : this(settings, new Thickness(2), settings.GetType(), sharedSizeGroup) {   
        }

        internal AutoParamaterItemCollection(object settings, Type showFromType, string sharedSizeGroup)
            : this(settings, new Thickness(2), showFromType, sharedSizeGroup) {
        }

        internal AutoParamaterItemCollection(object settings, Thickness margin, Type showFromType, string sharedSizeGroup)
        {
            items = new Collection<Control>();
            this.settings = settings;
            Margin = margin;
            this.showFromType = showFromType;
            this.sharedSizeGroup = sharedSizeGroup;
            // Runs last because building the controls reads settings, Margin, showFromType and
            // sharedSizeGroup, so all of them must be set first.
            GoThroughParameterObjectAndCreateItems();
        }

        Collection<Control> items;
        object settings;
        Type showFromType;

        public IEnumerator<Control> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        static bool ContainsAttribute<TAttribute>(PropertyInfo propertyInfo)
        {
            // Passing false looks only at attributes declared on this property, not on overridden
            // base members.
            return propertyInfo.GetCustomAttributes(typeof(TAttribute), false).Count() > 0;
        }

        void GoThroughParameterObjectAndCreateItems()
        {
            PropertyInfo[] properties = GetProperties();
            foreach (PropertyInfo propertyInfo in properties)
            {
                if (ContainsAttribute<DoNotDisplayAttribute>(propertyInfo) == false)
                {
                    // The check is for the exact ICommand type, so a property typed as a concrete
                    // command class takes the AddControlToTable path.
                    if (propertyInfo.PropertyType == typeof(ICommand))
                    {
                        AddCommandButtonToTable(settings, propertyInfo);
                    }
                    else if ((propertyInfo.CanRead == true) && (propertyInfo.GetGetMethod() != null))
                    {
                        AddControlToTable(settings, propertyInfo);
                    }
                }
            }
        }

        PropertyInfo[] GetProperties()
        {
            var type =  settings.GetType();
                // DeclaredOnly limits the result to properties declared on the found type. For
                // example, if settings is C deriving from B deriving from A and showFromType is B,
                // only B's own properties appear.
                var propertyInfos = GetCorrectShownType(type).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            return propertyInfos;
        }

        Type GetCorrectShownType(Type objectType)
        {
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

        void AddCommandButtonToTable(object paramObject, PropertyInfo propertyInfo)
        {
            var button = new Button();
            button.Content = Helpers.GetDisplayNameForProperty(propertyInfo);
            // Reads the command once while building, and a value that is not an ICommand leaves
            // the button without a command.
            button.Command = propertyInfo.GetValue(paramObject, null) as ICommand;
            button.CommandParameter = button; // The button is set to param because it can help some commands
            button.Margin = Margin;
            items.Add(button);
        }

        void AddControlToTable(object paramObject, PropertyInfo propertyInfo)
        {
            // The item gets the property, its owning object and the shared size group, which lets
            // items line up their columns.
            var item = new AutoParameterItem(propertyInfo, paramObject, sharedSizeGroup);
            item.Margin = Margin;
            items.Add(item);
        }
    }
}
