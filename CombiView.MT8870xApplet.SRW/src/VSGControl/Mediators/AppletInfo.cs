/*
 * Holds the slot number for one applet, which is 1 until it is set.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators
{
    public class AppletInfo
    {
        private int slotNumber = 1;

        public int SlotNumber
        {
            get { return slotNumber; }
            set { slotNumber = value; }
        }
    }
}
