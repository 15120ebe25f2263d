/*
 * Manages the NR input and output port settings. The input is a combo box listing Port 1 to Port
 * 12 plus Off. The output is read-only text of "Off", "Port n" or "Broadcast", changed only
 * through SetOutputPort. The output button opens a frmBroadcast dialog seeded from twelve port
 * flags. Update_OutputPort fills those flags from the instrument once after each load, and closing
 * the dialog reads them back and reduces them to the output text.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentPort : BaseSegment
    {
        //UI Properties
        public SpecificAnalysisControl InputPort
        {
            get;
            set;
        }
        /// <summary>
        /// Has no setter, so callers must use SetOutputPort to get a change notification.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Output")]
        public string OutputPort
        {
            get
            {
                return _OutputPort;
            }
        }
        private string _OutputPort;
        /// <summary>
        /// Stores the text and notifies only when it differs, so repeating the same value raises
        /// nothing.
        /// </summary>
        public void SetOutputPort(string value)
        {
            if (_OutputPort != value)
            {
                _OutputPort = value;
                OnPropertyChanged(() => OutputPort);
            }
        }
        /// <summary>
        /// Each execution subscribes OutputPort_FormClosed, refreshes the port flags, copies all
        /// twelve into the dialog's checkboxes and shows the dialog modally. By the time ShowDialog
        /// returns, the close handler has already updated the flags and the output text.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Output Port Setting")]
        public ICommand Broadcast_OutputPort
        {
            get
            {
                return new GeneralButtonCommand(() =>
                {
                    OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
                    OutputPortForm.FormClosed += OutputPort_FormClosed;
                    // Runs before the copy so that, on the first opening after a load, the dialog
                    // shows the instrument's current outputs.
                    Update_OutputPort();
                    OutputPortForm.checkbox1 = this.port1;
                    OutputPortForm.checkbox2 = this.port2;
                    OutputPortForm.checkbox3 = this.port3;
                    OutputPortForm.checkbox4 = this.port4;
                    OutputPortForm.checkbox5 = this.port5;
                    OutputPortForm.checkbox6 = this.port6;
                    OutputPortForm.checkbox7 = this.port7;
                    OutputPortForm.checkbox8 = this.port8;
                    OutputPortForm.checkbox9 = this.port9;
                    OutputPortForm.checkbox10 = this.port10;
                    OutputPortForm.checkbox11 = this.port11;
                    OutputPortForm.checkbox12 = this.port12;
                    OutputPortForm.ShowDialog();
                });
            }
        }

        //UI Status Properties
        public bool InputPortState = true;
        public bool OutputPortState = true;
        /// <summary>
        /// One dialog instance is created with the segment and reused for every opening.
        /// </summary>
        public frmBroadcast OutputPortForm = new frmBroadcast();
        /// <summary>
        /// Selection for outputs 1 to 12. It is shared by the instrument read in Update_OutputPort,
        /// the dialog's checkboxes and the reduction in OutputPort_FormClosed.
        /// </summary>
        public bool port1, port2, port3, port4, port5, port6, port7, port8, port9, port10, port11, port12;
        public bool Broadcast_OutputPortState = true;

        //Script Properties

        //N-API Properties
        public int updateCounter;

        //Constructor and Destructor
        public SegmentPort()
            : base("Port")
        {
            // Ports are listed in order with Off last; LoadInstrumentInfo maps instrument port 13
            // to Off.
            InputPort = Ar2ComboBox.Create("Input", new[] { "Port 1", "Port 2", "Port 3", "Port 4", "Port 5", "Port 6", "Port 7", "Port 8", "Port 9", "Port 10", "Port 11", "Port 12", "Off" });
            ExSpecificAnalysisControl.SelectFirstItem(InputPort);
        }

        /// <summary>
        /// Applies InputPortState and OutputPortState to their fields.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => InputPort, InputPortState);
            this.SetPropertyStateColor(() => OutputPort, OutputPortState);
        }

        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
        }

        public void LoadSettings()
        {

        }

        /// <summary>
        /// Reads input, output and broadcast values with one VisaNR.GetPort call.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            int inPort, outPort;
            string broad;
            VisaNR.GetPort(out inPort, out outPort, out broad);

            // Port 13 is shown as Off; any other number becomes "Port n" text.
            if (inPort == 13)
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Off");
            }
            else
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + inPort.ToString());
            }

            // Resetting the counter makes the next Update_OutputPort read the instrument again
            // instead of reusing flags from an earlier dialog session.
            updateCounter = 0;

            // An empty broadcast string means a single output: 13 and 1 to 12 are mapped, and any
            // other number leaves the displayed output unchanged.
            if (broad == "")
            {
                if (outPort == 13)
                {
                    SetOutputPort("Off");
                }
                else if (outPort == 1)
                {
                    SetOutputPort("Port 1");
                }
                else if (outPort == 2)
                {
                    SetOutputPort("Port 2");
                }
                else if (outPort == 3)
                {
                    SetOutputPort("Port 3");
                }
                else if (outPort == 4)
                {
                    SetOutputPort("Port 4");
                }
                else if (outPort == 5)
                {
                    SetOutputPort("Port 5");
                }
                else if (outPort == 6)
                {
                    SetOutputPort("Port 6");
                }
                else if (outPort == 7)
                {
                    SetOutputPort("Port 7");
                }
                else if (outPort == 8)
                {
                    SetOutputPort("Port 8");
                }
                else if(outPort == 9)
                {
                    SetOutputPort("Port 9");
                }
                else if (outPort == 10)
                {
                    SetOutputPort("Port 10");
                }
                else if (outPort == 11)
                {
                    SetOutputPort("Port 11");
                }
                else if (outPort == 12)
                {
                    SetOutputPort("Port 12");
                }
            }
            else
            {
                // Any non-empty broadcast string is shown as Broadcast, without parsing which
                // ports it lists.
                SetOutputPort("Broadcast");
            }
        }

        /// <summary>
        /// This method updates the Output Port settings
        /// </summary>
        public void Update_OutputPort()
        {
            // Does nothing, not even counting, while IsLoadClicked_update is true. Otherwise only
            // the first call after LoadInstrumentInfo (counter 0) reads the instrument, and later
            // calls just increment the counter, keeping the flags saved by the last dialog close.
            // Example: load, open, check ports 2 and 5, close, then open again, and the dialog
            // shows 2 and 5.
            if (IsLoadClicked_update == false)
            {
                if (updateCounter == 0)
                {
                    int InPort, OutPort;
                    string strBroadPort;
                    VisaNR.GetPort(out InPort, out OutPort, out strBroadPort);

                    // All flags are cleared first, so no earlier selection survives the read.
                    port1 = false;
                    port2 = false;
                    port3 = false;
                    port4 = false;
                    port5 = false;
                    port6 = false;
                    port7 = false;
                    port8 = false;
                    port9 = false;
                    port10 = false;
                    port11 = false;
                    port12 = false;

                    if (strBroadPort == "")
                    {
                        // Output 13 leaves every flag false, and the counter still advances before
                        // returning.
                        if (OutPort == 13)
                        {
                            updateCounter++;
                            return;
                        }

                        // Numbers outside 1 to 12 match no case and leave all flags false.
                        switch (OutPort)
                        {
                            case 1: port1 = true; break;
                            case 2: port2 = true; break;
                            case 3: port3 = true; break;
                            case 4: port4 = true; break;
                            case 5: port5 = true; break;
                            case 6: port6 = true; break;
                            case 7: port7 = true; break;
                            case 8: port8 = true; break;
                            case 9: port9 = true; break;
                            case 10: port10 = true; break;
                            case 11: port11 = true; break;
                            case 12: port12 = true; break;
                        }
                    }
                    else
                    {
                        // The list is split on commas, and each token must equal "PORT1" to
                        // "PORT12" exactly; other case or surrounding spaces match nothing.
                        // Example: "PORT1,PORT3" sets port1 and port3 only.
                        string[] strSplit = strBroadPort.Split(',');
                        foreach (string port in strSplit)
                        {
                            switch (port)
                            {
                                case "PORT1": port1 = true; break;
                                case "PORT2": port2 = true; break;
                                case "PORT3": port3 = true; break;
                                case "PORT4": port4 = true; break;
                                case "PORT5": port5 = true; break;
                                case "PORT6": port6 = true; break;
                                case "PORT7": port7 = true; break;
                                case "PORT8": port8 = true; break;
                                case "PORT9": port9 = true; break;
                                case "PORT10": port10 = true; break;
                                case "PORT11": port11 = true; break;
                                case "PORT12": port12 = true; break;
                            }
                        }
                    }
                    updateCounter++;
                }
                else
                {
                    updateCounter++;
                }

            }
        }
        public bool IsLoadClicked_apply;
        /// <summary>
        /// When true, Update_OutputPort leaves both the flags and the counter untouched.
        /// </summary>
        public bool IsLoadClicked_update;
        /// <summary>
        /// Copies the dialog's checkbox states back into the twelve flags and reduces them to the
        /// output text.
        /// </summary>
        private void OutputPort_FormClosed(object sender, FormClosedEventArgs e)
        {
            OutputPortForm.Save_Checkboxes(out port1, out port2, out port3, out port4, out port5, out port6, out port7, out port8, out port9, out port10, out port11, out port12);
            // No checked port gives "Off".
            if (port1 == false && port2 == false && port3 == false && port4 == false && port5 == false && port6 == false && port7 == false && port8 == false && port9 == false && port10 == false && port11 == false && port12 == false)
            {
                SetOutputPort("Off");
            }
            else
            {
                // Each checked port increments count and overwrites setValue, so setValue ends up
                // naming the highest checked port.
                int count = 0;
                string setValue = "";
                if (port1 == true)
                {
                    count++;
                    setValue = "Port 1";
                }
                if (port2 == true)
                {
                    count++;
                    setValue = "Port 2";
                }
                if (port3 == true)
                {
                    count++;
                    setValue = "Port 3";
                }
                if (port4 == true)
                {
                    count++;
                    setValue = "Port 4";
                }
                if (port5 == true)
                {
                    count++;
                    setValue = "Port 5";
                }
                if (port6 == true)
                {
                    count++;
                    setValue = "Port 6";
                }
                if (port7 == true)
                {
                    count++;
                    setValue = "Port 7";
                }
                if (port8 == true)
                {
                    count++;
                    setValue = "Port 8";
                }
                if (port9 == true)
                {
                    count++;
                    setValue = "Port 9";
                }
                if (port10 == true)
                {
                    count++;
                    setValue = "Port 10";
                }
                if (port11 == true)
                {
                    count++;
                    setValue = "Port 11";
                }
                if (port12 == true)
                {
                    count++;
                    setValue = "Port 12";
                }
                // More than one checked port becomes Broadcast. Example: ports 3 and 7 give count
                // 2 and "Broadcast", while port 5 alone gives count 1 and "Port 5".
                if (count != 1)
                {
                    setValue = "Broadcast";
                }
                SetOutputPort(setValue);
            }
        }
    }
}
