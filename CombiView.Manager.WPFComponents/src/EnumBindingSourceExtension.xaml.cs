/*
 * Binds a bool target to an enum source, reading true when the source equals the converter
 * parameter and writing that parameter back when set true.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using System.Windows.Markup;

namespace Rendalor.SELNOVAN.CombiView.Manager.WPFComponents
{
	[ValueConversion(typeof(bool), typeof(Enum))]
    public class EnumToBoolExtension : MarkupExtension, IValueConverter
    {
		public EnumToBoolExtension()
		{
		}
		
		#region IValueConverter Members
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			bool x = parameter.Equals(value);
			return x;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A false value leaves the source unchanged, so clearing one choice never overwrites
			// the value another choice set.
			if((bool)value == false)
			{
				return Binding.DoNothing; 
			}

			return parameter;
		}
		#endregion	// IValueConverter Members

		#region MarkupExtension Overrides
		/// <summary>
		/// Returning this lets markup use the extension itself as the converter.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}
		#endregion	// MarkupExtension Overrides
	}
}
