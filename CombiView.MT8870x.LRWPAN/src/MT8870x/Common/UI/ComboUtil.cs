/*
 * Helpers for combo boxes. Selecting by display text works on a WPF ComboBox, while selecting the
 * first item and sizing the drop-down work on a Windows Forms ComboBox.
 */
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    class ComboUtil
    {
        public static void SelectItemByDisplayText( System.Windows.Controls.ComboBox cb ,string name )
        {
            int i = 0;
            // Any existing selection is first moved to index 0. If no item text matches, the
            // selection ends at the first item instead of where it was.
            if ( cb.SelectedIndex != -1 )
            {
                cb.SelectedIndex = i;
            }

            foreach ( object cbi in cb.Items )
            {
                if ( name.ToUpper().Equals( cbi.ToString().ToUpper() ) )
                {
                    cb.SelectedIndex = i;
                    return;
                }

                ++i;
            }
        }

        public static void SelectFirstItem(ComboBox cb)
        {
            int i = 0;
            if (0 < cb.Items.Count)
            {
                i = 0;
            }
            else
            {
                i=-1;
            }

            cb.SelectedIndex = i;
        }

        public static void ResizeDropDownWidth(ComboBox cb)
        {
            int z = 0;
            foreach (object item in cb.Items)
            {
                string str = item.ToString();
                z = System.Math.Max(z, TextRenderer.MeasureText(str, cb.Font).Width);
            }
            // The width is the widest item text measured in the combo box font, plus room for a
            // vertical scroll bar.
            cb.DropDownWidth = z + SystemInformation.VerticalScrollBarWidth;
        }
    }
}
