/*
 * Fixed GUID strings, held as constants named WcdmaBs, Lte and SmallCell, that identify nodes by
 * name.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Manager
{
    /// <summary>
    /// Node　Guid 一覧
    /// </summary>
    class NodeGuidTable
    {
        public const string WcdmaBs = "D931A15C-73B6-4E51-AAC4-56E1083D314B";
        public const string Lte = "37AC3A85-DCE0-4A1A-859B-0DE6FDB062D2";
        public const string SmallCell = "2D9E61B4-38A8-4AE0-B8C6-8D3DBDE2AD00";
    }
}
