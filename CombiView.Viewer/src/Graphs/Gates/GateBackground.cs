using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Gates
{
	/// <summary>
	/// Draws a colored bar the span of the gateInfo in the specified color, defaults to unselected gate color.
	/// </summary>
	/// <remarks>
	/// Represents the individual backgound for a gate.  When the GateInfo is changed, the new values are updated.
	/// </remarks>
	public class GateBackground : ScaledVisualFrameworkElement, IDisposable
	{
		#region Fields

		private GateInfo gateInfo;
		/// <summary>
		/// Static fields initialize in textual order. This field must stay above
		/// BackgroundProperty, which uses it as its default value.
		/// </summary>
		private static readonly Brush DefaultBackgroundBrush = GetDefaultBackgroundBrush();
		private bool disposed;

		#endregion

		public GateBackground(GraphSize graphSize, GateInfo gateInfo) : base(graphSize)
		{
			this.gateInfo = gateInfo;
			// The gate info holds a reference to this element through the handler until Dispose
			// removes it.
			this.gateInfo.PropertyChanged += GateInfoPropertyChangedHandler;
			// The handler only sees later changes, so the current values are copied once here.
			Offset = this.gateInfo.Offset;
			GateWidth = this.gateInfo.Width;
			Background = DefaultBackgroundBrush;

			// Starts hidden. Gate shows it only while a gate line is hovered or selected.
			this.Visibility = Visibility.Collapsed;
		}

		#region Properties

		/// <summary>
		/// These properties are registered with AffectsRender, so each assignment from the change
		/// handler triggers a redraw.
		/// </summary>
		private double Offset
		{
			get { return (double)GetValue(OffsetProperty); }
			set { SetValue(OffsetProperty, value); }
		}

		private double GateWidth
		{
			get { return (double)GetValue(GateWidthProperty); }
			set { SetValue(GateWidthProperty, value); }
		}

		private Brush Background
		{
			get { return (Brush)GetValue(BackgroundProperty); }
			set { SetValue(BackgroundProperty, value); }
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				if(disposing)
				{
					this.gateInfo.PropertyChanged -= GateInfoPropertyChangedHandler;
				}
				this.disposed = true;
			}
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Renders the gate background.
		/// </summary>
		/// <param name="dc">Drawing context.</param>
		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			DrawGateBackground(dc);
		}

		#endregion

		#region Delegates

		/// <summary>
		/// Needed to override the base layout manager's size calculator to take into account the gateInfo width and offset.
		/// </summary>
		/// <remarks>
		/// This is a NOP because we are overriding the OnRender and taking care of the entire UI!
		/// </remarks>
		/// <param name="sizeInfo">Size parameters.</param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
		}
		
		#endregion

		#region Static methods

		private static Brush GetDefaultBackgroundBrush()
		{
			// Semi-transparent gate background
			Brush brush = CommonBrushes.GateBackground.CloneCurrentValue();
			// Cloning first leaves the shared CommonBrushes brush at full opacity.
			brush.Opacity = 0.5;
			// Freezing lets the one static brush be shared by every instance and serve as the
			// dependency property default.
			brush.Freeze();
			return brush;
		}

		#endregion

		#region Drawing methods

		private void DrawGateBackground(DrawingContext dc)
		{
			GeneralTransform transform = GetTransformGroup(RenderSize);
			// The band spans Offset to Offset + GateWidth in graph units and the full graph
			// height. The Rect built from two corners is normalized, so a transform that flips the
			// y axis still gives a positive size.
			Point startGatePoint = transform.Transform(new Point(Offset, GraphSize.Top));
			Point endGatePoint = transform.Transform(new Point(Offset + GateWidth, GraphSize.Bottom));
			dc.DrawRectangle(Background, null, new Rect(startGatePoint, endGatePoint));
		}
		
		#endregion

		#region Event handlers

		/// <summary>
		/// The handler reads the values from the sender. Only Offset and Width are handled, and any
		/// other property name is ignored.
		/// </summary>
		private void GateInfoPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			var gateInfo = sender as GateInfo;
			if(gateInfo != null)
			{
				if(e.PropertyName == "Offset")
				{
					Offset = gateInfo.Offset;
					return;
				}
				
				if(e.PropertyName == "Width")
				{
					GateWidth = gateInfo.Width;
				}
			}
		}

		#endregion

		#region Dependency properties

		/// <summary>
		/// Offset dependency property.
		/// </summary>
		private static readonly DependencyProperty OffsetProperty = DependencyProperty.Register(
			"Offset", typeof(double), typeof(GateBackground), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender)
		);

		/// <summary>
		/// GateWidth dependency property.
		/// </summary>
		private static readonly DependencyProperty GateWidthProperty = DependencyProperty.Register(
			"GateWidth", typeof(double), typeof(GateBackground), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender)
		);

		/// <summary>
		/// Background dependency property.
		/// </summary>
		private static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
			"Background", typeof(Brush), typeof(GateBackground), new FrameworkPropertyMetadata(DefaultBackgroundBrush, FrameworkPropertyMetadataOptions.AffectsRender)
		);

		#endregion
	}
}
