namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
    using System;

    /// <summary>
    /// Base event args used to signify that the chart coordinates have been moved
    /// based on clicking one of the buttons
    /// </summary>
    internal class MarkerMovedEventArgs : EventArgs
    {
       /// <summary>
       /// This is a shared, data-less instance for raising the event without allocating new
       /// arguments.
       /// </summary>
       static internal readonly MarkerMovedEventArgs Empty = new MarkerMovedEventArgs();
            
    }

}
