/*
 * Controls the ARB start trigger: whether it is enabled, its delay in milliseconds, and its edge
 * (rise or fall). LoadInstrumentInfo and ApplySettings both switch VisaMain to SCPI, query or
 * write the three trigger values in order, stop at the first failure, and restore the previous
 * language on every exit path. Per-property state flags record which writes succeeded;
 * SetPropertyStateColor shows them with the change handlers detached.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Diagnostics;
using System.Globalization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.UI
{
    public class SegmentStartFrameTrigger : BaseSegment
    {
        #region Property

        private OnOffSelector _TriggerEnable;
        [ReNaming(DisplayedText = "Start Trigger")]
        public OnOffSelector TriggerEnable
        {
            get { return _TriggerEnable; }
            set { if (_TriggerEnable != value) { _TriggerEnable = value; OnPropertyChanged(() => TriggerEnable); } }
        }

        private double _TriggerDelay;
        [ReNaming(DisplayedText = "Start Trigger Delay [ms]")]
        [NumericEntry(5,0.00001)]
        public double TriggerDelay
        {
            get { return _TriggerDelay; }
            set { if (_TriggerDelay != value) { _TriggerDelay = value; OnPropertyChanged(() => TriggerDelay); } }
        }

        #endregion

        #region Field
        public SpecificAnalysisControl TriggerEdge { set; get; }
        public bool TriggerEnableState = true,
                TriggerDelayState = true,
                TriggerEdgeState = true;
        #endregion

        #region Constructor
        public SegmentStartFrameTrigger(string name = "Start Trigger")
            : base(name)
        {
            // The edge combo box is built here, so it exists before either LoadInstrumentInfo or
            // ApplySettings reads it.
            _InitPanel();
        }
        #endregion
        
        #region Methods
        private void _InitPanel()
        {
            TriggerEdge = Ar2ComboBox.Create("Trigger Edge");
            // The item texts "Rise" and "Fall" must match the strings that LoadInstrumentInfo
            // selects and that ApplySettings upper-cases into the SLOP command.
            ExSpecificAnalysisControl.Fill(TriggerEdge, "Rise", "Fall");
        }


        public void LoadInstrumentInfo()
        {
            string value;
            // The language is saved so that the Exit label can restore it after a normal finish, a
            // goto or a caught exception.
            VisaMain.eLanguage theOriginalLanguague = VisaMain.SystemLanguage;
            try
            {
                VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
                bool isOnline = VisaMain.Query(":SOUR:GPRF:GEN:ARB:TRIG?", out value);
                // The flags are set true whether or not the query succeeds; a failure only jumps
                // to Exit.
                TriggerEnableState = true;
                // Jumping out on a failed query also skips AddPropertyChangedHandler, so no change
                // handlers get attached.
                if (isOnline == false) goto Exit;
                if (VisaMain.IsDebugConnect) value = "0";
                // A reply of "1" means enabled; any other reply, including the debug value "0",
                // gives Off.
                TriggerEnable = (value.Equals("1") ? OnOffSelector.On : OnOffSelector.Off);
                isOnline = VisaMain.Query(":SOUR:GPRF:GEN:ARB:TRIG:DEL?", out value);
                TriggerDelayState = true;
                if (isOnline == false) goto Exit;
                if (VisaMain.IsDebugConnect)
                {
                    var gr = new Random();
                    // In debug mode the delay becomes a random value from 0 to 1 with two
                    // decimals, such as "0.37".
                    value = gr.NextDouble().ToString("F2", CultureInfo.InvariantCulture);
                }
                // double.Parse uses the invariant culture, so a reply such as "0.50" does not depend
                // on the decimal separator of the machine.
                TriggerDelay = double.Parse(value, CultureInfo.InvariantCulture);
                isOnline = VisaMain.Query(":SOUR:GPRF:GEN:ARB:TRIG:SLOP?", out value);
                TriggerEdgeState = true;
                if (isOnline == false) goto Exit;
                if (VisaMain.IsDebugConnect) value = "RISE";
                // The reply is upper-cased before comparison, so "rise" also matches; any other
                // reply selects "Fall".
                ExSpecificAnalysisControl.SelectItemByDisplayText(TriggerEdge, (value.ToUpper() == "RISE") ? "Rise" : "Fall");
                // Handlers are attached only after all three values are loaded. The combo box is a
                // control rather than a plain property, so it gets its own subscription.
                AddPropertyChangedHandler();
                ((Ar2ComboBox)TriggerEdge).PropertyChanged += (BaseSegment_PropertyChanged);
                
            }
            catch (Exception ex)
            {
                // An exception is only traced; control then falls through to Exit, which still
                // restores the language.
                Trace.WriteLine(ex.Message);
            }
        Exit:
            VisaMain.SystemLanguage = theOriginalLanguague;
        }

        public override bool ApplySettings()
        {
            bool isOnline = true;
            VisaMain.eLanguage theOriginalLanguague = VisaMain.SystemLanguage;
            // Outside applet mode, nothing is written and true is returned.
            if (AppletViewer.IsApplet == true)
            {
                try
                {
                    VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
                    isOnline = VisaMain.Write(":SOUR:GPRF:GEN:ARB:TRIG " + (TriggerEnable == OnOffSelector.On ? "1" : "0"));
                    TriggerEnableState = isOnline;
                    if (isOnline == false) goto Exit;
                    // The delay is formatted with the invariant culture, so it is always sent with
                    // a period as the decimal separator.
                    isOnline = VisaMain.Write(":SOUR:GPRF:GEN:ARB:TRIG:DEL " +  TriggerDelay.ToString(CultureInfo.InvariantCulture));
                    TriggerDelayState = isOnline;
                    if (isOnline == false) goto Exit;
                    // The selected display text is upper-cased for the command; for example,
                    // "Fall" is sent as "FALL".
                    isOnline = VisaMain.Write(":SOUR:GPRF:GEN:ARB:TRIG:SLOP " + ExSpecificAnalysisControl.SelectedValue2Text(TriggerEdge).ToUpper());
                    TriggerEdgeState = isOnline;
                    if (isOnline == false) goto Exit;
                     
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    // A thrown exception counts as a failure. The state flags already set keep
                    // their values.
                    isOnline = false;
                }
            }
            Exit:
            VisaMain.SystemLanguage = theOriginalLanguague;
            return isOnline;
        }

        public override void SetPropertyStateColor()
        {
            // The change handlers are detached while the colors are set and reattached afterwards.
            RemoveProperyChangedHandler();
            SetPropertyStateColor(() => TriggerEnable, TriggerEnableState);
            SetPropertyStateColor(() => TriggerDelay, TriggerDelayState);
            SetPropertyStateColor(() => TriggerEdge, TriggerEdgeState);
            AddPropertyChangedHandler();
        }

        public override void InitPropertyState()
        {
            TriggerEnableState = true;
            TriggerDelayState = true;
            TriggerEdgeState = true;
        }
        #endregion
    }
}
