using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// A list box that displays the values of an enumeration as readable text.
    /// </summary>
    public class EnumListBox<TEnum> : ListBox, IEnumComboBox where TEnum : struct, IComparable
    {
        /// <summary>
        /// Keyed by enum field name; Add throws if one field carries more than one
        /// ReNamingAttribute.
        /// </summary>
        private readonly Dictionary<string, ReNamingAttribute> enumAttributes;
        private string prefix;
        private string postfix;

        /// <summary>
        /// Attributes must be read before SetDefault, because building the item texts looks them
        /// up.
        /// </summary>
        public EnumListBox()
            : base()
        {
            enumAttributes = new Dictionary<string, ReNamingAttribute>();
            // Prefix and postfix are still null here, and concatenating null adds nothing to the
            // text.
            GetDisplayAttributes();
            SetDefault();
        }

        /// <summary>
        /// Dependency property for this class's SelectedEntry.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", 
        Justification = "This member is necessary because the base classes need to share this dependency property.")]
        public static readonly DependencyProperty SelectedEntryProperty =
            DependencyProperty.Register("SelectedEntry", typeof(TEnum), typeof(EnumListBox<TEnum>), new PropertyMetadata(default(TEnum), OnSelectedEntryChanged));

        /// <summary>
        /// Gets and sets the selected enum entry.
        /// </summary>
        public TEnum SelectedEntry
        {
            get { return (TEnum)GetValue(SelectedEntryProperty); }
            // SetValue fires OnSelectedEntryChanged, which rebuilds Items, before Select runs;
            // when the value is unchanged, no rebuild happens.
            set
            {
                SetValue(SelectedEntryProperty, value);
                Select(value);
            }
        }

        /// <summary>
        /// Gets the prefix of the displayed text.
        /// </summary>
        public string Prefix
        {
            get { return prefix; }
            protected set { prefix = value; }
        }

        /// <summary>
        /// Gets the postfix of the displayed text.
        /// </summary>
        public string Postfix
        {
            get { return postfix; }
            protected set { postfix = value; }
        }

        /// <summary>
        /// Gets the enum choice from the list box.
        /// </summary>
        public TEnum Choice
        {
            // Throws if nothing is selected, because SelectedItem is then null.
            get { return ((EnumObject)SelectedItem).Value; }
        }

        /// <summary>
        /// Selects the item in the list box via its enum value.
        /// </summary>
        /// <param name="value">the given enum value.</param>
        public void Select(TEnum value)
        {
            // A value that is not defined in the enum, or that was removed from the list, leaves
            // the selection null.
            SelectedItem = GetListObjectFromValue(value);
        }

        /// <summary>
        /// Resets the list box to a default value with all the enums.
        /// </summary>
        public void SetDefault()
        {
            SetChoice(default(TEnum));
        }

        /// <summary>
        /// Sets the current value chosen to a parameter object in the property grid.
        /// </summary>
        /// <param name="propertyInfo">the parameter property infomation.</param>
        /// <param name="parameterObject">the parameter object.</param>
        public void SetValue(PropertyInfo propertyInfo, object parameterObject)
        {
            propertyInfo.SetValue(parameterObject, Choice, null);
        }

        /// <summary>
        /// Sets the selected entry for the list box with removes as an array.  Displayed items will be
        /// the enum values excluding the 'remove' values.
        /// </summary>
        /// <param name="setValue">the entry to select from the list box.</param>
        /// <param name="removeList">the enums to remove as displayed items in the list box.</param>
        public void SetChoice(TEnum setValue, params TEnum[] removeList)
        {
            // Rebuilds the whole list, so items removed by an earlier call come back unless they
            // are passed again.
            Items.Clear();

            foreach (TEnum v in Enum.GetValues(typeof(TEnum)))
            {
                if (!removeList.Contains(v))
                {
                    EnumObject eo = new EnumObject(GetDisplayedEnumText(v.ToString()), v);
                    Items.Add(eo);
                }
            }

            // Tag keeps the requested value even when it was excluded and so cannot be selected.
            this.Tag = setValue;
            Select(setValue);
        }

        /// <summary>
        /// Gets the displayed name of the given value.
        /// </summary>
        /// <param name="value">the value of the given enumeration.</param>
        /// <returns>the string text of the enumeration.</returns>
        public string GetDisplayedNameFromValue(object value)
        {
            // if its a valid enum, then return the value as a string
            if (Enum.IsDefined(typeof(TEnum), value))
            {
                return GetDisplayedEnumText(value.ToString());
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the enum value from the list of displayed text.
        /// </summary>
        /// <param name="name">the displayed name of the text.</param>
        /// <returns>the enumeration itself.</returns>
        public object GetEnumValueFromDisplayedName(string name)
        {
            // If none of the branches below finds a name, TryParse fails on the empty string and
            // the method returns null.
            string enumValueToParse = string.Empty;

            // just remove all spaces for the camelCase version
            var cameCaseName = name.Replace(" ", string.Empty);

            // no space(s) in the display safe string, try to find matching value
            var goodName = !name.Contains(' ');
            // A name with no spaces that matches an enum member exactly is used as it stands.
            if (goodName && Enum.IsDefined(typeof(TEnum), name))
                enumValueToParse = name;
            else if (name.Contains(' ') && Enum.IsDefined(typeof(TEnum), cameCaseName))
                enumValueToParse = cameCaseName;
            else
            {
                // iterate through the name->attributes
                // if we have a matching re-naming display text
                // we revert it to the enum name, otherwise
                // do nothing
                // here we are essentially un-done what we did to the display
                // string to make it more display friendly
                foreach (var kvp in enumAttributes)
                {
                    var enumName = kvp.Key;
                    var att = kvp.Value;
                    // No break here, so if several attributes share the same text, the last one in
                    // dictionary order wins.
                    if (att.DisplayedText == name)
                        enumValueToParse = enumName;
                }
            }

            // determine if we have a good name to parse
            if (Enum.TryParse<TEnum>(enumValueToParse, out var parsedEnum))
                return parsedEnum;
            else
                return null;
        }

        /// <summary>
        /// Throws NullReferenceException if obj is not an EnumListBox&lt;TEnum&gt;.
        /// </summary>
        private static void OnSelectedEntryChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (obj as EnumListBox<TEnum>).OnSelectedEntryChanged(args);
        }

        /// <summary>
        /// For example, with prefix "X " and an attribute that has DisplayPrefix set, "SlowMode"
        /// becomes "X Slow Mode". Members without an attribute never get a prefix or postfix.
        /// </summary>
        private string GetDisplayedEnumText(string name)
        {
            // These locals hide the fields, which is why the fields are read through this.
            string prefix = string.Empty;
            string postfix = string.Empty;

            if (enumAttributes.ContainsKey(name))
            {
                if (enumAttributes[name].DisplayPrefix)
                    prefix = this.prefix;
                if (enumAttributes[name].DisplayPostfix)
                    postfix = this.postfix;
                if (!string.IsNullOrEmpty(enumAttributes[name].DisplayedText))
                    name = enumAttributes[name].DisplayedText;
                else
                    name = name.SeparateCamelCase();
            }
            else
                name = name.SeparateCamelCase();

            return prefix + name + postfix;
        }

        private void GetDisplayAttributes()
        {
            // Enum members are public static fields; value__ is an instance field and is not
            // matched.
            FieldInfo[] allFields = typeof(TEnum).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (FieldInfo f in allFields)
            {
                Attribute[] fieldAttributes = (Attribute[])f.GetCustomAttributes(typeof(ReNamingAttribute), false);
                foreach (Attribute att in fieldAttributes)
                    enumAttributes.Add(f.Name, att as ReNamingAttribute);
            }
        }

        private EnumObject GetListObjectFromValue(object value)
        {
            // Enum.IsDefined throws if value is null or a type other than TEnum or its underlying
            // type.
            if (Enum.IsDefined(typeof(TEnum), value))
            {
                // Items.SourceCollection is cast to EnumObject, so every item must be one; adding
                // any other item type would throw here.
                var query = from EnumObject o in Items.SourceCollection
                            where o.Value.Equals(value)
                            select o;

                return query.FirstOrDefault();
            }

            return null;
        }

        private class EnumObject
        {
            public EnumObject(string displayedText, TEnum value)
            {
                DisplayedText = displayedText;
                Value = value;
            }

            public string DisplayedText { get; private set; }
            public TEnum Value { get; private set; }

            public override string ToString()
            {
                return DisplayedText;
            }
        }

        /// <summary>
        /// Rebuilds the list with no removals, which drops any exclusions passed to an earlier
        /// SetChoice.
        /// </summary>
        private void OnSelectedEntryChanged(DependencyPropertyChangedEventArgs args)
        {
            SetChoice((TEnum)args.NewValue);
        }
    }
}
