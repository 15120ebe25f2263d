/*
 * Holds the PSD mask settings (mask type choice plus absolute and relative limit offsets) for an
 * IEEE 802.15.4 measurement segment and keeps them in step with the instrument. LoadInstrumentInfo
 * reads the current values from the instrument through VisaIEEE802_15_4, fills the mask type combo
 * box and only then attaches the change handler. After that, a change to the segment's properties
 * or to the combo box runs SegmentMeasSetting_PropertyChanged, which pushes the settings back
 * through ApplySettings and recolors the fields. Handlers are detached around each instrument
 * write and recolor so those steps do not retrigger the handler.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    /// <summary>
    /// Class for Measurement Setting
    /// </summary>
    public class SegmentMeasSettings : BaseSegment
    {
        /// <summary>
        /// Starts true from its initializer, is set false at the end of the constructor, and is set
        /// true again each time LoadInstrumentInfo runs.
        /// </summary>
        public bool ForciblySetting = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public SegmentMeasSettings() : base("PSD Mask Setting")
        {
            // The backing fields already hold 0.0, so these setters see no change and raise no
            // PropertyChanged here.
            PsdMaskLimitAbs = 0.0;
            PsdMaskLimitRel = 0.0;

            //Clear Panel Command
            ForciblySetting = false;
        }

        #region Properties
        [ReNaming(DisplayedText = "PSD Mask Type")]
        public SpecificAnalysisControl PsdMaskType
        {
            get;
            set;
        }
        /// <summary>
        /// Per-field state flags passed to SetPropertyStateColor; InitPropertyState resets all
        /// three to true.
        /// </summary>
        public bool PsdMaskTypeState = true;

        private double _PsdMaskLimitAbs;
        [NumericEntry(1, 0.1)]
        [ReNaming(DisplayedText = "PSD Mask Limit - Offset abs[dB]")]
        public double PsdMaskLimitAbs
        {
            set
            {
                // Raises PropertyChanged only on a real change, so assigning the same value twice,
                // e.g. 1.5 then 1.5, causes no second instrument write.
                if (_PsdMaskLimitAbs != value)
                {
                    _PsdMaskLimitAbs = value;
                    OnPropertyChanged(() => PsdMaskLimitAbs);
                }
            }
            get
            {
                return _PsdMaskLimitAbs;
            }
        }
        public bool PsdMaskLimitAbsState = true;

        private double _PsdMaskLimitRel;
        [NumericEntry(1, 0.1)]
        [ReNaming(DisplayedText = "PSD Mask Limit - Offset rel[dB]")]
        public double PsdMaskLimitRel
        {
            get
            {
                return _PsdMaskLimitRel;
            }
            set
            {
                if (_PsdMaskLimitRel != value)
                {
                    _PsdMaskLimitRel = value;
                    OnPropertyChanged(() => PsdMaskLimitRel);
                }
            }
        }
        public bool PsdMaskLimitRelState = true;

        #endregion

        
        #region Funtions

        /// <summary>
        ///  Apply All the instrument Settings
        /// </summary>
        /// <returns>TRUE/FALSE</returns>
        public override bool ApplySettings()
        {
            bool ret = true;

            // Detached during the write so that property changes raised while settings are sent do
            // not re-enter the handler; the re-add below casts PsdMaskType without a null check,
            // so this expects LoadInstrumentInfo to have created the combo box.
            RemoveProperyChangedHandler();

            //Apply to Instrument.
            ret = VisaIEEE802_15_4.ApplySettingsMeasurementSetting(this);

            AddPropertyChangedHandler();

            return ret;
        }

        /// <summary>
        /// Load Instrument Information and Show on UI
        /// </summary>
        public void LoadInstrumentInfo()
        {
            ForciblySetting = true;

            PsdMaskType = Ar2ComboBox.Create("PSD Mask Type");
            // These four display texts are the same strings ResettingMaskPattern adds, and the
            // selection below matches them by display text against the type string the instrument
            // reports.
            ExSpecificAnalysisControl.Fill(PsdMaskType, new object[]
            {
                "IEEE802.15.4 2450MHz Band", "IEEE802.15.4 915MHz Band", "IEEE802.15.4 None","IEEE802.15.4 780MHz Band"
            });
            ExSpecificAnalysisControl.SelectItemByDisplayText(PsdMaskType,

                VisaIEEE802_15_4.GetPsdMaskType());


            PsdMaskLimitAbs = VisaIEEE802_15_4.GetPsdMaskLimitOffsetAbs();

            PsdMaskLimitRel = VisaIEEE802_15_4.GetPsdMaskLimitOffsetRel();

            // Attached only after the values above are loaded, so loading them does not send them
            // back to the instrument.
            AddPropertyChangedHandler();
        }

        #endregion

        #region PropertyChange
        private void SegmentMeasSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {           
            bool ret = true;

            // Outside applet mode a change stays in the property but is not written to the
            // instrument.
            if (AppletViewer.IsApplet == false)
            {
                return;
            }
            switch (e.PropertyName)
            {
                // The segment and the combo box share this handler, so the names matched here can
                // come from either source; any of the three triggers a full ApplySettings rather
                // than a single-field write.
                case "PSD Mask Type":
                case "PsdMaskLimitAbs":
                case "PsdMaskLimitRel":

                    ret = ApplySettings();

                    SetPropertyStateColor();
                    break;

                default:
                    break;
            }
        }

        public override void AddPropertyChangedHandler()
        {
            PropertyChanged += SegmentMeasSetting_PropertyChanged;
            ((Ar2ComboBox)PsdMaskType).PropertyChanged += SegmentMeasSetting_PropertyChanged;
        }

        public override void RemoveProperyChangedHandler()
        {
            PropertyChanged -= SegmentMeasSetting_PropertyChanged;
            // The null check lets this run before LoadInstrumentInfo has created the combo box.
            if (PsdMaskType != null)
            {
                ((Ar2ComboBox)PsdMaskType).PropertyChanged -= SegmentMeasSetting_PropertyChanged;
            }
        }

        public override void SetPropertyStateColor()
        {
            // Handlers are removed so that recoloring the three fields cannot raise a change that
            // would apply the settings again.
            RemoveProperyChangedHandler();

            SetPropertyStateColor(() => PsdMaskType, PsdMaskTypeState);

            SetPropertyStateColor(() => PsdMaskLimitAbs, PsdMaskLimitAbsState);
            SetPropertyStateColor(() => PsdMaskLimitRel, PsdMaskLimitRelState);
            AddPropertyChangedHandler();
        }

        public override void InitPropertyState()
        {
            PsdMaskTypeState = true;

            PsdMaskLimitAbsState = true;
            PsdMaskLimitRelState = true;
        }
        #endregion

        /// <summary>
        /// Resetting the Pattern band.
        /// </summary>
        /// <param name="Band">(string Band)</param>
        public void ResettingMaskPattern(string Band)
        {
            ExSpecificAnalysisControl.Clear(PsdMaskType);
            // Leaves the combo box with exactly one item: "780" and "915" map to their bands,
            // "868" maps to the None mask, and any other text falls through to the 2450 MHz band.
            // A null Band throws here because Equals is called on it.
            if (Band.Equals("780"))
            {
                ExSpecificAnalysisControl.AddItem(PsdMaskType, "IEEE802.15.4 780MHz Band");
                ExSpecificAnalysisControl.SelectItemByDisplayText(PsdMaskType, "IEEE802.15.4 780MHz Band");
            }
            else if (Band.Equals("868"))
            {
                ExSpecificAnalysisControl.AddItem(PsdMaskType, "IEEE802.15.4 None");
                ExSpecificAnalysisControl.SelectItemByDisplayText(PsdMaskType, "IEEE802.15.4 None");
                
            }
            else if (Band.Equals("915"))
            {
                ExSpecificAnalysisControl.AddItem(PsdMaskType, "IEEE802.15.4 915MHz Band");
                ExSpecificAnalysisControl.SelectItemByDisplayText(PsdMaskType, "IEEE802.15.4 915MHz Band");
            }
            else
            {
                ExSpecificAnalysisControl.AddItem(PsdMaskType, "IEEE802.15.4 2450MHz Band");
                ExSpecificAnalysisControl.SelectItemByDisplayText(PsdMaskType, "IEEE802.15.4 2450MHz Band");  
            }
        }
    }
}
