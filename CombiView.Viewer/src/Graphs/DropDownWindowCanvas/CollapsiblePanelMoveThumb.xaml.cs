/*
 * Lets the user drag this thumb to move the CollapsiblePanel set as its DataContext. Each drag
 * step adds the reported change to the panel's Left and Top. Between the left button press and its
 * release, the thumb holds mouse capture and a move cursor is shown.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.DropDownWindowCanvas
{
    /// <summary>
    /// Interaction logic for CollapsiblePanelMoveThumb.xaml
    /// </summary>
    public partial class CollapsiblePanelMoveThumb
    {
        public CollapsiblePanelMoveThumb()
        {
            this.InitializeComponent();
            
            // Insert code required on object creation below this point.
            this.DragDelta += MoveThumb_DragDelta;
            this.PreviewMouseLeftButtonDown += this.HandlePreviewMouseDown;
            this.PreviewMouseLeftButtonUp += this.HandlePreviewMouseUp;
        }

        /// <summary>
        /// Drag callback.
        /// </summary>
        /// <param name="sender">Thumb the event came from.</param>
        /// <param name="e">Event cooridinates.</param>
        void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // If the DataContext is not a CollapsiblePanel, the drag has no effect.
            CollapsiblePanel collapsiblepanel = DataContext as CollapsiblePanel;

            if (collapsiblepanel == null) 
            { 
                return; 
            }
            // For example, with Left at 100 and a HorizontalChange of 5, Left becomes 105.
            collapsiblepanel.Left += e.HorizontalChange;
            collapsiblepanel.Top += e.VerticalChange;
        }

        private void HandlePreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // OverrideCursor applies to the whole application until the mouse-up handler sets it
            // back to null.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.SizeAll;
            this.CaptureMouse();
        }

        private void HandlePreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            this.ReleaseMouseCapture();
            Mouse.OverrideCursor = null;
        }
    }
}
