using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// A class that contains the tree structure for the Bandwidth selection.
    /// </summary>
    public class WlanSpectralProfileGraphicalLTVM : LimitsTreeViewModel
    {
        /// <summary>
        /// The class is created.
        /// </summary>
        public WlanSpectralProfileGraphicalLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
            InitializeTree(CreateLimitsTree);
        }

        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            // The tree has one root per wireless standard. A standard with only one limit becomes
            // a selectable leaf, and a standard with several limits becomes an expanded,
            // unselectable parent.
            var groupedConfigLimits = Limits.GroupBy(limit => limit.WirelessStandard);

            ILimitViewModel node;
            ObservableCollection<ILimitViewModel> childNodes;
            ILimitViewModel parent;
            foreach (var gl in groupedConfigLimits)
            {
                if (gl.Count() == 1)
                {
                    // WlanStandard with a single limit setting -- show list of powers
                    var limit = gl.First();
                    node = new LimitViewModel(GetDisplayTextForStandard(gl.Key), limit);
                    // At most the leaf matching the initial standard is preselected.
                    node.IsSelected = gl.Key == InitialNodeStandard;
                    rootNodes.Add(node);
                    continue;
                }

                // WlanStandard with multiple limits settings
                childNodes = new ObservableCollection<ILimitViewModel>();
                parent = new LimitViewModel(GetDisplayTextForStandard(gl.Key), new ReadOnlyObservableCollection<ILimitViewModel>(childNodes));
                parent.IsExpanded = true;  // These nodes are not selectable, so select child node as the default initial selection
                // 802.11p gets three levels, standard then bandwidth then power class; the other
                // standards get two.
                if (gl.Key == WirelessStandard.WLan_P)
                {
                    // ConfigLimitsStd80211p has Bandwidth and PowerClass properties
                    // so group accordingly
                    var groupedP = gl.GroupBy(limit => limit.Bandwidth);

                    foreach (var gp in groupedP)
                    {
                        // Create parent nodes for each Bandwidth (under 802.11p WlanStandard)
                        var childNodesP = new ObservableCollection<ILimitViewModel>();
                        var parentP = new LimitViewModel(GetDisplayTextForBandwidth(gp.Key), new ReadOnlyObservableCollection<ILimitViewModel>(childNodesP), parent);
                        parentP.IsExpanded = true;  // These nodes are not selectable, so select child node as the default initial selection

                        // Create child nodes for each PowerClass (under above Bandwidth node)
                        foreach (var limits in gp)
                        {
                            // The "as" cast yields null for any 802.11p limit of a different type,
                            // and the next line would then throw; every 802.11p limit must be this
                            // type.
                            var limitP = limits as ConfigLimitsStd80211pPowerClass;
                            node = new LimitViewModel(GetDisplayTextForPowerClass(limitP.PowerClass), limitP, parentP);
                            // All three keys must match, so only one power-class leaf can start
                            // selected.
                            node.IsSelected = (InitialNodeStandard == WirelessStandard.WLan_P) && (limitP.Bandwidth == InitialNodeBandwidth) && (limitP.PowerClass == InitialNodePowerClass);
                            childNodesP.Add(node);
                        }

                        // Add this Bandwidth node to the 802.11p node collection
                        childNodes.Add(parentP);
                    }
                }
                else if (gl.Key == WirelessStandard.WLan_B)
                {
                    foreach (var limits in gl)
                    {
                        // ConfigLimitsStd80211bMaskMode has MaskMode property
                        var limitB = limits as ConfigLimitsStd80211bMaskMode;
                        node = new LimitViewModel(GetDisplayTextForMaskMode(limitB.MaskMode), limitB, parent);
                        node.IsSelected = gl.Key == InitialNodeStandard && limitB.MaskMode == InitialNodeMaskMode;
                        childNodes.Add(node);
                    }
                }
                else
                {
                    foreach (var limits in gl)
                    {
                        node = new LimitViewModel(GetDisplayTextForBandwidth(limits.Bandwidth), limits, parent);
                        // Other standards are keyed only by bandwidth; two limits with the same
                        // bandwidth would both be preselected.
                        node.IsSelected = (gl.Key == InitialNodeStandard) && (limits.Bandwidth == InitialNodeBandwidth);
                        childNodes.Add(node);
                    }
                }
                rootNodes.Add(parent);
            }
        }
    }
}
