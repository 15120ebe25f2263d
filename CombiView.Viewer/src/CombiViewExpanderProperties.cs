/*
 * Defines three attached Brush properties, for header background, content background and button
 * highlight, that any element can carry. Each is registered with the Inherits option, so a value
 * set on an ancestor reaches every descendant that does not set its own.
 */
using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Viewer
{
	public static class CombiViewExpanderProperties
	{
		/// <summary>
		/// Defaults to White when nothing in the tree sets it; the getter casts the stored value
		/// back to Brush.
		/// </summary>
		public static readonly DependencyProperty HeaderBackgroundBrushProperty
			= DependencyProperty.RegisterAttached("HeaderBackgroundBrush", typeof(Brush), typeof(CombiViewExpanderProperties),
				new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.Inherits));

		public static Brush GetHeaderBackgroundBrush(DependencyObject obj)
		{
			return (Brush)obj.GetValue(HeaderBackgroundBrushProperty);
		}

		public static void SetHeaderBackgroundBrush(DependencyObject obj, Brush value)
		{
			obj.SetValue(HeaderBackgroundBrushProperty, value);
		}

		/// <summary>
		/// Defaults to Gray; each static Get and Set pair follows the pattern XAML needs to use the
		/// name as an attached property.
		/// </summary>
		public static readonly DependencyProperty ContentBackgroundBrushProperty
			= DependencyProperty.RegisterAttached("ContentBackgroundBrush", typeof(Brush), typeof(CombiViewExpanderProperties),
				new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.Inherits));

		public static Brush GetContentBackgroundBrush(DependencyObject obj)
		{
			return (Brush)obj.GetValue(ContentBackgroundBrushProperty);
		}

		public static void SetContentBackgroundBrush(DependencyObject obj, Brush value)
		{
			obj.SetValue(ContentBackgroundBrushProperty, value);
		}

		/// <summary>
		/// Defaults to Yellow.
		/// </summary>
		public static readonly DependencyProperty ButtonHighlightBrushProperty
			= DependencyProperty.RegisterAttached("ButtonHighlightBrush", typeof(Brush), typeof(CombiViewExpanderProperties),
				new FrameworkPropertyMetadata(Brushes.Yellow, FrameworkPropertyMetadataOptions.Inherits));

		public static Brush GetButtonHighlightBrush(DependencyObject obj)
		{
			return (Brush)obj.GetValue(ButtonHighlightBrushProperty);
		}

		public static void SetButtonHighlightBrush(DependencyObject obj, Brush value)
		{
			obj.SetValue(ButtonHighlightBrushProperty, value);
		}
	}
}
