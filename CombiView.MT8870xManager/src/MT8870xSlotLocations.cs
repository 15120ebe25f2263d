/*
 * Maps a slot number to a fixed rectangle, giving an empty rectangle for slot 0 or for any
 * out-of-range number.
 */
using System;
using System.Drawing;

namespace Rendalor.SELNOVAN.CombiView.MT8870xManager
{
    static class MT8870xSlotLocations
    {
        /// <summary>
        /// Entry 0 is a placeholder, so slot numbers 1 to 4 index directly.
        /// </summary>
        static readonly Rectangle[] Slots = { new Rectangle(0, 0, 0, 0), new Rectangle(37, 11, 64, 140), new Rectangle(102, 11, 64, 140), new Rectangle(166, 11, 64, 140), new Rectangle(231, 11, 64, 140) };

        public static Rectangle SlotLocation(int slotNumber)
        {
            try
            {
                return Slots[slotNumber];
            }
            catch (IndexOutOfRangeException)
            {
                return new Rectangle(0, 0, 0, 0);
            }
        }
    }
}
