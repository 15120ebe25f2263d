/*
 * Manages the Ltev2x input port choice and the output port, which may be one port, Off or a
 * broadcast over several ports. The output port is kept in two forms: twelve bool flags that seed
 * and receive the checkboxes of a frmBroadcast dialog, and the displayed LteV2XOutputPort text.
 * LoadInstrumentInfo reads both ports from the instrument, sets the text and resets updateCounter.
 * The Broadcast_OutputPort command then calls Update_OutputPort, which queries the instrument only
 * when the counter is 0, copies the flags into the dialog and shows it. On close, the checked
 * flags are turned back into the display text.
 */
using System;
using System.Windows.Input;
using System.Threading;
using System.Windows;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public class SegmentPort : BaseSegment
    {
        public SegmentPort()
            : base("Port")
        {
            // LoadInstrumentInfo selects these items by value with "Port " plus a number, or
            // "Off", so the spellings must stay the same. "Port 1" becomes the default selection.
            InputPort = Ar2ComboBox.Create("Input Port", new Object[]
            {"Port 1", "Port 2", "Port 3", "Port 4", "Port 5",  "Port 6", "Port 7", "Port 8", "Port 9", "Port 10",
             "Port 11", "Port 12", "Off"}, null);
            ExSpecificAnalysisControl.SelectFirstItem(InputPort);


        }

        //------------------------------------
        //  Properties and Methods
        //------------------------------------
        public SpecificAnalysisControl InputPort { get; set; }

        /// <summary>
        /// Bindings can only read this value. SetOutputPort is the only writer, so every change
        /// raises a notification.
        /// </summary>
        private String _OutputPort;

        [ReNaming(DisplayedText = "Output Port")]
        public String LteV2XOutputPort
        {
            get { return _OutputPort; }
        }

        public void SetOutputPort(String value)
        {
            // Setting the same text again raises no notification.
            if (_OutputPort != value)
            {
                _OutputPort = value;
                OnPropertyChanged(() => this.LteV2XOutputPort);
            }
        }

        [ReNaming(DisplayedText = "Output Port Setting")]
        public ICommand Broadcast_OutputPort
        {
            get
            {
                // Each read of the property builds a new command object. Running it prepares the
                // dialog, refreshes the flags and shows the form modally.
                return new GeneralButtonCommand(() =>
                {
                    OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
                    OutputPortForm.FormClosed += new FormClosedEventHandler(OutputPort_FormClosed);
                    // This runs before the flags are copied into the checkboxes, so the dialog
                    // opens with the instrument's ports right after a load.
                    Update_OutputPort();
                    OutputPortForm.checkbox1 = port1;
                    OutputPortForm.checkbox2 = port2;
                    OutputPortForm.checkbox3 = port3;
                    OutputPortForm.checkbox4 = port4;
                    OutputPortForm.checkbox5 = port5;
                    OutputPortForm.checkbox6 = port6;
                    OutputPortForm.checkbox7 = port7;
                    OutputPortForm.checkbox8 = port8;
                    OutputPortForm.checkbox9 = port9;
                    OutputPortForm.checkbox10 = port10;
                    OutputPortForm.checkbox11 = port11;
                    OutputPortForm.checkbox12 = port12;
                    // ShowDialog blocks until the form closes, and then the FormClosed handler
                    // copies the checkbox results back into the flags.
                    OutputPortForm.ShowDialog();
                });
            }
        }

        /// <summary>
        /// Each flag marks whether that output port is selected. More than one true flag is shown
        /// as "Broadcast".
        /// </summary>
        public bool port1;
        public bool port2;
        public bool port3;
        public bool port4;
        public bool port5;
        public bool port6;
        public bool port7;
        public bool port8;
        public bool port9;
        public bool port10;
        public bool port11;
        public bool port12;
        /// <summary>
        /// Counts Update_OutputPort calls since LoadInstrumentInfo set it to 0. Only the call that
        /// finds 0 queries the instrument.
        /// </summary>
        public int updateCounter;

        public bool IsLoadClicked_apply;
        /// <summary>
        /// While this is true, Update_OutputPort leaves both the flags and updateCounter unchanged.
        /// </summary>
        public bool IsLoadClicked_update;
        public void Update_OutputPort()
        {
            if (!IsLoadClicked_update)
            {
                if (updateCounter == 0)
                {
                    Int32 setInputPort;
                    Int32 setOutputPort;
                    String strMessage;

                    // All twelve flags are cleared first, so only the ports the instrument reports
                    // end up true.
                    VisaLtev2x.GetPort(out setInputPort, out setOutputPort, out strMessage);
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
                    // With an empty message, the numeric output port is used. A value that matches
                    // no PORT case, such as OFF, leaves every flag false.
                    if (strMessage == "")
                    {
                        switch (setOutputPort)
                        {
                            case (int)Ltev2x_OutputPort.PORT1:
                                port1 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT2:
                                port2 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT3:
                                port3 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT4:
                                port4 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT5:
                                port5 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT6:
                                port6 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT7:
                                port7 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT8:
                                port8 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT9:
                                port9 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT10:
                                port10 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT11:
                                port11 = true;
                                break;
                            case (int)Ltev2x_OutputPort.PORT12:
                                port12 = true;
                                break;
                            default:
                                break;
                        }

                    }
                    else
                    {
                        // The message is split on commas without trimming, so each token must
                        // exactly equal "PORT1" to "PORT12". For example, "PORT2,PORT5" sets port2
                        // and port5, while a token such as " PORT5" matches nothing and is
                        // skipped.
                        string[] strPort = strMessage.Split(',');
                        foreach (string output in strPort)
                        {
                            switch (output)
                            {
                                case "PORT1":
                                    port1 = true;
                                    break;
                                case "PORT2":
                                    port2 = true;
                                    break;
                                case "PORT3":
                                    port3 = true;
                                    break;
                                case "PORT4":
                                    port4 = true;
                                    break;
                                case "PORT5":
                                    port5 = true;
                                    break;
                                case "PORT6":
                                    port6 = true;
                                    break;
                                case "PORT7":
                                    port7 = true;
                                    break;
                                case "PORT8":
                                    port8 = true;
                                    break;
                                case "PORT9":
                                    port9 = true;
                                    break;
                                case "PORT10":
                                    port10 = true;
                                    break;
                                case "PORT11":
                                    port11 = true;
                                    break;
                                case "PORT12":
                                    port12 = true;
                                    break;
                                default:
                                    break;
                            }
                        }

                    }
                    // The counter goes up after the query, so later runs keep the flags as the
                    // dialog left them instead of reading them again.
                    updateCounter++;
                }
                else
                {
                    updateCounter++;
                }
            }
        }
        /// <summary>
        /// Every run of the command uses this one form instance.
        /// </summary>
        public frmBroadcast OutputPortForm = new frmBroadcast();
        private void OutputPort_FormClosed(object sender, FormClosedEventArgs e)
        {
            // All twelve flags are overwritten by the dialog's checkbox states through the out
            // parameters.
            OutputPortForm.Save_Checkboxes(out port1, out port2, out port3, out port4, out port5, out port6, out port7, out port8, out port9, out port10, out port11, out port12);
            // With no port checked, the text becomes "Off".
            if (!port1 && !port2 && !port3 && !port4 && !port5 && !port6 && !port7 && !port8 && !port9 && !port10 && !port11 && !port12)
            {
                SetOutputPort("Off");
            }
            else
            {
                // counter tallies the checked ports and singlePort keeps the last one seen. For
                // example, only port7 checked gives counter 1 and "Port 7", while port2 and port7
                // give counter 2 and "Broadcast".
                int counter = 0;
                string singlePort = "";
                if (port1)
                {
                    counter++;
                    singlePort = "Port 1";
                }
                if (port2)
                {
                    counter++;
                    singlePort = "Port 2";
                }
                if (port3)
                {
                    counter++;
                    singlePort = "Port 3";
                }
                if (port4)
                {
                    counter++;
                    singlePort = "Port 4";
                }
                if (port5)
                {
                    counter++;
                    singlePort = "Port 5";
                }
                if (port6)
                {
                    counter++;
                    singlePort = "Port 6";
                }
                if (port7)
                {
                    counter++;
                    singlePort = "Port 7";
                }
                if (port8)
                {
                    counter++;
                    singlePort = "Port 8";
                }
                if (port9)
                {
                    counter++;
                    singlePort = "Port 9";
                }
                if (port10)
                {
                    counter++;
                    singlePort = "Port 10";
                }
                if (port11)
                {
                    counter++;
                    singlePort = "Port 11";
                }
                if (port12)
                {
                    counter++;
                    singlePort = "Port 12";
                }
                if (counter == 1)
                {
                    SetOutputPort(singlePort);
                }
                else
                {
                    SetOutputPort("Broadcast");
                }
            }
        }
        #region Property Status color

        public bool InputPortState = true;
        public bool LteV2XOutputPortState = true;
        public bool Broadcast_OutputPortState = true;

        /// <summary>
        /// Each property is paired with its state flag. LteV2XOutputPort is the read-only text, not
        /// the dialog command.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.InputPort, this.InputPortState);
            this.SetPropertyStateColor(() => this.LteV2XOutputPort, this.LteV2XOutputPortState);
        }

        public override void InitPropertyState()
        {
            this.InputPortState = true;
            this.LteV2XOutputPortState = true;
        }
        #endregion

        #region Settings

        public void LoadSettings()
        {
        }
        #endregion

        public void LoadInstrumentInfo()
        {
            Int32 setInputPort;
            Int32 setOutputPort;
            String strMessage;

            // Both ports are read here through GetLtev2xPort, whereas Update_OutputPort reads them
            // through GetPort. Both fill the same three out values.
            VisaLtev2x.GetLtev2xPort(out setInputPort, out setOutputPort, out strMessage);

            // Any input port other than OFF is shown as "Port " plus its number. For example, 3
            // selects "Port 3", which matches an item created in the constructor.
            if (setInputPort == (int)Ltev2x_InputPort.OFF)
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Off");
            }
            else
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + setInputPort);
            }


            // Resetting the counter makes the next Update_OutputPort call read the flags from the
            // instrument again, matching what is shown here.
            updateCounter = 0;
            // With an empty message, the numeric port selects Off or a single port. A value that
            // matches no case leaves the previous text in place.
            if (strMessage == "")
                {
                    switch (setOutputPort)
                    {
                        case (int)Ltev2x_OutputPort.OFF:
                            SetOutputPort("Off");
                            break;
                        case (int)Ltev2x_OutputPort.PORT1:
                            SetOutputPort("Port 1");
                            break;
                        case (int)Ltev2x_OutputPort.PORT2:
                            SetOutputPort("Port 2");
                            break;
                        case (int)Ltev2x_OutputPort.PORT3:
                            SetOutputPort("Port 3");
                            break;
                        case (int)Ltev2x_OutputPort.PORT4:
                            SetOutputPort("Port 4");
                            break;
                        case (int)Ltev2x_OutputPort.PORT5:
                            SetOutputPort("Port 5");
                            break;
                        case (int)Ltev2x_OutputPort.PORT6:
                            SetOutputPort("Port 6");
                            break;
                        case (int)Ltev2x_OutputPort.PORT7:
                            SetOutputPort("Port 7");
                            break;
                        case (int)Ltev2x_OutputPort.PORT8:
                            SetOutputPort("Port 8");
                            break;
                        case (int)Ltev2x_OutputPort.PORT9:
                            SetOutputPort("Port 9");
                            break;
                        case (int)Ltev2x_OutputPort.PORT10:
                            SetOutputPort("Port 10");
                            break;
                        case (int)Ltev2x_OutputPort.PORT11:
                            SetOutputPort("Port 11");
                            break;
                        case (int)Ltev2x_OutputPort.PORT12:
                            SetOutputPort("Port 12");
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                        // A non-empty message shows "Broadcast" without looking at the ports it
                        // names. Update_OutputPort fills the flags from the list later.
                        SetOutputPort("Broadcast");
                }
            


        }
    }
}
