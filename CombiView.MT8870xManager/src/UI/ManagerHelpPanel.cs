/*
 * Builds a help panel for one instrument. For an instrument that was actually detected, it shows a
 * read-only text report of its hardware, FPGAs, options and licenses; for a simulated or
 * undetected one, it shows an explanatory message instead. The constructor creates the child
 * controls, stores the identity, and then runs three setup steps that read it. The first step
 * chooses a mainframe or module report based on whether the identity has a parent. The other two
 * switch on the instrument type, so that exactly one of the group box and the label is visible.
 * Both report builders return an empty string unless the identity has the expected concrete type
 * and is Real.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870xManager.UI
{
    public class ManagerHelpPanel : UserControl
    {
        /// <summary>
        /// Identity passed to the constructor. Every setup method reads its Parent, Type or
        /// concrete class, so it must be non-null before they run.
        /// </summary>
        private Identity instrument;

        /// <summary>
        /// Disposed together with this control in Dispose, but only when non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Fills the control and hosts both the group box and the label, which overlap; the
        /// visibility switches decide which one is seen.
        /// </summary>
        private Panel ManagerHelpHostPanel;
        /// <summary>
        /// Message shown for simulated or undetected instruments; hidden for Real ones.
        /// </summary>
        private Label informationLabel;
        private GroupBox systemInformationGroupBox;
        /// <summary>
        /// Read-only, multiline and non-wrapping, so each report line appears exactly as built,
        /// with scroll bars for long or numerous lines.
        /// </summary>
        private TextBox systemInformationTextBox;

        // Constructor
        public ManagerHelpPanel(Identity instrument)
        {
            // Must run first, because the setup calls below write to controls that this creates
            // and would otherwise hit null fields.
            InitializeComponent();

            // Stored before the setup calls because each of them reads this field.
            this.instrument = instrument;

            AddIntrumentInformation();
            // This call and the next both switch on Type and together leave exactly one of the
            // group box and the label visible. They touch different controls, so their relative
            // order does not matter.
            ShowDetailedInstrumentInformation();
            ConfigureInformationLabel();
        }


        // Dispose resources
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from the finalizer, where managed objects must not be
            // touched; the null check covers a container that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Chained so the base control releases its own resources and child controls.
            base.Dispose(disposing);
        }


        // Add instrument information to the panel
        private void AddIntrumentInformation()
        {
            // A null Parent marks a top-level mainframe, and any identity with a parent is treated
            // as a module. The group box title follows the same split.
            if (instrument.Parent == null)
            {
                systemInformationGroupBox.Text = "Mainframe Information";
                systemInformationTextBox.Text = GetMainframeInformation();
            }
            else
            {
                systemInformationGroupBox.Text = "Module Information";
                // Builds the module report from the MU887000xIdentity's SystemInfo.
                systemInformationTextBox.Text = GetSystemInformation();
            }
        }


        // Show detailed information for detected instruments only
        private void ShowDetailedInstrumentInformation()
        {
            // Only a Real instrument has collected information to show. Any other value, including
            // values not listed here, hides the report.
            switch (instrument.Type)
            {
                case InstrumentType.Real:
                    systemInformationGroupBox.Visible = true;
                    break;
                case InstrumentType.Simulated:
                case InstrumentType.Dummy:
                default:
                    systemInformationGroupBox.Visible = false;
                    break;
            }
        }


        // Configure the Information label based on the instrument type
        private void ConfigureInformationLabel()
        {
            // Mirrors ShowDetailedInstrumentInformation: Real hides the message and every other
            // type shows one. Unlisted enum values fall to default and get the not-found text.
            switch (instrument.Type)
            {
                case InstrumentType.Real:
                    informationLabel.Visible = false;
                    break;
                case InstrumentType.Simulated:
                    informationLabel.Text = "Simulation mode is enabled. Only simulated instrument control is provided.";
                    informationLabel.Visible = true;
                    break;
                case InstrumentType.Dummy:
                default:
                    // Doubled Environment.NewLine inserts a blank line between sentences, so each
                    // instruction reads as its own paragraph in the label.
                    informationLabel.Text = "CombiView was unable to find any test instruments." + Environment.NewLine + Environment.NewLine +
                                            "Check that the test instrument is powered on and that it is connected to the PC by Ethernet or GPIB." + Environment.NewLine + Environment.NewLine +
                                            "Click the Refresh button to update the displayed information." + Environment.NewLine + Environment.NewLine +
                                            "To run CombiView in simulation mode click Tools > Simulation Mode.";

                    informationLabel.Visible = true;
                    break;
            }
        }


        /// <summary>
        /// Get mainframe information
        /// </summary>
        /// <returns>The mainframe information as text</returns>
        private string GetMainframeInformation()
        {
            // as yields null for any identity that is not an MT8870xIdentity; the check below then
            // returns an empty string instead of throwing.
            var instr = this.instrument as MT8870xIdentity;
            var sb = new StringBuilder();
            
            //checking if instrument is not null and discovered
            if (instr != null && instrument.Type == InstrumentType.Real)
            {
                // A null MainframeInfo likewise produces an empty report.
                MainframeInfo info = instr.MainframeInfo;

                if (info != null)
                {
                    
                    // Two header lines come first, then titled sections, each preceded by a blank
                    // line, with items indented two spaces. For example, an FPGA with Name A and
                    // Version 1.0 prints the line "  A, 1.0".
                    sb.AppendLine(string.Format("Model Name: {0}", info.ModelName));                  
                    sb.AppendLine(string.Format("Model Number: {0}", info.ModelNumber));

                    sb.AppendLine();
                    sb.AppendLine("Hardware:");

                    // Each list is read through Count, so each must be non-null. An empty list
                    // prints "  None", so a section title never stands alone.
                    if (info.Hardware.Count > 0)
                    {
                        foreach (var hardware in info.Hardware)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}", hardware.Name, hardware.Revision));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }


                    sb.AppendLine();
                    sb.AppendLine("FPGAs:");

                    if (info.FPGAs.Count > 0)
                    {
                        foreach (var fpga in info.FPGAs)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}", fpga.Name, fpga.Version));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }


                    sb.AppendLine();
                    sb.AppendLine("Hardware Options:");

                    if (info.HardwareOptions.Count > 0)
                    {
                        foreach (var option in info.HardwareOptions)
                        {
                            // Options print number, name and status; the license sections below
                            // print model, serial, name and version.
                            sb.AppendLine(string.Format("  {0}, {1}, {2}", option.Number, option.Name, option.Status));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }


                    sb.AppendLine();
                    sb.AppendLine("Software Licenses:");

                    if (info.SoftwareLicenses.Count > 0)
                    {
                        foreach (var license in info.SoftwareLicenses)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}, {2}, {3}", license.Model, license.Serial, license.Name, license.Version));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }


                    sb.AppendLine();
                    sb.AppendLine("Software Options:");

                    if (info.SoftwareOptions.Count > 0)
                    {
                        foreach (var option in info.SoftwareOptions)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}, {2}", option.Number, option.Name, option.Status));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }


                    sb.AppendLine();
                    sb.AppendLine("SG Wave Licenses:");

                    if (info.SGWaveLicenses.Count > 0)
                    {
                        foreach (var license in info.SGWaveLicenses)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}, {2}, {3}", license.Model, license.Serial, license.Name, license.Version));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }
                }
            }
            // Empty when the cast or either check above failed, which leaves the text box blank.
            return sb.ToString();
        }
        
        /// <summary>
        /// Get module information
        /// </summary>
        /// <returns>The module information as text</returns>
         private string GetSystemInformation()
        {
            // Same pattern as the mainframe report, but for MU887000xIdentity and its SystemInfo;
            // any other identity type gives an empty string.
            var instr = this.instrument as MU887000xIdentity;
            var sb = new StringBuilder();

            //checking if instrument is not null and discovered
            if (instr != null && instrument.Type == InstrumentType.Real)
            {
                SystemInfo systemInfo = instr.SystemInfo;

                if (systemInfo != null)
                {
                    sb.AppendLine(string.Format("Model Name: {0}", systemInfo.ModelName));                   
                    sb.AppendLine(string.Format("Model Number: {0}", systemInfo.ModelNumber));
                    // Module reports add BIOS and OS versions but have only three sections, with
                    // no license or software option lists.
                    sb.AppendLine(string.Format("BIOS Version: {0}", systemInfo.BIOSVersion));
                    sb.AppendLine(string.Format("OS Version: {0}", systemInfo.OSVersion));

                    sb.AppendLine();
                    sb.AppendLine("Hardware:");

                    // As in the mainframe report, each list must be non-null, and an empty one
                    // prints "  None".
                    if (systemInfo.Hardware.Count > 0)
                    {
                        foreach (var hardware in systemInfo.Hardware)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}", hardware.Name, hardware.Revision));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }
                    
                    sb.AppendLine();
                    sb.AppendLine("FPGAs:");

                    if (systemInfo.FPGAs.Count > 0)
                    {
                        foreach (var fpga in systemInfo.FPGAs)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}", fpga.Name, fpga.Version));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }


                    sb.AppendLine();
                    sb.AppendLine("Hardware Options:");

                    if (systemInfo.HardwareOptions.Count > 0)
                    {
                        foreach (var option in systemInfo.HardwareOptions)
                        {
                            sb.AppendLine(string.Format("  {0}, {1}, {2}", option.Number, option.Name, option.Status));
                        }
                    }
                    else
                    {
                        sb.AppendLine("  None");
                    }

                }
            }
            // Empty unless the identity was a Real MU887000xIdentity with SystemInfo set.
            return sb.ToString();
        }


        // Create and lay out the child controls
        private void InitializeComponent()
        {
            this.ManagerHelpHostPanel = new Panel();
            this.systemInformationGroupBox = new GroupBox();
            this.systemInformationTextBox = new TextBox();
            this.informationLabel = new Label();
            this.ManagerHelpHostPanel.SuspendLayout();
            this.systemInformationGroupBox.SuspendLayout();
            this.SuspendLayout();

            // ManagerHelpHostPanel
            this.ManagerHelpHostPanel.Controls.Add(this.systemInformationGroupBox);
            this.ManagerHelpHostPanel.Controls.Add(this.informationLabel);
            this.ManagerHelpHostPanel.Dock = DockStyle.Fill;
            this.ManagerHelpHostPanel.Location = new Point(0, 0);
            this.ManagerHelpHostPanel.Name = "ManagerHelpHostPanel";
            this.ManagerHelpHostPanel.Size = new Size(440, 250);
            this.ManagerHelpHostPanel.TabIndex = 0;

            // systemInformationGroupBox
            this.systemInformationGroupBox.Controls.Add(this.systemInformationTextBox);
            this.systemInformationGroupBox.Dock = DockStyle.Fill;
            this.systemInformationGroupBox.Location = new Point(0, 0);
            this.systemInformationGroupBox.Name = "systemInformationGroupBox";
            this.systemInformationGroupBox.Size = new Size(440, 250);
            this.systemInformationGroupBox.TabIndex = 12;
            this.systemInformationGroupBox.TabStop = false;
            this.systemInformationGroupBox.Text = "System Information";

            // systemInformationTextBox
            this.systemInformationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.systemInformationTextBox.BackColor = SystemColors.Control;
            this.systemInformationTextBox.Location = new Point(12, 21);
            this.systemInformationTextBox.Multiline = true;
            this.systemInformationTextBox.Name = "systemInformationTextBox";
            this.systemInformationTextBox.ReadOnly = true;
            this.systemInformationTextBox.ScrollBars = ScrollBars.Both;
            this.systemInformationTextBox.Size = new Size(415, 216);
            this.systemInformationTextBox.TabIndex = 0;
            this.systemInformationTextBox.WordWrap = false;

            // informationLabel
            this.informationLabel.Location = new Point(10, 10);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new Size(412, 197);
            this.informationLabel.TabIndex = 11;

            // ManagerHelpPanel
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.ManagerHelpHostPanel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ManagerHelpPanel";
            this.Size = new Size(440, 250);
            this.ManagerHelpHostPanel.ResumeLayout(false);
            this.systemInformationGroupBox.ResumeLayout(false);
            this.systemInformationGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
