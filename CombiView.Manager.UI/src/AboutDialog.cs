/*
 * Builds a fixed dialog in code: a title label, two detail list views in a 60/40 table and an OK
 * button. ShowAboutDialog fills both lists from the passed info and shows the dialog modally. Both
 * lists share one static column-click handler, which updates that list's own ListViewColumnSorter
 * and re-sorts it.
 */
namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Lists name, part number, version and description of the loaded applets and instrument
    /// managers; a click on a column header sorts a list by that column.
    /// </summary>
    public class AboutDialog : Form, IAboutDialog
    {
        private Label titleLabel;
        private ListView appletsListView;
        private ListView instrumentsListView;

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutDialog"/> class.
        /// </summary>
        public AboutDialog()
        {
            this.titleLabel = new Label { Dock = DockStyle.Top, Height = 30, Padding = new Padding(5) };
            this.appletsListView = CreateListView("Applets");
            this.instrumentsListView = CreateListView("Instrument Managers");

            // The rows split the height 60 to 40 between applets and instrument managers.
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 2, ColumnCount = 1 };
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            layout.Controls.Add(this.appletsListView, 0, 0);
            layout.Controls.Add(this.instrumentsListView, 0, 1);

            Button okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // WinForms docks controls in reverse order of adding, so the Fill layout added first
            // is laid out last and takes the space left by the Top label and the Bottom button.
            this.Controls.Add(layout);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(okButton);
            // AcceptButton and the button's DialogResult close the dialog with OK on Enter or a
            // click.
            this.AcceptButton = okButton;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About CombiView";
        }

        /// <summary>
        /// Shows the dialog with <paramref name="applets"/> and <paramref name="instruments"/>.
        /// </summary>
        public void ShowAboutDialog(ReadOnlyCollection<IAboutInfo> applets, ReadOnlyCollection<IAboutInfo> instruments)
        {
            // GetEntryAssembly is null when the process was started from unmanaged code, so the
            // executing assembly is used instead.
            Assembly manager = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            this.titleLabel.Text = string.Format("CombiView Manager {0}", manager.GetName().Version);
            FillListView(this.appletsListView, applets);
            FillListView(this.instrumentsListView, instruments);
            // The lists are refilled on every call, so the same dialog can be shown again with new
            // data.
            this.ShowDialog();
        }

        private static ListView CreateListView(string title)
        {
            // Each list gets its own sorter instance, so sort state is kept per list. The column
            // widths add up to 620, within the 640-wide client area.
            ListView listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, ListViewItemSorter = new ListViewColumnSorter() };
            listView.Columns.Add(title, 180);
            listView.Columns.Add("Part Number", 90);
            listView.Columns.Add("Version", 80);
            listView.Columns.Add("Description", 270);
            listView.ColumnClick += ListViewColumnClick;
            return listView;
        }

        private static void FillListView(ListView listView, ReadOnlyCollection<IAboutInfo> infos)
        {
            listView.Items.Clear();
            foreach (IAboutInfo info in infos)
            {
                ListViewItem item = new ListViewItem(info.Name);
                // Each sub-item's Tag holds the raw value, such as the Version object rather than
                // its text. A null Version shows as empty text with a null Tag.
                item.SubItems[0].Tag = info.Name;
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, info.PartNumber) { Tag = info.PartNumber });
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, info.Version == null ? string.Empty : info.Version.ToString()) { Tag = info.Version });
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, info.Description) { Tag = info.Description });
                listView.Items.Add(item);
            }
        }

        private static void ListViewColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A click on the sorted column reverses the order; any other column sorts ascending.
            ListView listView = (ListView)sender;
            ListViewColumnSorter sorter = (ListViewColumnSorter)listView.ListViewItemSorter;
            // Trace: the first click on Version sorts ascending, a second click reverses to
            // descending, and a third starts ascending again because Order is no longer Ascending.
            if (sorter.SortColumn == e.Column && sorter.Order == SortOrder.Ascending)
            {
                sorter.Order = SortOrder.Descending;
            }
            else
            {
                sorter.SortColumn = e.Column;
                sorter.Order = SortOrder.Ascending;
            }

            listView.Sort();
        }
    }
}
