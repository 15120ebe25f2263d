// Stand-in for ActiproSoftware.Windows.Controls.Editors.Primitives.TypeSpecificEditBoxBase<T> (Actipro WPF editors,
// not served by any registry; members called by CombiView only): a text box holding a typed Value. The text is
// committed on focus loss, or on Enter when PartValueCommitTriggers is KeyDown, kept within Minimum..Maximum,
// shown with Format, and stepped by StepValue with the Up/Down keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.Editors.Primitives
{
    public abstract class TypeSpecificEditBoxBase<T> : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T),
            typeof(TypeSpecificEditBoxBase<T>), new FrameworkPropertyMetadata(default(T),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TypeSpecificEditBoxBase<T>)d).ShowValue()));

        public static readonly DependencyProperty PartValueCommitTriggersProperty = DependencyProperty.Register(
            "PartValueCommitTriggers", typeof(PartValueCommitTriggers), typeof(TypeSpecificEditBoxBase<T>),
            new FrameworkPropertyMetadata(default(PartValueCommitTriggers)));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(T),
            typeof(TypeSpecificEditBoxBase<T>), new FrameworkPropertyMetadata(default(T)));

        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register("Format", typeof(string),
            typeof(TypeSpecificEditBoxBase<T>), new FrameworkPropertyMetadata(null, (d, e) => ((TypeSpecificEditBoxBase<T>)d).ShowValue()));

        public T Value
        {
            get { return (T)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public PartValueCommitTriggers PartValueCommitTriggers
        {
            get { return (PartValueCommitTriggers)GetValue(PartValueCommitTriggersProperty); }
            set { SetValue(PartValueCommitTriggersProperty, value); }
        }

        public T Minimum
        {
            get { return (T)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Maximum and StepValue are plain properties in this stub, so neither can take a binding,
        /// style setter or change notice. In Actipro they are dependency properties, like Minimum
        /// here.
        /// </summary>
        public T Maximum { get; set; }

        public T StepValue { get; set; }

        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        /// <summary>
        /// SpinnerVisibility and PromptIndicatorVisibility are only stored here, and this stub
        /// draws no spinner and no prompt indicator. Actipro edit boxes show or hide both as these
        /// are set.
        /// </summary>
        public Visibility SpinnerVisibility { get; set; }

        public IndicatorVisibility PromptIndicatorVisibility { get; set; }

        public HorizontalAlignment CenterSlotHorizontalAlignment
        {
            get { return HorizontalContentAlignment; }
            set { HorizontalContentAlignment = value; }
        }

        public void SelectFirstGroup()
        {
            SelectAll();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Return && (PartValueCommitTriggers & PartValueCommitTriggers.KeyDown) != 0)
            {
                Commit();
            }
            else if ((e.Key == Key.Up || e.Key == Key.Down) && StepValue != null)
            {
                Value = Coerce(Convert.ToDouble(Value) + (e.Key == Key.Up ? 1 : -1) * Convert.ToDouble(StepValue));
                e.Handled = true;
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            Commit();
        }

        private void Commit()
        {
            try
            {
                Value = Text.Trim().Length == 0 ? default(T) : Coerce(Text.Trim());
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            ShowValue();
        }

        private T Coerce(object value)
        {
            T coerced = (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.CurrentCulture);
            if (Minimum != null && Comparer<T>.Default.Compare(coerced, Minimum) < 0)
            {
                return Minimum;
            }
            return Maximum != null && Comparer<T>.Default.Compare(coerced, Maximum) > 0 ? Maximum : coerced;
        }

        private void ShowValue()
        {
            object value = Value;
            IFormattable formattable = value as IFormattable;
            Text = formattable != null ? formattable.ToString(Format, CultureInfo.CurrentCulture) : Convert.ToString(value);
        }
    }
}
