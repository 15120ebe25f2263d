/*
 * A segment that offers a button to show or hide the per-packet results form for the IEEE 802.15.4
 * panel. LoadInstrumentInfo stores the panel and registers property handlers. After that, the
 * button command opens a form for that panel, or closes the one already open.
 */
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    public class SegmentMeasurementData : BaseSegment
    {
        private PanelIEEE802_15_4 _p;

        public SegmentMeasurementData() : base("Each Packet Results")
        {
        }

        [ReNaming(DisplayedText = "Each Packet Results Display")]
        public ICommand btnDetectedData
        {
            get
            {
                // Each read of the property builds a new command object. The open form is kept in
                // frmMeasData's static field, not in the command.
                return new GeneralButtonCommand(() =>
                {
                    // Because the form is held in a static field of frmMeasData, a press closes
                    // any form recorded there instead of opening a second one.
                    if(frmMeasData.FormMeasurementDataInstance != null)
                    {
                        frmMeasData.FormMeasurementDataInstance.Close();
                        frmMeasData.FormMeasurementDataInstance = null;
                        return;
                    }

                    // The form gets whatever panel LoadInstrumentInfo stored, or null if it has
                    // not been called yet.
                    var frm = new frmMeasData(_p);
                    frmMeasData.FormMeasurementDataInstance = frm;
                    frm.Show();
                });
            }
        }

        public bool ForciblySetting = false;
        
        public void LoadInstrumentInfo(PanelIEEE802_15_4 p)
        {
            _p = p;
            // ForciblySetting is true only while AddPropertyChangedHandler runs.
            ForciblySetting = true;
            AddPropertyChangedHandler();
            ForciblySetting = false;
            return;
        }

    }
}
