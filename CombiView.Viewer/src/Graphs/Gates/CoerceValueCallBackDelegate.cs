namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Gates
{
    /// <summary>
    /// Bounds a position a gate line is dragged to, returning the position it may take.
    /// </summary>
    public delegate double CoerceValueCallBackDelegate(double value);
}
