/*
 * Builds a panel describing one instrument: a picture of the mainframe for the given module
 * combination, with a yellow outline around the instrument's slot, plus company, model, serial,
 * version and module-number labels, a utility tool launch button, and a help message chosen by
 * instrument type. The constructor stores the identity and combination first, because every setup
 * step after it reads them. The toolTipShowing flag carries state between mouse-move events on the
 * button's parent, so the "not installed" tooltip appears once on entering a disabled button and
 * is hidden on leaving it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870xManager.Properties;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;

namespace Rendalor.SELNOVAN.CombiView.MT8870xManager.UI
{
    public partial class InstrumentInfoPanel : UserControl
    {
        /// <summary>
        /// An empty or unrecognised moduleCombination falls back to the four-module picture in
        /// AddInstrumentImage.
        /// </summary>
        public InstrumentInfoPanel(Identity instrument, string moduleCombination = "")
        {
            this.InitializeComponent();

            // Enabled follows whether the tool is installed, while AllowUtilityToolControl later
            // sets Visible by instrument type. A real instrument without the tool therefore shows
            // a visible but disabled button.
            this.launchMT8870xUtilityToolButton.Enabled = UtilityTool.Installed;
            this.instrument = instrument;
            this.moduleCombination = moduleCombination;

            this.AddInstrumentImage();
            this.AddInstrumentInformation();
            this.AllowUtilityToolControl();
            this.ConfigureInformationLabel();

            this.toolTipShowing = false;
            // Disabled WinForms controls raise no mouse events of their own, so the tooltip logic
            // listens on the parent group box instead. The designer has already placed the button
            // in that group box, so Parent is set here.
            this.launchMT8870xUtilityToolButton.Parent.MouseMove += this.MouseMoveHandler;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // Detaches the handler attached in the constructor. This runs whether or not disposing
            // is true.
            this.launchMT8870xUtilityToolButton.Parent.MouseMove -= this.MouseMoveHandler;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws a 3-pixel yellow outline directly onto the given bitmap, changing it in place.
        /// </summary>
        private static void AddRectangleToImage(Bitmap image, Rectangle rectangle)
        {
            var graphics = Graphics.FromImage(image);
            var pen = new Pen(Color.Yellow, 3);
            graphics.DrawRectangle(pen, rectangle);
        }

        private void AddInstrumentImage()
        {
            Bitmap image = new Bitmap(Resources.MT8870A_four_module);

            switch (this.moduleCombination)
            {
                case "TRX1_TRX2_0xA_0xA":
                    image = new Bitmap(Resources.MT8870A_TRX1_TRX2_0xA_0xA);
                    break;

                case "0xA_TRX1_TRX2_0xA":
                    image = new Bitmap(Resources.MT8870A_0xA_TRX1_TRX2_0xA);
                    break;

                case "0xA_0xA_TRX1_TRX2":
                    image = new Bitmap(Resources.MT8870A_0xA_0xA_TRX1_TRX2);
                    break;

                case "TRX1_TRX2_TRX1_TRX2":
                    image = new Bitmap(Resources.MT8870A_TRX1_TRX2_TRX1_TRX2);
                    break;
            }

            // Takes the colour at pixel (1, 1) as the background and makes every pixel of that
            // colour transparent. This happens before the slot outline is drawn.
            image.MakeTransparent(image.GetPixel(1, 1));

            // Only real instruments that have a parent get a slot outline. Simulated, dummy and
            // top-level instruments show the bare picture.
            if (this.instrument.Type == InstrumentType.Real && this.instrument.Parent != null)
            {
                if (this.instrument.Resource.Length > 45)
                {
                    // A resource longer than 45 characters always has the 34 characters this
                    // 27-character slice starting at index 7 needs. The slice is also kept in the
                    // public resource field.
                    resource = this.instrument.Resource.Substring(7, 27);
                    if (resource == "mainframe-host-0001.example")
                    {
                        // For this host the outline always goes on slot 1, whatever
                        // MainframeSlotNumber holds.
                        AddRectangleToImage(image, MT8870xSlotLocations.SlotLocation(1));
                    }
                    else
                    {
                        AddRectangleToImage(image, MT8870xSlotLocations.SlotLocation((this.instrument as MU887000xIdentity).MainframeSlotNumber));
                    }
                }
                else
                {
                    AddRectangleToImage(image, MT8870xSlotLocations.SlotLocation((this.instrument as MU887000xIdentity).MainframeSlotNumber));
                }
            }

            this.pictureBox.Image = image;
        }

        private void AddInstrumentInformation()
        {
            this.companyLabel.Text = this.instrument.Company;
            this.modelLabel.Text = this.instrument.Model;
            this.serialLabel.Text = this.instrument.Serial;
            this.versionLabel.Text = this.instrument.Version;

            if (this.instrument.Parent == null)
            {
                this.moduleNumberTextLabel.Visible = false;
                this.moduleNumberLabel.Visible = false;
            }
            else
            {
                // Shown only for instruments with a parent. For top-level instruments both the
                // caption and the value are hidden.
                this.moduleNumberLabel.Text = this.GetModuleNumber();
                this.moduleNumberTextLabel.Visible = true;
                this.moduleNumberLabel.Visible = true;
            }
        }

        private void AllowUtilityToolControl()
        {
            switch (this.instrument.Type)
            {
                case InstrumentType.Real:
                    this.launchMT8870xUtilityToolButton.Visible = true;
                    break;

                case InstrumentType.Simulated:
                case InstrumentType.Dummy:
                // Any instrument type not listed here also hides the button.
                default:
                    this.launchMT8870xUtilityToolButton.Visible = false;
                    break;
            }
        }

        private void ConfigureInformationLabel()
        {
            switch (this.instrument.Type)
            {
                case InstrumentType.Real:
                    this.informationLabel.Visible = false;
                    break;

                case InstrumentType.Simulated:
                    this.informationLabel.Text = "Simulation mode is enabled. Only simulated instrument control is provided.";
                    this.informationLabel.Visible = true;
                    break;

                case InstrumentType.Dummy:
                // Dummy and any unlisted type show the "no instruments found" guidance, which
                // tells the user to check power and the connection, then refresh or switch to
                // simulation mode.
                default:
                    this.informationLabel.Text = "CombiView was unable to find any test instruments." +
                                                 Environment.NewLine + Environment.NewLine +
                                                 "Check that the test instrument is powered on and that it is connected to the PC by Ethernet or GPIB." +
                                                 Environment.NewLine + Environment.NewLine +
                                                 "Click the Refresh button to update the displayed information." +
                                                 Environment.NewLine + Environment.NewLine +
                                                 "To run CombiView in simulation mode click Tools > Simulation Mode.";
                    this.informationLabel.Visible = true;
                    break;
            }
        }

        private void LaunchMT8870xUtilityToolButton_Click(object sender, EventArgs e)
        {
            UtilityTool.Launch();
        }

        /// <summary>
        /// Returns "-" unless the instrument is real and is an MU887000xIdentity. It also returns
        /// "-" for the matching host resource, where AddInstrumentImage still outlines slot 1. Like
        /// AddInstrumentImage, it overwrites the resource field.
        /// </summary>
        private string GetModuleNumber()
        {
            string slotNumber = "-";
            if (this.instrument.Type == InstrumentType.Real)
            {
                if (this.instrument is MU887000xIdentity)
                {
                    if (this.instrument.Resource.Length > 45)
                    {
                        resource = this.instrument.Resource.Substring(7, 27);
                        if (resource == "mainframe-host-0001.example")
                        {
                            slotNumber = "-";
                        }
                        else
                        {

                            var SlotNum = (this.instrument as MU887000xIdentity).MainframeSlotNumber;
                            slotNumber = SlotNum.ToString();
                        }
                    }
                    else
                    {
                        slotNumber = (this.instrument as MU887000xIdentity).MainframeSlotNumber.ToString();
                    }
                }
            }
            return slotNumber;
        }

        private void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            // An enabled button needs no explanation, so the handler returns before any hit test.
            if (this.launchMT8870xUtilityToolButton.Enabled == true)
            {
                return;
            }

            // e.Location is in the parent's coordinates, which is the space GetChildAtPoint
            // expects.
            var control = this.launchMT8870xUtilityToolButton.Parent.GetChildAtPoint(e.Location);

            if (object.ReferenceEquals(control, this.launchMT8870xUtilityToolButton))
            {
                // Without this flag, Show would be called again on every mouse move over the
                // button.
                if (this.toolTipShowing == false)
                {
                    this.disabledToolTip.ShowAlways = true;
                    this.disabledToolTip.Show(UtilityTool.NotInstalledText,
                                              this.launchMT8870xUtilityToolButton,
                                              this.launchMT8870xUtilityToolButton.Width / 2,
                                              this.launchMT8870xUtilityToolButton.Height / 2);
                    this.toolTipShowing = true;
                }
            }
            else
            {
                // Runs for any point off the button, even if no tooltip is open. Resetting the
                // flag lets the tooltip appear again on the next entry.
                this.disabledToolTip.Hide(this.launchMT8870xUtilityToolButton);
                this.toolTipShowing = false;
            }
        }
    }
}
