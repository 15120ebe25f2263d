/*
 * Offers panning by X and Y deltas, plus a flag saying whether panning is enabled.
 */
namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IGraphPan
    {
        bool PanningEnabled { get; }

        void PanBy(double deltaX, double deltaY);
    }
}
