/*
 * Pairs a data-rate label shown to the user with its underlying value string; the parameterless
 * constructor starts both as empty strings rather than null.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class BDataRateItem 
    {
        public BDataRateItem()
        {
            this.DisplayName = string.Empty;
            this.Value = string.Empty;
        }

        public BDataRateItem(string displayName, string value)
        {
            this.DisplayName = displayName;
            this.Value = value;
        }

        public string DisplayName { get; set; }
        public string Value { get; set; }        
    }
}
