/*
 * Builds, by reflection, the label and the entry control that show one property of a settings
 * object, and binds the entry to that property. The constructor creates the label, then the entry,
 * then looks up an optional boolean companion property named after the property plus "_IsHidden_".
 * The entry comes from a SpecificControlAttribute if one is present, else from a
 * SpecificAnalysisControl value, else from the property type: combo boxes for enums, check boxes
 * and numeric boxes for value types, text boxes for strings, and nested item collections for other
 * classes. Bindings take their mode from the public accessors and carry validation rules plus an
 * optional "_IsEnabled_" binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.Viewer;
using Rendalor.SELNOVAN.CombiView.Viewer.Validators;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    public partial class CreateParameterItem
    {
        /// <summary>
        /// Upper bound, and negated the lower bound, for integer boxes; it stays below
        /// Int32.MaxValue (2,147,483,647), so both -2,000,000,000 and 2,000,000,000 are valid int
        /// values.
        /// </summary>
        private const int IntegerNumericEntryLimit = 2000000000;
        /// <summary>
        /// Bound for floating-point boxes: fifteen nines, an integer below 2^53, so a double holds
        /// it exactly.
        /// </summary>
        private const double DoubleNumericEntryLimit = 999999999999999.0;

        /// <summary>
        /// Property being shown; every control, name and binding built here is derived from it.
        /// </summary>
        private PropertyInfo propertyInfo;
        /// <summary>
        /// Object that owns the property; it is the binding source and the type searched for the
        /// _IsEnabled_ and _IsHidden_ companion properties.
        /// </summary>
        private object paramObject;
        /// <summary>
        /// Shared size group handed only to borderless nested panels; expanders and split buttons
        /// derive their own group from their display name instead.
        /// </summary>
        private string sharedSizeGroup;

        /// <summary>
        /// The fields must be set before the three calls below, since each reads them. The label is
        /// built before the entry, and a non-boolean _IsHidden_ companion makes construction throw
        /// InvalidOperationException.
        /// </summary>
        public CreateParameterItem(PropertyInfo propertyInfo,
            object paramObject,
            string sharedSizeGroup)
        {
            this.propertyInfo = propertyInfo;
            this.paramObject = paramObject;
            this.sharedSizeGroup = sharedSizeGroup;

            this.ItemLabel = CreateEntryLabel();
            this.ItemEntry = CreateControl();
            // Null when the owner has no such property; e.g. a property Threshold looks for
            // Threshold_IsHidden_.
            this.IsHiddenProperty = GetBooleanProperty(this.propertyInfo.Name + "_IsHidden_");
        }

        public FrameworkElement ItemLabel { get; private set; }
        public FrameworkElement ItemEntry { get; private set; }
        public PropertyInfo IsHiddenProperty { get; private set; }

        public bool CanRead
        {
            // GetGetMethod() without arguments returns only a public getter, so a property whose
            // getter is private counts as unreadable here.
            get { return this.propertyInfo.CanRead && this.propertyInfo.GetGetMethod() != null; }
        }

        public bool CanWrite
        {
            // Likewise only a public setter counts; a property with a private setter is treated as
            // read-only and gets a label or a one-way binding.
            get { return this.propertyInfo.CanWrite && this.propertyInfo.GetSetMethod() != null; }
        }

        public bool IsReadOnly
        {
            get { return (this.CanRead && !this.CanWrite); }
        }

        public bool IsWriteOnly
        {
            get { return (!this.CanRead && this.CanWrite); }
        }

        /// <summary>
        /// True for any class-typed property other than string, SpecificAnalysisControl and a
        /// closed ConfigurableEnum&lt;T&gt;. This tests the ConfigurableEnum&lt;&gt; definition
        /// itself, while PropertyIsConfigurableEnum tests for the IConfigurableEnum&lt;&gt;
        /// interface.
        /// </summary>
        public bool IsGroupSettings
        {
            get
            {
                if (this.propertyInfo.PropertyType.IsClass == false)
                {
                    return false;  // Not a class, therefore not a group setting.
                }

                if (this.propertyInfo.PropertyType == typeof(string))
                {
                    return false;  // Not really a group setting.
                }

                if (this.propertyInfo.PropertyType == typeof(SpecificAnalysisControl))
                {
                    return false;  // Nope.  Not group settings either.
                }

                if (this.propertyInfo.PropertyType.IsGenericType
                    && this.propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(ConfigurableEnum<>))
                {
                    return false;  // Configurable Enums are not group settings.
                }

                return true;
            }
        }

        public bool IsBorderless
        {
            // Case-sensitive ordinal check on the property name, so only the exact marker
            // _BorderLess_ (e.g. Options_BorderLess_) selects the plain stack-panel layout in
            // CreateGroupSettings.
            get { return this.propertyInfo.Name.Contains("_BorderLess_"); }
        }

        private bool IsPropertyWholeNumbersOnly
        {
            // Only int counts; long, short and other integer types fall through to the default
            // text box.
            get { return this.propertyInfo.PropertyType == typeof(int); }
        }

        private bool IsPropertyNumbersOnly
        {
            get
            {
                // float and decimal also get the double-typed entry box.
                return this.propertyInfo.PropertyType == typeof(double)
                    || this.propertyInfo.PropertyType == typeof(float)
                    || this.propertyInfo.PropertyType == typeof(decimal);
            }
        }

        private bool IsPropertyICommandInterface
        {
            get
            {
                // Reads the current value each time it is evaluated; a null value, or one that
                // does not implement ICommand, yields false.
                object val = this.propertyInfo.GetValue(this.paramObject, null);
                return (val as System.Windows.Input.ICommand) == null ? false : true;
            }
        }

        /// <summary>
        /// Collapsible container headed by the display name; its nested items get a shared size
        /// group derived from that name, so each expander has its own group.
        /// </summary>
        private static System.Windows.Controls.Control CreateNormalExpander(string name, object groupSettings, System.Type showFromType)
        {
            var exp = new AutoControlsExpander();
            exp.Header = name;
            exp.AddControls(new AutoParameterItemCollection(groupSettings, showFromType, GetSharedSizeGroupName(name)));

            return exp;
        }

        /// <summary>
        /// The group object doubles as the button's command and its nested items go into the
        /// drop-down; this path is taken only when the value implements ICommand, so the as-cast
        /// yields that command.
        /// </summary>
        private static System.Windows.Controls.Control CreateSplitButtonExpander(string name, object groupSettings, System.Type showFromType)
        {
            Microsoft.Windows.Controls.SplitButton spBtn = new Microsoft.Windows.Controls.SplitButton();
            spBtn.Content = name;
            spBtn.Command = groupSettings as System.Windows.Input.ICommand;
            StackPanel panel = new StackPanel();
            panel.Children.AddRange(new AutoParameterItemCollection(groupSettings, showFromType, GetSharedSizeGroupName(name)));

            spBtn.DropDownContent = panel;

            return spBtn;
        }

        #region Property Controls

        /// <summary>
        /// Read-only display: the caller's binding targets Label.Content, so the value appears as
        /// text.
        /// </summary>
        private static void CreateLabel(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty)
        {
            System.Windows.Controls.Label label = new System.Windows.Controls.Label();
            dependencyProperty = System.Windows.Controls.ContentControl.ContentProperty;

            control = label;
        }

        /// <summary>
        /// Bound through IsChecked; centered vertically to sit level with the text label.
        /// </summary>
        private static void CreateCheckBox(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty)
        {
            var checkBox = new System.Windows.Controls.CheckBox();
            checkBox.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            dependencyProperty = CheckBox.IsCheckedProperty;
            control = checkBox;
        }
        #endregion

        /// <summary>
        /// Unlike the expanders, this keeps the caller's shared size group rather than deriving a
        /// new one from the name.
        /// </summary>
        private static System.Windows.FrameworkElement CreateStackPanel(object groupSettings, System.Type showFromType, string sharedSizeGroup)
        {
            System.Windows.Controls.StackPanel panel = new System.Windows.Controls.StackPanel();
            panel.Children.AddRange(new AutoParameterItemCollection(groupSettings, showFromType, sharedSizeGroup));

            return panel;
        }

        /// <summary>
        /// The lazy quantifier matches one character at a time, so each non-alphanumeric character
        /// becomes its own underscore: "Peak Search (Fast)" gives
        /// "Peak_Search__Fast_ControlLabels".
        /// </summary>
        private static string GetSharedSizeGroupName(string name)
        {
            return Regex.Replace(name, "[^0-9a-zA-Z]+?", "_") + "ControlLabels";
        }

        /// <summary>
        /// Label source in priority order: a SpecificControlAttribute for the Label part, then the
        /// Label of a SpecificAnalysisControl value, else a plain label with the display name plus
        /// a colon. The SpecificAnalysisControl branch expects a non-null value of that type.
        /// </summary>
        private System.Windows.Controls.Control CreateEntryLabel()
        {
            System.Windows.Controls.Control result = null;
            SpecificControlAttribute specControl = GetSpecificControlAttributePresent(ItemPartType.Label);

            if (specControl != null)
            {
                result = CreateControlFrom(specControl);
            }
            else
            {
                if (this.propertyInfo.PropertyType == typeof(SpecificAnalysisControl))
                {
                    SpecificAnalysisControl specialControl = this.propertyInfo.GetValue(this.paramObject, null) as SpecificAnalysisControl;
                    result = specialControl.Label;
                }
                else
                {
                    result = new System.Windows.Controls.Label()
                    {
                        VerticalAlignment = System.Windows.VerticalAlignment.Center,
                        Content = Helpers.GetDisplayNameForProperty(this.propertyInfo) + ":"
                    };
                }
            }

            // The name is always "<Property>Label", e.g. "ThresholdLabel", replacing any name the
            // chosen control had.
            result.Name = this.propertyInfo.Name + "Label";

            return result;
        }

        /// <summary>
        /// Creates the attribute's detail type with its parameterless constructor and binds the
        /// control it exposes. Mode and converter come from that detail object; unlike
        /// CreateBinding, no validation rules, update trigger or IsEnabled binding are added.
        /// </summary>
        private System.Windows.Controls.Control CreateControlFrom(SpecificControlAttribute specificControl)
        {
            IAutoParameterSpecificControl specialControl =
                Activator.CreateInstance(specificControl.SpecificControlDetailType)
                as IAutoParameterSpecificControl;

            Binding binding = new Binding(this.propertyInfo.Name);
            binding.Source = this.paramObject;
            binding.Mode = specialControl.BindingMode;
            binding.Converter = specialControl.ValueConverter;
            specialControl.Control.SetBinding(specialControl.DependencyProperty, binding);

            return specialControl.Control;
        }

        /// <summary>
        /// Entry source follows the same priority as the label. A null result, e.g. for an
        /// interface-typed property or a group property whose value is null, falls back to an
        /// UNKNOWN TYPE label.
        /// </summary>
        private System.Windows.FrameworkElement CreateControl()
        {
            System.Windows.FrameworkElement result = null;
            SpecificControlAttribute specControl = GetSpecificControlAttributePresent(ItemPartType.Entry);

            if (specControl != null)
            {
                result = CreateControlFrom(specControl);
            }
            else
            {
                if (this.propertyInfo.PropertyType == typeof(SpecificAnalysisControl))
                {
                    SpecificAnalysisControl specialControl = this.propertyInfo.GetValue(this.paramObject, null) as SpecificAnalysisControl;
                    result = specialControl.Entry;
                }
                else
                {
                    result = CreateSpecificControlFromProperty();
                }
            }

            if (result == null)
            {
                result = CreateDefaultLabelControl();
            }

            // Applied last, so it replaces the bare property name set in
            // CompleteLookAndSetBinding; Threshold ends up named ThresholdControl.
            result.Name = this.propertyInfo.Name + "Control";

            return result;
        }

        private System.Windows.Controls.Control CreateDefaultLabelControl()
        {
            System.Windows.Controls.Control result = new System.Windows.Controls.Label()
            {
                Name = this.propertyInfo.Name,
                Content = "UNKNOWN TYPE: " + this.propertyInfo.PropertyType.ToString()
            };

            return result;
        }

        /// <summary>
        /// Attributes are read with inherit set to true; when several target the same part, the
        /// first one returned wins, and null means none targets it.
        /// </summary>
        private SpecificControlAttribute GetSpecificControlAttributePresent(ItemPartType itemPartType)
        {
            object[] attributes = this.propertyInfo.GetCustomAttributes(typeof(SpecificControlAttribute), true);

            foreach (SpecificControlAttribute specControl in attributes)
            {
                if (specControl.ItemPartType == itemPartType)
                {
                    return specControl;
                }
            }

            return null;  // Didn't find one for this itemPartType.
        }

        /// <summary>
        /// Branch order matters: enums are value types, so IsEnum is tested first, and configurable
        /// enums are classes, so they are tested before the general class case. A type matching no
        /// branch, such as an interface, leaves result null.
        /// </summary>
        private FrameworkElement CreateSpecificControlFromProperty()
        {
            FrameworkElement result = null;
            DependencyProperty dependencyProperty = null;
            Type fromType = this.propertyInfo.PropertyType;

            if (fromType.IsEnum)
            {
                if (this.IsReadOnly)
                {
                    CreateLabel(ref result, ref dependencyProperty);
                }
                else
                {
                    CreateEnumComboBox(ref result, ref dependencyProperty);
                }
            }
            else if (fromType.IsValueType)
            {
                if (this.IsReadOnly)
                {
                    CreateLabel(ref result, ref dependencyProperty);
                }
                else
                {
                    CreateValueControl(ref result, ref dependencyProperty, fromType);
                }
            }
            else if (this.PropertyIsConfigurableEnum())
            {
                CreateConfigurableEnumComboBox(ref result, ref dependencyProperty);
            }
            else if (fromType.IsClass)
            {
                if (fromType == typeof(string))
                {
                    if (this.IsReadOnly)
                    {
                        CreateLabel(ref result, ref dependencyProperty);
                    }
                    else
                    {
                        CreateTextBox(ref result, ref dependencyProperty);
                    }
                }
                else
                {
                    CreateGroupSettings(ref result);
                }
            }

            // Group settings reach this point with no dependency property; only their name,
            // alignment and IsEnabled binding are set.
            if (result != null)
            {
                CompleteLookAndSetBinding(result, dependencyProperty);
            }
            return result;
        }

        private void CompleteLookAndSetBinding(FrameworkElement control, DependencyProperty dependencyProperty)
        {
            control.Name = this.propertyInfo.Name;
            control.HorizontalAlignment = HorizontalAlignment.Stretch;
            SetDependencyAndBinding(control, dependencyProperty);
        }

        private void SetDependencyAndBinding(FrameworkElement control, DependencyProperty dependencyProperty)
        {
            // Group settings have no dependency property; their nested items carry their own bindings.
            if (dependencyProperty != null)
            {
                // A configurable enum binds SelectedValue to CurrentValue on the enum object
                // itself rather than to the owning property.
                Binding binding = this.PropertyIsConfigurableEnum()
                    ? this.CreateConfigurableEnumerationBinding()
                    : this.CreateGeneralBinding();
                // Null when the property has neither a public getter nor a public setter; the
                // control is then left unbound.
                if (binding != null)
                {
                    control.SetBinding(dependencyProperty, binding);
                }
            }

            // Runs even without a value binding, so group containers can also be disabled through
            // a companion property.
            this.SetIsEnabledPropertyBinding(control);
        }

        private void CreateValueControl(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty,
            Type propertyType)
        {
            if (this.IsReadOnly)
            {
                CreateLabel(ref control, ref dependencyProperty);
            }
            else
            {
                CreateReadWriteValueControl(ref control, ref dependencyProperty, propertyType);
            }
        }

        /// <summary>
        /// Dispatch by exact type: bool, then int, then float, double or decimal; any other value
        /// type, such as long or DateTime, gets a plain text box.
        /// </summary>
        private void CreateReadWriteValueControl(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty,
            Type propertyType)
        {
            // If boolean, done.
            if (propertyType == typeof(bool))
            {
                CreateCheckBox(ref control, ref dependencyProperty);
                return;
            }

            // If string, done.
            if (propertyType == typeof(string))
            {
                CreateTextBox(ref control, ref dependencyProperty);
                return;
            }

            // If int, create whole numbers only box.
            if (IsPropertyWholeNumbersOnly)
            {
                CreateWholeNumberBox(ref control, ref dependencyProperty);
                return;
            }

            // If float, double, or decimal create numbers only box
            if (IsPropertyNumbersOnly)
            {
                CreateDoubleBox(ref control, ref dependencyProperty);
                return;
            }

            // Defautl case.
            CreateTextBox(ref control, ref dependencyProperty);
        }

        /// <summary>
        /// Integer spinner bounded to plus or minus IntegerNumericEntryLimit, or 0 to the limit
        /// when the attribute asks for positive values only; a missing NumericEntryAttribute is
        /// replaced by a default instance.
        /// </summary>
        private void CreateWholeNumberBox(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty)
        {
            IntegerNumericEntryBox entry = new IntegerNumericEntryBox();
            entry.SpinnerVisibility = Visibility.Visible;
            entry.CenterSlotHorizontalAlignment = HorizontalAlignment.Right;
            entry.PromptIndicatorVisibility = ActiproSoftware.Windows.Controls.Editors.IndicatorVisibility.Never;

            NumericEntryAttribute numericEntry = Helpers.GetNumericEntryAttribute(this.propertyInfo);
            if (numericEntry == null)
            {
                numericEntry = new NumericEntryAttribute();
            }

            entry.Format = "F0";
            // If the increment has a fraction, the cast drops it, e.g. 2.5 becomes 2 and 0.5
            // becomes 0.
            entry.StepValue = (int)numericEntry.Increment;
            entry.Maximum = IntegerNumericEntryLimit;
            if (numericEntry.PositiveOnly)
            {
                entry.Minimum = 0;
            }
            else
            {
                entry.Minimum = -IntegerNumericEntryLimit;
            }

            control = entry;
            // The box holds int?, so the binding targets the int?-typed ValueProperty.
            dependencyProperty = ActiproSoftware.Windows.Controls.Editors.Primitives.TypeSpecificEditBoxBase<int?>.ValueProperty;
        }

        private void CreateDoubleBox(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty)
        {
            DoubleNumericEntryBox entry = new DoubleNumericEntryBox();
            entry.SpinnerVisibility = Visibility.Visible;
            entry.CenterSlotHorizontalAlignment = HorizontalAlignment.Right;
            entry.PromptIndicatorVisibility = ActiproSoftware.Windows.Controls.Editors.IndicatorVisibility.Never;

            NumericEntryAttribute numericEntry = Helpers.GetNumericEntryAttribute(this.propertyInfo);
            if (numericEntry == null)
            {
                numericEntry = new NumericEntryAttribute();
            }

            // Decimal places become the display format, e.g. 3 gives "F3", which shows 1.5 as
            // 1.500.
            entry.Format = "F" + numericEntry.NumberOfDecimalPlaces.ToString();
            entry.StepValue = numericEntry.Increment;
            entry.Maximum = DoubleNumericEntryLimit;
            if (numericEntry.PositiveOnly)
            {
                entry.Minimum = 0.0;
            }
            else
            {
                entry.Minimum = -DoubleNumericEntryLimit;
            }

            control = entry;
            dependencyProperty = ActiproSoftware.Windows.Controls.Editors.Primitives.TypeSpecificEditBoxBase<double?>.ValueProperty;
        }

        /// <summary>
        /// Leaves control null when the value is null, which makes CreateControl show the UNKNOWN
        /// TYPE label. An ICommand value takes precedence over the borderless marker; otherwise a
        /// name with _BorderLess_ gives a bare panel and any other name gives an expander.
        /// </summary>
        private void CreateGroupSettings(ref FrameworkElement control)
        {
            var groupSettings = this.propertyInfo.GetValue(this.paramObject, null);
            if (null != groupSettings)
            {
                string name = Helpers.GetDisplayNameForProperty(this.propertyInfo);
                if (this.IsPropertyICommandInterface)
                {
                    control = CreateSplitButtonExpander(name, groupSettings, this.propertyInfo.PropertyType);
                }
                else if (this.IsBorderless)
                {
                    control = CreateStackPanel(groupSettings, this.propertyInfo.PropertyType, this.sharedSizeGroup);
                }
                else
                {
                    control = CreateNormalExpander(name, groupSettings, this.propertyInfo.PropertyType);
                }
            }
        }

        /// <summary>
        /// The keyboard filter is attached only when the property type is numeric; for strings it
        /// adds nothing.
        /// </summary>
        private void CreateTextBox(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty)
        {
            System.Windows.Controls.TextBox textEntry = new System.Windows.Controls.TextBox();
            dependencyProperty = System.Windows.Controls.TextBox.TextProperty;
            textEntry.Style = Rendalor.SELNOVAN.CombiView.UI.Helpers.GetStyle("TextBoxValidationStyle");
            SetKeyboardFilterForNumberEntry(textEntry);

            control = textEntry;
        }

        private void SetKeyboardFilterForNumberEntry(System.Windows.Controls.TextBox textEntry)
        {
            if (IsPropertyNumbersOnly)
            {
                textEntry.PreviewTextInput += NumbersOnlyKeyInhibitor;
            }
            else if (IsPropertyWholeNumbersOnly)
            {
                textEntry.PreviewTextInput += WholeNumbersOnlyInhibitor;
            }
        }

        /// <summary>
        /// Judges only the newly typed text, not the whole content: "7" parses and passes, the
        /// culture's decimal separator ("." or ",") and negative sign pass, and "x" is swallowed by
        /// setting Handled. The full value is left to the binding's validation rules.
        /// </summary>
        private void NumbersOnlyKeyInhibitor(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            double testValue;
            if (double.TryParse(e.Text, out testValue))
            {
                // Ok, it is a number.
            }
            else
            {
                // See if it is a valid typing key that parse doesn't see.

                if (e.Text == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator
                    || e.Text == NumberFormatInfo.CurrentInfo.NegativeSign)
                {
                    // OK, it is just a decimal separator or negative sign. Both are valid.
                }
                else
                {
                    // Not a number, and not the decimal separator or negative sign.  Ignore it.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same filter for whole numbers: digits and the culture's negative sign pass, while a
        /// decimal separator is now rejected.
        /// </summary>
        private void WholeNumbersOnlyInhibitor(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int testValue;
            if (Int32.TryParse(e.Text, out testValue))
            {
                // Ok, it is a number.
            }
            else
            {
                if (e.Text == NumberFormatInfo.CurrentInfo.NegativeSign)
                {
                    // Still OK, is is a negative sign.
                }
                else
                {
                    // Not a number.  Ignore it.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// EnumComboBox&lt;T&gt; is closed over the property's enum type at run time, since that
        /// type is known only through reflection, and is created with its parameterless
        /// constructor; the binding targets SelectedValue.
        /// </summary>
        private void CreateEnumComboBox(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty)
        {
            Type t = typeof(EnumComboBox<>).MakeGenericType(this.propertyInfo.PropertyType);
            ConstructorInfo ci = t.GetConstructor(System.Type.EmptyTypes);
            object cbox = ci.Invoke(null);
            control = cbox as System.Windows.Controls.Control;
            dependencyProperty = Selector.SelectedValueProperty;
        }

        /// <summary>
        /// Requires a non-null value: the combo box is built around the enum object itself, through
        /// a constructor taking its runtime type, and is closed over the first generic argument,
        /// e.g. a ConfigurableEnum&lt;Mode&gt; property gives EnumComboBox&lt;Mode&gt;.
        /// </summary>
        private void CreateConfigurableEnumComboBox(
            ref FrameworkElement control,
            ref DependencyProperty dependencyProperty)
        {
            object enumObject = this.propertyInfo.GetValue(this.paramObject, null);
            if (null == enumObject)
            {
                throw new InvalidOperationException(string.Format("The property {0} cannot return null.", this.propertyInfo.Name));
            }

            Type enumType = this.propertyInfo.PropertyType.GetGenericArguments()[0];
            Type t = typeof(EnumComboBox<>).MakeGenericType(enumType);
            ConstructorInfo ci = t.GetConstructor(new Type[] { enumObject.GetType() });
            object cbox = ci.Invoke(new object[] { enumObject });
            control = cbox as System.Windows.Controls.Control;
            dependencyProperty = Selector.SelectedValueProperty;
        }

        /// <summary>
        /// Checks whether the generic type definition implements IConfigurableEnum&lt;&gt;, looked
        /// up by its simple name (IConfigurableEnum`1); non-class and non-generic types are
        /// rejected before that lookup.
        /// </summary>
        private bool PropertyIsConfigurableEnum()
        {
            Type t = this.propertyInfo.PropertyType;
            if (false == t.IsClass)
            {
                return false;
            }

            if (false == t.IsGenericType)
            {
                return false;
            }

            Type g = t.GetGenericTypeDefinition();
            if (null != g.GetInterface(typeof(IConfigurableEnum<>).Name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// An optional companion on the owner, e.g. Threshold_IsEnabled_, drives IsEnabled one way.
        /// </summary>
        private void SetIsEnabledPropertyBinding(System.Windows.FrameworkElement control)
        {
            //  Check to see if the _IsEnabled_ property is present in the analysis settings
            //  for this control.
            PropertyInfo isEnabledProperty = GetBooleanProperty(this.propertyInfo.Name + "_IsEnabled_");

            if (isEnabledProperty != null)
            {
                //  If it is present, bind to it.
                Binding isEnabledBinding = CreateIsEnabledBinding(isEnabledProperty.Name);
                control.SetBinding(System.Windows.Controls.Control.IsEnabledProperty, isEnabledBinding);
            }
        }

        /// <summary>
        /// Returns null when the property is absent and throws InvalidOperationException when it
        /// exists with any type other than bool, so a misdeclared companion fails at construction
        /// instead of being ignored.
        /// </summary>
        private PropertyInfo GetBooleanProperty(string propertyName)
        {
            PropertyInfo retVal = Helpers.FindProperty(this.paramObject.GetType(), propertyName);

            if (retVal != null && retVal.PropertyType != typeof(bool))
            {
                string err = string.Format("The property {0} (in the class {1}) must be of the type System.Boolean.", retVal.Name, this.paramObject.GetType().ToString());
                throw new InvalidOperationException(err);
            }

            return retVal;
        }

        /// <summary>
        /// The mode follows the public accessors of the shown property even when the source is
        /// another object, so a get-only configurable enum property gets a OneWay binding to
        /// CurrentValue.
        /// </summary>
        private Binding CreateBinding(string propertyName,
            object bindingSource)
        {
            Binding result = new Binding(propertyName);
            result.Source = bindingSource;
            // Pushes each change to the source as it happens rather than when focus is lost.
            result.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            AddValidationRules(result);

            if (this.CanRead && this.CanWrite)
            {
                result.Mode = BindingMode.TwoWay;
            }
            else if (this.IsReadOnly)
            {
                result.Mode = BindingMode.OneWay;
            }
            else if (this.IsWriteOnly)
            {
                result.Mode = BindingMode.OneWayToSource;
            }
            else
            {
                // Neither a public getter nor a public setter: there is no binding, and the
                // validation rules added above are dropped with it.
                result = null;
            }

            return result;
        }

        private Binding CreateGeneralBinding()
        {
            return CreateBinding(this.propertyInfo.Name, this.paramObject);
        }

        /// <summary>
        /// Re-reads the value at binding time and throws the same error if it has since become
        /// null.
        /// </summary>
        private Binding CreateConfigurableEnumerationBinding()
        {
            object enumObject = this.propertyInfo.GetValue(this.paramObject, null);
            if (null == enumObject)
            {
                throw new InvalidOperationException(string.Format("The property {0} cannot return null.", this.propertyInfo.Name));
            }

            return CreateBinding("CurrentValue", enumObject);
        }

        /// <summary>
        /// One-way with no validation rules: the control only follows the companion flag.
        /// </summary>
        private Binding CreateIsEnabledBinding(string isEnabledPropertyName)
        {
            Binding result = new Binding(isEnabledPropertyName);
            result.Source = this.paramObject;
            result.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            result.Mode = BindingMode.OneWay;

            return result;
        }

        /// <summary>
        /// ExceptionValidationRule reports exceptions raised while updating the source as
        /// validation errors; ValidatesOnDataErrors also consults IDataErrorInfo on the source, and
        /// NotifyOnValidationError raises the Validation.Error event.
        /// </summary>
        private void AddValidationRules(Binding controlBinding)
        {
            controlBinding.ValidationRules.Add(new ExceptionValidationRule());
            AddRangeValidationRule(controlBinding);

            controlBinding.ValidatesOnDataErrors = true;
            controlBinding.NotifyOnValidationError = true;
        }

        /// <summary>
        /// Added only when the property carries a RangeAttribute; its minimum, maximum and operand
        /// type are passed to NumericRangeValidationRule.
        /// </summary>
        private void AddRangeValidationRule(Binding controlBinding)
        {
            RangeAttribute rangeValidator = Helpers.GetRangeAttribute(this.propertyInfo);
            if (rangeValidator != null)
            {
                ValidationRule rangeCheck = new NumericRangeValidationRule(rangeValidator.Minimum, rangeValidator.Maximum, rangeValidator.OperandType);
                controlBinding.ValidationRules.Add(rangeCheck);
            }
        }
    }
}
