/*
 * Pairs an object shown in a list with a separate value; ToString returns the display object's
 * text, which is what list controls show.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboBoxItem 
    {
        public ComboBoxItem(object displayText, object value)
        {
            this.DisplayText = displayText;
            this.Value = value;
        }

        public object DisplayText { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return DisplayText.ToString();
        }
    }
}
