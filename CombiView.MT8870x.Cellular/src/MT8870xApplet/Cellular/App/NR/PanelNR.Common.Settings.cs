/*
 * Defines two segments for a PanelNR. SegmentUlRmc holds waveform and modulation selectors and the
 * RB count and start. When the waveform changes, its handler rebuilds the modulation list from the
 * panel's RESTRICT flag and the waveform, reselects the old modulation, and recomputes the RB
 * count from the cell's bandwidth and subcarrier spacing. The panel flags isHopping,
 * isBandwidthChanged and isNoOfRBChanged are shared state set around these nested updates so that
 * later handlers and setters can tell why a change happened. SegmentTxMeasurement holds a
 * measurement offset and pre-phase correction, hiding or skipping them below set version
 * thresholds.
 */
using System;


using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentUlRmc : BaseSegment
    {
        /// <summary>
        /// The owning panel supplies the version checks, flags and other segments, and is written
        /// back to. It must be set before any handler or setter runs.
        /// </summary>
        PanelNR _P;

        public SegmentUlRmc(PanelNR p)
            : base("UL RMC")
        {
            _P = p;
        }
        /// <summary>
        /// The same handler is subscribed to the segment and both selector controls. The casts
        /// through object throw InvalidCastException unless both controls are Ar2ComboBox instances
        /// at run time, so both must be assigned before this call.
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);

            ((Ar2ComboBox)(object)this.RMCWaveform).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);

            ((Ar2ComboBox)(object)this.UlRmcModulation).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
        }
        private void PanelVisaNR_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!AppletViewer.IsApplet)
            {
                return;
            }

            // A Modulation event with isHopping clear only reaches the reset of isHopping below;
            // all real work is for Waveform.
            if (e.PropertyName == "Waveform" || e.PropertyName == "Modulation")
            {
                // isHopping is set during the rebuild, so any Waveform or Modulation event raised
                // while the list is cleared, refilled and reselected returns here at once instead
                // of starting another rebuild.
                if (_P.isHopping)
                {
                    return;
                }
                if (e.PropertyName == "Waveform")
                {
                    _P.isHopping = true;

                    // Saved before Clear so the user's modulation can be reselected once the list
                    // is refilled.
                    string oldmodulation = _P.SegUlRmc.UlRmcModulation.SelectedName();

                    _P.SegUlRmc.UlRmcModulation.Clear();
                    // Examples: RESTRICT false with CP-style waveform gives QPSK, 16QAM, 64QAM;
                    // RESTRICT false with DFTOFDM adds PI2BPSK in front; RESTRICT true adds 256QAM
                    // to either list. The same table is in LoadInstrumentInfo, so both places must
                    // change together.
                    string[] addmodulation1 = { "QPSK", "16QAM", "64QAM" };
                    if (_P.RESTRICT)
                    {
                        addmodulation1 = new string[] { "QPSK", "16QAM", "64QAM", "256QAM" };
                        if (RMCWaveform.SelectedName() == "DFTOFDM")
                        {
                            addmodulation1 = new string[] { "PI2BPSK", "QPSK", "16QAM", "64QAM", "256QAM" };
                        }
                    }
                    else if (RMCWaveform.SelectedName() == "DFTOFDM")
                    {
                        addmodulation1 = new string[] { "PI2BPSK", "QPSK", "16QAM", "64QAM" };
                    }
                    _P.SegUlRmc.UlRmcModulation.Fill(addmodulation1);
                    UlRmcModulation.SelectItemByValue(oldmodulation);

                    // While this flag is set, a change to NoOfRB caused by the RB update below
                    // resets StartingRB without setting isNoOfRBChanged.
                    _P.isBandwidthChanged = true;
                    string bandwidth = _P.SegCell.UlChannelBandwidth.SelectedName().ToString();
                    // With no bandwidth selected, the method returns here and both
                    // isBandwidthChanged and isHopping are cleared first.
                    if (bandwidth == "")
                    {
                        _P.isBandwidthChanged = false;
                        _P.isHopping = false;
                        return;
                    }
                    string scs = _P.SegCell.UlSubcarrierSpacing.SelectedName().ToString();

                    // At or above VER_02_10_10A, DFTOFDM uses _GetReadLenDFT; every other case,
                    // including all older versions, uses _GetReadLen. Both get upper-cased
                    // bandwidth and spacing names.
                    if (_P.checkAplVer() >= _P.VER_02_10_10A)
                    {
                        if (_P.SegUlRmc.RMCWaveform.SelectedName() == "DFTOFDM")
                        {
                            _P.SetSegUlRmcNumberOfRB(_P.SegCell._GetReadLenDFT(bandwidth.ToUpper(), scs.ToUpper()));
                        }
                        else
                        {
                            _P.SetSegUlRmcNumberOfRB(_P.SegCell._GetReadLen(bandwidth.ToUpper(), scs.ToUpper()));
                        }
                    }
                    else
                    {
                        _P.SetSegUlRmcNumberOfRB(_P.SegCell._GetReadLen(bandwidth.ToUpper(), scs.ToUpper()));
                    }

                    _P.isBandwidthChanged = false;
                }
                // Reached after a finished waveform rebuild and for Modulation events, so the
                // guard is cleared on every path except the early bandwidth return, which clears
                // it itself.
                _P.isHopping = false;
            }
        }

        public SpecificAnalysisControl RMCWaveform { get; set; }

        public bool RMCWaveformState = true; // used only for color coding
        public bool NoOfRBState = true; // used only for color coding
        public bool StartingRBState = true; // used only for color coding
        public bool ModulationState = true; // used only for color coding

        private int _NoOfRB;
        [ReNaming(DisplayedText = "Number of RB")]
        public int NoOfRB
        {
            get
            {
                return _NoOfRB;
            }
            set
            {
                if (_NoOfRB != value)
                {
                    _NoOfRB = value;
                    OnPropertyChanged(() => NoOfRB);
                    // With FlgRendo set, any change to the RB count resets StartingRB to 0. The
                    // branches differ only in isNoOfRBChanged: it is true during that reset only
                    // when the count change did not come from the bandwidth path above.
                    if (_P.FlgRendo)
                    {
                        if (_P.isBandwidthChanged)
                        {
                            _P.SegUlRmc.StartingRB = 0;
                        }
                        else
                        {
                            _P.isNoOfRBChanged = true;
                            _P.SegUlRmc.StartingRB = 0;
                            _P.isNoOfRBChanged = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Written directly or reset to 0 by the NoOfRB setter; nothing here checks it against the
        /// RB count.
        /// </summary>
        private int _StartingRB;
        [ReNaming(DisplayedText = "Starting RB")]
        public int StartingRB
        {
            get
            {
                return _StartingRB;
            }
            set
            {
                if (_StartingRB != value)
                {
                    _StartingRB = value;
                    OnPropertyChanged(() => StartingRB);
                }
            }
        }

        public SpecificAnalysisControl UlRmcModulation { get; set; }

        /// <summary>
        /// Passes each field with its matching flag; UlRmcModulation uses ModulationState.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => RMCWaveform, RMCWaveformState);
            this.SetPropertyStateColor(() => NoOfRB, NoOfRBState);
            this.SetPropertyStateColor(() => StartingRB, StartingRBState);
            this.SetPropertyStateColor(() => UlRmcModulation, ModulationState);
        }
        public override void InitPropertyState()
        {
            RMCWaveformState = true;
            NoOfRBState = true;
            StartingRBState = true;
            ModulationState = true;
        }
        public void LoadSettings()
        {

        }
        /// <summary>
        /// The waveform is selected first because the modulation list built below depends on it,
        /// and the modulation is selected last so it can be found in the rebuilt list.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            RMCWaveform.SelectItemByValue(VisaNR.GetWaveform());
            NoOfRB = VisaNR.GetNoOfRB().ToInt();
            StartingRB = VisaNR.GetStartingRB().ToInt();

            // Below VER_02_10_10A the list is not rebuilt, and the instrument's modulation is
            // selected from whatever the list already holds.
            if (_P.checkAplVer() >= _P.VER_02_10_10A)
            {
                _P.SegUlRmc.UlRmcModulation.Clear();
                string[] addmodulation1 = { "QPSK", "16QAM", "64QAM" };
                if (_P.RESTRICT)
                {
                    addmodulation1 = new string[] { "QPSK", "16QAM", "64QAM", "256QAM" };
                    if (RMCWaveform.SelectedName() == "DFTOFDM")
                    {
                        addmodulation1 = new string[] { "PI2BPSK", "QPSK", "16QAM", "64QAM", "256QAM" };
                    }
                }
                else if (RMCWaveform.SelectedName() == "DFTOFDM")
                {
                    addmodulation1 = new string[] { "PI2BPSK", "QPSK", "16QAM", "64QAM" };
                }
                _P.SegUlRmc.UlRmcModulation.Fill(addmodulation1);
            }
            UlRmcModulation.SelectItemByValue(VisaNR.GetModulation());
        }
    }

    public class SegmentTxMeasurement : BaseSegment
    {
        PanelNR _P;

        public SegmentTxMeasurement(PanelNR p)
            : base("Tx Measurement")
        {
            _P = p;
        }

        /// <summary>
        /// Colour flags read only by SetPropertyStateColor and reset to true by InitPropertyState.
        /// </summary>
        public bool MeasOffsetState = true; // used only for color coding
        public bool PrePhaseCorrState = true; // used only for color coding

        private double _MeasOffset;
        [ReNaming(DisplayedText = "Measurement Offset(symbol)"), NumericEntry(1, 1)]
        public double MeasOffset
        {
            get
            {
                return _MeasOffset;
            }
            set
            {
                if (_MeasOffset != value)
                {
                    _MeasOffset = value;
                    OnPropertyChanged(() => MeasOffset);
                }
            }
        }

        /// <summary>
        /// True when the panel's version is at or above VER_02_10_17A; it controls whether
        /// pre-phase correction is shown.
        /// </summary>
        private bool ChkVer()
        {
            bool isDisp = false;
            if (_P.checkAplVer() >= _P.VER_02_10_17A)
            {
                isDisp = true;
            }
            return isDisp;
        }

        private OnOffSelector _PrePhaseCorr;
        [ReNaming(DisplayedText = "Pre Phase Correction")]
        public OnOffSelector PrePhaseCorr
        {
            get
            {
                return _PrePhaseCorr;
            }
            set
            {
                if (_PrePhaseCorr != value)
                {
                    _PrePhaseCorr = value;
                    OnPropertyChanged(() => PrePhaseCorr);
                }
            }
        }

        /// <summary>
        /// Reports PrePhaseCorr as hidden below VER_02_10_17A; DoNotDisplay keeps this helper
        /// itself out of the display.
        /// </summary>
        [DoNotDisplay]
        public bool PrePhaseCorr_IsHidden_
        {
            get
            {
                return !ChkVer();
            }
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => MeasOffset, MeasOffsetState);
            this.SetPropertyStateColor(() => PrePhaseCorr, PrePhaseCorrState);
        }
        public override void InitPropertyState()
        {
            MeasOffsetState = true;
            PrePhaseCorrState = true;
        }
        public void LoadSettings()
        {

        }
        /// <summary>
        /// Each value is read only when the version is high enough (VER_02_10_15A for the offset,
        /// VER_02_10_17A for the correction); otherwise the current value stays.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            if (_P.checkAplVer() >= _P.VER_02_10_15A)
            {
                MeasOffset = VisaNR.GetMeasOffset().ToDouble();
            }
            if (_P.checkAplVer() >= _P.VER_02_10_17A)
            {
                PrePhaseCorr = VisaNR.GetPrePhaseCorr();
            }
        }
    }

}
