using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// The trace colours, in the order they are handed out. The brushes are made once, so a brush
    /// taken from the list is found in it again.
    /// </summary>
    public static class TraceColors
    {
        private static readonly ReadOnlyCollection<Brush> colors = new ReadOnlyCollection<Brush>(new Brush[]
        {
            CommonBrushes.Trace1, CommonBrushes.Trace2, CommonBrushes.Trace3, CommonBrushes.Trace4,
            CommonBrushes.Trace5, CommonBrushes.Trace6, CommonBrushes.Trace7, CommonBrushes.Trace8
        });

        public static ReadOnlyCollection<Brush> Colors
        {
            get { return colors; }
        }

        public static int Count
        {
            get { return colors.Count; }
        }

        public static bool Contains(Brush brush)
        {
            return colors.Contains(brush);
        }
    }
}
