/*
 * Gives the legacy table one in/out loss for each pair of ports: two pairs on a 4-port instrument,
 * six on a 12-port one. The constructor's default row, the instrument rows built for
 * TransferDataToInstrument and the rows read back by RestoreDataFromInstrument all use this pair
 * layout. The flat loss array and the entry list both run in pair order.
 */
using System.Collections.Generic;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using PathLossTableItem = Rendalor.SELNOVAN.Mt8870x.Functions.PathLossTableItem;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// A path loss table in the instrument's legacy format, where each loss applies to a pair of
    /// ports (Port 1/Port 2, Port 3/Port 4, ...).
    /// </summary>
    public class SrwLegacyPathLossTable : SrwPathLossTable
    {
        public SrwLegacyPathLossTable(int tableIndex, string name, PathLossControl pathLossControl)
            : base(tableIndex, name, pathLossControl)
        {
        }

        public override IPathLossTableEntry CreateDefaultEntry()
        {
            // NumberOfPorts / 2 gives the number of pairs, so 4 ports give the rows "Port 1/Port
            // 2" and "Port 3/Port 4", each at 0 dB and frequency 0.
            return new PathLossTableEntry(0d, Enumerable.Range(0, NumberOfPorts / 2).Select(pair => new PortLoss(PairName(pair), 0d, 0d)));
        }

        protected override PathLossTableItem CreateItem(double frequency, double[] losses)
        {
            // The array holds an in and an out value for each pair, taken from this class's
            // entries: six pairs give 12 values, two pairs give 4.
            if (NumberOfPorts == 12)
            {
                return new PathLossTableItem(frequency, losses[0], losses[1], losses[2], losses[3], losses[4], losses[5],
                    losses[6], losses[7], losses[8], losses[9], losses[10], losses[11]);
            }

            return new PathLossTableItem(frequency, losses[0], losses[1], losses[2], losses[3]);
        }

        protected override IPathLossTableEntry CreateEntry(PathLossTableItem item)
        {
            var losses = new List<PortLoss>
            {
                new PortLoss(PairName(0), item.Port1Port2InLoss, item.Port1Port2OutLoss),
                new PortLoss(PairName(1), item.Port3Port4InLoss, item.Port3Port4OutLoss),
            };
            if (NumberOfPorts == 12)
            {
                losses.Add(new PortLoss(PairName(2), item.Port5Port6InLoss, item.Port5Port6OutLoss));
                losses.Add(new PortLoss(PairName(3), item.Port7Port8InLoss, item.Port7Port8OutLoss));
                losses.Add(new PortLoss(PairName(4), item.Port9Port10InLoss, item.Port9Port10OutLoss));
                losses.Add(new PortLoss(PairName(5), item.Port11Port12InLoss, item.Port11Port12OutLoss));
            }

            return new PathLossTableEntry(item.Frequency, losses);
        }

        private static string PairName(int pair)
        {
            // Pair index p covers ports 2p+1 and 2p+2, so pair 2 is named "Port 5/Port 6".
            return string.Format("Port {0}/Port {1}", 2 * pair + 1, 2 * pair + 2);
        }
    }
}
