/*
 * Zooms to a rectangle given by two corner points, and can restore the full view.
 */
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IGraphZoom
    {
        bool CanRestore { get; }

        void ZoomTo(Point topLeft, Point bottomRight);

        void RestoreFullView();
    }
}
