/*
 * Names the two parts of a settings item: its label and its entry.
 */
namespace Rendalor.SELNOVAN.CombiView.UI
{
    public enum ItemPartType
    {
        Label,
        Entry
    }
}
