/*
 * Provides a "Data Table" segment whose button toggles a single data-table window. Pressing it
 * closes and forgets a window that is already open, or otherwise creates, records and shows a new
 * one. LoadInstrumentInfo attaches property-changed handlers while ForciblySetting is raised.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.UI;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.UI;



namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    public class SegmentDetectedData : BaseSegment
    {
        public bool ForciblySetting;
        private static Action ap;
    
        public SegmentDetectedData()
           : base("Data Table")
        {

        }
        [ReNaming(DisplayedText = "Data Table Display")]
        public ICommand btnDetectedData
        {
            get
            {
                return new GeneralButtonCommand(() =>
                {
                    // The static FormDetectedDataInstance holds the one open window; clearing it
                    // after Close lets the next press open a fresh one.
                    if (frmDetectedData.FormDetectedDataInstance != null)
                    {
                        frmDetectedData.FormDetectedDataInstance.Close();
                        frmDetectedData.FormDetectedDataInstance = null;
                        return;
                    }
                    frmDetectedData myForm = new frmDetectedData();
                    frmDetectedData.FormDetectedDataInstance = myForm;
                    myForm.Show();
                    return;   
                });
            }
        }

        public void LoadInstrumentInfo()
        {
            // ForciblySetting is true only while the handlers are being attached, and is false
            // again on return.
            ForciblySetting = true;
            AddPropertyChangedHandler();

            ForciblySetting = false;
            return;
        }

    }
}
