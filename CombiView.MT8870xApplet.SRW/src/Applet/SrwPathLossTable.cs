/*
 * Keeps a path loss table's rows (a frequency plus an in/out loss per port) and moves them between
 * the edited rows, csv files and one table on the instrument. CreateDefaultEntry, CreateItem and
 * CreateEntry set the port layout and can be overridden, and every path in and out goes through
 * them. Loading from a file or from the instrument builds a full new set of rows before it
 * replaces the old ones. A failed read leaves the table as it was.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using PathLossTableItem = Rendalor.SELNOVAN.Mt8870x.Functions.PathLossTableItem;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// A path loss table of the instrument as the path loss window edits it: one row per frequency
    /// with an in and out loss for each port. The rows move to and from the instrument's table
    /// through the path loss control, and to and from csv files.
    /// </summary>
    public class SrwPathLossTable : CombiView.PathLoss.PathLossTable, ISrwPathLossTable
    {
        /// <summary>
        /// The instrument holds up to 20 frequency points per table.
        /// </summary>
        private const int MaxEntries = 20;

        /// <summary>
        /// Chooses the instrument table that TransferDataToInstrument and RestoreDataFromInstrument
        /// select before they work.
        /// </summary>
        private int tableIndex;

        public SrwPathLossTable(int tableIndex, string name, PathLossControl pathLossControl)
            : base(name, MaxEntries)
        {
            this.tableIndex = tableIndex;
            this.PathLossControl = pathLossControl;
            // CreateDefaultEntry is virtual, so a subclass's layout is used here. PathLossControl
            // must already be set, because NumberOfPorts reads it.
            AddEntry(CreateDefaultEntry());
        }

        protected PathLossControl PathLossControl { get; private set; }

        protected int NumberOfPorts
        {
            // Any port setting other than PortNumber12 counts as 4 ports.
            get { return PathLossControl.MaxNumberOfPorts == PathLossControl.eMaxPortNumber.PortNumber12 ? 12 : 4; }
        }

        public override IPathLossTableEntry CreateDefaultEntry()
        {
            return new PathLossTableEntry(0d, Enumerable.Range(1, NumberOfPorts).Select(port => new PortLoss(string.Format("Port {0}", port), 0d, 0d)));
        }

        public void LoadDataFromFile(string fileName)
        {
            var rows = new ObservableCollection<IPathLossTableEntry>();
            // Each line is expected as frequency, then in loss and out loss for each port in turn,
            // matching what SaveDataToFile writes.
            foreach (var line in File.ReadAllLines(fileName))
            {
                var fields = line.Split(',');
                double frequency;
                // Lines that do not start with a number, such as the header, are skipped.
                if (!double.TryParse(fields[0], NumberStyles.Float, CultureInfo.InvariantCulture, out frequency))
                {
                    continue;
                }

                var entry = CreateDefaultEntry();
                entry.Frequency = frequency;
                // The loop stops at the end of the entry's ports or of the line's fields,
                // whichever comes first. For example, "2400,1.5,1.6" on a 4-port table fills Port
                // 1 only, and the other ports stay at 0. Extra columns are ignored.
                for (int i = 0; i < entry.Losses.Count && 2 * i + 2 < fields.Length; i++)
                {
                    entry.Losses[i].InLoss = ParseLoss(fields[2 * i + 1], fileName);
                    entry.Losses[i].OutLoss = ParseLoss(fields[2 * i + 2], fileName);
                }

                rows.Add(entry);
            }

            // Both this throw and a throw from ParseLoss happen before ReplaceEntries, so the rows
            // already in the table stay unchanged.
            if (rows.Count == 0)
            {
                throw new IOException(string.Format("{0} holds no path loss rows", fileName));
            }

            ReplaceEntries(rows);
        }

        /// <summary>
        /// A loss that is not a number makes the file unreadable: the path loss window reports it
        /// as an IOException.
        /// </summary>
        private static double ParseLoss(string field, string fileName)
        {
            double loss;
            if (!double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out loss))
            {
                throw new IOException(string.Format("{0} holds a path loss that is not a number: {1}", fileName, field));
            }

            return loss;
        }

        public void SaveDataToFile(string fileName)
        {
            var lines = new List<string>();
            var header = new List<string> { "Frequency[MHz]" };
            // The header takes its names from the first row, so Entries[0] must exist. The
            // constructor and both loaders always supply at least one row.
            foreach (var loss in Entries[0].Losses)
            {
                header.Add(loss.PortIdentity + " In Loss[dB]");
                header.Add(loss.PortIdentity + " Out Loss[dB]");
            }

            lines.Add(string.Join(",", header));
            foreach (var entry in Entries)
            {
                var values = new List<double> { entry.Frequency };
                foreach (var loss in entry.Losses)
                {
                    values.Add(loss.InLoss);
                    values.Add(loss.OutLoss);
                }

                // Invariant culture keeps a '.' decimal point, so the values never clash with the
                // comma separator and LoadDataFromFile can parse them again.
                lines.Add(string.Join(",", values.Select(value => value.ToString(CultureInfo.InvariantCulture))));
            }

            File.WriteAllLines(fileName, lines);
        }

        public void TransferDataToInstrument()
        {
            // The table is selected before it is cleared, filled and transferred, so these calls
            // follow that order.
            PathLossControl.SelectedTable = tableIndex;
            PathLossControl.ClearTable();
            foreach (var entry in Entries)
            {
                // The losses are flattened as port 1 in, port 1 out, port 2 in, and so on. Four
                // ports give 8 values, in the order CreateItem reads them.
                PathLossControl.AddEntry(CreateItem(entry.Frequency, entry.Losses.SelectMany(loss => new[] { loss.InLoss, loss.OutLoss }).ToArray()));
            }

            PathLossControl.TransferTable();
        }

        public void RestoreDataFromInstrument()
        {
            PathLossControl.SelectedTable = tableIndex;
            var rows = new ObservableCollection<IPathLossTableEntry>();
            int count = PathLossControl.GetNumberOfEntries(tableIndex);
            for (int i = 0; i < count; i++)
            {
                rows.Add(CreateEntry(PathLossControl.GetEntry(i)));
            }

            // An empty instrument table still leaves one default row, so SaveDataToFile's
            // Entries[0] exists.
            if (rows.Count == 0)
            {
                rows.Add(CreateDefaultEntry());
            }

            ReplaceEntries(rows);
        }

        /// <summary>
        /// Makes the instrument's row from a frequency and the in/out losses in port order.
        /// </summary>
        protected virtual PathLossTableItem CreateItem(double frequency, double[] losses)
        {
            // Twelve ports need 24 values (in and out for each port); otherwise 8 are read.
            if (NumberOfPorts == 12)
            {
                return new PathLossTableItem(frequency, losses[0], losses[1], losses[2], losses[3], losses[4], losses[5], losses[6], losses[7],
                    losses[8], losses[9], losses[10], losses[11], losses[12], losses[13], losses[14], losses[15], losses[16], losses[17],
                    losses[18], losses[19], losses[20], losses[21], losses[22], losses[23]);
            }

            return new PathLossTableItem(frequency, losses[0], losses[1], losses[2], losses[3], losses[4], losses[5], losses[6], losses[7]);
        }

        protected virtual IPathLossTableEntry CreateEntry(PathLossTableItem item)
        {
            var losses = new List<PortLoss>
            {
                new PortLoss("Port 1", item.Port1InLoss, item.Port1OutLoss),
                new PortLoss("Port 2", item.Port2InLoss, item.Port2OutLoss),
                new PortLoss("Port 3", item.Port3InLoss, item.Port3OutLoss),
                new PortLoss("Port 4", item.Port4InLoss, item.Port4OutLoss),
            };
            // The port names and their order match CreateDefaultEntry, so restored rows save under
            // the same csv columns.
            if (NumberOfPorts == 12)
            {
                losses.Add(new PortLoss("Port 5", item.Port5InLoss, item.Port5OutLoss));
                losses.Add(new PortLoss("Port 6", item.Port6InLoss, item.Port6OutLoss));
                losses.Add(new PortLoss("Port 7", item.Port7InLoss, item.Port7OutLoss));
                losses.Add(new PortLoss("Port 8", item.Port8InLoss, item.Port8OutLoss));
                losses.Add(new PortLoss("Port 9", item.Port9InLoss, item.Port9OutLoss));
                losses.Add(new PortLoss("Port 10", item.Port10InLoss, item.Port10OutLoss));
                losses.Add(new PortLoss("Port 11", item.Port11InLoss, item.Port11OutLoss));
                losses.Add(new PortLoss("Port 12", item.Port12InLoss, item.Port12OutLoss));
            }

            return new PathLossTableEntry(item.Frequency, losses);
        }
    }
}
