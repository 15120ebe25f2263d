/*
 * Holds the start-trigger settings (enable, delay, edge) that the :SOUR:GPRF:GEN:ARB:TRIG commands
 * read and set, loads them from the instrument and writes them back. LoadInstrumentInfo and
 * ApplySettings both switch VisaMain to SCPI, run their three commands as a chain in which each
 * step runs only if the previous one succeeded, and then restore the caller's language.
 * ApplySettings stores each write result in one of three state flags. SetPropertyStateColor turns
 * those flags into per-property colours, and InitPropertyState sets them back to true.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
{
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

    /// <summary>
    /// keep all things about start frame trigger.
    /// </summary>
    public class SegmentStartFrameTrigger : BaseSegment
    {
        /// <summary>
        /// The setter stores the value and raises OnPropertyChanged only when it differs, so
        /// assigning the current value sends no notification; TriggerDelay follows the same
        /// pattern.
        /// </summary>
        private OnOffSelector _TriggerEnable;
        [ReNaming(DisplayedText = "Start Trigger")]
        public OnOffSelector TriggerEnable
        {
            get { return this._TriggerEnable; }
            set
            {
                if (this._TriggerEnable != value)
                {
                    this._TriggerEnable = value;
                    this.OnPropertyChanged(() => this.TriggerEnable);
                }
            }
        }

        private double _TriggerDelay;
        [NumericEntry(5, 0.00001), ReNaming(DisplayedText = "Start Trigger Delay [ms]")]
        public double TriggerDelay
        {
            get { return this._TriggerDelay; }
            set
            {
                if (this._TriggerDelay != value)
                {
                    this._TriggerDelay = value;
                    this.OnPropertyChanged(() => this.TriggerDelay);
                }
            }
        }
        /// <summary>
        /// Combo created by _InitPanel with the texts Rise and Fall; ApplySettings reads its
        /// selection back as text.
        /// </summary>
        public SpecificAnalysisControl TriggerEdge { get; set; }

        /// <summary>
        /// Per-property result flags read by SetPropertyStateColor. They start true,
        /// LoadInstrumentInfo sets each to true as its step is reached, and ApplySettings
        /// overwrites each with its write result.
        /// </summary>
        public bool TriggerEnableState = true;
        public bool TriggerDelayState = true;
        public bool TriggerEdgeState = true;

        /// <summary>
        /// constructor.
        /// </summary>
        public SegmentStartFrameTrigger(string name = "Start Trigger")
            : base(name)
        {
            // TriggerEdge is dereferenced in LoadInstrumentInfo and ApplySettings, so it is built
            // here in the constructor.
            this._InitPanel();
        }

        /// <summary>
        /// init panel.
        /// </summary>
        private void _InitPanel()
        {
            this.TriggerEdge = Ar2ComboBox.Create("Trigger Edge", null);

            ExSpecificAnalysisControl.Fill(this.TriggerEdge, new string[] { StringResources.TRIGGEREDGE_DISP_RISE, StringResources.TRIGGEREDGE_DISP_FALL });
        }

        /// <summary>
        /// load instrument settings.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            string nRet;
            // The caller's language is saved here and restored after the try block; the catch
            // takes every exception, so the restore runs even when a query or parse fails.
            VisaMain.eLanguage nLanguage = VisaMain.SystemLanguage;
            try
            {
                VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
                bool Reuslts = VisaMain.Query(":SOUR:GPRF:GEN:ARB:TRIG?", out nRet);
                this.TriggerEnableState = true;
                if (Reuslts)
                {
                    if (VisaMain.IsDebugConnect)
                    {
                        // With IsDebugConnect set, the reply is overwritten with "0", so the
                        // trigger reads as Off.
                        nRet = "0";
                    }

                    // Only the exact reply "1" gives On; "0", "ON" or any other text gives Off.
                    this.TriggerEnable = nRet.Equals(StringResources.TRIGGER_SWITCH_VISA_ON) ? OnOffSelector.On : OnOffSelector.Off;
                    Reuslts = VisaMain.Query(":SOUR:GPRF:GEN:ARB:TRIG:DEL?", out nRet);
                    this.TriggerDelayState = true;
                    if (Reuslts)
                    {
                        if (VisaMain.IsDebugConnect)
                        {
                            var _Random = new System.Random();
                            // In debug mode the delay becomes a random value from [0, 1) with two
                            // decimals, e.g. 0.4567 gives "0.46"; rounding can also give "1.00".
                            nRet = _Random.NextDouble().ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                        }

                        // double.Parse uses the invariant culture. A reply it cannot parse throws,
                        // the exception goes to the catch below, and the edge query never runs.
                        this.TriggerDelay = double.Parse(nRet, System.Globalization.CultureInfo.InvariantCulture);
                        Reuslts = VisaMain.Query(":SOUR:GPRF:GEN:ARB:TRIG:SLOP?", out nRet);
                        this.TriggerEdgeState = true;
                        if (Reuslts)
                        {
                            if (VisaMain.IsDebugConnect)
                            {
                                nRet = StringResources.TRIGGEREDGE_VISA_RISE;
                            }

                            // The reply is upper-cased and compared with RISE, so "rise" or "RISE"
                            // selects Rise, and any other reply, such as "FALL", selects Fall.
                            ExSpecificAnalysisControl.SelectItemByDisplayText(this.TriggerEdge, nRet.ToUpper() == StringResources.TRIGGEREDGE_VISA_RISE ? StringResources.TRIGGEREDGE_DISP_RISE : StringResources.TRIGGEREDGE_DISP_FALL);

                            // Change handlers are attached only after all three queries succeed;
                            // if any query fails or throws, this call attaches none.
                            this.AddPropertyChangedHandler();
                            (this.TriggerEdge as Ar2ComboBox).PropertyChanged += this.BaseSegment_PropertyChanged;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

            VisaMain.SystemLanguage = nLanguage;
        }

        /// <summary>
        /// Apply Settings.
        /// </summary>
        /// <returns>true if the settings were written.</returns>
        public override bool ApplySettings()
        {
            bool Result = true;
            VisaMain.eLanguage nLanguage = VisaMain.SystemLanguage;
            // Outside applet mode nothing is written and the method returns true.
            if (AppletViewer.IsApplet)
            {
                //Apply settings.
                try
                {
                    VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
                    // On sends "1" and Off sends "0". Each later write runs only if this one
                    // succeeded, and after a failure the flags of the steps not reached keep their
                    // earlier values.
                    Result = VisaMain.Write(":SOUR:GPRF:GEN:ARB:TRIG " + (this.TriggerEnable == OnOffSelector.On ? StringResources.TRIGGER_SWITCH_VISA_ON : StringResources.TRIGGER_SWITCH_VISA_OFF));
                    this.TriggerEnableState = Result;
                    if (Result)
                    {
                        // double.ToString uses the invariant culture, so the decimal separator
                        // is always a point.
                        Result = VisaMain.Write(":SOUR:GPRF:GEN:ARB:TRIG:DEL " + this.TriggerDelay.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        this.TriggerDelayState = Result;
                        if (Result)
                        {
                            // The selected text is upper-cased, so Rise becomes RISE and Fall
                            // becomes FALL, matching the TRIGGEREDGE_VISA tokens.
                            Result = VisaMain.Write(":SOUR:GPRF:GEN:ARB:TRIG:SLOP " + ExSpecificAnalysisControl.SelectedValue2Text(this.TriggerEdge).ToUpper());
                            this.TriggerEdgeState = Result;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    // A thrown write reports failure, but the flag of the step that threw is left
                    // unchanged because it is set only after the write returns.
                    Result = false;
                }
            }

            VisaMain.SystemLanguage = nLanguage;

            return Result;
        }

        public override void SetPropertyStateColor()
        {
            // The property-changed handler is detached while the three colours are set and
            // attached again afterwards.
            this.RemoveProperyChangedHandler();
            this.SetPropertyStateColor(() => this.TriggerEnable, TriggerEnableState);
            this.SetPropertyStateColor(() => this.TriggerDelay, TriggerDelayState);
            this.SetPropertyStateColor(() => this.TriggerEdge, TriggerEdgeState);
            this.AddPropertyChangedHandler();
        }

        /// <summary>
        /// Resets every state flag to true, the same values the fields start with.
        /// </summary>
        public override void InitPropertyState()
        {
            this.TriggerEnableState = true;
            this.TriggerDelayState = true;
            this.TriggerEdgeState = true;
        }
    }
}
