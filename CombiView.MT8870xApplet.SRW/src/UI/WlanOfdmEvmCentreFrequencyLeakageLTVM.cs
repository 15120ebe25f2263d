/*
 * Builds a limits tree view model whose root level holds one node per wireless standard in the
 * limit configuration. The node whose standard equals InitialNodeStandard is preselected.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class WlanOfdmEvmCentreFrequencyLeakageLTVM : LimitsTreeViewModel
    {
        public WlanOfdmEvmCentreFrequencyLeakageLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
            InitializeTree(new LimitsTreeCreator(CreateLimitsTree));
        }

        /// <summary>
        /// Runs as the callback wrapped in the LimitsTreeCreator handed to InitializeTree. Nodes
        /// are added in the enumeration order of Limits, and only a node whose standard equals
        /// InitialNodeStandard is marked selected.
        /// </summary>
        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            // create limits for each standard:
            foreach (ConfigLimitsStd conf in Limits)
            {
                LimitViewModel limitsForStandard = new LimitViewModel(GetDisplayTextForStandard(conf.WirelessStandard), conf, null);
                limitsForStandard.IsSelected = conf.WirelessStandard == this.InitialNodeStandard;
                rootNodes.Add(limitsForStandard);
            }
        }
    }
}
