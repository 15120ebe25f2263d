/*
 * Helpers that set a combo box's selection or drop-down width from its items. The text-match
 * selector works on a WPF ComboBox, while the first-item selector and the width sizer work on a
 * WinForms ComboBox.
 */
using System;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    internal class ComboUtil
    {
    	/// <summary>
    	/// Select Item by Text.
    	/// </summary>
        public static void SelectItemByDisplayText(System.Windows.Controls.ComboBox cb, string name)
        {
            int index = 0;
            // An existing selection is first moved to item 0, so a miss leaves the box on its
            // first item. A box with no selection stays unselected on a miss.
            if (cb.SelectedIndex != -1)
            {
                cb.SelectedIndex = index;
            }

            // Search match item.
            foreach (object obj in cb.Items)
            {
                // Items are matched without regard to case, using each item's ToString text. A
                // null name throws as soon as any item is compared.
                if(name.ToUpper().Equals(obj.ToString().ToUpper()))
                {
                    cb.SelectedIndex = index;
                    return;
                }
                ++index;
            }
        }
        
        /// <summary>
        /// Select combo box first item.
        /// </summary>
        public static void SelectFirstItem(System.Windows.Forms.ComboBox cb)
        {
            int index = 0;
            if (0 < cb.Items.Count)
            {
                index = 0;
            }
            else
            {
                index = -1;
            }
            cb.SelectedIndex = index;
        }

        /// <summary>
        /// Resize combo box DropDown width.
        /// </summary>
        public static void ResizeDropDownWidth(System.Windows.Forms.ComboBox cb)
        {
            int maxWidth = 0;
            foreach (object item in cb.Items)
            {
                string txt = item.ToString();
                maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(txt, cb.Font).Width);
            }
            // The scroll bar width is added so the widest text is not covered. Example: items
            // measuring 40 and 75 pixels with a 17-pixel scroll bar give 92. With no items, the
            // width is just the scroll bar width.
            cb.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth;
        }
    }
}
