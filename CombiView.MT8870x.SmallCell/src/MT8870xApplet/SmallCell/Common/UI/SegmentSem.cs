/*
 * Spectrum Emission Mask segment with a single Template Type combo box. LoadInstrumentInfo queries
 * the instrument's template mode and selects the display entry whose dictionary value matches. A
 * change in the box writes the mode back through ApplySettings, then recolors the control by
 * whether that write succeeded. Handlers are detached while SetPropertyStateColor runs and
 * reattached afterwards.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
{
    public class SegmentSem : BaseSegment
    {
        public SpecificAnalysisControl TemplateType { get; set; }
        /// <summary>
        /// Holds whether the last write succeeded; SetPropertyStateColor passes it to the base
        /// coloring.
        /// </summary>
        public bool TemplateTypeState = true;

        public SegmentSem(string name = "Spectrum Emission Mask")
            : base(name)
        {
            this._InitPanel();
        }

        public void LoadInstrumentInfo()
        {
            bool ret = true;

            string TemplateTypeText = "";
            // A failed query returns with the selection unchanged, though the state has already
            // been reset to true.
            ret = VisaMain.Query("TEMPMODE_SMASK?", out TemplateTypeText);
            TemplateTypeState = true;
            if (!ret)
            {
                return;
            }
            // On a debug connection the reply is replaced by "AUTO".
            if (VisaMain.IsDebugConnect)
            {
                TemplateTypeText = "AUTO";
            }
            TemplateType.SelectItemByDisplayText(GetSEMTemplateType(TemplateTypeText));
        }

        void SegmentSem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ApplySettings();
            this.SetPropertyStateColor();
        }

        /// <summary>
        /// Reverse lookup in SEMTemplateTypeDict: returns the key whose value equals s, or "AUTO"
        /// when no value matches.
        /// </summary>
        private static string GetSEMTemplateType(string s)
        {
            string ret = "AUTO";
            foreach (var item in StringResources.SEMTemplateTypeDict)
            {
                if (s.Equals(item.Value))
                {
                    return item.Key;
                }
            }
            return ret;
        }

        /// <summary>
        /// The handler is removed first so that changes made while coloring cannot re-enter
        /// ApplySettings through PropertyChanged.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.RemoveProperyChangedHandler();
            base.SetPropertyStateColor<SpecificAnalysisControl>(() => TemplateType, TemplateTypeState);
            this.AddPropertyChangedHandler();
        }
        public override void RemoveProperyChangedHandler()
        {
            base.RemoveProperyChangedHandler();
            ((Ar2ComboBox)TemplateType).PropertyChanged -= SegmentSem_PropertyChanged;
        }
        public override void AddPropertyChangedHandler()
        {
            base.AddPropertyChangedHandler();
            ((Ar2ComboBox)TemplateType).PropertyChanged += SegmentSem_PropertyChanged;
        }

        public override void InitPropertyState()
        {
            this.TemplateTypeState = true;
        }
        private void _InitPanel()
        {
            var ItemsOfTemplateType = new string[] { "Auto", "Auto(Additional)", "P<31 dBm", "P>=43 dBm", "39 dBm <= P < 43 dBm", "31 dBm <= P < 39 dBm" };

            this.TemplateType = Ar2ComboBox.Create("Template Type", null);
            this.TemplateType.Fill(ItemsOfTemplateType);
        }
        /// <summary>
        /// Writes only when AppletViewer.IsApplet is true. Otherwise it returns true and leaves
        /// TemplateTypeState as it was. The selected text is mapped to the command value through
        /// SEMTemplateTypeDict.
        /// </summary>
        public override bool ApplySettings()
        {
            bool ret = true;
            if (AppletViewer.IsApplet)
            {
                ret = VisaMain.Write("TEMPMODE_SMASK " + StringResources.SEMTemplateTypeDict[TemplateType.SelectedValue2Text()]);
                TemplateTypeState = ret;
            }
            return ret;
        }

        private static string GetSemRangeMode(string s)
        {
            return "";
        }

        private static string GetRangeLevel(string s, double abs, double rel)
        {
            return "";
        }
    }
}
