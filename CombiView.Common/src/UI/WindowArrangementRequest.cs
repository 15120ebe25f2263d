/*
 * Ways to arrange windows: reset, tile horizontally, or tile vertically.
 */
namespace Rendalor.SELNOVAN.CombiView.UI
{
    public enum WindowArrangementRequest
    {
        Reset,
        TileHorizontal,
        TileVertical
    }
}
