namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Container fo define a user friendly display name for GARRITIX value + garritix enum
    /// </summary>
    public class Wlan80211beGarritixItem
    {
        /// <summary>
        /// default garritix = 0
        /// </summary>
        public Wlan80211beGarritixItem()
        {
            // The parameterless constructor lets binding or serialization create an item that
            // starts with GARRITIX off.
            Garritix11be = enWlan80211beGARRITIX.GarritixOff;
        }


        public Wlan80211beGarritixItem(enWlan80211beGARRITIX garritix)
        {
            Garritix11be = garritix;
        }


        public string DisplayName
        {
            get
            {
                // The display text comes from the enum's description, so renaming the description
                // changes what users see.
                return Garritix11be.GetDescription();
            }
        }


        public enWlan80211beGARRITIX Garritix11be { get; set; }
    }
}
