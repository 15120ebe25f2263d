/*
 * Moves path-loss table entries between this table and the instrument through the path loss
 * control, using a 12-port or a 4-port layout chosen from the control's MaxNumberOfPorts.
 * TransferTable sends one entry. CreateDefaultEntry builds an all-zero entry in the matching
 * layout. GetEntryFromInstrument reads an entry back by index.
 */
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// A basic legacy path loss table.
    /// </summary>
    internal class BaseLegacyPathLossTable : BasePathLossTable
    {
        public BaseLegacyPathLossTable(int tableIndex, string name, PathLossControl pathLossControl) : base(tableIndex, name, pathLossControl) { }

        public override void TransferTable(PathLossTableEntry entry)
        {
            // Any port count other than PortNumber12 takes the 4-port branch, so entry.Losses must
            // hold at least 12 items here and at least 4 otherwise.
            if (pathLossControl.MaxNumberOfPorts == PathLossControl.eMaxPortNumber.PortNumber12)
            {
                // Arguments go frequency first, then each port's input loss followed by its output
                // loss, for ports 0 through 11.
                PathLossControl.TransferTable(entry.Frequency,
                    entry.Losses[0].InLoss, entry.Losses[0].OutLoss,
                    entry.Losses[1].InLoss, entry.Losses[1].OutLoss,
                    entry.Losses[2].InLoss, entry.Losses[2].OutLoss,
                    entry.Losses[3].InLoss, entry.Losses[3].OutLoss,
                    entry.Losses[4].InLoss, entry.Losses[4].OutLoss,
                    entry.Losses[5].InLoss, entry.Losses[5].OutLoss,
                    entry.Losses[6].InLoss, entry.Losses[6].OutLoss,
                    entry.Losses[7].InLoss, entry.Losses[7].OutLoss,
                    entry.Losses[8].InLoss, entry.Losses[8].OutLoss,
                    entry.Losses[9].InLoss, entry.Losses[9].OutLoss,
                    entry.Losses[10].InLoss, entry.Losses[10].OutLoss,
                    entry.Losses[11].InLoss, entry.Losses[11].OutLoss);
            }
            else
            {
                PathLossControl.TransferTable(entry.Frequency,
                    entry.Losses[0].InLoss, entry.Losses[0].OutLoss,
                    entry.Losses[1].InLoss, entry.Losses[1].OutLoss,
                    entry.Losses[2].InLoss, entry.Losses[2].OutLoss,
                    entry.Losses[3].InLoss, entry.Losses[3].OutLoss);
            }
        }

        public override IPathLossTableEntry CreateDefaultEntry()
        {
            if (pathLossControl.MaxNumberOfPorts == PathLossControl.eMaxPortNumber.PortNumber12)
            {
                // The 25 zeros are 1 frequency plus 12 ports times an in/out pair. The 4-port item
                // below has 1 + 4 × 2 = 9.
                return CreateEntry(new PathLossTableItem(0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d,
                    0d, 0d, 0d, 0d, 0d));
            }
            else
            {
                return CreateEntry(new PathLossTableItem(0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d));
            }
        }

        /// <summary>
        /// The index goes straight to the control, which does the reading.
        /// </summary>
        protected override PathLossTableItem GetEntryFromInstrument(int idx)
        {
            return pathLossControl.GetEntry(idx);
        }
    }
}
