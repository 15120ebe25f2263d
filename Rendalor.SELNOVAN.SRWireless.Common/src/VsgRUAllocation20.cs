/*
 * Pairs the fixed PPDU type string "HE20" with the integer value of a Wlan80211axRUAllocation20
 * member; both stay settable afterwards.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public class VsgRUAllocation20
    {

        public VsgRUAllocation20(Wlan80211axRUAllocation20 ru_index)
        {
            this.PpduType = "HE20";
            this.ru_index = (int)ru_index;
        }

        public string PpduType { get; set; }
        public int ru_index { get; set; }
    }
}
