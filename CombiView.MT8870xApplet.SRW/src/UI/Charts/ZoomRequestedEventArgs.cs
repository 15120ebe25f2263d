namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
    using System.Windows;

    /// <summary>
    /// Event args of the chart's (Preview)ZoomRequested events: the two corners of the dragged
    /// region in data units, the start first.
    /// </summary>
    public class ZoomRequestedEventArgs : RoutedEventArgs
    {
        public ZoomRequestedEventArgs(Point start, Point end)
        {
            this.BottomLeft = start;
            this.TopRight = end;
        }

        public Point BottomLeft { get; private set; }

        public Point TopRight { get; private set; }
    }
}
