/*
 * Hosts CollapsiblePanels on a Canvas and lines them up right to left along the top edge with a
 * 4-unit gap. Arranging runs on first load, on every canvas resize, from the panels' shared
 * right-click Auto-arrange menu, and on a panel resize while the arranged layout is still in
 * place. A position change between a panel's left button down and up clears that state, so later
 * panel resizes keep the manual placement. Pressing a panel lifts it above the others, and Dispose
 * detaches the handlers attached here.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.DropDownWindowCanvas
{
  internal class SurfaceAreaController : Canvas, IDisposable
  {
    #region Construction
    public SurfaceAreaController()
    {
      CreatePanelContextMenu();
      Loaded += HandleSurfaceAreaControllerLoaded;
      SizeChanged += HandleSizeChanged;
    }
    #endregion
    #region Public Methods

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    internal void CreateAndAddDropDownPanel(UIElement dataGridPanel, string caption) 
    { 
      CollapsiblePanel panel = new CollapsiblePanel();
      panel.Caption = caption;
      panel.Content = dataGridPanel;
      panel.PreviewMouseLeftButtonDown += HandleDropDownPanelPreviewMouseLeftButtonDown; 
      panel.PreviewMouseLeftButtonUp += HandleDropDownPanelPreviewMouseLeftButtonUp; 
      panel.PreviewMouseRightButtonDown += HandleDropDownPanelPreviewMouseRightButtonDown; 
      panel.PositionChanged += HandleDropDownPanelPositionChanged; 
      panel.SizeChanged += HandleDropDownPanelSizeChanged; 
      Children.Add(panel); 
      // Z-index equals the panel's 1-based position in Children, the same value restored when
      // another panel is raised.
      Panel.SetZIndex(panel, Children.Count); 
    } 
    #endregion
    #region Protected Methods

    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        Loaded -= HandleSurfaceAreaControllerLoaded;
        SizeChanged -= HandleSizeChanged;

        foreach (var child in Children)
        {
          CollapsiblePanel panel = child as CollapsiblePanel;
          panel.PreviewMouseLeftButtonDown -= HandleDropDownPanelPreviewMouseLeftButtonDown;
          panel.PreviewMouseLeftButtonUp -= HandleDropDownPanelPreviewMouseLeftButtonUp;
          panel.PreviewMouseRightButtonDown -= HandleDropDownPanelPreviewMouseRightButtonDown;
          panel.PositionChanged -= HandleDropDownPanelPositionChanged;
          panel.SizeChanged -= HandleDropDownPanelSizeChanged;
        }

        disposed = true;
      }
    }
    #endregion
    #region Private Methods
    private void CreatePanelContextMenu()
    {
      DelegateCommand menuCommand = new DelegateCommand(AutoArrangeExecute);
      MenuItem menuItem = new MenuItem();
      menuItem.Header = "Auto-arrange";
      menuItem.Command = menuCommand;

      panelContextMenu = new ContextMenu();
      panelContextMenu.Items.Add(menuItem);
    }
    private void AutoArrangeExecute(object parameter)
    {
      AutoArrange();
    }
    private void HandleSurfaceAreaControllerLoaded(object sender, RoutedEventArgs e)
    {
      // Arranges only on the first Loaded, since Loaded can fire again when the control is
      // re-attached to the visual tree.
      if (firstLoading)
      {
        AutoArrange();

        firstLoading = false;
      }
    }
    private void HandleSizeChanged(object sender, RoutedEventArgs e)
    {
      AutoArrange();
    }
    /// <summary>
    /// Places the first child flush right and each next one to the left of its predecessor.
    /// Example: canvas 800 wide, gap 4, widths 200 and 150 give Left 596 and 442. Left is read back
    /// after coercion, so a clamped panel shifts all panels after it.
    /// </summary>
    private void AutoArrange()
    {
      if( Children.Count > 0 )
      {
        CollapsiblePanel panel = Children[0] as CollapsiblePanel;
        double x = ActualWidth - (panel.ActualWidth + dropDownPanelGap);
        panel.Left = x;

        panel.Top = 0;

        for( int i = 1; i < Children.Count; i++ )
        {
          CollapsiblePanel previoudPanel = Children[i - 1] as CollapsiblePanel;
          CollapsiblePanel currentPanel = Children[i] as CollapsiblePanel;
          double previousPanelX = previoudPanel.Left;
          double currentPanelX = previousPanelX - (currentPanel.ActualWidth + dropDownPanelGap);

          currentPanel.Left = currentPanelX;
          currentPanel.Top = 0;
        }

        // PositionChanged raised by the assignments above clears this flag only if a left-button
        // press is still pending.
        autoArranged = true;
      }
    }
    private void HandleDropDownPanelPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      draggingPanel = true;

      // With a single panel there is no stacking order to change.
      if (Children.Count > 1)
      {
        if (topmostPanel != null)
        {
          // Returns the previously raised panel to its original stacking value before raising the
          // new one.
          Panel.SetZIndex(topmostPanel, topmostPanelPreviousZIndex);
        }

        topmostPanel = sender as CollapsiblePanel;
        // Index plus one matches the value given in CreateAndAddDropDownPanel.
        topmostPanelPreviousZIndex = Children.IndexOf(topmostPanel) + 1;

        Panel.SetZIndex(topmostPanel, Int32.MaxValue);
      }
    }
    private void HandleDropDownPanelPreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      draggingPanel = false;
    }
    private void HandleDropDownPanelPreviewMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      CollapsiblePanel panel = sender as CollapsiblePanel;
      // One shared menu, re-targeted to whichever panel was right-clicked.
      panelContextMenu.PlacementTarget = panel;
      panelContextMenu.IsOpen = true;
    }
    private void HandleDropDownPanelPositionChanged(object sender, RoutedEventArgs e)
    {
      // Only moves made while the left button is held count as manual placement.
      if (draggingPanel)
      {
        autoArranged = false;
      }
    }
    private void HandleDropDownPanelSizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (autoArranged)
      {
        AutoArrange();
      }
    }
    #endregion
    #region Data
    private CollapsiblePanel topmostPanel;
    private ContextMenu panelContextMenu;
    private int topmostPanelPreviousZIndex = Int32.MinValue;
    private bool disposed;
    private bool firstLoading = true;
    private bool autoArranged;
    private bool draggingPanel;
    private readonly double dropDownPanelGap = 4;
    #endregion
  }
}
