/*
 * Holds part of the LTE panel's state: carrier-suffix text constants, per-carrier settings such as
 * channels, input levels, frequencies, cell IDs, bands and resource-block ranges, the selections
 * shared across analyses, and one graph field per measurement type, with most settings and graphs
 * declared twice, once plain and once with an _SCC1 suffix.
 */
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using Microsoft.Win32;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte : BasePanel
    {
        #region Component Variables and Channel IDs

        private const string TOTAL_PARAM = "";
        /// <summary>
        /// Both non-empty suffixes begin with a comma and a space, so appending one after another
        /// text gives a comma-separated tail naming the carrier.
        /// </summary>
        private const string PCC_PARAM = ", PCC";
        private const string SCC1_PARAM = ", SCC1";

        /// <summary>
        /// Each _SCC1 field is a separate copy of the setting in the plain field of the same name,
        /// so writing one leaves the other unchanged.
        /// </summary>
        private int _UpLinkChannel;
        private int _UpLinkChannel_SCC1;
        private int _DownlinkChannel;
        private double _InputLevel;
        private double _InputLevel_SCC1;
        private double _Frequency;
        private double _Frequency_SCC1;
        private int _UlRmcNumberOfRB;
        private int _UlRmcNumberOfRB_SCC1;
        private int _UlRmcStartingRB;
        private int _UlRmcStartingRB_SCC1;
        private int _NrbCqi;
        private OnOffSelector _LongSpanSearch;
        private OnOffSelector _GroupHopping;
        private int _UplinkDownlinkConfiguration_old;
        private double _TriggerDelay;
        private int _CellID;
        private int _CellID_SCC1;
        private int _DeltaSS;
        private int _OperationBand;
        private int _OperationBand_SCC1;

        public SegmentSem SegSem;
        public SegmentSemTemplate SegSemTemp;

        /* Here we've decided to use the BaseCellularGraph for most of the measurement types */
        private BaseCellularGraph _GraphSem;
        private BaseCellularGraph _GraphEvm;
        /// <summary>
        /// Only the IQ graphs use GraphScatter; every other measurement graph in this class is a
        /// BaseCellularGraph.
        /// </summary>
        private GraphScatter _GraphIq;
        private BaseCellularGraph _GraphPhaseError;
        private BaseCellularGraph _GraphMagnitudeError;
        private BaseCellularGraph _GraphInBandEmissions;
        private BaseCellularGraph _GraphObw;
        private BaseCellularGraph _GraphSpectrumFlatness;
        private BaseCellularGraph _GraphSem_SCC1;
        private BaseCellularGraph _GraphEvm_SCC1;
        private GraphScatter _GraphIq_SCC1;
        private BaseCellularGraph _GraphPhaseError_SCC1;
        private BaseCellularGraph _GraphMagnitudeError_SCC1;
        private BaseCellularGraph _GraphInBandEmissions_SCC1;
        private BaseCellularGraph _GraphObw_SCC1;
        private BaseCellularGraph _GraphSpectrumFlatness_SCC1;
        /// <summary>
        /// Of the eight measurement types, only OBW and SEM get a third graph field for PCC, beside
        /// their plain and SCC1 fields.
        /// </summary>
        private BaseCellularGraph _GraphObw_PCC;
        private BaseCellularGraph _GraphSem_PCC;
        private OnOffSelector ContiguousCC;
        /// <summary>
        /// Public and writable, so any code holding the panel can change it; it starts false.
        /// </summary>
        public bool RESTRICT = false;

        private int _ScfdmaSymbolPosition;

        /* The variables created below are for use across different analyses and related methods on this class. */
        private string _SelectedCbwName;
        /// <summary>
        /// Each bandwidth selection is kept as two separate strings, a name and a value string, for
        /// the plain set and for SCC1 alike.
        /// </summary>
        private string _SelectedCbw_SCC1Name;
        private string _SelectedCbwValueString;
        private string _SelectedCbw_SCC1ValueString;
        private string _SelectedMaGraphType;
        private string _SelectedMaUnit;
        private string _SelectedChCoding;
        private string _SelectedMeasCarrier;
        #endregion
    }
}
