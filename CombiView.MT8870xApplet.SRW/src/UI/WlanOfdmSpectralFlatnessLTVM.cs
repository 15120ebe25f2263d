/*
 * Builds a limits tree with one root node per wireless standard found in the limits. A standard
 * with a single limit becomes a leaf bound to that limit. A standard with several limits becomes
 * an expanded parent with one child per limit, each labelled by its bandwidth. Initial selection
 * comes from InitialNodeStandard and InitialNodeBandwidth.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class WlanOfdmSpectralFlatnessLTVM : LimitsTreeViewModel
    {
        /// <summary>
        /// Creates an instance of WlanOfdmSpectralFlatnessLTVM.
        /// </summary>
        ///<param name="limits">Pass ConfigLimitsAllWlanOfdm</param>
        public WlanOfdmSpectralFlatnessLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
            InitializeTree(CreateLimitsTree);
        }

        //For standard tree levels, most of the things are common. No need to override base method.
        #region Overrides of LimitsTreeViewModel
        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            // GroupBy yields the groups in the order each standard first appears, so the root
            // nodes follow the order of Limits.
            var filteredList = Limits.GroupBy(x => x.WirelessStandard);

            foreach (var wirelessStandard in filteredList)
            {
                // Count() walks the group. A standard with one limit gets a selectable leaf, while
                // one with two limits of different bandwidths gets a parent with two children.
                if (wirelessStandard.Count() == 1)
                {
                    var standard = new LimitViewModel(GetDisplayTextForStandard(wirelessStandard.Key),
                        wirelessStandard.First()) { IsSelected = (wirelessStandard.Key == InitialNodeStandard) };
                    rootNodes.Add(standard);
                }
                else
                {
                    var bandwidthCollection = new ObservableCollection<ILimitViewModel>();
                    var standard = new LimitViewModel(GetDisplayTextForStandard(wirelessStandard.Key), new ReadOnlyObservableCollection<ILimitViewModel>(bandwidthCollection)) { IsExpanded = true };

                    // Each limit in a multi-limit group is cast to ConfigLimitsStd, and an element
                    // of another type throws InvalidCastException.
                    foreach (ConfigLimitsStd limit in wirelessStandard)
                    {
                        var bandwidth = new LimitViewModel(GetDisplayTextForBandwidth(limit.Bandwidth), limit, standard);
                        // Bandwidth alone is not enough to select a child: the standard must also
                        // match, so equal bandwidths under other standards stay unselected.
                        bandwidth.IsSelected = (wirelessStandard.Key == InitialNodeStandard && limit.Bandwidth == InitialNodeBandwidth);
                        bandwidthCollection.Add(bandwidth);
                    }

                    rootNodes.Add(standard);
                }
            }
        }
        #endregion
    }
}
