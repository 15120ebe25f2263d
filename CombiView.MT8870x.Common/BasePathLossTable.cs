using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// One of the instrument's path-loss tables. Rows go to and come from the instrument through the
    /// PathLossControl in the format of the port pairs (1/2, 3/4 ...); BaseLegacyPathLossTable
    /// overrides the three row methods for the per-port format. Files are CSV: a header line, then
    /// one line per row, "frequency[MHz],in loss,out loss,..." for each port in table order.
    /// </summary>
    public class BasePathLossTable : PathLossTable
    {
        private const int MaxEntries = 1000;

        protected int tableIndex;
        protected PathLossControl pathLossControl;

        public BasePathLossTable(int tableIndex, string name, PathLossControl pathLossControl)
            : base(name, MaxEntries)
        {
            this.tableIndex = tableIndex;
            this.pathLossControl = pathLossControl;
            AddEntry(CreateDefaultEntry());
        }

        protected PathLossControl PathLossControl { get { return pathLossControl; } }

        public override IPathLossTableEntry CreateDefaultEntry()
        {
            if (pathLossControl.MaxNumberOfPorts == PathLossControl.eMaxPortNumber.PortNumber12)
            {
                return CreateEntry(new PathLossTableItem(0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d));
            }
            return CreateEntry(new PathLossTableItem(0d, 0d, 0d, 0d, 0d));
        }

        /// <summary>
        /// Sends one row; Losses holds 6 port pairs in 12-port mode and 2 otherwise.
        /// </summary>
        public virtual void TransferTable(PathLossTableEntry entry)
        {
            if (pathLossControl.MaxNumberOfPorts == PathLossControl.eMaxPortNumber.PortNumber12)
            {
                pathLossControl.TransferTable(entry.Frequency,
                    entry.Losses[0].InLoss, entry.Losses[0].OutLoss,
                    entry.Losses[1].InLoss, entry.Losses[1].OutLoss,
                    entry.Losses[2].InLoss, entry.Losses[2].OutLoss,
                    entry.Losses[3].InLoss, entry.Losses[3].OutLoss,
                    entry.Losses[4].InLoss, entry.Losses[4].OutLoss,
                    entry.Losses[5].InLoss, entry.Losses[5].OutLoss);
            }
            else
            {
                pathLossControl.TransferTable(entry.Frequency,
                    entry.Losses[0].InLoss, entry.Losses[0].OutLoss,
                    entry.Losses[1].InLoss, entry.Losses[1].OutLoss);
            }
        }

        protected virtual PathLossTableItem GetEntryFromInstrument(int idx)
        {
            return pathLossControl.GetLegacyEntry(idx);
        }

        /// <summary>
        /// A row with the losses the item holds: port pairs for a legacy item, else ports 1-4 or 1-12
        /// as the instrument has.
        /// </summary>
        protected PathLossTableEntry CreateEntry(PathLossTableItem item)
        {
            var losses = new List<PortLoss>();
            bool ports12 = pathLossControl.MaxNumberOfPorts == PathLossControl.eMaxPortNumber.PortNumber12;
            if (item.IsLegacy)
            {
                losses.Add(new PortLoss("Port 1/Port 2", item.Port1Port2InLoss, item.Port1Port2OutLoss));
                losses.Add(new PortLoss("Port 3/Port 4", item.Port3Port4InLoss, item.Port3Port4OutLoss));
                if (ports12)
                {
                    losses.Add(new PortLoss("Port 5/Port 6", item.Port5Port6InLoss, item.Port5Port6OutLoss));
                    losses.Add(new PortLoss("Port 7/Port 8", item.Port7Port8InLoss, item.Port7Port8OutLoss));
                    losses.Add(new PortLoss("Port 9/Port 10", item.Port9Port10InLoss, item.Port9Port10OutLoss));
                    losses.Add(new PortLoss("Port 11/Port 12", item.Port11Port12InLoss, item.Port11Port12OutLoss));
                }
            }
            else
            {
                losses.Add(new PortLoss("Port 1", item.Port1InLoss, item.Port1OutLoss));
                losses.Add(new PortLoss("Port 2", item.Port2InLoss, item.Port2OutLoss));
                losses.Add(new PortLoss("Port 3", item.Port3InLoss, item.Port3OutLoss));
                losses.Add(new PortLoss("Port 4", item.Port4InLoss, item.Port4OutLoss));
                if (ports12)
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
            }
            return new PathLossTableEntry(item.Frequency, losses);
        }

        /// <summary>
        /// Rows are shaped as this table's default row; values beyond its ports are ignored, and a
        /// loss the row does not hold is left unset. A loss that is no number refuses the file.
        /// </summary>
        public void LoadDataFromFile(string filename)
        {
            var rows = new ObservableCollection<IPathLossTableEntry>();
            foreach (var line in File.ReadAllLines(filename))
            {
                var fields = line.Split(',');
                double frequency;
                if (!double.TryParse(fields[0], NumberStyles.Float, CultureInfo.InvariantCulture, out frequency))
                {
                    continue;
                }
                var entry = CreateDefaultEntry();
                entry.Frequency = frequency;
                for (int i = 0; i < entry.Losses.Count; i++)
                {
                    entry.Losses[i].InLoss = ReadLoss(fields, 2 * i + 1, line);
                    entry.Losses[i].OutLoss = ReadLoss(fields, 2 * i + 2, line);
                }
                rows.Add(entry);
            }
            ReplaceEntries(rows);
        }

        private static double ReadLoss(string[] fields, int index, string line)
        {
            double loss = double.NaN;
            if (index < fields.Length && !double.TryParse(fields[index], NumberStyles.Float, CultureInfo.InvariantCulture, out loss))
            {
                throw new IOException(string.Format("Unknown path loss row: {0}", line));
            }
            return loss;
        }

        public void SaveDataToFile(string filename)
        {
            var lines = new List<string>();
            var header = new List<string> { "Frequency[MHz]" };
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
                lines.Add(string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture))));
            }
            File.WriteAllLines(filename, lines);
        }

        /// <summary>
        /// Replaces the rows of the table selected on the instrument with the rows held here.
        /// </summary>
        public void TransferDataToInstrument()
        {
            pathLossControl.ClearAllTable();
            foreach (PathLossTableEntry entry in Entries)
            {
                TransferTable(entry);
            }
        }

        /// <summary>
        /// Reads the rows back from the instrument; a table the instrument holds empty keeps one
        /// default row.
        /// </summary>
        public void RestoreDataFromInstrument()
        {
            var rows = new ObservableCollection<IPathLossTableEntry>();
            int count = pathLossControl.GetNumberOfEntries(tableIndex);
            for (int i = 0; i < count; i++)
            {
                rows.Add(CreateEntry(GetEntryFromInstrument(i)));
            }
            if (rows.Count == 0)
            {
                rows.Add(CreateDefaultEntry());
            }
            ReplaceEntries(rows);
        }
    }
}
