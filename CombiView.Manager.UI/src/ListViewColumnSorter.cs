using System;
using System.Collections;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int columnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder orderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer objectCompare;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the sort order to 'none'
            orderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object
            objectCompare = new CaseInsensitiveComparer(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            set
            {
                // No range check is made here; a column index past a row's sub-items only fails
                // once Compare runs.
                columnToSort = value;
            }
            get
            {
                return columnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            // With SortOrder.None every pair compares equal, so the list is left in no defined
            // order.
            set
            {
                orderOfSort = value;
            }
            get
            {
                return orderOfSort;
            }
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the tags of the sorted column of the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
        public int Compare(Object x, Object y)
        {
            // Sorting uses each sub-item's Tag, not its Text, so rows whose Tag was never set
            // compare as null, and null sorts before any value.
            int compareResult;
            ListViewItem listviewX, listviewY;

            // Cast the objects to be compared to ListViewItem objects
            listviewX = (ListViewItem)x;
            // The cast throws InvalidCastException if the list view holds anything but
            // ListViewItem rows; both rows must also have a sub-item at SortColumn.
            listviewY = (ListViewItem)y;

            // Compare the two items
            compareResult = objectCompare.Compare(listviewX.SubItems[columnToSort].Tag,
                                    listviewY.SubItems[columnToSort].Tag);

            // Calculate correct return value based on object comparison
            if (orderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (orderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }
    }
}
