/*
 * Collapsible content panel hosted on a Canvas: its Left and Top values are clamped to the parent
 * canvas by coercion, copied into Canvas.Left and Canvas.Top, and each change raises a bubbling
 * PositionChanged event, while IsExpanded changes raise Expanded or Collapsed. Size is computed
 * from named template parts, so the template has to be applied before GetDesiredSize runs, which
 * the Loaded handler does first. After loading, resizing either the panel or its canvas re-runs
 * coercion to keep the panel inside the canvas.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.DropDownWindowCanvas
{
  public partial class CollapsiblePanel : ContentControl
  {
    #region Construction
    public CollapsiblePanel()
    {
      InitializeComponent();
      Loaded += HandlePanelLoaded;
      SizeChanged += HandleSizeChanged;
      MouseDown += HandleMouseDown;
    }
    #endregion
    #region Events
    /// <summary>
    /// Wraps a bubbling routed event, so handlers can be attached on an ancestor such as the
    /// hosting canvas as well as on the panel.
    /// </summary>
    public event RoutedEventHandler Expanded
    {
      add
      {
        AddHandler(ExpandedEvent, value);
      }
      remove
      {
        RemoveHandler(ExpandedEvent, value);
      }
    }
    public event RoutedEventHandler Collapsed
    {
      add
      {
        AddHandler(CollapsedEvent, value);
      }
      remove
      {
        RemoveHandler(CollapsedEvent, value);
      }
    }
    public event RoutedEventHandler PositionChanged
    {
      add
      {
        AddHandler(PositionChangedEvent, value);
      }
      remove
      {
        RemoveHandler(PositionChangedEvent, value);
      }
    }
    #endregion
    #region Properties
    public string Caption
    {
      get
      {
        return ((string)GetValue(CaptionProperty));
      }
      set
      {
        SetValue(CaptionProperty, value);
      }
    }
    public bool IsExpanded
    {
      get
      {
        return ((bool)GetValue(IsExpandedProperty));
      }
      set
      {
        SetValue(IsExpandedProperty, value);
      }
    }
    /// <summary>
    /// Goes through CoerceXValue before being stored, so reading Left back can give a different
    /// number than was assigned.
    /// </summary>
    public double Left
    {
      get
      {
        return ((double)GetValue(LeftProperty));
      }
      set
      {
        SetValue(LeftProperty, value);
      }
    }
    public double Top
    {
      get
      {
        return ((double)GetValue(TopProperty));
      }
      set
      {
        SetValue(TopProperty, value);
      }
    }
    #endregion
    #region Protected Methods
    /// <summary>
    /// The result is never smaller than the header plus borders (plus content when expanded), even
    /// if the template's own measure asks for less.
    /// </summary>
    protected override Size MeasureOverride(Size constraint)
    {
      Size size = base.MeasureOverride(constraint);
      Size desiredSize = GetDesiredSize();
      Size returnSize = new Size(Math.Max(size.Width, desiredSize.Width), Math.Max(size.Height, desiredSize.Height));
      return returnSize;
    }
    #endregion
    #region Private Methods
    private static void HandleIsExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
    { 
      CollapsiblePanel panel = d as CollapsiblePanel; 
      RoutedEventArgs t = new RoutedEventArgs(panel.IsExpanded ? ExpandedEvent : CollapsedEvent); 
      panel.RaiseEvent(t);
    } 
    private static void HandlePositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
    { 
      CollapsiblePanel panel = d as CollapsiblePanel; 
      // Canvas positions children only from its attached properties, so the coerced values are
      // mirrored there; this callback serves both Left and Top, so both are copied on every
      // change.
      Canvas.SetLeft(panel, panel.Left); 
      Canvas.SetTop(panel, panel.Top);
      RoutedEventArgs t = new RoutedEventArgs(PositionChangedEvent); 
      panel.RaiseEvent(t); 
    }
    private static object CoerceXValue(DependencyObject d, object value)
    {
      CollapsiblePanel element = d as CollapsiblePanel;
      Canvas parent = element.Parent as Canvas;
      // With no Canvas parent, or before the parent has been laid out, there are no bounds to
      // clamp against and the value passes through unchanged.
      if( parent == null || parent.ActualHeight == 0 )
      {
        return value;
      }
      // Keeps the right edge inside the canvas, e.g. canvas 800 wide, panel 200, right margin 4:
      // 800 - (200 + 8 + 1) = 591, so 650 becomes 591 and -10 becomes 0.
      double maxWidth = parent.ActualWidth - (element.ActualWidth + 2 * element.Margin.Right + 1);
      double panelX = (double)value;
      if( panelX < 0 )
      {
        return 0.0;
      }
      if( panelX > maxWidth )
      {
        return maxWidth;
      }
      return panelX;
    }
    private static object CoerceYValue(DependencyObject d, object value)
    {
      CollapsiblePanel element = d as CollapsiblePanel;
      Canvas parent = element.Parent as Canvas;
      if(parent == null || parent.ActualHeight == 0)
      {
        return value;
      }
      // Same clamp vertically with the bottom margin; when the panel is taller than the canvas
      // maxHeight is negative, and any non-negative value comes back as that negative number.
      double maxHeight = parent.ActualHeight - (element.ActualHeight + 2 * element.Margin.Bottom + 1);
      double panelY = (double)value;
      if( panelY < 0 )
      {
        return 0.0;
      }
      if( panelY > maxHeight )
      {
        return maxHeight;
      }
      return panelY;
    }
    /// <summary>
    /// Header is measured at unlimited size plus its border thickness; content width always counts,
    /// content height only while expanded. Example: header 120x24 with 1-pixel borders gives
    /// 122x26; content 300x200 in a 1-pixel border gives width 302 and height 228 expanded or 26
    /// collapsed.
    /// </summary>
    private Size GetDesiredSize()
    {
      Border border = Template.FindName("PART_HeaderBorder", this) as Border;
      UIElement headerPanel = Template.FindName("PART_HeaderPanel", this) as UIElement;
      headerPanel.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
      double width = headerPanel.DesiredSize.Width + border.BorderThickness.Left + border.BorderThickness.Right;
      double height = headerPanel.DesiredSize.Height + border.BorderThickness.Top + border.BorderThickness.Bottom;
      Size desiredSize = new Size(width, height);
      if(Content != null)
      {
        UIElement contentPanel = Content as UIElement;
        contentPanel.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
        Border contentBorder = Template.FindName("PART_ContentBorder", this) as Border;
        double contentWidth = contentPanel.DesiredSize.Width + contentBorder.BorderThickness.Left + contentBorder.BorderThickness.Right;
        if (IsExpanded)
        {
          double contentHeight = height + contentPanel.DesiredSize.Height + contentBorder.BorderThickness.Top + contentBorder.BorderThickness.Bottom;
          return new Size(Math.Max(contentWidth, desiredSize.Width), contentHeight);
        }
        return new Size(Math.Max(contentWidth, desiredSize.Width), desiredSize.Height);
      }
      return desiredSize;
    }
    private void HandlePanelLoaded(object sender, RoutedEventArgs e)
    {
      // Builds the template now so the FindName calls in GetDesiredSize can find the named parts.
      ApplyTemplate();
      // The computed width becomes a floor, so layout cannot shrink the panel below its header or
      // content.
      MinWidth = GetDesiredSize().Width;
      (Parent as Canvas).SizeChanged += HandleParentCanvasSizeChanged;
    }
    /// <summary>
    /// Re-coercing against the new canvas size pulls the panel back inside when the canvas shrinks.
    /// </summary>
    private void HandleParentCanvasSizeChanged(object sender, SizeChangedEventArgs e)
    {
      CoerceValue(LeftProperty);
      CoerceValue(TopProperty);
    }
    /// <summary>
    /// The panel's own actual size is part of the bounds in the coerce callbacks, so a resize
    /// re-clamps its position.
    /// </summary>
    private void HandleSizeChanged(object sender, RoutedEventArgs e)
    {
      (sender as CollapsiblePanel).CoerceValue(LeftProperty);
      (sender as CollapsiblePanel).CoerceValue(TopProperty);
    }
    private void HandleMouseDown(object sender, MouseButtonEventArgs e)
    {
      // Marking the press handled stops it bubbling from the panel to its ancestors.
      e.Handled = true;
    }
    #endregion
    #region Data
    private static readonly RoutedEvent ExpandedEvent =
      EventManager.RegisterRoutedEvent("Expanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CollapsiblePanel));
    private static readonly RoutedEvent CollapsedEvent =
      EventManager.RegisterRoutedEvent("Collapsed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CollapsiblePanel));
    private static readonly RoutedEvent PositionChangedEvent =
      EventManager.RegisterRoutedEvent("PositionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CollapsiblePanel));
    private static readonly DependencyProperty CaptionProperty =
      DependencyProperty.Register("Caption", typeof(String), typeof(CollapsiblePanel), new FrameworkPropertyMetadata(null, null));
    private static readonly DependencyProperty IsExpandedProperty =
      DependencyProperty.Register("IsExpanded", typeof(bool), typeof(CollapsiblePanel), new FrameworkPropertyMetadata(false, HandleIsExpandedChanged));
    /// <summary>
    /// AffectsParentArrange makes the hosting canvas re-arrange after a change; CoerceXValue
    /// adjusts the value before HandlePositionChanged sees it.
    /// </summary>
    private static readonly DependencyProperty LeftProperty =
      DependencyProperty.Register("Left", typeof(double), typeof(CollapsiblePanel), new FrameworkPropertyMetadata((double)0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange, HandlePositionChanged, CoerceXValue));
    private static readonly DependencyProperty TopProperty =
      DependencyProperty.Register("Top", typeof(double), typeof(CollapsiblePanel), new FrameworkPropertyMetadata((double)0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange, HandlePositionChanged, CoerceYValue));
    #endregion
  }
}
