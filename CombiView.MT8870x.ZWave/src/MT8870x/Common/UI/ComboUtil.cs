/*
 * Static helpers for combo boxes: case-insensitive selection by display text on a WPF ComboBox,
 * plus first-item selection and drop-down width fitting on a Windows Forms ComboBox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    class ComboUtil
    {
        /// <summary>
        /// If anything is selected, the selection is first reset to index 0, so a failed match
        /// leaves the box on its first item. Matching compares upper-cased ToString text, so
        /// 'port1' selects an item shown as 'PORT1'. A null name throws.
        /// </summary>
        public static void SelectItemByDisplayText(System.Windows.Controls.ComboBox cb, string name)
        {
            int index = 0;

            if (cb.SelectedIndex != -1)
            {
                cb.SelectedIndex = index;
            }

            foreach (var item in cb.Items)
            {
                if (name.ToUpper().Equals(item.ToString().ToUpper()))
                {
                    cb.SelectedIndex = index;
                    return;
                }
                index++;
            }
        }

        public static void SelectFirstItem(ComboBox cb)
        {
            int index = 0;

            if(0 < cb.Items.Count)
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
        /// The width is the widest item text, measured in the box font, plus the vertical scroll
        /// bar width. For example, texts measuring 40 and 65 pixels give 65 plus the scroll bar
        /// width.
        /// </summary>
        public static void ResizeDropDownWidth(ComboBox cb)
        {
            int width = 0;
            string name;
            foreach (var item in cb.Items)
            {
                name = item.ToString();
                width = Math.Max(width, TextRenderer.MeasureText(name, cb.Font).Width);
            }
            cb.DropDownWidth = width
                             + SystemInformation.VerticalScrollBarWidth;
        }
    }
}
