/*
 * Supplies the port-entry control for an automatically generated parameter editor. The constructor
 * reads the capture model string once and creates only one of two port selector controls. Later,
 * Control and DependencyProperty test the same readonly string, so they always return the matching
 * pair of control and property. The binding is two-way and uses no value converter.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.Viewer;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    internal class PortNumberEntryControl : IAutoParameterSpecificControl
    {
        private PortSelector portSelector;
        private PortSelector00 portSelector00;
        private readonly string modelNumber;
        private Rendalor.SELNOVAN.Mt8870x.Driver.Srw.Mt8870xSrw mt8870xSrw; //  55455 JPOD Model number

        public PortNumberEntryControl()
        {
            // The model is read once; because the field is readonly, every later branch picks the
            // same selector as this one.
            modelNumber = CaptureConfig.GetModel();
            if (modelNumber == "MU887002A")
            {
                // Only the selector for the current branch is created; the other field stays null
                // and is never returned.
                portSelector = new PortSelector();
            }
            else
            {
                portSelector00 = new PortSelector00(); //  55455   Model code correspondence for rev 2.1 series
            }
        }

        public System.Windows.Data.BindingMode BindingMode
        {
            // TwoWay lets a port chosen in the selector flow back into the bound property as well
            // as display it.
            get { return System.Windows.Data.BindingMode.TwoWay; }
        }

        public System.Windows.Controls.Control Control
        {
            get
            {
                if (modelNumber == "MU887002A")
                {
                    return portSelector;
                }
                else
                {
                    return portSelector00; //  55455   Model code correspondence for rev 2.1 series
                }
            }
        }

        public DependencyProperty DependencyProperty
        {
            get
            {
                if (modelNumber == "MU887002A")
                {
                    return PortSelector.PortProperty;
                }
                else
                {
                    return PortSelector00.PortProperty;//  55455   Model code correspondence for rev 2.1 series
                }
            }
        }

        public System.Windows.Data.IValueConverter ValueConverter
        {
            // Null means the selector's port property binds to the source property without
            // conversion.
            get { return null; }
        }
    }
}
