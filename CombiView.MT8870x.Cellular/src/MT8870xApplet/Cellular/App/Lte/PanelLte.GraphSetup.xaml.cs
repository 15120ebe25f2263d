/*
 * Builds the LTE panel's result graphs and works out the axis ranges each one starts with.
 * _InitGraphs reads the applet version once. It creates each graph from a GraphInfo returned by
 * one of the _Get...GraphInfo helpers and adds it to SegSem, SegMa or SegObw. From VER_02_08_37B
 * on, it also adds PCC and SCC-1 graphs, and with ContiguousCC on, the main SEM and OBW graphs
 * span both carriers. The helpers read panel state (Frequency, Frequency_SCC1 and the selected
 * bandwidth names and value strings), so that state must be set before _InitGraphs runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte : BasePanel
    {
        /// <summary>
        /// Creates every graph and appends it to its segment. Within each segment, graphs are added
        /// in the order written here: main graph first, then the PCC and/or SCC-1 variants.
        /// </summary>
        private void _InitGraphs()
        {
            // The version is read once, and every later branch compares against this same value,
            // so all the version checks agree for the whole setup.
            int ver = this.checkAplVer();
            // Both conditions must hold for the contiguous two-carrier SEM range. An older
            // version, or ContiguousCC off, gives the single-carrier range centred on Frequency.
            if ((ver >= VER_02_08_37B) && (ContiguousCC == OnOffSelector.On))
            {
                this._GraphSem = new BaseCellularGraph(this._GetSemGraphInfo_ContCC(), "Spectrum Emission Mask", "Spectrum Emission Mask", "LTE_Graph_SE", true);
            }
            else
            {
                this._GraphSem = new BaseCellularGraph(this._GetSemGraphInfo(), "Spectrum Emission Mask", "Spectrum Emission Mask", "LTE_Graph_SE", true);
            }
            // The main SEM graph is added whichever range was chosen, so SegSem always starts with
            // it.
            this.SegSem.Add(this._GraphSem);
            // PCC and SCC-1 SEM graphs exist only from this version on. On older versions
            // _GraphSem_PCC and _GraphSem_SCC1 are not assigned here.
            if (ver >= VER_02_08_37B)
            {
                this._GraphSem_PCC = new BaseCellularGraph(this._GetSemGraphInfo_PCC(), "PCC Spectrum Emission Mask", "Spectrum Emission Mask (PCC)", "LTE_Graph_SE", true);
                this.SegSem.Add(this._GraphSem_PCC);
                this._GraphSem_SCC1 = new BaseCellularGraph(this._GetSemGraphInfo_SCC1(), "SCC-1 Spectrum Emission Mask", "Spectrum Emission Mask (SCC-1)", "LTE_Graph_SE", true);
                this.SegSem.Add(this._GraphSem_SCC1);
            }
            this._GraphEvm = new BaseCellularGraph(this._GetEvmGraphInfo(), "EVM", "EVM", "LTE_Graph_EVM", true);
            this.SegMa.Add(this._GraphEvm);
            if (ver >= VER_02_08_37B)
            {
                this._GraphEvm_SCC1 = new BaseCellularGraph(this._GetEvmGraphInfo_SCC1(), "SCC-1 EVM", "EVM (SCC-1)", "LTE_Graph_EVM", true);
                this.SegMa.Add(this._GraphEvm_SCC1);
            }
            var info = new GraphInfo() { StartY = -2, StopY = 2, StartX = -2, StopX = 2, LabelY = "Q", LabelX = "I" };
            // The finally block disposes info as soon as the scatter graph has been built, even if
            // the constructor or Add throws.
            try
            {
                info.LabelOrientationY = System.Windows.Controls.Orientation.Horizontal;
                info.LabelFormatY = "F4";
                info.LabelFormatX = "F4";
                // With the -2..2 range this gives (2 - -2) / 2 = 2, so ticks fall at -2, 0 and 2
                // on each axis.
                info.TickMarkStepY = (info.StopY - info.StartY) / 2;
                info.TickMarkStepX = (info.StopX - info.StartX) / 2;
                info.IsSquare = true;
                this._GraphIq = new GraphScatter(info, "IQ Constellation", "IQ Constellation", "LTE_Graph_IQ", true);
                this.SegMa.Add(this._GraphIq);
            }
            finally { if (info != null) info.Dispose(); }
            if (ver >= VER_02_08_37B)
            {
                // A separate GraphInfo is built for the SCC-1 constellation with the same
                // settings, and it is disposed in its own finally block.
                var info0 = new GraphInfo() { StartY = -2, StopY = 2, StartX = -2, StopX = 2, LabelY = "Q", LabelX = "I" };
                try
                {
                    info0.LabelOrientationY = System.Windows.Controls.Orientation.Horizontal;
                    info0.LabelFormatY = "F4";
                    info0.LabelFormatX = "F4";
                    info0.TickMarkStepY = (info0.StopY - info0.StartY) / 2;
                    info0.TickMarkStepX = (info0.StopX - info0.StartX) / 2;
                    info0.IsSquare = true;
                    this._GraphIq_SCC1 = new GraphScatter(info0, "SCC-1 IQ Constellation", "IQ Constellation (SCC-1)", "LTE_Graph_IQ", true);
                    this.SegMa.Add(this._GraphIq_SCC1);
                }
                finally { if (info0 != null) info0.Dispose(); }
            }
            // Phase error, magnitude error, in-band emissions and spectrum flatness each follow
            // the same pattern: the main graph is always added, and the SCC-1 variant is added
            // only from VER_02_08_37B on.
            this._GraphPhaseError = new BaseCellularGraph(this._GetPErrGraphInfo(), "Phase Error", "Phase Error", "LTE_Graph_PE", true);
            this.SegMa.Add(this._GraphPhaseError);
            if (ver >= VER_02_08_37B)
            {
                this._GraphPhaseError_SCC1 = new BaseCellularGraph(this._GetPErrGraphInfo_SCC1(), "SCC-1 Phase Error", "Phase Error (SCC-1)", "LTE_Graph_PE", true);
                this.SegMa.Add(this._GraphPhaseError_SCC1);
            }
            this._GraphMagnitudeError = new BaseCellularGraph(this._GetMErrGraphInfo(), "Magnitude Error", "Magnitude Error", "LTE_Graph_ME", true);
            this.SegMa.Add(this._GraphMagnitudeError);
            if (ver >= VER_02_08_37B)
            {
                this._GraphMagnitudeError_SCC1 = new BaseCellularGraph(this._GetMErrGraphInfo_SCC1(), "SCC-1 Magnitude Error", "Magnitude Error (SCC-1)", "LTE_Graph_ME", true);
                this.SegMa.Add(this._GraphMagnitudeError_SCC1);
            }
            this._GraphInBandEmissions = new BaseCellularGraph(this._GetIbEmmGraphInfo(), "In-Band Emissions", "In-Band Emissions", "LTE_Graph_IE", true);
            this.SegMa.Add(this._GraphInBandEmissions);
            if (ver >= VER_02_08_37B)
            {
                this._GraphInBandEmissions_SCC1 = new BaseCellularGraph(this._GetIbEmmGraphInfo_SCC1(), "SCC-1 In-Band Emissions", "In-Band Emissions (SCC-1)", "LTE_Graph_IE", true);
                this.SegMa.Add(this._GraphInBandEmissions_SCC1);
            }
            this._GraphSpectrumFlatness = new BaseCellularGraph(this._GetSpectrumFGraphInfo(), "Spectrum Flatness", "Spectrum Flatness", "LTE_Graph_SF", true);
            this.SegMa.Add(this._GraphSpectrumFlatness);
            if (ver >= VER_02_08_37B)
            {
                this._GraphSpectrumFlatness_SCC1 = new BaseCellularGraph(this._GetSpectrumFGraphInfo_SCC1(), "SCC-1 Spectrum Flatness", "Spectrum Flatness (SCC-1)", "LTE_Graph_SF", true);
                this.SegMa.Add(this._GraphSpectrumFlatness_SCC1);
            }
            // The same version and ContiguousCC test used for SEM picks the OBW range, so the two
            // graphs always agree on single or combined span.
            if ((ver >= VER_02_08_37B) && (ContiguousCC == OnOffSelector.On))
            {
                this._GraphObw = new BaseCellularGraph(this._GetObwGraphInfo_ContCC(), "OBW", "OBW", "LTE_Graph_OBW", true);
            }
            else
            {
                this._GraphObw = new BaseCellularGraph(this._GetObwGraphInfo(), "OBW", "OBW", "LTE_Graph_OBW", true);
            }
            this.SegObw.Add(this._GraphObw);
            // The OBW PCC and SCC-1 graphs mirror the SEM ones and are added to SegObw after the
            // main OBW graph.
            if (ver >= VER_02_08_37B)
            {
                this._GraphObw_PCC = new BaseCellularGraph(this._GetObwGraphInfo_PCC(), "PCC OBW", "OBW (PCC)", "LTE_Graph_OBW", true);
                this.SegObw.Add(this._GraphObw_PCC);
                this._GraphObw_SCC1 = new BaseCellularGraph(this._GetObwGraphInfo_SCC1(), "SCC-1 OBW", "OBW (SCC-1)", "LTE_Graph_OBW", true);
                this.SegObw.Add(this._GraphObw_SCC1);
            }
        }

        /// <summary>
        /// Looks up an x-axis end value by bandwidth name. The name is upper-cased first, so
        /// "10MHz" matches the "10MHZ" key. Any name not in the table uses the "1.4MHZ" entry
        /// instead.
        /// </summary>
        private double _FindStopX(Dictionary<string, double> list, string cbw)
        {
            // A null cbw throws here, because ToUpper is called before any lookup.
            cbw = cbw.ToUpper();
            // Example: "7MHz" becomes "7MHZ", which is not a key, so the EVM table returns its
            // 1.4MHZ value, 71.
            if (!list.ContainsKey(cbw))
            {
                cbw = "1.4MHZ";
            }
            // This indexer cannot miss as long as the passed table contains "1.4MHZ", which every
            // table in this class does.
            return list[cbw];
        }

        /// <summary>
        /// EVM,PE,ME
        /// </summary>
        private double _GetEvmStopX(string cbw)
        {
            // The table is rebuilt on each call. Example: "20MHz" upper-cases to "20MHZ" and gives
            // 1199, so the EVM x axis runs from 0 to 1199 with ticks every 119.9.
            Dictionary<string, double> dic = new Dictionary<string, double> {  
                { "1.4MHZ", 71 },
                { "3MHZ", 179 },
                { "5MHZ", 299 },
                { "10MHZ", 599 },
                { "15MHZ", 899 },
                { "20MHZ", 1199 }, 
            };
            return this._FindStopX(dic, cbw);
        }

        /// <summary>
        /// PE
        /// </summary>
        private double _GetPeStopX(string cbw)
        {
            return this._GetEvmStopX(cbw);
        }

        /// <summary>
        /// ME
        /// </summary>
        private double _GetMeStopX(string cbw)
        {
            return this._GetEvmStopX(cbw);
        }

        /// <summary>
        /// In-band emissions end value by bandwidth name. Example: "10MHz" gives 49, so the axis is
        /// 0..49 with ticks every 4.9.
        /// </summary>
        private double _GetIbeStopX(string cbw)
        {
            Dictionary<string, double> dic = new Dictionary<string, double> {  
                { "1.4MHZ", 5 },
                { "3MHZ", 14 },
                { "5MHZ", 24 },
                { "10MHZ", 49 },
                { "15MHZ", 74 },
                { "20MHZ", 99 }, 
            };
            return this._FindStopX(dic, cbw);
        }

        /// <summary>
        /// Spectrum flatness end value. Its table holds the same numbers as the EVM table, but it
        /// is kept as a separate dictionary.
        /// </summary>
        private double _GetSpectrumFStopX(string cbw)
        {
            Dictionary<string, double> dic = new Dictionary<string, double> {  
                { "1.4MHZ", 71 },
                { "3MHZ", 179 },
                { "5MHZ", 299 },
                { "10MHZ", 599 },
                { "15MHZ", 899 },
                { "20MHZ", 1199 }, 
            };
            return this._FindStopX(dic, cbw);
        }

        /// <summary>
        /// Single-carrier SEM span lookup using the shared upper-case fallback. The SEM graph info
        /// helpers in this class take their span from the parsed value string instead.
        /// </summary>
        private double _GetSemStopX(string cbw)
        {
            Dictionary<string, double> dic = new Dictionary<string, double> {  
                { "1.4MHZ", 7.4 },
                { "3MHZ", 15.1 },
                { "5MHZ", 25.17 },
                { "10MHZ", 40 },
                { "15MHZ", 55.01 },
                { "20MHZ", 70.03 }, 
            };
            return this._FindStopX(dic, cbw);
        }

        /// <summary>
        /// Returns the total SEM span for two contiguous carriers. The pair order does not matter,
        /// so ("3MHz", "10MHz") and ("10MHz", "3MHz") both give 48.57.
        /// </summary>
        private double _GetSemStopX_ContCC(string cbw, string cbw_scc1)
        {
            double XStop = 0d;
            // Comparisons here are exact and case-sensitive, unlike _FindStopX. So "10MHZ" matches
            // nothing, and a null name simply fails every test without throwing.
            if (cbw == "1.4MHz" && cbw_scc1 == "1.4MHz")
            {
                XStop = 17.27;
            }
            else if (cbw == "3MHz" && cbw_scc1 == "3MHz")
            {
                XStop = 28.01;
            }
            else if (cbw == "5MHz" && cbw_scc1 == "5MHz")
            {
                XStop = 39.41;
            }
            else if (cbw == "10MHz" && cbw_scc1 == "10MHz")
            {
                XStop = 69.71;
            }
            else if (cbw == "15MHz" && cbw_scc1 == "15MHz")
            {
                XStop = 100.02;
            }
            else if (cbw == "20MHz" && cbw_scc1 == "20MHz")
            {
                XStop = 129.41;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "3MHz") || (cbw == "3MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 22.88;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "5MHz") || (cbw == "5MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 28.89;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "10MHz") || (cbw == "10MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 43.43;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 58.88;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 73.43;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "5MHz") || (cbw == "5MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 34.01;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "10MHz") || (cbw == "10MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 48.57;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 64.01;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 78.56;
            }
            else if ((cbw == "5MHz" && cbw_scc1 == "10MHz") || (cbw == "10MHz" && cbw_scc1 == "5MHz"))
            {
                XStop = 54.86;
            }
            else if ((cbw == "5MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "5MHz"))
            {
                XStop = 69.42;
            }
            else if ((cbw == "5MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "5MHz"))
            {
                XStop = 84.86;
            }
            else if ((cbw == "10MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "10MHz"))
            {
                XStop = 84.26;
            }
            else if ((cbw == "10MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "10MHz"))
            {
                XStop = 99.71;
            }
            else if ((cbw == "15MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "15MHz"))
            {
                XStop = 114.56;
            }
            else
            {
                // Any pair not listed, including unexpected spellings, falls through to this fixed
                // span instead of throwing.
                XStop = 3.5279999999999996;
            }
            return XStop;
        }

        /// <summary>
        /// Single-carrier SEM axes. The span equals the parsed bandwidth value and is centred on
        /// Frequency. The y axis runs -120..30 dBm with ticks every 15.
        /// </summary>
        private GraphInfo _GetSemGraphInfo()
        {
            // Double.Parse throws if the value string is null or not a number. The result is used
            // as the total width in MHz, half on each side of Frequency.
            double bw = Double.Parse(_SelectedCbwValueString);
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = Frequency - (bw / 2), StopX = Frequency + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            // Example: a parsed value of 10 with Frequency 1950 gives x from 1945 to 1955, with
            // ticks every 1 MHz.
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// Combined SEM axes for two contiguous carriers. The code finds the outer edges of both
        /// carriers, takes their midpoint as the centre, and lays the tabled total span evenly
        /// around it.
        /// </summary>
        private GraphInfo _GetSemGraphInfo_ContCC()
        {
            // The span comes from the pair table, not from the two carrier widths added together,
            // so it can be wider than the carriers' joint extent.
            double bw = _GetSemStopX_ContCC(_SelectedCbwName, _SelectedCbw_SCC1Name);
            // _GetBandWidth turns each name into a carrier width, and these widths only set the
            // outer edges used to find the centre.
            double bw_pcc = _GetBandWidth(_SelectedCbwName);
            double bw_scc1 = _GetBandWidth(_SelectedCbw_SCC1Name);
            double start;
            double stop;
            // The lower carrier supplies the start edge and the higher one the stop edge. Equal
            // frequencies take the else branch.
            if (Frequency > Frequency_SCC1)
            {
                start = Frequency_SCC1 - (bw_scc1 / 2);
                stop = Frequency + (bw_pcc / 2);
            }
            else
            {
                // Example: Frequency 1900 and Frequency_SCC1 1910, both "10MHz" (width 9), give
                // start 1895.5 and stop 1914.5, so the centre is 1905.
                start = Frequency - (bw_pcc / 2);
                stop = Frequency_SCC1 + (bw_scc1 / 2);
            }

            // Continuing the example, the span 69.71 makes x run from 1905 - 34.855 = 1870.145 to
            // 1939.855.
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = ((stop + start) / 2) - (bw / 2), StopX = ((stop + start) / 2) + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// PCC SEM axes are computed exactly as in _GetSemGraphInfo, from the PCC value string and
        /// Frequency.
        /// </summary>
        private GraphInfo _GetSemGraphInfo_PCC()
        {
            double bw = Double.Parse(_SelectedCbwValueString);
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = Frequency - (bw / 2), StopX = Frequency + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// SCC-1 SEM axes are centred on Frequency_SCC1, and their span comes from the SCC-1 value
        /// string. They throw like the PCC version if that string is not numeric.
        /// </summary>
        private GraphInfo _GetSemGraphInfo_SCC1()
        {
            double bw = Double.Parse(_SelectedCbw_SCC1ValueString);
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = Frequency_SCC1 - (bw / 2), StopX = Frequency_SCC1 + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// EVM axes run 0..50 % on y. The x end comes from the PCC bandwidth name through the EVM
        /// table.
        /// </summary>
        private GraphInfo _GetEvmGraphInfo()
        {
            var info = new GraphInfo() { StartY = 0, StopY = 50, StartX = 0, StopX = _GetEvmStopX(_SelectedCbwName), LabelY = "[%]", LabelX = "[Demod. symbol]", LabelFormatY = "F2", LabelFormatX = "F3" };
            // Dividing by 2 gives a y tick every 25, so only 0, 25 and 50 are marked, while x gets
            // ten intervals.
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        private GraphInfo _GetEvmGraphInfo_SCC1()
        {
            var info = new GraphInfo() { StartY = 0, StopY = 50, StartX = 0, StopX = _GetEvmStopX(_SelectedCbw_SCC1Name), LabelY = "[%]", LabelX = "[Demod. symbol]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// The phase error y axis runs -50..50 deg with a tick every 50. The x end comes from the
        /// EVM table through _GetPeStopX.
        /// </summary>
        private GraphInfo _GetPErrGraphInfo()
        {
            var info = new GraphInfo() { StartY = -50, StopY = 50, StartX = 0, StopX = _GetPeStopX(_SelectedCbwName), LabelY = "[deg]", LabelX = "chip", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        private GraphInfo _GetPErrGraphInfo_SCC1()
        {
            var info = new GraphInfo() { StartY = -50, StopY = 50, StartX = 0, StopX = _GetPeStopX(_SelectedCbw_SCC1Name), LabelY = "[deg]", LabelX = "chip", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// The magnitude error axes match the phase error range, but no axis labels are assigned
        /// and the number formats differ.
        /// </summary>
        private GraphInfo _GetMErrGraphInfo()
        {
            // "F0" shows x labels as whole numbers, which suits the integer end values in the EVM
            // table.
            var info = new GraphInfo() { StartY = -50, StopY = 50, StartX = 0, StopX = _GetMeStopX(_SelectedCbwName), LabelFormatY = "F1", LabelFormatX = "F0" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        private GraphInfo _GetMErrGraphInfo_SCC1()
        {
            var info = new GraphInfo() { StartY = -50, StopY = 50, StartX = 0, StopX = _GetMeStopX(_SelectedCbw_SCC1Name), LabelFormatY = "F1", LabelFormatX = "F0" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// The in-band emissions y axis runs -90..10 dB with ticks at -90, -40 and 10. The x axis
        /// runs from 0 to the tabled end for the PCC bandwidth.
        /// </summary>
        private GraphInfo _GetIbEmmGraphInfo()
        {
            var info = new GraphInfo() { StartY = -90, StopY = 10, StartX = 0, StopX = _GetIbeStopX(_SelectedCbwName), LabelY = "[dB]", LabelX = "[RB]", LabelFormatY = "F2", LabelFormatX = "F1" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        private GraphInfo _GetIbEmmGraphInfo_SCC1()
        {
            var info = new GraphInfo() { StartY = -90, StopY = 10, StartX = 0, StopX = _GetIbeStopX(_SelectedCbw_SCC1Name), LabelY = "[dB]", LabelX = "[RB]", LabelFormatY = "F2", LabelFormatX = "F1" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 2;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// Single-carrier OBW span in MHz, centred on the carrier by the OBW graph info helpers.
        /// Example: "5MHz" gives 12.59.
        /// </summary>
        private double _GetObwStopX(string cbw)
        {
            Dictionary<string, double> dic = new Dictionary<string, double> {  
                { "1.4MHZ", 3.62 },
                { "3MHZ", 7.55 },
                { "5MHZ", 12.59 },
                { "10MHZ", 25.24 },
                { "15MHZ", 37.43 },
                { "20MHZ", 50.45 }, 
            };
            return this._FindStopX(dic, cbw);
        }

        /// <summary>
        /// Combined OBW span for two contiguous carriers, keyed on the unordered pair. Like the SEM
        /// version, it needs exact case and has the same fixed fallback.
        /// </summary>
        private double _GetObwStopX_ContCC(string cbw, string cbw_scc1)
        {
            double XStop = 0d;
            if (cbw == "1.4MHz" && cbw_scc1 == "1.4MHz")
            {
                XStop = 7.14;
            }
            else if (cbw == "3MHz" && cbw_scc1 == "3MHz")
            {
                XStop = 15.17;
            }
            else if (cbw == "5MHz" && cbw_scc1 == "5MHz")
            {
                XStop = 25.25;
            }
            else if (cbw == "10MHz" && cbw_scc1 == "10MHz")
            {
                XStop = 50.46;
            }
            else if (cbw == "15MHz" && cbw_scc1 == "15MHz")
            {
                XStop = 75.67;
            }
            else if (cbw == "20MHz" && cbw_scc1 == "20MHz")
            {
                XStop = 100.87;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "3MHz") || (cbw == "3MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 11.15;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "5MHz") || (cbw == "5MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 16.19;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "10MHz") || (cbw == "10MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 28.75;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 41.4;
            }
            else if ((cbw == "1.4MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "1.4MHz"))
            {
                XStop = 53.96;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "5MHz") || (cbw == "5MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 20.21;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "10MHz") || (cbw == "10MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 32.77;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 45.42;
            }
            else if ((cbw == "3MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "3MHz"))
            {
                XStop = 57.98;
            }
            else if ((cbw == "5MHz" && cbw_scc1 == "10MHz") || (cbw == "10MHz" && cbw_scc1 == "5MHz"))
            {
                XStop = 37.81;
            }
            else if ((cbw == "5MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "5MHz"))
            {
                XStop = 50.46;
            }
            else if ((cbw == "5MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "5MHz"))
            {
                XStop = 63.02;
            }
            else if ((cbw == "10MHz" && cbw_scc1 == "15MHz") || (cbw == "15MHz" && cbw_scc1 == "10MHz"))
            {
                XStop = 63.02;
            }
            else if ((cbw == "10MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "10MHz"))
            {
                XStop = 75.67;
            }
            else if ((cbw == "15MHz" && cbw_scc1 == "20MHz") || (cbw == "20MHz" && cbw_scc1 == "15MHz"))
            {
                XStop = 88.23;
            }
            else
            {
                // Unlisted or wrongly cased pairs get this fixed span, so the graph is still
                // built.
                XStop = 3.5279999999999996;
            }
            return XStop;
        }

        /// <summary>
        /// Maps a bandwidth name to the carrier width used for contiguous edge calculations.
        /// Example: "20MHz" gives 18.
        /// </summary>
        private double _GetBandWidth(string cbw)
        {
            double XStop = 0d;
            if (cbw == "1.4MHz")
            {
                XStop = 1.08;
            }
            else if (cbw == "3MHz")
            {
                XStop = 2.7;
            }
            else if (cbw == "5MHz")
            {
                XStop = 4.5;
            }
            else if (cbw == "10MHz")
            {
                XStop = 9;
            }
            else if (cbw == "15MHz")
            {
                XStop = 13.5;
            }
            else if (cbw == "20MHz")
            {
                XStop = 18;
            }
            else
            {
                // An unknown or wrongly cased name gets the same width as "1.4MHz".
                XStop = 1.08;
            }
            return XStop;
        }

        /// <summary>
        /// Single-carrier OBW axes. Example: "5MHz" at Frequency 2140 gives x from 2133.705 to
        /// 2146.295, and y from -120 to 30 with ticks every 15.
        /// </summary>
        private GraphInfo _GetObwGraphInfo()
        {
            double bw = this._GetObwStopX(_SelectedCbwName);
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = Frequency - (bw / 2), StopX = Frequency + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// Combined OBW axes use the same edge and midpoint method as the contiguous SEM helper,
        /// but take the span from the OBW pair table.
        /// </summary>
        private GraphInfo _GetObwGraphInfo_ContCC()
        {
            double bw = this._GetObwStopX_ContCC(_SelectedCbwName, _SelectedCbw_SCC1Name);
            double bw_pcc = _GetBandWidth(_SelectedCbwName);
            double bw_scc1 = _GetBandWidth(_SelectedCbw_SCC1Name);
            double start;
            double stop;
            // Whichever carrier is lower in frequency gives the start edge, so the result does not
            // depend on which of the two is the PCC.
            if (Frequency > Frequency_SCC1)
            {
                start = Frequency_SCC1 - (bw_scc1 / 2);
                stop = Frequency + (bw_pcc / 2);
            }
            else
            {
                start = Frequency - (bw_pcc / 2);
                stop = Frequency_SCC1 + (bw_scc1 / 2);
            }

            // Example: the centre 1905 from two "10MHz" carriers at 1900 and 1910, with span
            // 50.46, gives x from 1879.77 to 1930.23.
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = ((stop + start) / 2) - (bw / 2), StopX = ((stop + start) / 2) + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// PCC OBW axes are the same as in _GetObwGraphInfo: a PCC-name span centred on Frequency.
        /// </summary>
        private GraphInfo _GetObwGraphInfo_PCC()
        {
            double bw = this._GetObwStopX(_SelectedCbwName);
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = Frequency - (bw / 2), StopX = Frequency + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// SCC-1 OBW axes use the SCC-1 bandwidth name for the span and centre it on
        /// Frequency_SCC1.
        /// </summary>
        private GraphInfo _GetObwGraphInfo_SCC1()
        {
            double bw = this._GetObwStopX(_SelectedCbw_SCC1Name);
            var info = new GraphInfo() { StartY = -120, StopY = 30, StartX = Frequency_SCC1 - (bw / 2), StopX = Frequency_SCC1 + (bw / 2), LabelY = "[dBm]", LabelX = "Frequency[MHz]", LabelFormatY = "F2", LabelFormatX = "F3" };
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }

        /// <summary>
        /// Spectrum flatness axes run -10..10 dB on y. The x axis runs from 0 to the end value for
        /// the PCC bandwidth name.
        /// </summary>
        private GraphInfo _GetSpectrumFGraphInfo()
        {
            var info = new GraphInfo() { StartY = -10, StopY = 10, StartX = 0, StopX = _GetSpectrumFStopX(_SelectedCbwName), LabelY = "[dB]", LabelX = "Sub Carrier", LabelFormatY = "F2", LabelFormatX = "F1" };
            // Ten intervals over 20 dB give a y tick every 2 dB. Example: "10MHz" gives an x end
            // of 599 and x ticks every 59.9.
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;
            return info;
        }
    }
}
