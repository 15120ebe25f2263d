/*
 * Trigger kinds: none, rising edge, falling edge, or level.
 */
namespace Rendalor.SELNOVAN.CombiView.UI
{
    public enum TriggerType
    {
        None,
        RisingEdge,
        FallingEdge,
        Level
    }
}
