namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    /// <summary>
    /// A step of auto-panning raised by the panning adorner, or its end.
    /// </summary>
    internal enum PanningAction
    {
        PanLeft,
        PanRight,
        PanUp,
        PanDown,
        Completed
    }
}
